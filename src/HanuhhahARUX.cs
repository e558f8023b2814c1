/*
 * Runs the candle-placing scene. RenderGui sets candleSelected while the candle button is held and
 * draws a preview at the pointer. ShowEnvironment, called every frame, then tracks the free drop
 * zone under the pointer and places a candle there on release. Placed candles and their zones are
 * kept in matching lists so undo can remove the candles and free the zones.
 */
using UnityEngine;
using System.Collections.Generic;

public class HanuhhahARUX : BaseARUX {
	
	private bool candleSelected;
	// Use this for initialization
	void Start () {
		activeObjects = new List<GameObject>();
		activeDropZones = new List<ObjectInputer>();
		hintOffset = hintOffsetStart;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	protected override string GetShareMessage(string _submessage)
	{
		
		return _submessage+
			"\nto learn more go to https://store.example/shop";
		
		
		
	}
	
	
	/// <summary>
	/// The top hint uses the same slide as the other scenes. The undo hint appears only while
	/// exactly one candle stands, and it is retired for good once a second candle is placed or undo
	/// is pressed.
	/// </summary>
	public override void RenderGui(int buttonSize, Rect shareFootprint, Rect undoFootprint)
	{
		Texture candleTexture = textures[(int)UXComponents.Candle1];
	
		
		if(hintOffset == hintOffsetStart){
				hintOffset = buttonSize*-2;
			}
		
		
		
		if(!used && hintOffset<200){
			hintOffset+=10;
		}else{
			hintOffset-=10;
		}
		
		if(!used || hintOffset> buttonSize*-3){
			float realHintOffset = hintOffset > 0 ? 0:hintOffset;
			GUI.DrawTexture(GetHintTextureFootprint(buttonSize, realHintOffset), instructionHints[(int)HintMessagetype.Candle]);
		}
		
		if(activeObjects.Count==1&& !used2)
		{
			float extraOffset = hintOffset > 0 ? 0:hintOffset;
			float realHintOffset =  (buttonSize*3)+extraOffset;
			if(realHintOffset<0)
			realHintOffset = 0;
			GUI.DrawTexture(GetClosingTextureFootprint(buttonSize, realHintOffset), instructionHints[(int)HintMessagetype.Undo]);
		}
		
		if(activeObjects.Count==2)
			used2 = true;
		
		// RepeatButton is true only while it is held. candleSelected stays set until a release is
		// handled in ShowEnvironment.
		if(GUI.RepeatButton(new Rect(Screen.width- (buttonSize+10), 
		                             10+buttonSize*0, 
		                             buttonSize, 
		                             buttonSize), candleTexture))
		{
			candleSelected = true;
		}
		
		if(GUI.Button(shareFootprint, shareTexture)){
			
			share.ShareScreenshotWithText(GetShareMessage("Happy Hanukkah"));
		}
		if(activeObjects.Count>0&&GUI.Button(undoFootprint, undoTexture)){
			used2 = true;
			for(int i=0; i < activeObjects.Count; i++)
			{
				// activeObjects[i] and activeDropZones[i] were added together, so the same index
				// frees the zone that candle took.
				Destroy(activeObjects[i].gameObject);
				activeDropZones[i].isTaken = false;
			}
		
			activeObjects = new List<GameObject>();
			activeDropZones = new List<ObjectInputer>();
		
		}
		
		float previewSize = buttonSize*3;
		if(candleSelected)
		{
			// GUI space has y pointing down and Input has y pointing up, so y is flipped with
			// Screen.height. It is then raised by 0.75 of the preview so the candle sits above the
			// finger.
			GUI.DrawTexture(new Rect(Input.mousePosition.x-previewSize/2,
			                         Input.mousePosition.y*-1+(Screen.height)-previewSize*0.75f,
			                         previewSize,
			                         previewSize), candleTexture);
		}
	}
	
	public override void ShowEnvironment()
	{
		
		int zoneIndex = -1;
		if(candleSelected)
		{
			
			GameObject candlePrefab = droppables[(int)UXComponents.Candle1];
			
			
			
			for( int i = 0; i<dropZones.Length; i++)
			{
				dropZones[i].EnableSelection();
				if(dropZones[i].isDropZone()&&!dropZones[i].isTaken)
				{
					zoneIndex = i;	
					i = dropZones.Length+1;
				}
			}
			
				// This runs every frame while a candle is held, so the marker follows the zone
				// under the pointer, or shrinks to zero when there is none.
				ScaleDropMarker(zoneIndex, dropZones);
			
			
			if(Input.GetMouseButtonUp(0))
			{
				print(zoneIndex);
				if(zoneIndex>-1)
				{
					
					GameObject candle = (GameObject)Instantiate(candlePrefab);
					candle.transform.position = dropZones[zoneIndex].transform.position;

					dropZones[zoneIndex].isTaken = true;
					candle.transform.parent = uxContainer.transform;
					activeObjects.Add(candle);
					activeDropZones.Add(dropZones[zoneIndex]);
					used = true;
					
					
				}
				
				// A release always ends the drag, even when no zone was found.
				HideDropMarker();
				candleSelected = false;
			}
		}
	}
}
