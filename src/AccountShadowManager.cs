/*
 * Draws seven integer values as a filled area chart mesh and tints it each frame. Setting MaxCount
 * rebuilds the mesh from Peoples, which must already hold seven values. Update does nothing until
 * that first build has set curMesh.
 */
using UnityEngine;
using System.Collections.Generic;

public class AccountShadowManager : MonoBehaviour
{
    public Color c0 = Color.white;
    public Color c1 = new Color(239f / 255f, 54f / 255f, 1);

    private int VERTICES_COUNT = 14;

    private List<int> _peoples = new List<int>();
    private int vertexCount;

    private MeshFilter meshFilter;
    private Mesh curMesh;

    private int _maxCount;

    /// <summary>
    /// Write-only; each assignment triggers a full redraw.
    /// </summary>
    public int MaxCount
    {
        set
        {
            _maxCount = value;
            DrawAccountShadow();
        }
    }


    public List<int> Peoples
    {
        get { return _peoples; }
        set { _peoples = value; }
    }

    private void DrawAccountShadow()
    {
        meshFilter = (MeshFilter)gameObject.GetComponent(typeof(MeshFilter));
        Mesh mesh = meshFilter.mesh;
        Vector3[] vertices = new Vector3[VERTICES_COUNT];
        int triangleSize = VERTICES_COUNT - 2;
        int[] triangles = new int[triangleSize * 3];

        float ratio = 0;

        // A value equal to _maxCount reaches height 280. With a max of 560, ratio is 2, and a
        // value of 140 rises to 70.
        ratio = (float)_maxCount / 280;
        for (int i = 0; i < 7; i++)
        {
            // Columns are 95 apart, from x = -55 to 515. Even indices are baselines and odd ones
            // are tops.
            vertices[i * 2] = new Vector3(i * 95 - 55, 0, 0);
           
            vertices[i * 2 + 1] = new Vector3(i * 95 - 55, _peoples[i] / ratio, 0);
        }
        
        // Vertices go in before triangles so every triangle index already exists in the mesh.
        mesh.vertices = vertices;
        curMesh = meshFilter.mesh;
        vertexCount = curMesh.vertexCount;
        // Two triangles per pass join column i to column i+1, filling six strips.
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
        GetComponent<BoxCollider>().center = new Vector3(230f, 137, 0);
        GetComponent<BoxCollider>().size = new Vector3(720, 275, 0);

   
    }

    void Update()
    {
        if (curMesh)
        {
            Vector3[] vertices = curMesh.vertices;
            Color[] colors = new Color[vertices.Length];
            // Baselines get c0 and tops get c1, which shades each strip vertically.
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
