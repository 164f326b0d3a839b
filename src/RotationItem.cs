using UnityEngine;

// A joint of the loader's arm: its angle about the axis is a percent of the way from minAngle to maxAngle.
public class RotationItem : MonoBehaviour
{
    public Vector3 axis = new Vector3(1, 0, 0);
    public float minAngle;
    public float maxAngle = 60;
    /// <summary>
    /// Stored as given, not read back from the transform.
    /// </summary>
    int percent;

    public void SetPercentValue(int value)
    {
        percent = value;
        // With 0 to 60, value 50 gives 30°. Values are not clamped, so 150 gives 90°.
        transform.localEulerAngles = axis * (minAngle + (maxAngle - minAngle) * value / 100f);
    }

    public int GetCurrentValuePercent()
    {
        return percent;
    }
}
