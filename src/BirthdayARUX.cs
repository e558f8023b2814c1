/*
 * Piñata card overlay. On each mouse release over a free drop zone, ShowEnvironment knocks the
 * piñata proxy sideways and counts down its life. When the life reaches zero, it swaps the piñata
 * for an exploded copy and scatters candy. RenderGui slides the instruction hint in and out,
 * offers sharing, and once the piñata has burst shows a closing hint and an undo button that
 * restores the whole scene. The two methods share state through used, used2, pinyataLife,
 * breakablePinyata and addedCandy.
 */
using UnityEngine;
using System.Collections.Generic;

public class BirthdayARUX : BaseARUX {
	public GameObject[] candies;
	public Rigidbody pinyataProxy;
	public GameObject pinyataDisplay;
	public GameObject explodingPinyata;
	private int pinyataLife;
	/// <summary>
	/// Non-null only after the burst; it gates both the closing hint and the undo button.
	/// </summary>
	GameObject breakablePinyata;
	List<GameObject> addedCandy;
	/// <summary>
	/// The number of hits needed to burst the piñata; undo restores pinyataLife to this value.
	/// </summary>
	private int pinyataMaxLife = 7;
	// Use this for initialization
	void Start () {
		this.activeObjects = new List<GameObject>();
		this.activeDropZones = new List<ObjectInputer>();
		this.hintOffset = hintOffsetStart;
		this.pinyataLife = this.pinyataMaxLife;
		// Start must run before the first ShowEnvironment or undo, because candy is added to and
		// cleared from this list.
		this.addedCandy = new List<GameObject>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	protected override string GetShareMessage(string _submessage){
		return _submessage + "\nto learn more go to https://www.etsy.com/shop/TormeVio";
	}

	public override void RenderGui(int buttonSize, Rect shareFootprint, Rect undoFootprint){
		// On the first call the sentinel is replaced by a start two buttons above rest; with
		// buttonSize 100 that is -200.
		if (this.hintOffset == this.hintOffsetStart){
			this.hintOffset = buttonSize * -2;
		}


		// While unused, the hint slides down 10 per call up to 200, then alternates between 190
		// and 200. Once used, it slides back up 10 per call.
		if (!this.used && this.hintOffset < 200){
			this.hintOffset += 10;
		}
		else{
			this.hintOffset -= 10;
		}
		
		// The hint keeps drawing after use until the offset drops below three buttons up, for
		// example -300 with buttonSize 100.
		if ((!this.used) || this.hintOffset > buttonSize * -3){
			
			// Positive offsets are clamped to 0, so the hint rests in place. After first use, the
			// fall from 200 to 0 takes 20 calls and acts as a pause before the hint slides away.
			float finaloffset = this.hintOffset > 0 ? 0 : this.hintOffset;
			GUI.DrawTexture(this.GetHintTextureFootprint(buttonSize, finaloffset), this.instructionHints[0] );
		}
		if (GUI.Button(shareFootprint, shareTexture)){
			this.share.ShareScreenshotWithText(this.GetShareMessage("Check out my birthday card"));
		}

		if (this.breakablePinyata != null){
			if (!this.used2){
			
				float finaloffset = this.hintOffset > 0 ? 0 : this.hintOffset;
				// The closing hint sits three buttons below the top hint's offset and is clamped
				// at 0. Example: with buttonSize 100 and hintOffset -150, hoffset is 150; at rest
				// it is 300.
				float hoffset = (buttonSize * 3) + finaloffset;
				if (hoffset < 0){
					hoffset = 0;
				}
				GUI.DrawTexture(this.GetClosingTextureFootprint(buttonSize, hoffset), this.instructionHints[1] );
			}
			
			// Undo destroys the burst model and every spawned candy, regrows the display to 0.05
			// scale, and refills the life, so the piñata can be broken again. Setting used2 keeps
			// the closing hint hidden afterwards.
			if (GUI.Button(undoFootprint, undoTexture)){
				this.used2 = true;
				Destroy(this.breakablePinyata.gameObject);
				this.breakablePinyata = null;
				for (int i = 0; i < addedCandy.Count; i ++){
					Destroy(addedCandy[i].gameObject);
				}
				this.addedCandy = new List<GameObject>();
				this.pinyataDisplay.transform.localScale = new Vector3(0.05f, 0.05f, 0.05f);
				this.pinyataLife = this.pinyataMaxLife;
			}
		}
	}

	public override void ShowEnvironment(){
		int zoneIndex = -1;
		if (Input.GetMouseButtonUp(0)){
			// Zones are enabled in order up to the first free drop zone; setting i past the end
			// stops the loop there.
			for (int i = 0; i < dropZones.Length; i++){
				dropZones[i].EnableSelection();
				
				if (dropZones[i].isDropZone() && !dropZones[i].isTaken){
					zoneIndex = i;
					i = dropZones.Length + 1;
				}
			}
			
			print(zoneIndex);
			if (zoneIndex >= 0){
				
				// About half the hits push the proxy +z and half -z, each by 2 to 4 units.
				float dir = Random.Range(0f,10f) > 5f ? 1 : -1;
				this.pinyataProxy.transform.position = new Vector3(this.pinyataProxy.transform.position.x, this.pinyataProxy.transform.position.y, this.pinyataProxy.transform.position.z + Random.Range(2f,4f) * dir);
				this.used = true;
				// Life keeps falling below zero on later hits, so a second burst cannot happen
				// until undo refills it.
				this.pinyataLife --;
				if (this.pinyataLife == 0){
					GameObject burstPinyata = (GameObject)GameObject.Instantiate(this.explodingPinyata);
					burstPinyata.transform.parent = this.pinyataDisplay.transform.parent;
					burstPinyata.transform.position = this.pinyataDisplay.transform.position;
					burstPinyata.transform.rotation = this.pinyataDisplay.transform.rotation;
					// The display is shrunk to zero rather than destroyed, so undo can restore it
					// by rescaling.
					this.pinyataDisplay.transform.localScale = new Vector3(0, 0, 0	);
					this.breakablePinyata = burstPinyata;
					// Random.Range(0,3) with ints gives 0 to 2, so candies needs at least three
					// entries. Each candy is doubled in size, placed within ±0.2 of the piñata on
					// every axis, and recorded for undo.
					int candyCount =  50;
					for (int i = 0; i < candyCount; i ++){
						int randomCandy = Random.Range(0,3);
						GameObject candy = (GameObject)GameObject.Instantiate(this.candies[randomCandy]);
						candy.transform.parent = this.pinyataDisplay.transform.parent;
						candy.transform.localScale = new Vector3(candy.transform.localScale.x * 2, candy.transform.localScale.y * 2,candy.transform.localScale.z * 2);
						candy.transform.position = new Vector3(Random.Range(-0.2f, 0.2f) + pinyataDisplay.transform.position.x, Random.Range(-0.2f, 0.2f) + pinyataDisplay.transform.position.y, Random.Range(-0.2f, 0.2f)+ pinyataDisplay.transform.position.z);
						this.addedCandy.Add(candy);
					}
				}
			}
		}
	}
}
