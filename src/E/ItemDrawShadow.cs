/*
 * Builds a four-vertex, two-triangle quad on the object's MeshFilter each time From is set: the
 * left edge runs from y=0 to From.y at x=0, and the right edge from y=0 to To.y at x=95. Update
 * recolors the quad every frame, with c0 on even (bottom) vertices and c1 on odd (top) ones. Only
 * From's setter redraws, so To must be set first.
 */
using UnityEngine;

namespace E
{
public class ItemDrawShadow : MonoBehaviour {
	private int vertexCount ;
	private Vector3 _from;
	private Vector3 _to;
	private MeshFilter meshFilter;
	private Mesh curMesh;
	public Color c0=Color.white;
	public Color c1=new Color(239/255.0f,54/255.0f,255/255.0f);
	public int VERTICES_COUNT=4;
	
	public Vector3 From {
		set{ 
			_from = value;
			DrawAccountShadow ();
		}
	}
	
	public Vector3 To {
		set{ _to = value; }
	}
	void DrawAccountShadow()
	{
			meshFilter=this.gameObject.GetComponent<MeshFilter>();
			Mesh mesh=meshFilter.mesh;
			Vector3[] vertices=new Vector3[VERTICES_COUNT];
			int triangleCount=VERTICES_COUNT-2;
			int[] triangles=new  int[triangleCount*3];
			for(int i=0; i<2;i++)
			{
					if(i==0)
					{
						vertices[ i* 2]=new Vector3(i*95,0,0);
						vertices[ i* 2+1]=new Vector3(i*95,_from.y,0);
					}
					else if(i==1)
					{
						vertices[ i* 2]=new Vector3(i*95,0,0);
						vertices[ i* 2+1]=new Vector3(i*95,_to.y,0);
					}
			}
		
			mesh.vertices=vertices;
			curMesh=meshFilter.mesh;
			vertexCount=curMesh.vertexCount;
			int start=0;
			int end=2;
			// Gives triangles (0,1,2) and (3,2,1), where vertices 0 and 2 are the bottom corners
			// and 1 and 3 the tops.
			for(int t=start;t<end;t++)
			{
				for(int b=0;b<3;b++)
				{
					if(t%2==0)
					{
						triangles[3*t+b]=t+b;
					}
					else
					{
						triangles[3*t+b]=t+2-b;	
					}
				}
			}
			mesh.triangles=triangles;
			this.transform.localScale=new Vector3(1,1,1);
	}
	void Update () {
		if (curMesh) {
			Vector3[] vertices = curMesh.vertices;
			Color[] colors = new Color[vertices.Length];

			for (int i=0; i<vertexCount; i++) {	
				if(i%2==0)
				{
					colors[i]= c0;
				}
				else
				{
					colors[i]= c1;
				}
			}
			curMesh.colors= colors;
		}
	}
}
}
