// Stand-in for the ProBuilder 2 library, not ProBuilder: only the members that the game's
// scripts call. Shapes, faces, shared corners and vertex colours are computed for real;
// handing the mesh to a renderer is left out.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using ProBuilder2.Common;

public class pb_Object : Component
{
	public Vector3[] vertices;
	public pb_Face[] faces;
	// Vertices that share a position, one group a corner.
	public pb_IntArray[] sharedIndices;
	public Color[] colors;

	public void SetColors(Color[] c) => colors = c;

	public void SetFaceColor(pb_Face face, Color c)
	{
		foreach (int i in face.distinctIndices) colors[i] = c;
	}

	public void SetFaceMaterial(pb_Face[] quads, Material m)
	{
		foreach (pb_Face f in quads) f.material = m;
	}

	public void ToMesh() { }
	public void Refresh(RefreshMask mask) { }
	public void RefreshColors() { }
}

namespace ProBuilder2.Common
{
	public class pb_Face
	{
		public int[] distinctIndices;
		public Material material;
	}

	public class pb_IntArray
	{
		public int[] array;
	}

	public enum Axis { Up }

	public enum RefreshMask { All }

	public static class pb_Constant
	{
		public static Material DefaultMaterial = new Material(null);
	}

	public static class pb_ShapeGenerator
	{
		// Six quads, four vertices each, centred on the object.
		public static pb_Object CubeGenerator(Vector3 size)
		{
			List<Vector3> v = new List<Vector3>();
			for (int axis = 0; axis < 3; axis++)
				for (int side = -1; side <= 1; side += 2)
					for (int k = 0; k < 4; k++)
					{
						float[] p = new float[3];
						p[axis] = side;
						p[(axis + 1) % 3] = k / 2 * 2 - 1;
						p[(axis + 2) % 3] = k % 2 * 2 - 1;
						v.Add(new Vector3(p[0] * size.x, p[1] * size.y, p[2] * size.z) / 2);
					}
			return Build(v);
		}

		// A flat plane facing up, width by height in x and z, centred on the object,
		// widthCuts by heightCuts quads, each with its own four vertices.
		public static pb_Object PlaneGenerator(float width, float height, int widthCuts, int heightCuts, Axis axis, bool smooth)
		{
			List<Vector3> v = new List<Vector3>();
			for (int i = 0; i < widthCuts; i++)
				for (int j = 0; j < heightCuts; j++)
					for (int k = 0; k < 4; k++)
						v.Add(new Vector3((i + k / 2) * width / widthCuts - width / 2, 0, (j + k % 2) * height / heightCuts - height / 2));
			return Build(v);
		}

		static pb_Object Build(List<Vector3> v)
		{
			pb_Object pb = new GameObject("pb_Object").AddComponent<pb_Object>();
			pb.vertices = v.ToArray();
			pb.faces = Enumerable.Range(0, v.Count / 4).Select(f => new pb_Face { distinctIndices = Enumerable.Range(4 * f, 4).ToArray() }).ToArray();
			pb.sharedIndices = Enumerable.Range(0, v.Count).GroupBy(i => (v[i].x, v[i].y, v[i].z)).Select(g => new pb_IntArray { array = g.ToArray() }).ToArray();
			pb.colors = Enumerable.Repeat(Color.white, v.Count).ToArray();
			return pb;
		}
	}
}
