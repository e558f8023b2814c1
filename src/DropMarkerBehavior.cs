using UnityEngine;

/// <summary>
/// Has no behaviour of its own; it only marks an object by type.
/// </summary>
public class DropMarkerBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
