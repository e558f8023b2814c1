/*
 * Collects up to five distinct card textures from PlayingCards that enter this trigger. While the
 * named target is tracked, it draws them as a row at the top of the screen. While the hand has
 * fewer than five and the set count is under 52, it also draws the card selected by SetNextCard at
 * the bottom.
 */
using UnityEngine;
using System.Collections.Generic;

public class ScoreColider : MonoBehaviour {
	public Texture[] cardArtList;
	public List<Texture> cardsInHat;
	private int currentCardIndex;
	private int cardCount;
	public void SetCardCount(int _count){
		this.cardCount = _count;
	}
	// Use this for initialization
	void Start () {
		this.cardsInHat = new List<Texture>();
	}
	
	// Update is called once per frame
	void Update () {
	}

	/// <summary>
	/// Returns true when the card is not yet in the hand.
	/// </summary>
	private bool IsNewCard(Texture card){
		bool notFound = true;
		for (int i = 0; i < this.cardsInHat.Count; i++){
			if (cardsInHat[i] == card){
				notFound = false;
			}
		}
		return notFound;
	}

	void OnTriggerEnter(Collider col) {
		PlayingCard pc = col.gameObject.GetComponent<PlayingCard> ();
		if (pc != null) {
			// The card's index selects its texture, so duplicates are recognised by texture and
			// not by object; once five are held, further cards are ignored.
			if (this.IsNewCard (this.cardArtList [pc.GetCardIndex ()])) {
				if (this.cardsInHat.Count < 5) {
					this.cardsInHat.Add (this.cardArtList [pc.GetCardIndex ()]);
				}
			}
		}
	}

	void OnGUI(){

		if (HGUtilities.IsTracked ("PokerTarget")) {
			float size = 28;
			// The card width is 3/28 of the smaller side and the height 5/28. Example: at 1080 the
			// card is about 116 by 193.
			Rect footPrint = new Rect (0, 0, (HGUtilities.GetSmallDimension () / size) * 3, (HGUtilities.GetSmallDimension () / size) * 5);
			// The row starts 2.75 widths left of centre and steps 1.1 widths per card, so five
			// cards span 5.4 widths roughly centred.
			float xstart = (Screen.width / 2) - (footPrint.width * 2.75f);
			float ystart = HGUtilities.GetSmallDimension () / 20;
			for (int i = 0; i < this.cardsInHat.Count; i++) {
				GUI.DrawTexture (new Rect (xstart + (footPrint.width * (i * 1.1f)), ystart, footPrint.width, footPrint.height), this.cardsInHat [i]);
			}

			if ((this.cardsInHat.Count < 5) && this.cardCount < 52){
				GUI.DrawTexture (new Rect (Screen.width / 2 - footPrint.width/2, Screen.height - (footPrint.height * 2), footPrint.width, footPrint.height), this.cardArtList[this.currentCardIndex]);
			}
		}
	}
	public void SetNextCard(int _index){
		this.currentCardIndex = _index;
	}
}
