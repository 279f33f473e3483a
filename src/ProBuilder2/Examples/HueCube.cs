/*
 * Builds a unit cube and colors it with a hue ramp. Each shared-index group gets one evenly spaced
 * hue, converted from HSV to RGB. That color is written to every vertex index in the group, and
 * the mesh is refreshed.
 */
using UnityEngine;

namespace ProBuilder2.Examples
{
    /// <summary>
    /// Demonstrates setting colors on a mesh.
    /// </summary>
    public class HueCube : MonoBehaviour
    {
        pb_Object pb;

        void Start()
        {
            pb = ProBuilder2.Common.pb_ShapeGenerator.CubeGenerator(Vector3.one);
            int len = pb.sharedIndices.Length;

            // This is a quick and dirty HSV->RGB converter
            Color[] colors = new Color[len];

            for (int i = 0; i < len; i++)
            {
                // The hue stays below 360, so HSVtoRGB's sector stays 0–5; with 8 groups, group 2
                // gets 90°.
                colors[i] = HSVtoRGB(((float)i / len) * 360f, 1f, 1f);
            }

            Color[] cc = pb.colors;

            // apply the hue colors to every vertex
            for (int i = 0; i < pb.sharedIndices.Length; i++)
            {
                // Every index in a group receives the same color.
                foreach (int j in pb.sharedIndices[i].array)
                    cc[j] = colors[i];
            }

            // Actually modify the color values in the mesh filter
            pb.SetColors(cc);

            // Apply the new color values to the mesh
            pb.Refresh(ProBuilder2.Common.RefreshMask.All);
        }

        /// <summary>
        /// h is in degrees and s, v are in 0..1; zero saturation short-circuits to gray.
        /// </summary>
        static Color HSVtoRGB(float h, float s, float v)
        {
            if (s == 0)
                return new Color(v, v, v, 1);

            h /= 60f;
            // For h=90 and s=v=1, h becomes 1.5, so i=1, f=0.5, p=0, q=0.5 and t=0.5, giving (0.5,
            // 1, 0).
            int i = (int)Mathf.Floor(h);
            float f = h - i;
            float p = v * (1f - s);
            float q = v * (1f - s * f);
            float t = v * (1f - s * (1f - f));

            float r, g, b;

            switch (i)
            {
                case 0:
                    r = v;
                    g = t;
                    b = p;
                    break;
                case 1:
                    r = q;
                    g = v;
                    b = p;
                    break;
                case 2:
                    r = p;
                    g = v;
                    b = t;
                    break;
                case 3:
                    r = p;
                    g = q;
                    b = v;
                    break;
                case 4:
                    r = t;
                    g = p;
                    b = v;
                    break;
                // Covers sector 5 (300–360°).
                default:
                    r = v;
                    g = p;
                    b = q;
                    break;
            }

            return new Color(r, g, b, 1);
        }
    }
}
