/*
 * Draws seven float values as a filled area chart mesh and tints it each frame. Setting MaxCount
 * rebuilds the mesh from Moneys, which must already hold seven values. Update does nothing until
 * that build has set curMesh.
 */
using UnityEngine;
using System.Collections.Generic;

public class MoneyShadowManager : MonoBehaviour
{
    public Color c0 = Color.white;
    public Color c1 = new Color(239f / 255f, 54f / 255f, 1);

    private int VERTICES_COUNT = 14;

    private List<float> _moneys = new List<float>();

    private int vertexCount;

    private MeshFilter meshFilter;
    private Mesh curMesh;
    private float _maxCount;

    /// <summary>
    /// Write-only; every assignment redraws the mesh.
    /// </summary>
    public float MaxCount
    {
        set
        {
            _maxCount = value;
            DrawMoneyShadow();
        }
    }


    public List<float> Moneys
    {
        get { return _moneys; }
        set { _moneys = value; }
    }

    private void DrawMoneyShadow()
    {
        meshFilter = (MeshFilter)gameObject.GetComponent(typeof(MeshFilter));
        Mesh mesh = meshFilter.mesh;
        Vector3[] vertices = new Vector3[VERTICES_COUNT];
        int triangleSize = VERTICES_COUNT - 2;
        int[] triangles = new int[triangleSize * 3];

        float ratio = 0;

        // Heights are scaled so _maxCount maps to 280. With a max of 1000 and a value of 500,
        // ratio is about 3.57 and the height is 140.
        ratio = _maxCount / 280;
        for (int i = 0; i < 7; i++)
        {
            // Seven columns sit 95 apart, from x = -55 to 515, with the baseline at the even index
            // and the top at the odd one.
            vertices[i * 2] = new Vector3(i * 95 - 55, 0, 0);
            vertices[i * 2 + 1] = new Vector3(i * 95 - 55, _moneys[i] / ratio, 0);
        }
        // Set before triangles so each triangle index refers to an existing vertex.
        mesh.vertices = vertices;
        curMesh = meshFilter.mesh;
        vertexCount = curMesh.vertexCount;
        // Each strip between column i and i+1 becomes two triangles sharing the edge from 2i+1 to
        // 2i+2.
        for (int i = 0; i < 6; i++)
        {
            triangles[3 * (2 * i)] = (2 * i);
            triangles[3 * (2 * i) + 1] = (2 * i + 1);
            triangles[3 * (2 * i) + 2] = (2 * i + 2);

            triangles[3 * (2 * i + 1)] = (2 * i + 3);
            triangles[3 * (2 * i + 1) + 1] = (2 * i + 2);
            triangles[3 * (2 * i + 1) + 2] = (2 * i + 1);
        }

        mesh.triangles = triangles;
        transform.localPosition = new Vector3(83, 2, 0);
        GetComponent<BoxCollider>().center = new Vector3(230f, 114, 0);
        GetComponent<BoxCollider>().size = new Vector3(720, 323, 0);

   
    }

    void Update()
    {
        if (curMesh)
        {
            Vector3[] vertices = curMesh.vertices;
            Color[] colors = new Color[vertices.Length];
            // Even (baseline) vertices take c0 and odd (top) ones take c1, giving a vertical
            // gradient.
            for (int i = 0; i < vertexCount; i++)
            {
                if (i % 2 == 0)
                {
                    colors[i] = c0;
                }

                else
                {
                    colors[i] = c1;
                }
            }

            curMesh.colors = colors;
        }
    }
}
