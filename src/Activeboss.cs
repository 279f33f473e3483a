/*
 * Starts the linked boss's attacks when a Player enters this trigger; the enabled check limits it
 * to once.
 */
using UnityEngine;

public class Activeboss : MonoBehaviour {
	public Boss_behavior Boss;

	void Start () {
	
	}
	
	void Update () {
	
	}
	//activa boss
	void OnTriggerEnter2D(Collider2D other)
	{
		if (this.enabled && other.CompareTag ("Player")) {
			Boss.ActiveBoss ();
			this.enabled = false;
		}	
	}
}
