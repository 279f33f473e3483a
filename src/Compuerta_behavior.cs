/*
 * Seals an arena and opens it again. The first player to enter the trigger sets closed and grows
 * the close transform's y scale over 60 frames. The door then calls ActiveBoss on the mid-boss.
 * Once MidBoss is destroyed, Update shrinks both door pieces by 0.1 per frame while open's y scale
 * is still non-negative.
 */
using UnityEngine;
using System.Collections;

public class Compuerta_behavior : MonoBehaviour {
	public Transform close;
	public Transform open;
	public GameObject MidBoss;

	Boss_behavior boss;
	bool closed;
	// Use this for initialization
	void Start () {
		boss = MidBoss.GetComponent<Boss_behavior>();
	}
	
	// Update is called once per frame
	void Update () {

		if (MidBoss == null) {
			if(open.localScale.y >= 0)
			{
				close.localScale -= new Vector3(0, 0.1f, 0);
				open.localScale -= new Vector3(0, 0.1f, 0);
			}
		}
	}

	private void OnTriggerEnter2D (Collider2D other)
	{
		
		if (!closed && other.CompareTag("Player"))
		{
			closed = true;
			StartCoroutine(CloseDoor());
		}
	}

	private IEnumerator CloseDoor()
	{
		// Sixty frames at 0.2 each add 12 to the y scale.
		for(int i=0;i<60;i++)
		{
			close.localScale += new Vector3(0, 0.2f, 0);
			yield return null;
		}

		boss.ActiveBoss ();
	}

}
