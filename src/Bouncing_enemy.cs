/*
 * Chases and bursts into flames. While not already pushing, any collider on layer 9 within 5 units
 * starts GetThePlayer. It turns on physics and pushes toward the player three times, three seconds
 * apart. The pushing flag stops a second coroutine from starting every frame. Each collision costs
 * one of 16 lives, and touching the player costs them all. At zero lives Update spawns four flames
 * on random impulses, each destroyed after 2 seconds, then destroys this enemy.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class Bouncing_enemy : MonoBehaviour {

	Vector3 dir;
	private Rigidbody2D physics;
	private Transform player;
	public Object flames;

	private int tries = 3;
	private int lives = 16;
	private bool pushing;

	// Use this for initialization
	void Start () {
		physics = GetComponent<Rigidbody2D>();
		player = GameObject.FindGameObjectWithTag("Player").transform;
	}
	
	// Update is called once per frame
	void Update () {

		// The mask 1 << 9 tests only layer 9.
		if(!pushing && Physics2D.OverlapCircle(transform.position, 5, 1 << 9))
		{
			StartCoroutine(GetThePlayer());
		}

		if(lives <= 0)
		{
			for(int i = 0; i < 4; i++)
			{
				GameObject flame = Instantiate(flames, transform.position, Quaternion.identity) as GameObject; 
				flame.GetComponent<Rigidbody2D>().AddForce(Dirrection(),ForceMode2D.Impulse);
				Destroy(flame, 2);
			}
		
			Destroy(gameObject);
		}
	}

	private IEnumerator GetThePlayer(){

		physics.simulated = true;
		pushing = true;

		while(tries > 0)
		{
			// Pushes toward the player, three pushes three seconds apart.
			physics.AddForce(player.transform.position - transform.position);
			yield return new WaitForSeconds(3);
			tries --;
		}

		// Resetting tries lets the next detection give three new pushes.
		tries = 3;
		pushing = false;
	}

	private Vector2 Dirrection(){
	
		int grados = Random.Range (0, 360);
		float x = Mathf.Cos (grados);
		float y = Mathf.Sin (grados);
		// Cos and Sin give a vector of length 1, so the flame's impulse always has magnitude 10.
		return new Vector2 (x,y)*10;
	}

	void OnCollisionEnter2D(Collision2D coll){

		lives--;

		if (coll.gameObject.CompareTag ("Player")) {
			// Setting lives to zero rather than decrementing makes the next Update run the death
			// burst.
			lives = 0;		
		}
	}


}
