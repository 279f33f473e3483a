using System.Collections;
using UnityEngine;

public class Movimiento : MonoBehaviour {
	//velocidad al caminar
	public float velocidad = 5f;
	//velocidad hacia arriba al saltar
	public float salto = 8f;
	//velocidad y duracion del dash
	public float velocidadDash = 15f;
	public float tiempoDash = 0.2f;
	public KeyCode teclaDash = KeyCode.LeftShift;
	//se activa al comprarlo en la tienda
	public bool dash;
	private bool dasheando;
	private Rigidbody2D rb;
	private SpriteRenderer render;

	void Start () {
		rb = GetComponent<Rigidbody2D> ();
		render = GetComponent<SpriteRenderer> ();
	}

	void Update () {
		if (dash && !dasheando && Input.GetKeyDown (teclaDash)) {
			StartCoroutine (Dash ());
		}
	}

	//mueve en x hacia donde mira, sin tocar su caida
	public void desplasar (float x, float y) {
		if (x != 0) {
			render.flipX = x < 0;
		}
		float vx = dasheando ? (render.flipX ? -velocidadDash : velocidadDash) : x * velocidad;
		rb.velocity = new Vector2 (vx, rb.velocity.y);
	}

	//salta solo si esta apoyado
	public void Jump () {
		if (rb.velocity.y == 0) {
			rb.velocity = new Vector2 (rb.velocity.x, salto);
		}
	}

	IEnumerator Dash () {
		dasheando = true;
		yield return new WaitForSeconds (tiempoDash);
		dasheando = false;
	}
}
