using UnityEngine;

public class TapResponderObject : MonoBehaviour {

// Use this for initialization
void Start () {
	
}

// Update is called once per frame
void Update () {
	
}

/// <summary>
/// Subclasses override this. The base does nothing when tapped.
/// </summary>
public virtual void Respond(){
}

}
