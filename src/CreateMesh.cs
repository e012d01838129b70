/*
 * Builds one textured quad in Start and hands it to this object's MeshFilter, so the object needs
 * that component. width and height are half-extents: the defaults of 100 give a 200 by 200 quad at
 * z 0.01.
 */
using UnityEngine;

[System.Serializable]
public class CreateMesh : MonoBehaviour {
	
	public Vector3[] newVertices;
	public Vector2[] newUV;
	public int[] newTriangles;
	public float width=100;
	public float height=100;
	
	public virtual void Start () 
	{	
		newVertices = new Vector3[4]; 
		
		newVertices[0] = new Vector3(-width,-height,0.01f);
		newVertices[1] = new Vector3(width,-height,0.01f);
		newVertices[2] = new Vector3(width,height,0.01f);
		newVertices[3] = new Vector3(-width,height,0.01f);
		
		
		newUV= new Vector2[4]; 
		
		newUV[0] = new Vector2(0,0);
		newUV[1] = new Vector2(1,0);
		newUV[2] = new Vector2(1,1);
		newUV[3] = new Vector2(0,1);
		
		
		newTriangles = new int[6]; 
		
		// The two triangles, 0-1-2 and 0-2-3, share the diagonal from corner 0 to corner 2.
		newTriangles[0] = 0;
		newTriangles[1] = 1;
		newTriangles[2] = 2;
		
		newTriangles[3] = 0;
		newTriangles[4] = 2;
		newTriangles[5] = 3;
		

		Mesh newMesh = new Mesh();
		((MeshFilter)GetComponent (typeof(MeshFilter))).mesh = newMesh;
		newMesh.vertices = newVertices;
		newMesh.uv = newUV;
		newMesh.triangles = newTriangles;
		newMesh.RecalculateNormals();
	}
	
	
	public virtual void Main () {}
}
