using UnityEngine;

public class PlaneTexturer : MonoBehaviour {
	public Texture overrideTexture;
	public Material overrideMaterial;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Reapplies the material every frame; overrideTexture is never used.
		MeshRenderer mr = this.gameObject.GetComponent<MeshRenderer>();
		mr.material = this.overrideMaterial;
	}
}
