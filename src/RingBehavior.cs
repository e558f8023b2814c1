/*
 * Draws the drop marker ring. It turns toward cam every frame, and it grows into place at the
 * chosen zone or hides when there is no zone.
 */
using UnityEngine;

public class RingBehavior : MonoBehaviour {
	public Transform cam;
	public float dropperScale = 1;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	transform.LookAt(cam);
	}
	
	public void ScaleDropMarker(int _zoneIndex, ObjectInputer[] inputters)
	{
				if(_zoneIndex>-1)
				{
					
					if(dropperScale<1)
					{	
						// The scale doubles and then adds 0.2 on each call. Starting from 0 after
						// HideDropMarker, it goes 0.2, then 0.6, then 1.4, which is clamped to 1.
						// The grow-in therefore takes three calls.
						dropperScale+=dropperScale+0.2f;
						
						
						
					} 
					if(dropperScale>1)
						dropperScale = 1;
					transform.localScale = new Vector3(dropperScale,dropperScale,dropperScale);
					transform.position = inputters[_zoneIndex].transform.position;
					
					
					
				}
				else
				{
					transform.localScale = new Vector3(0,0,0);
				
				}
	}
	
	public void HideDropMarker()
	{
		transform.localScale = new Vector3(0,0,0);
		dropperScale = 0;
	}
}
