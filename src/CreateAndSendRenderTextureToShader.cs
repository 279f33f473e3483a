/*
 * Redirects this object's camera into a screen-sized render texture with a 24-bit depth buffer and
 * publishes it each frame as the global shader texture "_RenderTexture"; disabling detaches it and
 * turns the camera off.
 */
using UnityEngine;

public class CreateAndSendRenderTextureToShader : MonoBehaviour
{
	private void Start()
	{
		base.GetComponent<Camera>().enabled = true;
		// Size is taken once in Start, so a later screen resize leaves the texture unchanged.
		this.renderTexture = new RenderTexture(Screen.width, Screen.height, 24);
		base.GetComponent<Camera>().targetTexture = this.renderTexture;
	}

	private void Update()
	{
		if (this.renderTexture != null)
		{
			Shader.SetGlobalTexture("_RenderTexture", this.renderTexture);
		}
	}

	private void OnDisable()
	{
		if (base.GetComponent<Camera>().targetTexture != null)
		{
			base.GetComponent<Camera>().targetTexture = null;
		}
		base.GetComponent<Camera>().enabled = false;
	}

	private RenderTexture renderTexture;
}
