/*
 * Picks one mesh at random from meshes at Start and assigns it to the MeshFilter.
 */
using UnityEngine;

public class RandomMesh : MonoBehaviour
{
	public Mesh mainMesh;
	public Mesh[] meshes;


	void Start()
	{
	mainMesh = meshes[Random.Range(0, meshes.Length)];
	transform.GetComponent<MeshFilter>().mesh = mainMesh;
	}
	
	void Update()
	{
	
	}
}
