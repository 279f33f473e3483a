/*
 * A flame projectile. The patron methods set a unit movement vector from an angle and a
 * difficulty, and Update advances the flame by that vector each frame. The flame dies after 7
 * seconds, after moving more than 15 units from its start, or on a 3D collision with Player or
 * Wall. Update destroys it once life is false.
 */
using UnityEngine;
using System.Collections;

public class Flames_Behabeor : MonoBehaviour {
	private Vector3 initialPos;
	private Vector3 movement;
	private bool life = true;
	
	// Use this for initialization
	void Start () {
		StartCoroutine(dead());
		initialPos = transform.position;
	}
	
	// Update is called once per frame
	void Update () {

		// movement has length 1, so the flame moves one thirtieth of a unit per frame.
		transform.position += movement/30;
		transform.localRotation = new Quaternion(movement.x,movement.y,0,0);

		if (Vector3.Distance(transform.position,initialPos) > 15f) {
			life = false;
		}

		if (!life){
			Destroy (this.gameObject);
		}
	}

	private IEnumerator dead(){
		yield return new WaitForSeconds (7);
		life = false;
	}

	public void patron01(int grados, float dificultad){
		
		// The angle in radians is (grados + time/10) / dificultad * 36. With dificultad 36 this
		// reduces to grados + time/10, so the pattern drifts as time passes.
		float x = Mathf.Cos ((grados+Time.time/10)/dificultad * 36);
		float y = Mathf.Sin ((grados+Time.time/10)/dificultad * 36);
		movement = new Vector3 (x,y,0);
	}
	
	public void patron02(int grados, float dificultad){
		
		// Same as patron01, but time is subtracted, so the drift runs the other way.
		float x = Mathf.Cos ((grados-Time.time/10)/dificultad * 36);
		float y = Mathf.Sin ((grados-Time.time/10)/dificultad * 36);
		movement = new Vector3 (x,y,0);

	}

	public void patron03(int grados, float dificultad){
		
		// The angle has no time term, so the same grados and dificultad always give the same
		// direction.
		float x = Mathf.Cos (grados/dificultad * 36);
		float y = Mathf.Sin (grados/dificultad * 36);
		movement = new Vector3 (x,y,0);

	}

	public void patron04(int grados, float dificultad){
		
		// Sin and Cos of time shift the x and y angles by different amounts, so the direction
		// wobbles.
		float x = Mathf.Cos ((grados+Mathf.Sin(Time.time))/dificultad * 36);
		float y = Mathf.Sin ((grados+Mathf.Cos(Time.time))/dificultad * 36);
		movement = new Vector3 (x,y,0);
		
	}

	void OnCollisionEnter(Collision collision) {
		if (collision.gameObject.CompareTag("Player")||collision.gameObject.CompareTag("Wall")) {
			life = false;
		}
	}

}
