// Stand-in for the Vuforia AR SDK, a camera tracker that can't be had here and is not rebuilt: the base
// classes of the src/Vuforia scripts, and a state manager whose tracked targets the host sets.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Vuforia
{
	public class TrackableBehaviour : MonoBehaviour { }
	public class ImageTargetAbstractBehaviour : TrackableBehaviour { }
	public class CylinderTargetAbstractBehaviour : TrackableBehaviour { }
	public class BackgroundPlaneAbstractBehaviour : MonoBehaviour { }
	public class CloudRecoAbstractBehaviour : MonoBehaviour { }
	public class DeviceTrackerAbstractBehaviour : MonoBehaviour { }
	public class DigitalEyewearAbstractBehaviour : MonoBehaviour { }
	public class HideExcessAreaAbstractBehaviour : MonoBehaviour { }

	public class TrackerManager
	{
		public static TrackerManager Instance { get; } = new TrackerManager();
		private readonly StateManager stateManager = new StateManager();
		public StateManager GetStateManager() { return stateManager; }
	}

	public class StateManager
	{
		/// <summary>The targets that the camera sees; the host sets them.</summary>
		public readonly List<TrackableBehaviour> seen = new List<TrackableBehaviour>();
		public IEnumerable<TrackableBehaviour> GetActiveTrackableBehaviours() { return seen; }
	}

	[AttributeUsage(AttributeTargets.Method)]
	public class FactorySetter : Attribute { }

	public class BehaviourComponentFactory
	{
		public static BehaviourComponentFactory Instance { get; set; }
	}

	public class VuforiaBehaviourComponentFactory : BehaviourComponentFactory { }
}
