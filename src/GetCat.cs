using UnityEngine;

/// <summary>
/// Applies the mesh and material of the cat at index number.
/// </summary>
public class GetCat : MonoBehaviour {

	public SkinnedMeshRenderer render;
    public int number;

	// Use this for initialization
	void Start () {
        render = gameObject.GetComponent<SkinnedMeshRenderer>();
		render.material = Cats.Instance.cats [number].mat;
		render.sharedMesh = Cats.Instance.cats [number].mesh;
	}
	
	// Update is called once per frame
	void Update () {

    }
}
