/*
 * Each frame casts a ray from the main camera through the mouse and calls responder.Respond on a
 * press when the hit collider sits at this object's position.
 */
using UnityEngine;

public class ThreeDObjectTapListener : MonoBehaviour {

Ray ray;
RaycastHit hit;
bool isOver = false;
public TapResponderObject responder;

// Use this for initialization
void Start () {
	
}

// Update is called once per frame
void Update () {
	
	//track mouse
	ray = Camera.main.ScreenPointToRay(Input.mousePosition);
    Physics.Raycast(ray, out hit);
	// Positions are compared exactly, so any collider at the same world position counts.
	isOver = hit.collider!=null && hit.collider.transform.position.x==gameObject.transform.position.x && hit.collider.transform.position.y==gameObject.transform.position.y&&hit.collider.transform.position.z==gameObject.transform.position.z;
	
	if(Input.GetMouseButtonDown(0) && isOver){
		responder.Respond();
	}
}

}
