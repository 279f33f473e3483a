using UnityEngine;

/// <summary>
/// This demonstrates finding the nearest polygon to a moving sphere by checking
/// the distance of every face's center to the sphere's position.
/// </summary>
public class HighlightNearestFace : MonoBehaviour
{
    private pb_Object target = null;
    private ProBuilder2.Common.pb_Face nearest = null;
    public float travel = 50f;
    public float speed = 0.2f;

    void Start()
    {
        // Create a new square plane sized by travel with 25x25 subdivisions.
        target = ProBuilder2.Common.pb_ShapeGenerator.PlaneGenerator(travel, travel, 25, 25, ProBuilder2.Common.Axis.Up, false);

        // set face material to default to make it visible
        target.SetFaceMaterial(target.faces, ProBuilder2.Common.pb_Constant.DefaultMaterial);

        // offset attached gameObject so that the plane covers the area the sphere travels
        target.transform.position = new Vector3(travel * .5f, 0f, travel * .5f);

        // apply new mesh to MeshFilter
        target.ToMesh();

        // refresh collisions, uvs, and normals
        target.Refresh(ProBuilder2.Common.RefreshMask.All);

        // set camera position and angle so that the plane is in view
        Camera cam = Camera.main;
        // These values fit the default travel of 50; other travel values may leave part of the
        // plane out of view.
        cam.transform.position = new Vector3(25f, 40f, 0f);
        cam.transform.localRotation = Quaternion.Euler(new Vector3(65f, 0f, 0f));
    }

    void Update()
    {
        float t = Time.time * speed;

        // Perlin noise stays roughly within 0 to 1, so x and z fall roughly within 0 to travel.
        // That is the area covered by the plane offset by travel/2.
        Vector3 p = new Vector3(Mathf.PerlinNoise(t, t) * travel, 2f, Mathf.PerlinNoise(t + 1f, t + 1f) * travel);

        transform.position = p;

        if (target == null)
        {
            Debug.LogWarning("Missing the ProBuilder Mesh target!");
            return;
        }

        // Face centers are computed in the mesh's local space, so the sphere's world position is
        // converted first.
        Vector3 lp = target.transform.InverseTransformPoint(transform.position);

        // reset color of previously nearest face
        if (nearest != null)
            target.SetFaceColor(nearest, Color.white);

        int len = target.faces.Length;
        float min = float.PositiveInfinity;

        // Requires at least one face.
        nearest = target.faces[0];

        // find nearest
        for (int i = 0; i < len; i++)
        {
            float d = Vector3.Distance(lp, FaceCenter(target, target.faces[i]));

            if (d < min)
            {
                min = d;
                nearest = target.faces[i];
            }
        }

        target.SetFaceColor(nearest, Color.blue);
        target.RefreshColors();
    }

    Vector3 FaceCenter(pb_Object pb, ProBuilder2.Common.pb_Face face)
    {
        Vector3[] v = pb.vertices;
        Vector3 c = Vector3.zero;

        foreach (int i in face.distinctIndices)
        {
            c.x += v[i].x;
            c.y += v[i].y;
            c.z += v[i].z;
        }

        // An empty distinctIndices would divide by zero and give NaN components.
        float n = face.distinctIndices.Length;

        c.x /= n;
        c.y /= n;
        c.z /= n;

        return c;
    }
}
