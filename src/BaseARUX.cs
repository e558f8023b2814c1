/*
 * Base for the card-specific AR overlays: it holds the shared inspector fields and hint state, and
 * it computes screen rectangles for the hint graphics. Subclasses override RenderGui,
 * ShowEnvironment and GetShareMessage, and they reach the drop marker through the RingBehavior
 * helpers below. The hint helpers share one layout: the width is the screen's smaller side minus
 * two buttons, the height is one eighth of that, and the graphic is centred horizontally.
 */
using UnityEngine;
using System.Collections.Generic;

public class BaseARUX : MonoBehaviour {
	public ObjectInputer[] dropZones;
	public GameObject dropMarker;
	public Texture[] instructionHints;
	protected bool shown;
	public Texture[] textures;
	public GameObject uxContainer;
	public GameObject[] droppables;
	public Texture shareTexture;
	public NativeShare share;
	public Texture undoTexture;
	protected List<GameObject> activeObjects;
	protected List<ObjectInputer> activeDropZones;
	protected bool used;
	protected bool used2;

	protected float fadeCount;
	protected float hintOffset;
	/// <summary>
	/// Sentinel value; subclasses compare hintOffset to it to detect their first RenderGui call and
	/// then replace it with a value based on the button size.
	/// </summary>
	protected float hintOffsetStart = -9000000;
	protected float instructionFade = 2000;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Example: on a 1080x1920 screen with buttonSize 100, the width is 880 and the x is 540 - (540
	/// - 100) = 100, giving Rect(100, 25 + vOffset, 880, 110); integer division drops the fraction
	/// of buttonSize/4.
	/// </summary>
	protected Rect GetHintTextureFootprint(int buttonSize, float vOffset = 0){
		float aspectFactor = 8;
		float size = HGUtilities.GetSmallDimension()-buttonSize*2;
		return new Rect(Screen.width/2 - (HGUtilities.GetSmallDimension()/2 - buttonSize), buttonSize/4 + vOffset, size, size/aspectFactor);
	}

	protected Rect GetClosingTextureFootprint(int buttonSize, float vOffset = 0){
		float aspectFactor = 8;
		float size = HGUtilities.GetSmallDimension()-buttonSize*2;
		// Anchored near the bottom edge: with buttonSize 100 on a 1920-high screen, y is 1920 -
		// 175 + vOffset = 1745 + vOffset.
		return new Rect(Screen.width/2 - (HGUtilities.GetSmallDimension()/2 - buttonSize), Screen.height - buttonSize*1.75f + vOffset, size, size/aspectFactor);
	}
	protected Rect GetExtraHintTextureFootprint(int buttonSize, float vOffset = 0){
		float aspectFactor = 8;
		float size = HGUtilities.GetSmallDimension()-buttonSize*2;
		// Vertically centred, and vOffset is subtracted two and a half times, so a larger offset
		// moves the graphic up.
		return new Rect(Screen.width/2 - (HGUtilities.GetSmallDimension()/2 - buttonSize), Screen.height/2 - vOffset*2.5f, size, size/aspectFactor);
	}
	/// <summary>
	/// Both marker helpers require a RingBehavior component on dropMarker.
	/// </summary>
	protected void HideDropMarker(){
		RingBehavior rb = this.dropMarker.GetComponent<RingBehavior>();
		rb.HideDropMarker();
	}
	
	protected void ScaleDropMarker(int _zoneIndex, ObjectInputer[] inputters){
		RingBehavior rb = this.dropMarker.GetComponent<RingBehavior>();
		rb.ScaleDropMarker(_zoneIndex, inputters);
	}

	/// <summary>
	/// The default is an empty message; subclasses append their own text to the submessage.
	/// </summary>
	protected virtual string GetShareMessage(string _submessage){
		return string.Empty;
	}
	public virtual void ShowEnvironment(){
	}

	public virtual void RenderGui(int buttonSize, Rect shareFootprint, Rect undoFootprint){

	}
}
