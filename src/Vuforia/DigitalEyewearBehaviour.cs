using UnityEngine;

namespace Vuforia
{
    /// <summary>
    ///   Add this script to any scene in order to use digital eyewear functionalities
    /// </summary>
    public class DigitalEyewearBehaviour : DigitalEyewearAbstractBehaviour
    {
        private static DigitalEyewearBehaviour mDigitalEyewearBehaviour = null;

        public static DigitalEyewearBehaviour Instance
        {
            get
            {
                // The result is cached once found. If none exists, every access searches the scene
                // again and returns null.
                if (mDigitalEyewearBehaviour == null)
                {
                    mDigitalEyewearBehaviour = FindObjectOfType<DigitalEyewearBehaviour>();
                }

                return mDigitalEyewearBehaviour;
            }
        }
    }
}
