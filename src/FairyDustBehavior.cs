using UnityEngine;

public class FairyDustBehavior : MonoBehaviour {

	private int counter;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		this.counter++;
		// Removes itself after 121 frames, so its lifetime depends on frame rate.
		if (this.counter > 120){
			Destroy(this.gameObject);
		}
	}
}
