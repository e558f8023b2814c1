/*
 * Moves the object each frame to where the pointer ray meets a plane that faces the camera through
 * the object's start position, so dragging keeps its depth.
 */
using UnityEngine;

public class DraggableOrnamentScript : MonoBehaviour {
	
	private float dist;
	
	private Vector3 v3Offset;
	
	private Plane plane;
    // Use this for initialization
    void Start()
    {
        plane.SetNormalAndPosition(Camera.main.transform.forward,transform.position);
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		float distance;
		plane.Raycast(ray,out distance);
        v3Offset = transform.position - ray.GetPoint(distance);
    }

    // Update is called once per frame
    void Update()
    {
        Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		float distance;
		plane.Raycast(ray, out distance);
        Vector3 v3Pos =  ray.GetPoint(distance);
		transform.position=v3Pos;
    }
}
