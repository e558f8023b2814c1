/*
 * Marks a drop zone that shows itself while free and selectable and reports each frame whether the
 * pointer ray lands on it. Callers read isDropZone and isTaken, and set isTaken when they fill the
 * zone.
 */
using UnityEngine;

public class ObjectInputer : MonoBehaviour {

	public bool isTaken;
	public bool doNotElarge;
	private Vector3 hitProperties;
	private Ray ray;
	private bool isOver;
	private bool _enabled = true;
	private RaycastHit hit;

	// Use this for initialization
	void Start () {
	}

	public void EnableSelection()
	{
		_enabled = true;
	}

	
	public void DisableSelection()
	{
		_enabled = false;
	}
	// Update is called once per frame
	void Update () {
		
		// A taken or disabled zone is scaled to zero so it vanishes. An open zone uses a fixed
		// scale of 0.015. doNotElarge leaves the scale alone.
		if(!doNotElarge)
		{
			
			float scale = 0.015f;
			if(isTaken||!_enabled)
			{
				
				transform.localScale = new Vector3(0,0,0);
			}
			else
			{
				transform.localScale = new Vector3(scale,scale,scale);
				
			}
		}
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Physics.Raycast(ray, out hit);

		// The hover test compares positions, not object identity. It is true when the first
		// collider hit shares this object's exact position.
		if(hit.collider!=null&&hit.collider.transform.position.x == gameObject.transform.position.x &&
			hit.collider.transform.position.y == gameObject.transform.position.y &&
			hit.collider.transform.position.z == gameObject.transform.position.z)
			isOver = true;
		else
			isOver = false;

		
		hitProperties = hit.point;
	}
	
	public Vector3 GetHitProperties()
	{
		return hitProperties;
	}
	
	public bool isDropZone()
	{
		

		return isOver;
	}
	
	
	void OnMouseDown()
	{
		 
	}
	void OnMouseUp()
	{
		 
	}
	void OnMouseDrag()
	{
		
	}
}
