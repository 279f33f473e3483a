/*
 * Drives the player from input each frame through the Movimiento component and handles taking
 * damage. Start caches components and raises Health.healthPoints by four. Hit subtracts the damage
 * and starts two coroutines: one holds isInvulnerable true for isInvulnerableTime seconds, the
 * other plays the hit animation and then blinks the sprite.
 */
using System.Collections;
using UnityEngine;

public class Player : MonoBehaviour
{
	private void Start()
	{
		this.anima = base.GetComponent<Animator>();
		this.mov = base.GetComponent<Movimiento>();
		base.GetComponent<Health>().healthPoints++;
	
		base.GetComponent<Health>().healthPoints++;
		base.GetComponent<Health>().healthPoints++;
		base.GetComponent<Health>().healthPoints++;
	}

	private void Update()
	{
		this.mov.desplasar(Input.GetAxis("Horizontal"), Input.GetAxis("Vertical"));
		if (Input.GetKeyDown(KeyCode.Space))
		{
			this.mov.Jump();
		}
	}

	public void Hit(int dmg)
	{
		base.StartCoroutine(this.invulnerable());
		base.StartCoroutine(this.animahit());
		base.GetComponent<Health>().healthPoints -= dmg;
	}

	private IEnumerator invulnerable()
	{
		this.isInvulnerable = true;
		yield return new WaitForSeconds(this.isInvulnerableTime);
		this.isInvulnerable = false;
	}

	private IEnumerator animahit()
	{
		SpriteRenderer renderer = this.GetComponent<SpriteRenderer>();
		this.anima.SetBool("invulnerable", true);
		yield return new WaitForSeconds(0.5f);
		this.anima.SetBool("invulnerable", false);
		// Each loop pass waits h twice, so five passes take isInvulnerableTime; with the default 1
		// s, h is 0.1 s and the blinking runs 1 s after the 0.5 s animation.
		float h = this.isInvulnerableTime / 10f;
		for (int i = 0; i < 5; i++)
		{
			renderer.color = new Color(255f, 255f, 255f, 0f);
			yield return new WaitForSeconds(h);
			renderer.color = new Color(255f, 255f, 255f, 255f);
			yield return new WaitForSeconds(h);
		}
		renderer.color = new Color(255f, 255f, 255f, 255f);
	}

	private Movimiento mov;

	private Animator anima;

	public int Kb;

	public bool isInvulnerable;

	public float isInvulnerableTime = 1f;
}
