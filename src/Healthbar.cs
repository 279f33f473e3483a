/*
 * Starts a scrollbar full and shrinks it by 1/health on each GetDamage call. For example, a boss
 * with health 20 loses 0.05 per call.
 */
using UnityEngine;
using UnityEngine.UI;

public class Healthbar : MonoBehaviour {

	public Scrollbar health;
	private float hearts; 

	// Use this for initialization
	void Start () {
		hearts = GetComponent<Boss_behavior>().health;
		health.size = 1;
	}

	public void GetDamage(){
		health.size -= 1/hearts;
	}
}
