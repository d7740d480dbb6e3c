using UnityEngine;

namespace Photon
{
    /// <summary>
    /// Base class that caches the PhotonView on the same GameObject.
    /// </summary>
    public class MonoBehaviour : UnityEngine.MonoBehaviour
    {
        private PhotonView pvCache;

        /// <summary>Cache for the PhotonView component on the same GameObject. Saves GetComponent() calls.</summary>
        public new PhotonView photonView
        {
            get {
                // Unity's null check also treats a destroyed component as null, so a destroyed
                // view is looked up again.
                if (pvCache == null) {
                    pvCache = PhotonView.Get(this);
                }

                return pvCache;
            }
        }
    }
}
