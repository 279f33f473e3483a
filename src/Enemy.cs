/*
 * Sends hits to the right place: bosses get Boss_behavior.GetDamage, and other enemies lose Health
 * points. Both kinds flash red for 0.2 seconds. Start fetches only the component that matches
 * IsBoss.
 */
using UnityEngine;
using System.Collections;

public class Enemy : MonoBehaviour {

	Health health;
	Boss_behavior boss;

	public bool IsBoss;
	// Use this for initialization
	void Start () {

		if (IsBoss) {
			boss = GetComponent<Boss_behavior>();
		}else{
			health = GetComponent<Health> ();
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void hit (int dm){

		StartCoroutine (damage ());

		if (IsBoss) {
			boss.GetDamage(dm);
		}else{
		health.healthPoints -= dm;
		}
	}

	private IEnumerator damage(){
		SpriteRenderer r = GetComponent<SpriteRenderer> ();
		r.color = Color.red;
		yield return new WaitForSeconds (0.2f);
		r.color = Color.white;

	}
}
