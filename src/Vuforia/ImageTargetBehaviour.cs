using UnityEngine;

namespace Vuforia
{
    /// <summary>
    ///   Add this script to a ImageTarget object
    ///   to enable image target tracking
    /// </summary>
    public class ImageTargetBehaviour : ImageTargetAbstractBehaviour
    {
    }
} // end of namespace Vuforia
