/*
 * Static helpers for the overlays: one checks by name whether an AR target is tracked, and one
 * gives the screen's smaller side, which sizes the GUI layouts.
 */
using UnityEngine;
using System.Collections;

public class HGUtilities : MonoBehaviour {


	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Scans every active trackable and matches by exact name; it returns false when none match.
	/// </summary>
	public static bool IsTracked(string targetName){
		Vuforia.StateManager sm = Vuforia.TrackerManager.Instance.GetStateManager();
		System.Collections.Generic.IEnumerable<Vuforia.TrackableBehaviour> tbs = sm.GetActiveTrackableBehaviours();
		bool found = false;
		foreach (Vuforia.TrackableBehaviour tb in tbs)
		{
			
			if (tb.name == targetName){
				found = true;
			}
		}
		return found;
	}

	public static int GetSmallDimension(){
		return UnityEngine.Screen.width < UnityEngine.Screen.height ? UnityEngine.Screen.width : UnityEngine.Screen.height;
	}



}
