/*
 * Lets the user hold one of the on-screen texture buttons to pick an accessory, drag it over a
 * drop zone and release the mouse to place a copy there. RenderGui stores the held button's index
 * in droppableValue. ShowEnvironment looks for the first drop zone reporting a drop, shows the
 * matching proxy and a marker at the hit point, and on release instantiates the chosen droppable
 * and clears the choice. The proxyShown flag set there decides whether RenderGui also draws a
 * preview under the cursor. RenderGui also slides hint textures in and out and offers an undo
 * button that removes every placed object.
 */
using UnityEngine;
using System.Collections.Generic;

public class SeasonsGreetingsARUX : BaseARUX {

public GameObject[] topAccessories;
public GameObject[] proxies;

bool proxyShown = false;
public Texture buttonBackground;
public bool accessorySelected = true;
/// <summary>
/// A value of -1 means nothing is held; otherwise it is a textures index, which also selects from
/// droppables and proxies.
/// </summary>
int droppableValue = -1;

// Use this for initialization
void Start () {
	activeObjects = new List<GameObject>();
	activeDropZones = new List<ObjectInputer>();
	hintOffset = hintOffsetStart;
}

// Update is called once per frame
void Update () {
}

protected override string GetShareMessage(string _submessage){
	return _submessage+"\nto learn more go to https://store.example/shop";
}

void AddAccessory(int _zoneIndex, Vector3 _hitPoint){
	// Needs a droppables entry at every textures index that can be chosen.
	GameObject addItem = (GameObject) Instantiate(droppables[droppableValue]);
	addItem.transform.position = _hitPoint;
	addItem.transform.LookAt(dropZones[_zoneIndex].transform);
	
	addItem.transform.parent = uxContainer.transform;
	// Reset after parenting so the scale is relative to uxContainer.
	addItem.transform.localScale = new Vector3(1,1,1);
	activeObjects.Add(addItem);
	used = true;
}

Quaternion VectorRotation(Vector3 from, Vector3 to)
{
	return Quaternion.Euler(Quaternion.LookRotation(to).eulerAngles-Quaternion.LookRotation(from).eulerAngles);
}

void ShowProxy(){
	for(int a=0;a<proxies.Length;a++){
		// Every proxy is hidden by zero scale and only the one at droppableValue is restored, so
		// -1 hides them all.
		proxies[a].transform.localScale = new Vector3(0,0,0);
		if(a == droppableValue){
			proxies[droppableValue].transform.localScale = new Vector3(1,1,1);
		}
	}
}

public override void ShowEnvironment(){
	
	proxyShown = false;
	
	int selectedDropZone = -1;
	Vector3 hitPoint = new Vector3(0,0,0);
	// loop received drops
	for (int i=0;i<dropZones.Length;i++){
		dropZones[i].EnableSelection();
		
		if (dropZones[i].isDropZone()){
			print("dropped "+i);
			
			proxyShown = true;
			
			selectedDropZone = i;
			hitPoint = dropZones[i].GetHitProperties();
			// Pushing i past the end stops the loop, so the first zone with a drop wins.
			i = dropZones.Length+1;
		}
	}
	
	ShowProxy();
	
	if(Input.GetMouseButtonUp(0)){
		if(selectedDropZone > -1 && droppableValue > -1){
			AddAccessory(selectedDropZone,hitPoint);
		}
		
		// Cleared on every release, so releasing away from any zone drops the selection without
		// placing anything.
		droppableValue = -1;
	}
	
	dropMarker.transform.localScale = new Vector3(0,0,0);
	if(accessorySelected == true && selectedDropZone>-1 && droppableValue > -1){
		dropMarker.transform.localScale = new Vector3(1,1,1);
		dropMarker.transform.position = hitPoint;
		dropMarker.transform.LookAt(dropZones[selectedDropZone].transform);
	}
}

public override void RenderGui(int buttonSize, Rect shareFootprint, Rect undoFootprint){
	// draw Background Element
	if(hintOffset == hintOffsetStart){
		// On the first call the offset becomes -2*buttonSize, e.g. -128 for 64-pixel buttons; it
		// then grows by 10 per call up to 200 until something is placed, and falls by 10
		// afterwards.
		hintOffset = buttonSize*-2;
	}

	if(used == false && hintOffset < 200){
		hintOffset += 10;
	}else{
		hintOffset -= 10;
	}
	if(used == false || hintOffset > buttonSize*-3){
		
		// Positive offsets are clamped to 0, so the hint rests in place while the counter keeps
		// climbing toward 200.
		float tempOffset = (hintOffset>0)?0:hintOffset;
	GUI.DrawTexture(GetHintTextureFootprint(buttonSize,tempOffset), instructionHints[0]);
	}

	
	if(activeObjects.Count == 1 && used2 == false){
	
		float tempOffset = (hintOffset>0)?0:hintOffset;
	
		// Shifted by three buttons, e.g. 192 + (-50) = 142 for 64-pixel buttons.
		tempOffset = buttonSize*3+tempOffset;

		if (tempOffset < 0) {
			tempOffset = 0;
		}
        GUI.DrawTexture(GetClosingTextureFootprint(buttonSize,tempOffset), instructionHints[1]);
    }
    
    
    if (activeObjects.Count == 2) {
		used2 = true;
	}
	fadeCount += (Time.deltaTime*25);
	for(int p=0;p<textures.Length;p++){
		
		// Buttons 0–5 fill the left column and later ones the right, e.g. p=7 gives row 1 at y =
		// 10 + buttonSize.
		float colx = (p<6)?10:Screen.width-(buttonSize+10);
		int limit = (p<6)?0:6;
		Rect buttonRect = new Rect(colx,10+(buttonSize*(p-limit)),buttonSize,buttonSize);
		
		
		
		GUI.DrawTexture(buttonRect,buttonBackground);
		
		// RepeatButton returns true on every pass while held, and the empty style draws only the
		// texture over the background.
		if(GUI.RepeatButton(buttonRect,textures[p],new GUIStyle())){
			droppableValue = p;
		}
	}
	
	if(GUI.Button(shareFootprint, shareTexture)){
		share.ShareScreenshotWithText(GetShareMessage("Seasons Greetings."));
	}
	if(activeObjects.Count > 0){
		if(GUI.Button(undoFootprint, undoTexture)){
			used2 = true;
			for (int a=0; a<activeObjects.Count; a++) {
				Destroy (activeObjects[a].gameObject);
			}
			activeObjects = new List<GameObject>();
			activeDropZones = new List<ObjectInputer>();
		}
	}
	
	float fadeFirst = 90;
	float fadeLimit = 500;
	float fadeStep = 12*(Time.deltaTime*25);
	
	if(fadeCount > fadeFirst && fadeCount < fadeLimit && instructionFade > 0){
		instructionFade -= fadeStep;
		if(instructionFade < 0){
			instructionFade = 0;
		}
	}else if(fadeCount > fadeLimit){
		instructionFade += fadeStep;
	}
	
	float previewSize = buttonSize*3;
	if(droppableValue > -1 && proxyShown == false){
	// GUI y runs downward while mouse y runs upward, hence Screen.height - y; the preview is
	// centred horizontally and raised three quarters of its size.
	GUI.DrawTexture(new Rect(Input.mousePosition.x-(previewSize/2),((Input.mousePosition.y*-1)+Screen.height)-(previewSize*0.75f),previewSize,previewSize), textures[droppableValue]);
	}
}
}
