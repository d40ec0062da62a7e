/*
 * Spawns the player's cat under this object when the scene starts and points the third-person
 * camera at it. It gives the cat the material and mesh of the saved selection from Cats, or
 * AbisCatMat1 when Cats has no instance. It then hands the spawned transform to gamecontroller as
 * the current cat.
 */
using UnityEngine;
using velvoVia;

public class catSpawner : MonoBehaviour {

	public GameObject AbisCat;
    public GameObject BritCat;
    public GameObject PersCat;
    public vThirdPersonCamera vCamera;
	public Material AbisCatMat1,
					AbisCatMat2,
					AbisCatMat3,
                    
                    BritCatMat1,
                    BritCatMat2,
                    BritCatMat3,
                    
                    PersCatMat1,
                    PersCatMat2,
                    PersCatMat3;
	int cat,
        texture;

	GameObject CatObj;

	void Start ()
    {
		// Defaults to 0 when no selection is saved, as the carousel and the result screen do. This
		// is an index into Cats.cats.
		cat = PlayerPrefs.GetInt("Selected", 0);
        // The AbisCat prefab is always the base model; the selected cat only changes the material
        // and mesh swapped onto its move_script renderer below.
        CatObj = Instantiate(AbisCat, transform.position, transform.rotation);
        if (vCamera)
            vCamera.target = CatObj.transform;
        CatObj.transform.parent = transform;
        if (Cats.Instance != null) {
            CatObj.GetComponent<move_script>().MeshRend.material = Cats.Instance.cats[cat].mat;
            CatObj.GetComponent<move_script>().MeshRend.sharedMesh = Cats.Instance.cats[cat].mesh;
        }
        else
		    CatObj.GetComponent<move_script>().MeshRend.material = AbisCatMat1;
        gamecontroller.Instance.currentCat = CatObj.transform;
    }
	void Update ()
    {

	}
}
