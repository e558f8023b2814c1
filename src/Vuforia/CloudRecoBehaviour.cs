using UnityEngine;

namespace Vuforia
{
    /// <summary>
    ///   Add this script to the main camera or another object in your scene
    ///   to enable Cloud Reco functionality
    /// </summary>
    public class CloudRecoBehaviour : CloudRecoAbstractBehaviour
    {
    }
} // end of namespace Vuforia
