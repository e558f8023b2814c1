/*
 * A card that, once given an index, spawns a front-art object as its sibling and copies its own
 * position and rotation onto it every frame. ScoreColider reads the index to look up the card's
 * texture.
 */
using UnityEngine;

public class PlayingCard : MonoBehaviour {
	private CardArt cardArt;
	public CardArt cardArtPrefab;
	public Material[] cartMaterials;
	/// <summary>
	/// Stays -1 until SetFront is called.
	/// </summary>
	private int cardIndex =-1;
	public int GetCardIndex(){
		return this.cardIndex;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (this.cardArt != null){
			this.cardArt.transform.position = this.transform.position;
			this.cardArt.transform.rotation = this.transform.rotation;
		}
	}

	public void SetFront(int _cardIndex){
		this.cardArt = (CardArt)Instantiate(this.cardArtPrefab);
		this.cardArt.transform.parent = this.transform.parent;
		this.cardIndex = _cardIndex;
		this.cardArt.SetFront(cartMaterials[this.cardIndex]);
	}

	/// <summary>
	/// Requires SetFront to have been called first, since it destroys the art object too.
	/// </summary>
	public void RemoveCard(){
		Destroy(this.cardArt.gameObject);
		Destroy(this.gameObject);
	}
}
