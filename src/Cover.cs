/*
 * Runs the title screen. It starts Main, sends the player to a scene for pro or free mode, and
 * shows the free-mode button as locked or unlocked from a ModeInfo check. When free mode is
 * locked, a purchase panel appears. A purchase billed through ZallalinSDK ends in BuySucceeded,
 * which stores the unlock in PlayerPrefs and refreshes the buttons. Analytics events record the
 * panel, the click and the success.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cover : ZallalinComponent {

    public GameObject nomalFreeModeButton;
    public GameObject lockFressModeButton;
    public Text freeModeFriceText;
    public string freeModePrice= "$3.99";
    public string freeModeKey ="FreeModeKey_6";

    void Start ()
    {
		Main.Sington ();
		SetFreeModeButton ();
    }

	public void OnProMode()
	{
        Loading.LoadScene("Garage", "Loading");
        // While firstEnter is still 0, entry goes to the "ingame" scene and the flag is set; later
        // entries go to "Garage".
        if (PlayerPrefs.GetInt ("firstEnter", 0) == 0) {
			Loading.LoadScene ("ingame", "Loading");
			PlayerPrefs.SetInt ("firstEnter", 1);
		} else {
			Loading.LoadScene ("Garage", "Loading");
		}
		PlayerPrefs.SetInt (ModeInfo.GetSington().IsFreeMode, 0);
	}

    public void OnFreeMode()
    {
		// An unlocked free mode loads the garage with both free-mode flags set; otherwise the
		// purchase panel is shown.
		if (ModeInfo.GetSington().UnlockFreeMode()) {
			Loading.LoadScene ("Garage", "Loading");
			PlayerPrefs.SetInt (ModeInfo.GetSington().IsFreeMode, 1);
			PlayerPrefs.SetInt (ModeInfo.GetSington().HaveEnteredFreeMode, 1);
		} else {
			UITween.ShowTween("FreeModePanel");
			AnalyticsEvent.LogUnlockGameModeShowMenu("Free Run", "");
		}
    }

    public void HideFreePanel()
    {
        UITween.HideTween("FreeModePanel");
    }

    public void OnRealMoneyBuy()
    {
        ZallalinSDK.Instance().BillItem(this,freeModeKey);
		AnalyticsEvent.LogUnlockGameModeClick("Free Run", "ByDollar");
    }

    public override void BuySucceeded()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock, 1);
        HideFreePanel();
        SetFreeModeButton();
		AnalyticsEvent.LogUnlockGameModeSuccess("Free Run", "ByDollar");
    }

    /// <summary>
    /// Same unlock as BuySucceeded, but no purchase event is logged.
    /// </summary>
    public void UnlockFreeMode()
    {
        PlayerPrefs.SetInt(ModeInfo.GetSington().FreeModeIsUnLock, 1);
        HideFreePanel();
        SetFreeModeButton();
    }

    public void SetFreeModeButton()
    {  bool islock =!ModeInfo.GetSington().UnlockFreeMode();
        lockFressModeButton.SetActive(islock);
        nomalFreeModeButton.SetActive(!islock);
        freeModeFriceText.text = freeModePrice;
    }

    /// <summary>
    /// isHide starts true, so the first toggle shows the social panel and the next one hides it.
    /// </summary>
    bool isHide = true;
    public void ToggleSocial()
    {
        if (isHide)
        {
            UITween.ShowTween("SettingSocial");
            isHide = false;
        }
        else
        {
            isHide = true;
            UITween.HideTween("SettingSocial");
        }
    }
}
