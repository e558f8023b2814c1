/*
 * Christmas tree overlay, driven by drag and drop. Holding a side button in RenderGui selects an
 * ornament, tinsel or lights in ornamentValue, and RenderGui draws a preview under the pointer.
 * ShowEnvironment highlights the matching targets each frame. On mouse release it places the item
 * and records it in activeObjects together with activeDropZones at the same index. Undo walks
 * those parallel lists to remove everything, then clears them. Placements also reset fadeCount,
 * which drives the instruction fade.
 */
using UnityEngine;
using System.Collections.Generic;

public class ChristmasARUX : BaseARUX
{
	public bool tinselOn;
	public bool lightsOn;

	public GameObject tinsel;
	public GameObject lights;
	public ObjectInputer tinselandLightDropper;
	public GameObject tinselAndLightHalo;
	public GameObject fairyDust;
	private GameObject[] ornaments;
	public Texture tinselTexture;
	public Texture lightTexture;
	/// <summary>
	/// Selection code: -1 means nothing is held, 0 or more is an ornament index, -2 is tinsel and
	/// -3 is lights.
	/// </summary>
	private int ornamentValue = - 1;

	// Use this for initialization
	void Start()
	{
		// Ornaments alias droppables, and button i draws textures[i], so textures needs at least
		// as many entries as droppables.
		this.ornaments = droppables;
		this.activeObjects = new List<GameObject>();
		this.activeDropZones = new List<ObjectInputer>();
		this.hintOffset = hintOffsetStart;

	}
	
	// Update is called once per frame
	void Update()
	{
	
	}

	protected override string GetShareMessage(string _submessage){
		return _submessage + "\nto learn more go to https://www.etsy.com/shop/TormeVio";
	}

	public override void RenderGui(int buttonSize, Rect shareFootprint, Rect undoFootprint){
		if (this.hintOffset == this.hintOffsetStart){
			this.hintOffset = buttonSize * -2;
		}


		if (!this.used && this.hintOffset < 200){
			this.hintOffset += 10;
		}
		else{
			this.hintOffset -= 10;
		}

		if ((!this.used) || this.hintOffset > buttonSize * -3){

			float finaloffset = this.hintOffset > 0 ? 0 : this.hintOffset;
			GUI.DrawTexture(this.GetHintTextureFootprint(buttonSize, finaloffset), this.instructionHints[0] );
		}

		// The closing hint appears after the first placement and stops for good once a second item
		// is placed or undo is pressed.
		if (this.activeObjects.Count == 1 && !this.used2){

			float finaloffset = this.hintOffset > 0 ? 0 : this.hintOffset;
			float hoffset = (buttonSize * 3) + finaloffset;
			if (hoffset < 0){
				hoffset = 0;
			}
			GUI.DrawTexture(this.GetClosingTextureFootprint(buttonSize, hoffset), this.instructionHints[1] );
		}
		if (this.activeObjects.Count == 2){
			this.used2 = true;
		}
		// fadeCount grows by 25 per second of frame time; each placement jumps it to 2000.
		this.fadeCount += Time.deltaTime*25;
		for (int i = 0; i < ornaments.Length; i ++){
			// RepeatButton reports true while it is held, so the selection is made during the
			// press, and ShowEnvironment drops the item on release.
			if (GUI.RepeatButton(new Rect(10, 10 + buttonSize * i, buttonSize, buttonSize), textures[i])){
				this.ornamentValue = i;
			}
		}
		if (!this.tinselOn){
			// The tinsel button is hidden once tinsel is on, and the lights button once lights are
			// on, so each can be placed once until undo.
			if (GUI.RepeatButton(new Rect(Screen.width - (buttonSize + 10), 10 + buttonSize * 0, buttonSize, buttonSize), this.tinselTexture)){
				this.ornamentValue = -2;
			}
		}
		if (!this.lightsOn){
			if (GUI.RepeatButton (new Rect (Screen.width - (buttonSize + 10), 10 + buttonSize * 1, buttonSize, buttonSize), this.lightTexture)) {
				if (!this.lightsOn) {
					this.ornamentValue = -3;
				}
			}
		}
		
		if (GUI.Button(shareFootprint, this.shareTexture)){
			this.share.ShareScreenshotWithText(this.GetShareMessage("Merry Christmas"));
		}
		if (this.activeObjects.Count> 0){
			if (GUI.Button(undoFootprint, this.undoTexture)){
				this.used2 = true;
				// Tinsel and lights are shared scene objects, so they are hidden and their shared
				// dropper is freed rather than destroyed. Ornaments are destroyed and their own
				// zone, found at the same index in activeDropZones, is freed.
				for (int i = 0; i < this.activeObjects.Count; i ++){
					if (this.activeObjects[i] == this.tinsel){
						this.tinselandLightDropper.isTaken = false;
						this.tinselOn = false;
						this.tinsel.transform.localScale = new Vector3(0,0,0);
					}
					else if (this.activeObjects[i] == this.lights){
						
						this.tinselandLightDropper.isTaken = false;
						this.lightsOn = false;
						this.lights.transform.localScale = new Vector3(0,0,0);
					}
					else {
						Destroy(this.activeObjects[i].gameObject);
						this.activeDropZones[i].isTaken = false;
					}
				}
				this.activeObjects = new List<GameObject>();
				this.activeDropZones = new List<ObjectInputer>();
			}
		}

		// instructionFade falls by 12 × 25 × deltaTime, which is 300 per second, while fadeCount
		// is between 90 and 500, and it is clamped at 0. Once fadeCount passes 500 it rises
		// without a cap. At 60 fps each step is 5.
		float fadeCountStart = 90.0f;
		float fadeCountEnd = 500.0f;
		float fadeStep = 12 * (Time.deltaTime * 25);

		if (this.fadeCount > fadeCountStart && this.fadeCount < fadeCountEnd && this.instructionFade > 0){
			this.instructionFade -= fadeStep;

			if (this.instructionFade < 0){
				this.instructionFade = 0;
			}
		}
		else if (this.fadeCount > fadeCountEnd){
			this.instructionFade += fadeStep;
		}

		float previewSize = buttonSize * 3;
		if (this.ornamentValue > -1){
			// GUI y runs top-down while mouse y runs bottom-up, so y is flipped and lifted by
			// three quarters of the preview. Example: with buttonSize 100 the preview is 300; the
			// mouse at (500,400) on a 1920-high screen gives Rect(350, 1295, 300, 300).
			GUI.DrawTexture(new Rect(Input.mousePosition.x-previewSize/2.0f, Input.mousePosition.y*-1 + Screen.height - previewSize* 0.75f, previewSize, previewSize), this.textures[this.ornamentValue]);
		}
		else if (this.ornamentValue < -1){
			Texture dragTexture = null;
			if (this.ornamentValue == -2){
				dragTexture = this.tinselTexture;
			}
			if (this.ornamentValue == -3){
				dragTexture = this.lightTexture;
			}
			GUI.DrawTexture(new Rect(Input.mousePosition.x-previewSize/2.0f, Input.mousePosition.y*-1 + Screen.height - previewSize* 0.75f, previewSize, previewSize), dragTexture);
		}
	}

