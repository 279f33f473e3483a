using UnityEngine;

public class Boss_Music : MonoBehaviour {

public AudioClip boss;

	// Use this for initialization
	void Start () {
		GetComponent<AudioSource>().playOnAwake=false;
		GetComponent<AudioSource>().clip=boss;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter2D (Collider2D coll)
	{
		if (coll.gameObject.tag == "Player" && !GetComponent<AudioSource>().isPlaying)
		{
			// Silencing the main camera's music source first keeps the two tracks from
			// overlapping.
			Camera.main.GetComponent<AudioSource>().enabled = false;
			GetComponent<AudioSource> ().Play ();
		}
		
	}

}
