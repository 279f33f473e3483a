/*
 * Builds a new GameObject named Fader, gives it a Fader component with the scene, colour and damp,
 * and sets start so the fade can begin.
 */
using UnityEngine;

public static class Initiate {
	public static void Fade(string scene, Color col, float damp)
	{
		GameObject init = new GameObject ();
		init.name = "Fader";
		init.AddComponent<Fader> ();
		Fader fade = init.GetComponent<Fader>();
		fade.fadeDamp = damp;
		fade.fadeScene = scene;
		fade.fadeColor = col;
		fade.start = true;

	}
}
