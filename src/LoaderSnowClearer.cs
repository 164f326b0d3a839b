/*
 * Shows or hides its own object through ToggleClearer.
 */
using UnityEngine;

public class LoaderSnowClearer : MonoBehaviour
{
    public void ToggleClearer(bool flag)
    {
        gameObject.SetActive(flag);
    }
}
