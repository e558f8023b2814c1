using UnityEngine;

namespace Vuforia
{
    /// <summary>
    ///   Add this script to any object in order to track the device itself
    /// </summary>
    public class DeviceTrackerBehaviour : DeviceTrackerAbstractBehaviour
    {
    }
} // end of namespace Vuforia
