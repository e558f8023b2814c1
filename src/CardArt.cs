using UnityEngine;

public class CardArt : MonoBehaviour {
	public GameObject frontPlane;
	public GameObject backPlane;
	public Material backMaterial;
	// Use this for initialization
	void Start () {
		// The back material is applied once at start, so changing backMaterial afterwards has no
		// effect.
		MeshRenderer backMesh = backPlane.GetComponent<MeshRenderer>();
		backMesh.material = this.backMaterial;
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Replaces only the front plane's material; the back stays as set in Start.
	/// </summary>
	public void SetFront(Material _mat){
		MeshRenderer frontMesh = frontPlane.GetComponent<MeshRenderer>();
		frontMesh.material = _mat;
	}
}
