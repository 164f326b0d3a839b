/*
 * Singleton holding the PlayerPrefs key names for free mode, with the unlocked check.
 */
using UnityEngine;

public class ModeInfo
{
    static ModeInfo sington = new ModeInfo();
    public string IsFreeMode = "IsFreeMode";
    public string HaveEnteredFreeMode = "HaveEnteredFreeMode";
    public string FreeModeIsUnLock = "FreeModeIsUnLock";

    public static ModeInfo GetSington()
    {
        return sington;
    }

    // Free mode is bought once FreeModeIsUnLock is 1.
    public bool UnlockFreeMode()
    {
        // Any value other than 1, including a missing key, reads as locked.
        return PlayerPrefs.GetInt(FreeModeIsUnLock, 0) == 1;
    }
}
