/*
 * Bullet that destroys itself after lifeTime seconds or on its first overlap with anything not
 * tagged Player. Overlap is checked each frame within radius on the given layers, and an object
 * tagged Enemy takes dmg first.
 */
using System.Collections;
using UnityEngine;

public class Player_bullet : MonoBehaviour
{
	private void Start()
	{
		base.StartCoroutine(this.Life());
	}

	private IEnumerator Life()
	{
		yield return new WaitForSeconds(this.lifeTime);
		Object.Destroy(base.gameObject);
	}

	private void Update()
	{
		this.col = Physics2D.OverlapCircle(base.transform.position, this.radius, this.layer);
		if (this.col && this.col.gameObject.tag != "Player")
		{
			if (this.col.gameObject.tag == "Enemy")
			{
				Debug.Log("Ouch");
				this.col.gameObject.GetComponent<Enemy>().hit(this.dmg);
			}
			Object.Destroy(base.gameObject);
		}
	}

	public float lifeTime;

	public float radius;

	public LayerMask layer;

	private Collider2D col;

	public int dmg;
}
