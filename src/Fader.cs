using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Fader : MonoBehaviour {
	public bool start;
	//cuanto sube el color por segundo
	public float fadeDamp;
	public string fadeScene;
	public Color fadeColor;
	//cubre la pantalla con el color
	private SpriteRenderer pantalla;

	void Update () {
		if (start) {
			start = false;
			StartCoroutine (Fade ());
		}
	}

	//oscurece, carga la escena, aclara y se destruye
	IEnumerator Fade () {
		DontDestroyOnLoad (gameObject);
		pantalla = gameObject.AddComponent<SpriteRenderer> ();
		for (float a = 0; a < 1; a += fadeDamp * Time.deltaTime) {
			Paint (a);
			yield return null;
		}
		Paint (1);
		SceneManager.LoadScene (fadeScene);
		yield return null;
		for (float a = 1; a > 0; a -= fadeDamp * Time.deltaTime) {
			Paint (a);
			yield return null;
		}
		Destroy (gameObject);
	}

	void Paint (float alpha) {
		pantalla.color = new Color (fadeColor.r, fadeColor.g, fadeColor.b, alpha);
	}
}
