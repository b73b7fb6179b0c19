using UnityEngine;

/// <summary>
/// WheelAlignemnt allows wheel meshes to align correctly with the wheelcolliders.
/// </summary>
public class WheelAlignment : MonoBehaviour
{
    public WheelCollider correspondingCollider;

   [HideInInspector]
   public float rotationValue;

    public float tresHold = 0.55f;

	// Update is called once per frame
	void Update ()
    {
        // Unity's bool conversion is false for both null and destroyed colliders.
        if (correspondingCollider)
        {
            transform.rotation = correspondingCollider.transform.rotation * Quaternion.Euler(rotationValue, correspondingCollider.steerAngle, 0);
            // Converts rpm to degrees per second (360 / 60 = 6), so 100 rpm gives 600°/s.
            rotationValue += correspondingCollider.rpm * 6 * Time.deltaTime;
        }
    }
}
