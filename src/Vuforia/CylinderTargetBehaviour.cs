using UnityEngine;

namespace Vuforia
{
    /// <summary>
    ///   Add this script to a ImageTarget object
    ///   to enable cylinder target tracking
    /// </summary>
    public class CylinderTargetBehaviour : CylinderTargetAbstractBehaviour
    {
    }
} // end of namespace Vuforia
