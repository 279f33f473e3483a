/*
 * Full-screen post effect that copies each rendered frame to the output through a material built
 * from PostEffect in Start, setting its Color and BlurOffset properties every frame.
 */
using UnityEngine;

public class Red : MonoBehaviour
{
	private void Start()
	{
		this.material = new Material(this.PostEffect);
	}

	private void OnRenderImage(RenderTexture source, RenderTexture destination)
	{
		this.material.SetColor("Color", this.Color);
		this.material.SetFloat("BlurOffset", this.BlurOffset);
		Graphics.Blit(source, destination, this.material);
	}

	public Shader PostEffect;

	public Color Color;

	[Range(0f, 1f)]
	public int inverseColors;
	
	private Material material;

	[Range(0f, 1f)]
	public float BlurOffset = 1f;
}
