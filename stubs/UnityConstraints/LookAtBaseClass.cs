// Stand-in for UnityConstraints (Path-o-logical Games, in the project's copy under DaldatoGames): the base of look-at
// constraints. Each frame, after the scripts' Update, a constraint with a target runs OnConstraintUpdate.
using UnityEngine;

namespace DaldatoGames
{
    public class LookAtBaseClass : MonoBehaviour
    {
        public Transform target;
        /// <summary>Whether the constraint keeps to the target's up axis (billboards) rather than the world's.</summary>
        public bool vertical;
        /// <summary>The local axis that points at the target and the one kept up.</summary>
        public Vector3 pointAxis = Vector3.forward;
        public Vector3 upAxis = Vector3.up;

        protected virtual void Awake() { }

        protected virtual void LateUpdate()
        {
            if (target != null) OnConstraintUpdate();
        }

        protected virtual void OnConstraintUpdate() { }

        /// <summary>Turns a rotation that aims z and keeps y up into one that aims pointAxis and keeps upAxis up.</summary>
        protected Quaternion GetUserLookRotation(Quaternion lookRot)
        {
            return lookRot * Quaternion.Inverse(Quaternion.LookRotation(pointAxis, upAxis));
        }
    }
}
