/*
 * Shifts this transform in its local X/Y plane by the change in device tilt since a baseline
 * reading. Every maxInterval seconds the current accelerometer reading becomes the new baseline,
 * so a tilt that is held eases back to the centre.
 */
using UnityEngine;
using SolvoVik.Utilities.Attributes;

public class GlobalCameraDrift : MonoBehaviour
{
    #region SerializeField
    [ReadOnly]
    public float intervalTime;
    public float maxAcceleration = 0.3f;
    public float maxInterval = 3f;
    #endregion
    //we need to store the data once
    Vector2 SaveAcceleration = new Vector2();
    Vector2 AccelerationV2 = new Vector2();

    /// <summary>
    /// Takes a new baseline at once but leaves intervalTime running, so the timer still replaces it
    /// when it next runs out.
    /// </summary>
    public void ResetSaveAcceleration()
    {
        SaveAcceleration = Input.acceleration;
    }

    void FixedUpdate()
    {
        intervalTime -= Time.fixedDeltaTime;
        if (intervalTime <= 0)
        {
            intervalTime = maxInterval;
            SaveAcceleration = Input.acceleration;
        }

        // Example: a baseline x of 0.1 and a reading of 0.6 give 0.5, which is clamped to 0.3; a
        // localPosition x of 0 then moves to 0.075 this step. Z is never changed.
        AccelerationV2.x = Input.acceleration.x - SaveAcceleration.x;
        AccelerationV2.y = Input.acceleration.y - SaveAcceleration.y;

        if (AccelerationV2.x > maxAcceleration)
            AccelerationV2.x = maxAcceleration;
        else if (AccelerationV2.x < -maxAcceleration)
            AccelerationV2.x = -maxAcceleration;

        if (AccelerationV2.y > maxAcceleration)
            AccelerationV2.y = maxAcceleration;
        else if (AccelerationV2.y < -maxAcceleration)
            AccelerationV2.y = -maxAcceleration;

        Vector3 temval = transform.localPosition;
        temval.x = Mathf.Lerp(temval.x, AccelerationV2.x, 0.25f);
        temval.y = Mathf.Lerp(temval.y, AccelerationV2.y, 0.25f);
        transform.localPosition = temval;
    }
}
