using UnityEngine;

public class Player_gun : MonoBehaviour {
	//la bala (Player_bullet y Rigidbody2D)
	public GameObject bullet;
	public float speed = 10f;
	//segundos entre disparos
	public float sec = 1f;
	//tres balas en abanico
	public bool TripleShot;
	public KeyCode fire = KeyCode.J;
	private float nextShot;

	void Update () {
		if (Input.GetKeyDown (fire) && Time.time >= nextShot) {
			nextShot = Time.time + sec;
			//dispara hacia donde mira el jugador
			float dir = transform.parent.GetComponent<SpriteRenderer> ().flipX ? -1 : 1;
			Shoot (new Vector2 (dir, 0));
			if (TripleShot) {
				Shoot (new Vector2 (dir, 0.3f));
				Shoot (new Vector2 (dir, -0.3f));
			}
		}
	}

	void Shoot (Vector2 direction) {
		GameObject b = Instantiate (bullet, transform.position, Quaternion.identity);
		b.GetComponent<Rigidbody2D> ().velocity = direction.normalized * speed;
	}
}
