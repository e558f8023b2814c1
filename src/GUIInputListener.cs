/*
 * Drives a set of AR greeting scenes: a piñata that bursts into candy after repeated taps, a
 * card-throwing game, and three scenes handled by BaseARUX objects. Update runs each scene's
 * per-frame input, and OnGUI draws the overlay of only the first tracked image target in a fixed
 * order. The two paths share state: taps in Update set the "used" flags and fill the candy and
 * card lists, and OnGUI reads them to slide hints in and out and to offer share and undo. Start
 * must run before the first Update, because it builds the lists and the deck that both paths use.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Holds all scene state for the piñata and card scenes and forwards per-frame work and GUI to the
/// BaseARUX scenes listed in uxEnvironments, indexed by UXEnvironmentType.
/// </summary>
public class GUIInputListener : MonoBehaviour {	
	public GameObject[] ornaments;
	public Texture[] textures;
	public Texture tinselTexture;
	public Texture lightTexture;
	public Texture batTexture;
	public Texture flameTexture;
	public GameObject tinselAndLightHalo;
	public ObjectInputer[] dropZones;
	public ObjectInputer[] candleZones;
	public ObjectInputer[] pinyataZones;
	public Rigidbody pinyataProxy;
	public GameObject pinyataDisplay;
	public GameObject explodingPinyata;
	private int pinyataLife;
	public GameObject flame;
	public ObjectInputer tinselandLightDropper;
	public GameObject tinsel;
	public GameObject lights;
	private bool candleSelected;
	public GameObject dropMarker;
	public BaseARUX[] uxEnvironments;
	public GameObject uxContainer;
	public GameObject uxContainer2;
	public GameObject uxContainer3;
	public GameObject uxContainer4;
	public bool tinselOn;
	public bool lightsOn;
	private List<GameObject> activeOrnaments;
	private List<ObjectInputer> activeDropZones;
	private List<GameObject> activeFlames;
	private List<ObjectInputer> activeCandleZones;
	public Texture[] instructionHints;
	public Texture logoTexture;
	public Texture directionsBackground;
	private float instructionFade = 2000f;
	/// <summary>
	/// Marks a hint offset that has not been set yet. The real starting value depends on
	/// buttonSize, which is only known inside OnGUI.
	/// </summary>
	private float hintOffsetStart = -9000000f;
	private float fadeCount = 0;
	/// <summary>
	/// Each scene has a pair of flags. The first is set once the main action has been done and
	/// makes the top hint slide away. The second is set once undo or reset has been used and stops
	/// the closing hint.
	/// </summary>
	private bool christmasUsed;
	private bool christmasUsed2;
	private bool hanukkahUsed;
	private bool hanukkahUsed2;
	private bool birthdayUsed;
	private bool birthdayUsed2;
	private bool hatUsed;
	private bool hatUsed2;
	private float christmasHintOffset;
	private float hanukkahHintOffset;
	private float birthdayHintOffset;
	private float hatHintOffset;
	public Texture undoTexture;
	public Texture shareTexture;
	public GameObject[] candies;
	private List<GameObject> addedCandy;
	private GameObject breakablePinyata;
	
	private bool christmasShown;
	public GameObject christmasContainer;
	
	private bool menorahShown;
	public GameObject menorahContainer;
	
	private bool birthdayShown;
	public GameObject birthdayContainer;
	
	private bool pokerShown;
	public GameObject pokerContainer;
	public GameObject fairyDust;
	
	public Texture LifeBarBG;
	public Texture LifeBarFill;
	public Texture facebookTexture;
	public Texture instagramTexture;
	public Texture youtubeTexture;
	public Texture helpTexture;
	public PlayingCard playingCard;
	public GameObject arCamera;
	private List<PlayingCard> cardsInPlay;
	/// <summary>
	/// Pointer position at press time. A y of 0 means no press is recorded, and the rect is reset
	/// to zero after every release.
	/// </summary>
	private Rect cardSwipeStartPos = new Rect(0,0,0,0);
	/// <summary>
	/// The face of the next card to throw. It has already been taken out of cardIndexes.
	/// </summary>
	private int currentCardIndex = -1;
	
	/// <summary>
	/// The cards still left in the 52-card deck, kept as indices 0 to 51.
	/// </summary>
	private List<int> cardIndexes;

	public ScoreColider scoreColider;
	/// <summary>
	/// Number of successful taps needed to burst the piñata.
	/// </summary>
	private int pinyataMaxLife = 7;
	
	public NativeShare share;

	private int ornamentValue = -1;
	
	private bool batSelected = true;
	
	/// <summary>
	/// Refills the deck with all 52 indices. It also removes every thrown card through RemoveCard
	/// before dropping the old list, so the deck and the scene stay in step.
	/// </summary>
	private void DefineCardIndexes()
	{
		cardIndexes = new List<int>();
		for(int i = 0; i<52;i++)
			cardIndexes.Add(i);
		
		if(cardsInPlay!=null)
			for(int i = 0; i < cardsInPlay.Count; i++)
				cardsInPlay[i].RemoveCard();
		
		cardsInPlay = new List<PlayingCard>();		
		
	}
	
	private string GetShareMessage(string _submessage)
	{
	
		return _submessage+
			"\nto learn more go to https://store.example/shop";
			

		
	}
	// Use this for initialization
	void Start () {
        DefineCardIndexes();
		christmasHintOffset = hintOffsetStart;
		hanukkahHintOffset = hintOffsetStart;
		birthdayHintOffset = hintOffsetStart;
		hatHintOffset = hintOffsetStart;
		pinyataLife = pinyataMaxLife;
		addedCandy = new List<GameObject>();
		activeOrnaments = new List<GameObject>();
		activeDropZones = new List<ObjectInputer>();
		activeFlames = new List<GameObject>();
        activeCandleZones = new List<ObjectInputer>();
        currentCardIndex = GetCardIndex();
	}
	
	/// <summary>
	/// Draws one card at random without replacement. It builds a new list that holds every index
	/// except the drawn one, then reports the card and the drawn count (52 minus remaining) to
	/// scoreColider. Callers make sure the deck is not empty first: Start and ResetCards refill it,
	/// and ShowHatGame checks Count &gt; 0.
	/// </summary>
	private int GetCardIndex()
	{
		int len = cardIndexes.Count;
		
		int randIndex = Random.Range(0,cardIndexes.Count);
		
		int drawnCard = cardIndexes[randIndex];
		
		List<int> newIndexes = new List<int>();
		
		for(int i = 0; i<len; i++)
			if(drawnCard!=cardIndexes[i])
			newIndexes.Add(cardIndexes[i]);
		
		cardIndexes = newIndexes;
		
		scoreColider.SetNextCard(drawnCard);
			scoreColider.SetCardCount(52-cardIndexes.Count);
		
		
		return drawnCard;
	}
	private void HideDropMarker()
	{
		RingBehavior ringBehavior = dropMarker.GetComponent<RingBehavior>();
		ringBehavior.HideDropMarker();
		
		
	}
	
	/// <summary>
	/// Both marker helpers pass the work to the RingBehavior on dropMarker.
	/// </summary>
	private void ScaleDropMarker(int _zoneIndex, ObjectInputer[] inputters)
	{
		

					RingBehavior ringBehavior = dropMarker.GetComponent<RingBehavior>();
					ringBehavior.ScaleDropMarker(_zoneIndex, inputters);
		
		
		
		
	}
	
	private void ShowBirthday(ObjectInputer[] _pinyataZones, Rigidbody _pinyataProxy, GameObject _explodingPinyata)
	{
	
	    int zoneIndex = -1;
	    // Acts on release, not press, so a drag ends where the pointer is let go.
	    if(Input.GetMouseButtonUp(0))
		{
			for( int i = 0; i<_pinyataZones.Length; i++)
			{
				_pinyataZones[i].EnableSelection();
				// Picks the first untaken zone under the pointer. Setting i past the end stops the
				// loop at that zone.
				if(_pinyataZones[i].isDropZone()&&!_pinyataZones[i].isTaken)
				{
					zoneIndex = i;	
					i = _pinyataZones.Length+1;
				}
			}
			
			print(zoneIndex);
			
			if(zoneIndex>=0)
			{				
				// dir is +1 when the roll is above 5 and -1 otherwise, so the proxy jumps 2 to 4
				// units along z in either direction on every hit.
				float dir = Random.Range(0f,10f)>5f?1:-1;
				_pinyataProxy.transform.position = new Vector3(_pinyataProxy.transform.position.x,
							_pinyataProxy.transform.position.y,
							_pinyataProxy.transform.position.z+Random.Range(2f,4f)*dir);
				
				birthdayUsed = true;
				pinyataLife--;
				// The break happens only on the hit that brings life to zero. Undo
				// restores pinyataMaxLife.
				if(pinyataLife ==0)
				{
                    // The burst model copies the display's parent and pose. The display is then
                    // scaled to zero instead of destroyed, so undo can bring it back.
                    GameObject burstPinyata = (GameObject)Instantiate(_explodingPinyata);
					burstPinyata.transform.parent = pinyataDisplay.transform.parent;
					burstPinyata.transform.position = pinyataDisplay.transform.position;
					burstPinyata.transform.rotation = pinyataDisplay.transform.rotation;
					pinyataDisplay.transform.localScale = new Vector3(0f,0f,0f);
					breakablePinyata = burstPinyata;
					
					int candyCount = 50;
					for(int i=0; i<candyCount;i++)
					{
						// Random.Range with int bounds excludes the upper bound, so only
						// candies[0] to candies[2] are used. Each copy is doubled in size and
						// placed within ±0.2 per axis of the piñata, and is recorded in addedCandy
						// for undo.
						int candyIndex = Random.Range(0,3);
						GameObject candy = (GameObject)Instantiate(candies[candyIndex]);
						candy.transform.parent = pinyataDisplay.transform.parent;
						candy.transform.localScale = new Vector3(candy.transform.localScale.x*2,candy.transform.localScale.y*2,candy.transform.localScale.z*2);
						candy.transform.position = new Vector3(Random.Range(-0.2f,0.2f)+pinyataDisplay.transform.position.x,
						                                   Random.Range(-0.2f,0.2f)+pinyataDisplay.transform.position.y,
						                                   Random.Range(-0.2f,0.2f)+pinyataDisplay.transform.position.z);
						
						addedCandy.Add(candy);
						
					}
					
				}
				
			}
			
		}
		
		
		
	}
	
	private void ShowHatGame()
	{
		pokerShown = true;
		// Throwing stops once the hat holds five cards, until GuiPoker's reset.
		if(scoreColider.cardsInHat.Count < 5)
		{
			if(Input.GetMouseButtonDown(0))
			{
				cardSwipeStartPos = new Rect(Input.mousePosition.x,Input.mousePosition.y,1,1);
			}
			
			
			if(Input.GetMouseButtonUp(0))
			{
				
				float swipeUp = Input.mousePosition.y-cardSwipeStartPos.y;
				float swipeSide = Input.mousePosition.x - cardSwipeStartPos.x;
				
				// A throw needs a recorded press and an upward drag longer than a third of the
				// small screen dimension. With a small dimension of 900, that is a drag over 300
				// px. A 450 px drag gives mult 1, which means 200 forward and 75 up force.
				// sideMult scales the sideways force the same way.
				if(cardSwipeStartPos.y!=0 && swipeUp > HGUtilities.GetSmallDimension()/3 && cardIndexes.Count>0)
				{
					
					float mult = swipeUp/(HGUtilities.GetSmallDimension()/2);
					float sideMult = swipeSide/(HGUtilities.GetSmallDimension()/2);
					
					PlayingCard thrownCard = (PlayingCard)Instantiate(playingCard);
					thrownCard.transform.position = arCamera.transform.position;
					thrownCard.transform.parent = pokerContainer.transform;
					// The card shows the face drawn earlier, and the next face is drawn only after
					// this throw.
					thrownCard.SetFront(currentCardIndex);
					
					Rigidbody cardBody = thrownCard.GetComponent<Rigidbody>();
					cardBody.AddForce(arCamera.transform.forward*(200*mult));
					cardBody.AddForce(arCamera.transform.up*(75*mult));
					cardBody.AddForce(arCamera.transform.right*(60*sideMult));
					thrownCard.transform.rotation = arCamera.transform.rotation;
					
					cardsInPlay.Add(thrownCard);
					
					currentCardIndex = GetCardIndex();
					hatUsed = true;
				}
				
				
				cardSwipeStartPos = new Rect(0,0,0,0);
			}
		}
		
	}
	// Update is called once per frame
	void Update () {
		// These three scenes get their input step every frame whether or not their target is
		// tracked. Only their GUI depends on tracking.
		uxEnvironments[(int)UXEnvironmentType.Christmas].ShowEnvironment();
		uxEnvironments[(int)UXEnvironmentType.Hanukkah].ShowEnvironment();
		
		uxEnvironments[(int)UXEnvironmentType.SeasonGreetings].ShowEnvironment();
		
		if(batSelected)
		{
			ShowBirthday(pinyataZones,pinyataProxy,explodingPinyata);
		}
		
		if(HGUtilities.IsTracked("christmasImageTarget"))
		{
			christmasShown = true;
			if(Input.GetMouseButtonDown(0))
				if(activeOrnaments.Count==1)
					christmasUsed2 = true;
		}
		
		if(HGUtilities.IsTracked("MenorahImageTarget"))
		{
			menorahShown = true;
			if(Input.GetMouseButtonDown(0))
				if(activeFlames.Count==1)
					hanukkahUsed2 = true;
		}
		
		if(HGUtilities.IsTracked("PokerTarget"))
		{
			ShowHatGame();
		}
	}
	
	/// <summary>
	/// Centers a strip as wide as the small dimension minus two buttons, with height one eighth of
	/// that width. With a small dimension of 700 and buttonSize 100, the strip is 500 by 62.5 at x
	/// = Screen.width/2 - 250. Its y is buttonSize/4 plus vOffset. The next two footprints share
	/// this size but anchor near the bottom, or at mid-screen moving 2.5 times vOffset the opposite
	/// way.
	/// </summary>
	private Rect GetHintTextureFootprint(int buttonSize, float vOffset = 0){
		return new Rect(Screen.width/2-((HGUtilities.GetSmallDimension()/2)-buttonSize),
						buttonSize/4+vOffset,
		                HGUtilities.GetSmallDimension()-(buttonSize*2),
		                (HGUtilities.GetSmallDimension()-(buttonSize*2))/8f);
	}
	
	private Rect GetClosingTextureFootprint(int buttonSize, float vOffset = 0){
		return new Rect(Screen.width/2-((HGUtilities.GetSmallDimension()/2)-buttonSize),
						Screen.height-(buttonSize*1.75f)+vOffset,
						HGUtilities.GetSmallDimension()-(buttonSize*2),
		                (HGUtilities.GetSmallDimension()-(buttonSize*2))/8f);
	}
	
	private Rect GetExtraHintTextureFootprint(int buttonSize, float vOffset = 0){
		return new Rect(Screen.width/2-((HGUtilities.GetSmallDimension()/2)-buttonSize),
						(Screen.height/2-vOffset*2.5f),
		                HGUtilities.GetSmallDimension()-(buttonSize*2),
		                (HGUtilities.GetSmallDimension()-(buttonSize*2))/8f);
	}
	
	/// <summary>
	/// Slide-in logic, the same as the scene methods below. The targetHintOffset argument is a
	/// copy, so its changes do not reach any field.
	/// </summary>
	private void DrawHint(float targetHintOffset, bool _used, int buttonSize, int hintIndex)
	{
		
		if(targetHintOffset == hintOffsetStart){
				targetHintOffset = buttonSize*-2;
			}
		
		
		
		if(!_used&&targetHintOffset<200){
			targetHintOffset+=10;
		}else{
			targetHintOffset-=10;
		}
		
		if(!_used||targetHintOffset>buttonSize*-3){
			float realHintOffset = targetHintOffset > 0 ? 0:targetHintOffset;
			GUI.DrawTexture(GetHintTextureFootprint(buttonSize, realHintOffset), instructionHints[hintIndex]);
		}
	
		
	}
	
	private void ResetCards()
	{
	   scoreColider.SetCardCount(0);
        DefineCardIndexes();
        currentCardIndex = GetCardIndex();
        scoreColider.cardsInHat = new List<Texture>();
        
	}
	
	/// <summary>
	/// The top hint starts at -2*buttonSize, which puts it above the screen. It moves 10 px per
	/// OnGUI call, and OnGUI can run more than once per frame. The drawn offset is capped at 0, so
	/// it stays put while the offset climbs to 200 as a hold time. Once the scene is used it moves
	/// back and disappears below -3*buttonSize.
	/// </summary>
	private void GuiBirthday(int buttonSize, Rect shareFootprint, Rect undoFootprint)
	{
		if(birthdayHintOffset == hintOffsetStart){
				birthdayHintOffset = buttonSize*-2;
			}
		
		
		
		if(!birthdayUsed && birthdayHintOffset<200){
			birthdayHintOffset+=10;
		}else{
			birthdayHintOffset-=10;
		}
		
		if(!birthdayUsed || birthdayHintOffset> buttonSize*-3){
			float realHintOffset = birthdayHintOffset > 0 ? 0:birthdayHintOffset;
			GUI.DrawTexture(GetHintTextureFootprint(buttonSize, realHintOffset), instructionHints[3]);
		}
		
		
		if(GUI.Button(shareFootprint, shareTexture)){
			share.ShareScreenshotWithText(GetShareMessage("Check out my birthday card"));
		}
		
		if(breakablePinyata!=null){
			if(!birthdayUsed2)
			{
				// The closing hint mirrors the top one. With buttonSize 100, a top offset of 0 or
				// more gives a vOffset of 300, which puts it 125 px below the screen bottom. A top
				// offset of -300 or less gives a clamped 0, so it sits at Screen.height - 175.
				float extraOffset = birthdayHintOffset > 0 ? 0:birthdayHintOffset;
				float realHintOffset =  (buttonSize*3)+extraOffset;
				if(realHintOffset<0)
					realHintOffset = 0;
						GUI.DrawTexture(GetClosingTextureFootprint(buttonSize, realHintOffset), instructionHints[8]);
			}
			if(GUI.Button(undoFootprint, undoTexture)){
				
				birthdayUsed2 = true;
				// Undo removes the burst model and every spawned candy, restores the display's
				// scale and the full life, so the next seven taps can burst it again.
				Destroy(breakablePinyata.gameObject);
				breakablePinyata = null;
				for(int i=0; i < addedCandy.Count; i++)
					Destroy(addedCandy[i].gameObject);
			
				addedCandy = new List<GameObject>();
				
				pinyataDisplay.transform.localScale = new Vector3(0.05f,0.05f,0.05f);
				pinyataLife = pinyataMaxLife;
				
			}
		}

	}
	
	private void GuiPoker(int buttonSize, Rect shareFootprint, Rect undoFootprint)
	{
		
		if(GUI.Button(shareFootprint, shareTexture)){
			share.ShareScreenshotWithText(GetShareMessage("Check out my awesome poker hand!"));
		}
		
		// Reset is only offered when the hat is full or the deck is empty, which are the states in
		// which ShowHatGame no longer throws.
		if(scoreColider.cardsInHat.Count >= 5||cardIndexes.Count==0)
		{
			
			
			
			if(GUI.Button(undoFootprint, undoTexture)){
				ResetCards();
				hatUsed2 = true;
				
			}
			
				if(!hatUsed2)
				{
					float extraOffset = hatHintOffset > 0 ? 0:hatHintOffset;
					float realHintOffset =  (buttonSize*3)+extraOffset;
					if(realHintOffset<0)
						realHintOffset = 0;
			GUI.DrawTexture(GetClosingTextureFootprint(buttonSize, realHintOffset), instructionHints[9]);
				}
		}
		
		
		if(hatHintOffset == hintOffsetStart){
				hatHintOffset = buttonSize*-2;
			}
		
		if(!hatUsed && hatHintOffset<200){
			hatHintOffset+=10;
		}else{
			hatHintOffset-=10;
		}
		
		if(!hatUsed|| hatHintOffset> buttonSize*-3){
			float realHintOffset = hatHintOffset > 0 ? 0:hatHintOffset;
			GUI.DrawTexture(GetHintTextureFootprint(buttonSize, realHintOffset), instructionHints[4]);
			// A second hint moves with the top one through the same offset, placed around
			// mid-screen.
			GUI.DrawTexture(GetExtraHintTextureFootprint(buttonSize, realHintOffset), instructionHints[5]);
		}
		
		
	}

	void OnGUI () {
	
		// Nothing is drawn while a share is in progress.
		if(!share.shareInProgress())
		{
			
			string labelText = "";

			// Sizes come from the smaller screen side. For a small side of 700: buttonSize is 100,
			// the share button is 90 px tall at Screen.height - 200, undo sits 99 px above it, and
			// the bottom bar is 90 px high.
			int buttonSize = HGUtilities.GetSmallDimension()/7;
			
			GUI.contentColor = Color.white;
			
			
			Rect shareFootprint = new Rect(Screen.width- (buttonSize+10),
			                             Screen.height-(HGUtilities.GetSmallDimension()-(10+buttonSize*5)+10),
			                             buttonSize,
			                             HGUtilities.GetSmallDimension()-(10+(buttonSize*6)));
			

			
			Rect undoFootprint = new Rect(shareFootprint.x,
			                            shareFootprint.y-((shareFootprint.height)*1.1f),
			                            shareFootprint.width,
			                            shareFootprint.height);

	        // Only the first tracked target in this chain gets its overlay. With none tracked, the
	        // generic hint is drawn.
	        if(HGUtilities.IsTracked("christmasImageTarget"))
			{
				uxEnvironments[(int)UXEnvironmentType.Christmas].RenderGui(buttonSize,
				                                                           shareFootprint,
				                                                           undoFootprint);
			}else if(HGUtilities.IsTracked("MenorahImageTarget"))
			{
				uxEnvironments[(int)UXEnvironmentType.Hanukkah].RenderGui(buttonSize,
				                                                          shareFootprint,
				                                                          undoFootprint);
			}else if(HGUtilities.IsTracked("BirthdayImageTarget"))
			{
				GuiBirthday(buttonSize,shareFootprint, undoFootprint);
			}else if(HGUtilities.IsTracked("SeasonsGreetings"))
			{
				uxEnvironments[(int)UXEnvironmentType.SeasonGreetings].RenderGui(buttonSize,
				                                                                 shareFootprint,
				                                                                 undoFootprint);
			}else if(HGUtilities.IsTracked("PokerTarget"))
			{
				GuiPoker(buttonSize,shareFootprint, undoFootprint);
			} else {
				GUI.DrawTexture(GetHintTextureFootprint(buttonSize,
				                                        0), 
				                instructionHints[(int)AROptions.Hint]);
			}
			
			GUIStyle labelStyle = new GUIStyle();
			labelStyle.fontSize = 20;
			labelStyle.alignment = TextAnchor.MiddleLeft;
			
			int directionsBackSize = HGUtilities.GetSmallDimension()-(10+buttonSize*6);
			
			GUI.DrawTexture(new Rect(0,
			                        Screen.height-directionsBackSize,
			                        Screen.width,
			                        directionsBackSize), directionsBackground);
		 
		 
		 
			if(GUI.Button(new Rect(Screen.width- directionsBackSize+(directionsBackSize*0.1f),
	                             Screen.height-directionsBackSize+(directionsBackSize*0.1f),
	                             (directionsBackSize*0.8f),
	                             (directionsBackSize*0.8f)), logoTexture, new GUIStyle())){
				
				OpenProductPage();
	
		
			}
			if(GUI.Button(new Rect(10,
			                             Screen.height-directionsBackSize+(directionsBackSize*0.1f),
	                             (directionsBackSize*0.8f),
	                             (directionsBackSize*0.8f)), helpTexture, new GUIStyle())){
				
				OpenHelpPage();
	
		
			}
			GUI.contentColor = Color.black;
			GUI.Label(new Rect((directionsBackSize*0.1f),
			                        Screen.height-directionsBackSize+(directionsBackSize*0.1f),
			                        (directionsBackSize*3.09f),
	                             (directionsBackSize*0.9f)), labelText, labelStyle);

	}
	}
	
	private void OpenInstagram()
	{
	
		WWW www = new WWW("instagram://user?user_id=sampleuser");
        StartCoroutine(WaitForRequest(www,"https://www.instagram.com/sampleuser"));
       
        
		
		
	}
	
	private void OpenHelpPage()
	{
		Application.OpenURL("https://help.example/help/");
	}
	
		private void OpenProductPage()
	{
		
		Application.OpenURL("https://store.example/shop");
	}
	
	private void OpenFacebookPage()
	{
		
		WWW www = new WWW("fb://page/samplepage");
        StartCoroutine(WaitForRequest(www,"https://www.facebook.com/samplepage"));
	}
	  /// <summary>
	  /// Waits for the request to finish. If it failed and a fallback was given, it opens that URL
	  /// instead. The two social-page helpers use this to try an app URI first and then the web
	  /// page.
	  /// </summary>
	  private IEnumerator WaitForRequest (WWW www, string otherURL = null) {
        yield return www;

        if (www.error==null)
        {
        }
        else if(otherURL!=null)
        {
            Application.OpenURL(otherURL);
        }
    }
}
