/*
 * Mirrors a rope segment at one tenth scale. Each frame, the segment's offset from realCenter is
 * multiplied by 0.1 and added to fakeCenter, and the segment's rotation is copied.
 */
using UnityEngine;

public class RopSegmentMimic : MonoBehaviour {
	public GameObject segment;
	public GameObject realCenter;
	public GameObject fakeCenter;
	private float scale = 0.1f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (this.segment!=null){
			float differenceX = this.segment.transform.position.x - this.realCenter.transform.position.x;
			float differenceY = this.segment.transform.position.y - this.realCenter.transform.position.y;
			float differenceZ = this.segment.transform.position.z - this.realCenter.transform.position.z;

			// Example: a segment 2 units above realCenter puts this object 0.2 units above
			// fakeCenter.
			this.transform.position = new Vector3(this.fakeCenter.transform.position.x + differenceX*this.scale, this.fakeCenter.transform.position.y + differenceY*this.scale, this.fakeCenter.transform.position.z + differenceZ*this.scale);
			this.transform.rotation = this.segment.transform.rotation;
		}
	}
}
