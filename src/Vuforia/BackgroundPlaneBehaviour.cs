using UnityEngine;

namespace Vuforia
{
    /// <summary>
    ///   This MonoBehaviour represents the background plane that renders the
    ///   incoming video feed. This component will automatically configure the
    ///   projection matrix of an attached Camera so that its images are
    ///   displayed properly.
    /// </summary>
    /// <remarks>
    ///   To enable optimizations that work only with specific platform/SDK versions,
    ///   this class can be inherited from as in the NativePlugin example project for Android,
    ///   where there exists a script inheriting from BackgroundPlaneAbstractBehaviour and
    ///   attached to the BackgroundPlane prefab in this project.
    /// </remarks>
    public class BackgroundPlaneBehaviour : BackgroundPlaneAbstractBehaviour
    {
    }
}
