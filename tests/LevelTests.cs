/*
 * Covers level scripts: a platform the player can drop through, the Red post effect, the camera's
 * render texture, and two ProBuilder examples that colour mesh vertices. Each test builds its
 * objects, steps frames through Host, and inspects collider, material, texture or vertex-colour
 * state.
 */
using System.Linq;
using ProBuilder2.Common;
using ProBuilder2.Examples;
using UnityEngine;
using Xunit;

public class LevelTests : Escena
{
	[Fact]
	public void PlatformLetsThePlayerDropThroughOnSThenRisesAndSinks()
	{
		GameObject plataforma = Nivel.Caja(Nivel.Nuevo("Platform", 0, -5), 4, 1);
		BoxCollider2D caja = plataforma.GetComponent<BoxCollider2D>();
		plataforma.AddComponent<Platform_Behavior>();
		BoxCollider2D otra = Nivel.Caja(Nivel.Nuevo("Platform", 9, -5), 4, 1).GetComponent<BoxCollider2D>();
		otra.gameObject.AddComponent<Platform_Behavior>();
		Player p = Nivel.Jugador(0, -4);
		// After landing, S turns only the platform under the player into a trigger. Within a
		// second it is solid again with the player below y -6. The platform then rises to between
		// 4 and 5.5 and sinks back near -5.
		Host.Run(0.5f);
		Host.Press(KeyCode.S);
		Host.Frame();
		Assert.True(caja.isTrigger);
		Assert.False(otra.isTrigger);
		Host.Run(1);
		Assert.False(caja.isTrigger);
		Assert.True(p.transform.position.y < -6);
		Host.Run(2.45f);
		Assert.InRange(plataforma.transform.position.y, 4, 5.5f);
		Host.Run(2);
		Assert.InRange(plataforma.transform.position.y, -5.5f, -4.5f);
	}

	[Fact]
	public void RedEffectBlitsEveryFrameThroughItsOwnMaterial()
	{
		Red red = Nivel.Camara().AddComponent<Red>();
		red.PostEffect = new Shader();
		red.Color = Color.red;
		red.BlurOffset = 0.5f;
		// The blit material keeps the PostEffect shader and receives Color and BlurOffset. A later
		// BlurOffset change reaches the same material on the next frame, so the values are set
		// every frame.
		Host.Frame();
		Material m = Graphics.blitMaterial;
		Assert.Same(red.PostEffect, m.shader);
		Assert.Equal(Color.red, m.GetColor("Color"));
		Assert.Equal(0.5f, m.GetFloat("BlurOffset"));
		red.BlurOffset = 0.25f;
		Host.Frame();
		Assert.Equal(0.25f, m.GetFloat("BlurOffset"));
	}

	[Fact]
	public void CameraRendersIntoAScreenSizedTexturePublishedToShaders()
	{
		GameObject g = Nivel.Camara();
		Camera cam = g.GetComponent<Camera>();
		CreateAndSendRenderTextureToShader s = g.AddComponent<CreateAndSendRenderTextureToShader>();
		// The target texture matches the Screen size and is published as _RenderTexture. Disabling
		// the component clears the target and turns the camera off at once.
		Host.Frame();
		RenderTexture t = cam.targetTexture;
		Assert.Equal(Screen.width, t.width);
		Assert.Equal(Screen.height, t.height);
		Assert.Same(t, Shader.GetGlobalTexture("_RenderTexture"));
		s.enabled = false;
		Assert.Null(cam.targetTexture);
		Assert.False(cam.enabled);
	}

	[Fact]
	public void HueCubeGivesEachCornerGroupItsOwnHue()
	{
		new GameObject().AddComponent<HueCube>();
		Host.Frame();
		pb_Object pb = Object.FindObjectOfType<pb_Object>();
		// One expected hue for each of the eight shared-index groups of the 24-vertex cube. Every
		// vertex in group i must carry hues[i].
		Color[] hues = { new Color(1, 0, 0), new Color(1, 0.75f, 0), new Color(0.5f, 1, 0), new Color(0, 1, 0.25f),
			new Color(0, 1, 1), new Color(0, 0.25f, 1), new Color(0.5f, 0, 1), new Color(1, 0, 0.75f) };
		Assert.Equal(24, pb.vertices.Length);
		Assert.Equal(8, pb.sharedIndices.Length);
		for (int i = 0; i < 8; i++)
			foreach (int v in pb.sharedIndices[i].array) Assert.Equal(hues[i], pb.colors[v]);
	}

	[Fact]
	public void FaceUnderTheWanderingObjectTurnsBlueAndTheLastOneWhite()
	{
		Nivel.Camara();
		GameObject esfera = new GameObject("Sphere");
		esfera.AddComponent<HighlightNearestFace>();
		Host.Frame();
		pb_Object pb = Object.FindObjectOfType<pb_Object>();
		// The mesh has 625 faces and the main camera sits at (25, 40, 0). The loop steps up to 720
		// frames until the blue face changes, and the face left behind must be white again.
		Assert.Equal(625, pb.faces.Length);
		Assert.Equal(new Vector3(25, 40, 0), Camera.main.transform.position);
		pb_Face primera = Azul(pb, esfera.transform), ahora = primera;
		for (int i = 0; i < 720 && ahora == primera; i++)
		{
			Host.Frame();
			ahora = Azul(pb, esfera.transform);
		}
		Assert.NotSame(primera, ahora);
		Assert.All(primera.distinctIndices, i => Assert.Equal(Color.white, pb.colors[i]));
	}

	// The one blue face, which must lie under the object.
	static pb_Face Azul(pb_Object pb, Transform t)
	{
		// Assert.Single fails unless exactly one face has every vertex blue. The bounds check uses
		// x and z only, relative to the mesh position.
		pb_Face azul = Assert.Single(pb.faces, f => f.distinctIndices.All(i => pb.colors[i].Equals(Color.blue)));
		Vector3 p = t.position - pb.transform.position;
		Vector3[] v = azul.distinctIndices.Select(i => pb.vertices[i]).ToArray();
		Assert.InRange(p.x, v.Min(q => q.x), v.Max(q => q.x));
		Assert.InRange(p.z, v.Min(q => q.z), v.Max(q => q.z));
		return azul;
	}
}
