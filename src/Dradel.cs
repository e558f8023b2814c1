/*
 * Spinning-top toy. A tap through Respond picks a random face and a start speed of 70 to 84
 * degrees per frame. Each Update then turns the top by that speed, lowers it by 0.5, and from
 * below 30 tilts it 2.5 degrees per frame up to 90. While it spins, the position eases a twentieth
 * of the way per frame toward a target that jitters around the first rest position, and the jitter
 * range shrinks as the speed falls.
 */
using UnityEngine;

public class Dradel : TapResponderObject {
	private float spinSpeed;
	private float currentRotation;
	private bool  isSpinning;
	private float currentAxis;
	private float currentTilt;
	public GameObject dradelObject;
	private Vector3 startPos;
	private bool startPosSet;
	private float xPos;
	private float zPos;
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if (this.isSpinning){
			this.transform.rotation = Quaternion.Euler(this.currentTilt, this.currentRotation, 0);
			float lerpAmount = 20.0f;
			this.transform.position = new Vector3(this.transform.position.x + (this.xPos - this.transform.position.x)/lerpAmount, this.transform.position.y, this.transform.position.z + (this.zPos - this.transform.position.z)/lerpAmount);

			int currentSpin= (int)this.spinSpeed;

			// Example: at speed 80 the drift is Random.Range(0,80) - 40, from -40 to 39, so the
			// target moves by up to about ±0.08 units on each axis, each changing in roughly half
			// of the frames.
			if (Random.Range(0, 99)> 50){
				int drift = Random.Range(0, currentSpin) - (currentSpin/2);
				this.xPos = this.startPos.x+drift/500.0f;
			}

			if (Random.Range(0, 99)> 50){
				int drift = Random.Range(0, currentSpin) - (currentSpin/2);
				this.zPos = this.startPos.z+drift/500.0f;
			}
		}
		// From a start of 80, the speed falls below 30 after 101 frames and reaches 0 after 59
		// more; the tilt hits 90 after 36 of those frames.
		if (this.spinSpeed > 0){
			this.spinSpeed -= 0.5f;
			this.currentAxis += 2;
			if (this.spinSpeed < 30){
				this.currentTilt += 2.5f;
				if (this.currentTilt > 90){
					this.currentTilt = 90;
				}
			}
		}
		else{
			this.spinSpeed = 0;
			this.isSpinning = false;
		}
		this.currentRotation += this.spinSpeed;
	}
	public override void Respond(){
		base.Respond();
		// The rest position is captured only on the first tap, so later spins drift around that
		// point and not around wherever the top stopped.
		if (!this.startPosSet){
			this.startPos = this.transform.position;
			this.startPosSet = true;
		}
		this.transform.rotation = Quaternion.Euler(0, 0, 0);
		this.spinSpeed = Random.Range(70, 85);
		this.currentTilt = 0;
		int face = Random.Range(0, 4);
		this.isSpinning = true;
		print(face);
		// Picks one of four faces by turning the model in 90-degree steps, keeping its x and z angles.
		this.dradelObject.transform.rotation = Quaternion.Euler(this.dradelObject.transform.rotation.eulerAngles.x, 90 * face, this.dradelObject.transform.rotation.eulerAngles.z);
	}
}