	public override void ShowEnvironment()
	{
		int zoneIndex = -1;
		// While an ornament is held, the tinsel dropper is shrunk away and the first free drop
		// zone becomes the target.
		if (this.ornamentValue > -1){
			tinselandLightDropper.transform.localScale = new Vector3(0,0,0);
			for (int i = 0; i < this.dropZones.Length; i++){
				this.dropZones[i].EnableSelection();
				
				if (this.dropZones[i].isDropZone() && !this.dropZones[i].isTaken){
					zoneIndex = i;
					i = this.dropZones.Length + 1;
				}
			}
		}
		else if (this.ornamentValue < -1){
			// While tinsel or lights are held, ornament zones are disabled and the shared dropper
			// is shown at full scale.
			for (int i = 0; i < this.dropZones.Length; i++){
				this.dropZones[i].DisableSelection();
			}
			this.tinselandLightDropper.transform.localScale = new Vector3(1,1,1);
		}
		
		// This runs every frame, including with zoneIndex -1 when no zone is under the pointer.
		this.ScaleDropMarker(zoneIndex, this.dropZones);
		// The halo marks the dropper at the origin only when tinsel or lights are held over it and
		// it is free; otherwise it is parked far off-screen.
		if (this.tinselandLightDropper.isDropZone() && ! this.tinselandLightDropper.isTaken && this.ornamentValue < -1){
			this.tinselAndLightHalo.transform.position = new Vector3(0,0,0);
		}
		else{
			this.tinselAndLightHalo.transform.position = new Vector3(-1000,-1000,-1000);
		}

		if (Input.GetMouseButtonUp(0)){
			
			// An ornament is cloned at the zone, parented to the container, recorded in the
			// parallel lists, and given a fairy-dust effect at its position.
			if (zoneIndex > -1){
				GameObject holder = (GameObject)Instantiate(this.ornaments[this.ornamentValue]);
				holder.transform.position = this.dropZones[zoneIndex].transform.position;
				
				this.dropZones[zoneIndex].isTaken = true;
				holder.transform.parent = this.uxContainer.transform;
				this.activeObjects.Add(holder);
				this.activeDropZones.Add(this.dropZones[zoneIndex]);
				this.fadeCount = 2000;
				this.used = true;
				GameObject dust = (GameObject)GameObject.Instantiate(this.fairyDust);
				dust.transform.position = holder.transform.position;
			}
			else if (this.tinselandLightDropper.isDropZone() && !this.tinselandLightDropper.isTaken) {
				switch (this.ornamentValue){
					case -2:
						this.tinsel.transform.localScale = new Vector3(1,1,1);
						this.tinselOn = true;
						this.fadeCount = 2000;
						this.used = true;
						this.activeObjects.Add(this.tinsel);
						this.activeDropZones.Add(this.tinselandLightDropper);
						break;
					case -3:
						this.lights.transform.localScale = new Vector3(1,1,1);
						this.lightsOn = true;
						this.fadeCount = 2000;
						this.used = true;
						this.activeObjects.Add(this.lights);
						this.activeDropZones.Add(this.tinselandLightDropper);
						break;
				}

				// The dropper is marked taken only when both are on, so after one of them the
				// other can still be dropped there.
				if (this.tinselOn && this.lightsOn){
					this.tinselandLightDropper.isTaken = true;
				}
			}
			// Every release clears the selection and hides the marker, whether or not anything was
			// placed.
			this.ornamentValue = -1;
			this.HideDropMarker();
		}
	}
}
