using UnityEngine;

/// <summary>
/// Makes the gameobject always face the camera.
/// </summary>
/// <remarks>Use this to have "sprites" in the world that are always facing the camera.</remarks>
namespace DaldatoGames
{
    [AddComponentMenu("Daldato/UnityConstraints/Constraint - Billboard")]
    public class BillboardConstraint : LookAtBaseClass
    {
        /// <summary>
        /// Enables vertical mode by default.
        /// </summary>
        public BillboardConstraint() { this.vertical = true; }
        
        /// <summary>
        /// Initialize the target to a camera that can see this object's layer.
        /// </summary>
        protected override void Awake()
        {
            base.Awake();
            
            // Use the first camera that can see this object's layer.
            Camera[] cameras = (Camera[])GameObject.FindObjectsOfType(typeof(Camera));
            foreach (Camera cam in cameras)
                if ((cam.cullingMask & (1 << base.gameObject.layer)) > 0)
                {
                    this.target = cam.transform;
                    break;
                }
        } // End Awake()


        /// <inheritdoc/>
        protected override void OnConstraintUpdate()
        {
            Vector3 pos;
            Vector3 normal;

            normal = Vector3.up;
            // The aim point is one unit along the camera's backward axis, so the object lines up
            // with the camera's view direction rather than pointing at the camera's position.
            pos = base.transform.position + target.rotation * Vector3.back;

            if (vertical)
            {
                // Using the camera's up vector keeps the image's roll matched to the camera.
                normal = target.rotation * Vector3.up;
            }
            else
            {
                // make sure the aim point is not up or down but straight ahead using the object's own Y position
                pos.y = base.transform.position.y;
                // Note: we use Vector3.up below.
            }

            // set our rotation
            Vector3 lookAtVec = pos - base.transform.position;
            Quaternion lookRot = Quaternion.LookRotation(lookAtVec, normal);
            base.transform.rotation = this.GetUserLookRotation(lookRot);
        } // End OnConstraintUpdate()
    } // End BillboardConstraint Class
}
