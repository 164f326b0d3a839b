/*
 * Drives the in-game HUD of the parking game. Each frame it formats the timer, level and mission
 * counters. It opens and closes the pause, win and fail panels through UITween and shows reward
 * and free-mode tallies. It also mirrors the loader's crank and shovel sliders onto RotationItem
 * parts: button handlers set a slider, freshCrankAndShovelDirection turns it into a 0–100 target,
 * and Update eases the current values toward those targets. ChangeVehicle and
 * ToggleLoaderSliderControl switch control sets and raise UnityEvents for other listeners, with
 * shared state read from CarParkGameRule.single and Main.Sington().
 */
using UnityEngine;
using UnityEngine.UI;
using ExtensityMethodLibrary;
using System.Collections.Generic;
using UnityEngine.Events;
using DarkTonic.MasterAudio;
using UnityStandardAssets.CrossPlatformInput;
using DG.Tweening;

public class CarParkUICtrl : MonoBehaviour
{
    public CarParkGameRule gameRule;
    public Text gameTimeText;
    public Text goodText;
    public Text infoText;
    public Text FailinfoText;
    public GameObject pause;
    public GameObject win;
    public GameObject fail;
    public Text starTotalBonue;
    public Text timeTotalBonus;
    public Text totalBonus;

    public Text starCountInfo;
    public Text starRatioInfo;

    public Text timeCountInfo;
    public Text timeRationInfo;

    void Start()
    {
        // Start in crank mode with both arms reset to 0 and no servo sound.
        ChangeToCrank();
    }

    public void OpenPause()
    {
		pause.SetActive (true);
        UITween.ShowTween("Pause");
    }

	public void ClosePause()
	{
		UITween.HideTween("Pause");
		// Deactivation waits one second so the hide tween can play on a panel that is still
		// active.
		DOVirtual.DelayedCall(1f, () => { pause.SetActive(false); });


    }

    public GameObject blackmask;
    public bool isShowFail = false;

	public void OpenFail()
	{
        // isShowFail limits the fail sound and tween to a single play; nothing in this class sets
        // it back to false.
        if(!isShowFail)
        {
            MasterAudio.PlaySound("Fail");
            fail.SetActive(true);
            UITween.ShowTween("Fail");
            isShowFail = true;
        }
	}

	public void OpenWin()
	{
		win.SetActive(true);
        UITween.ShowTween("win");
	}

    public void SetWinInfo(int starB,int timeB,string starCountInfoB,string timeCountInfoB,string starRatioInfoB,string timeRatioInfoB)
    {
        starTotalBonue.text = "" + starB;
        timeTotalBonus.text = "" + timeB;

        // The total shown is the plain sum of both bonuses, for example 30 star plus 20 time gives
        // 50.
        totalBonus.text = ""+(starB+timeB);

        starCountInfo.text = starCountInfoB;
        timeCountInfo.text = timeCountInfoB;

        starRatioInfo.text = starRatioInfoB;
        timeRationInfo.text = timeRatioInfoB;
    }

    //Show Free Mode UI
    public Text freeNum;
    public Text guideMoney;
    public Text freeTotal;
    public void SetFreeInfo(int num, int guiderMoney, int total)
    {
        freeNum.text = "x" + num;
        guideMoney.text = "x" + guiderMoney;
        freeTotal.text = "" + total;
    }

	void Update ()
	{
		// Each frame the timer and counters are redrawn and any pending slider easing is advanced.
		FreashTime ();
        FreshLoaderCrankAndShovel();
    }
	

    public void ShowInfo(string info)
    {
        
        infoText.text = info;
        // The same message goes into both the normal and the fail-panel text before the tween
        // plays.
        FailinfoText.text = info;
        UITween.ShowTween("ShowInfo");
    }

   

	public void FreashGoodData (string info)
	{
		goodText.text = info;
	}

	void FreashTime ()
	{
		// gameRule.time is in seconds; for 125.7, fen is 2 and miao is (int)5.7 = 5, shown as
		// "02:05".
		int fen = (int)(gameRule.time / 60.0f);
		int miao = (int)(gameRule.time - (fen) * 60);
		gameTimeText.text = fen.ToString ("00") + ":" + miao.ToString ("00");
		levelText.text = "LEVEL" + Main.Sington ().GetUserData ().nowlevel.ToString ();
		// Counters read as "done/total" from the mission tracker of CarParkGameRule.single.
		missionNumber.text = CarParkGameRule.single.ingameMission.nowmMissionNumber.ToString () + "/" + CarParkGameRule.single.ingameMission.allMissionNumber.ToString ();
		stoneMissionNumber.text = CarParkGameRule.single.ingameMission.nowstoneMissionNumber.ToString () + "/" + CarParkGameRule.single.ingameMission.allStoneMissionNumber.ToString ();
	}

   

	public Text levelText;
	public Text missionNumber;
	public Text stoneMissionNumber;
	public ImageSlot missionInfo;
	public GameObject controlRoots;

	/// <summary>
	/// Up handlers reveal the matching Down button and set their slider to 0. Down handlers hide it
	/// and set the slider to 1. All of them then recompute targets so that Update animates the
	/// loader part.
	/// </summary>
	public void OnCrankUp (bool playSound = true)
	{
		CrankDown.SetActive (true);
		crankSlider.value = 0.0f;
		freshCrankAndShovelDirection ();

		if (playSound) {
			MasterAudio.PlaySound ("Servo_LargeRobot02");
		}

	}

	public void OnCrankDown (bool playSound = true)
	{
		CrankDown.SetActive (false);
		crankSlider.value = 1.0f;
		freshCrankAndShovelDirection ();
		if (playSound) {
			MasterAudio.PlaySound ("Servo_LargeRobot02");
		}

	}

	public void OnShovelUp (bool playSound = true)
	{
		ShovelDown.SetActive (true);
		shovelSlider.value = 0.0f;
		freshCrankAndShovelDirection ();
		if (playSound) {
			MasterAudio.PlaySound ("Servo_LargeRobot02");
		}

	}

	public void OnShovelDown (bool playSound = true)
	{
		ShovelDown.SetActive (false);
		shovelSlider.value = 1.0f;
		freshCrankAndShovelDirection ();
		if (playSound) {
			MasterAudio.PlaySound ("Servo_LargeRobot02");
		}
	}

	public GameObject ShovelObj;
	public GameObject CrankObj;
	public GameObject CrankDown;
	public GameObject ShovelDown;

	/// <summary>
	/// Each ChangeTo variant picks which control panel is visible, then silently resets both
	/// sliders to 0 so a newly shown panel starts raised.
	/// </summary>
	public void ChangeToCrank ()
	{
		CrankObj.SetActive (true);
		ShovelObj.SetActive (false);
		OnShovelUp (false);
		OnCrankUp (false);

	}

	public void ChangeToShovel ()
	{
         
		CrankObj.SetActive (false);
		ShovelObj.SetActive (true);
		OnShovelUp (false);
		OnCrankUp (false);

	}

	public void ChangeToHide ()
	{
         
		CrankObj.SetActive (false);
		ShovelObj.SetActive (false);
		OnShovelUp (false);
		OnCrankUp (false);
	}

	/// <summary>
	/// Unlike ChangeToHide, this leaves slider values and targets untouched.
	/// </summary>
	public void Hide ()
	{
		CrankObj.SetActive (false);
		ShovelObj.SetActive (false);
	}

	/// <summary>
	/// Only the crank panel is re-enabled; the shovel panel keeps its current state.
	/// </summary>
	public void ChangeToShow ()
	{
		CrankObj.SetActive (true);
	}

    /// <summary>
    /// Easing speeds are in percentage points per second, so at 2 a full move from 0 to 100 takes
    /// 50 seconds.
    /// </summary>
    public float shovelSliderMoveSpeed = 2;
    public float crankSliderMoveSpeed = 2;

    /// <summary>
    /// Targets and current values use a 0–100 scale, and the current values trail the targets until
    /// the easing reaches them.
    /// </summary>
    public float shovelSliderTargetValue = 0;
    public float shovelSliderCurrentValue = 0;

    public float crankSliderTargetValue = 0;
    public float crankSliderCurrentValue = 0;

    public Slider shovelSlider;
	public Slider crankSlider;

	public GameObject crankSliderMask;
	public GameObject shovelSliderMask;

	public int nowGameGetMoney;
	public int nowGameGetMoney2;


	public void freshCrankAndShovelDirection ()
	{
		// A slider value of 0–1 becomes a whole-number percent, truncated: 0.456 gives 45.
		crankSliderTargetValue = (int)(crankSlider.value * 100.0f);
		shovelSliderTargetValue = (int)(shovelSlider.value * 100.0f);


        // This call still sees the previous flag value, so it only advances easing already under
        // way; setting the flag afterwards makes the following Update frames move toward the new
        // targets.
        FreshLoaderCrankAndShovel();
        freshloaderSliderValue = true;

		if (CarParkGameRule.single.loaderSnowClearer != null) {
			// The snow clearer runs only while the crank slider is above 0.9, which includes the
			// value 1 set by OnCrankDown.
			if (crankSlider.value > 0.9) {
				CarParkGameRule.single.loaderSnowClearer.ToggleClearer (true);
			} else {
				CarParkGameRule.single.loaderSnowClearer.ToggleClearer (false);
			}
		}
	}





    /// <summary>
    /// Set when targets change and cleared once both current values reach their targets, which
    /// stops the per-frame work.
    /// </summary>
    public bool freshloaderSliderValue = false;
    [ContextMenu("FreshLoaderCrankAndShovel")]
    void FreshLoaderCrankAndShovel()
    {
        
        if (freshloaderSliderValue && gameRule.userLoader)
        {
            
            // MoveTowards never overshoots, so the current values land exactly on the targets and
            // the equality test below can end the easing.
            crankSliderCurrentValue = Mathf.MoveTowards(crankSliderCurrentValue, crankSliderTargetValue, crankSliderMoveSpeed * Time.deltaTime);
            shovelSliderCurrentValue = Mathf.MoveTowards(shovelSliderCurrentValue, shovelSliderTargetValue, shovelSliderMoveSpeed * Time.deltaTime);


            InitRotations();

            // Index 0 follows the crank value; index 1 and, when present, index 2 both follow the
            // shovel value.
            if (rotations[0] != null)
                rotations[0].SetPercentValue((int)crankSliderCurrentValue);

            if (rotations[1] != null)
                rotations[1].SetPercentValue((int)shovelSliderCurrentValue);

            if (rotations.Length >=3)
            {
                if (rotations[2] != null)
                    rotations[2].SetPercentValue((int)shovelSliderCurrentValue);
            }

            if (ExtensityMethod.FloatEqule(crankSliderCurrentValue, crankSliderTargetValue) && ExtensityMethod.FloatEqule(shovelSliderCurrentValue, shovelSliderTargetValue))
            {
                freshloaderSliderValue = false;
            }
        }
    }

    public bool currentSliderControlState = true;
    public UnityEvent hideLoaderSliderControl = new UnityEvent();
    public UnityEvent changeVehicleToTruckEvent = new UnityEvent();
    public UnityEvent changeVehicleToLoaderEvent = new UnityEvent();

    [ContextMenu("InitRotations")]
    void InitRotations()
    {
        // Rotations are collected from the loader's children only while the array is empty, then
        // kept.
        if (rotations.Length == 0 && gameRule.userLoader)
            rotations = gameRule.userLoader.GetComponentsInChildren<RotationItem>();
    }

    public void ChangeVehicle(int truckFlag)
    {
        // Flag 1 raises the truck event and flag 2 the loader event; any other value raises
        // neither but still releases the control buttons.
        if (truckFlag == 1)
        {
            if (changeVehicleToTruckEvent != null)
                changeVehicleToTruckEvent.Invoke();
        }


        if (truckFlag == 2)
        {
            if (changeVehicleToLoaderEvent != null)
                changeVehicleToLoaderEvent.Invoke();
        }


        FreshControlState();

    }

   public void FreshControlState()
    {
        // The lookup includes inactive buttons and is cached after the first call.
        if (controlButtons.Length == 0)
            controlButtons = controlRoots.GetComponentsInChildren<AxisTouchButton>(true);

        for (int i = 0; i < controlButtons.Length; i++)
        {
            // Each button receives the release handler a lifted touch would trigger, without any
            // pointer data.
            controlButtons[i].OnPointerUp(null);
        }
    }

    public void ToggleLoaderSliderControl(bool flag)
    {
        // This overload always applies the change, whatever the stored state.
        ToggleLoaderSliderControl(flag, true);
    }

    public RotationItem[] rotations;
    public AxisTouchButton[] controlButtons;

    public void InitLoaderSlider()
    {
        // Targets are recomputed and then copied into the current values, so the loader parts jump
        // straight to the slider positions. The final call applies them and clears the flag,
        // because current already equals target.
        freshCrankAndShovelDirection();
        crankSliderCurrentValue = crankSliderTargetValue;
        shovelSliderCurrentValue = shovelSliderTargetValue;
        FreshLoaderCrankAndShovel();
    }



    public void ToggleLoaderSliderControl(bool flag, bool ignorePreState)
    {
       
        // The change applies when flag equals the stored state or when ignorePreState is true.
        if (currentSliderControlState == flag || ignorePreState)
        {
            currentSliderControlState = flag;


            InitRotations();

            if (flag)
            {
                float crank;
                
                float shovel ;

                // Enabling reads the loader's present angles back as percents and sets the
                // sliders, targets and current values to them, so nothing moves. A reading of 40
                // gives a slider value of 0.4.
                crank = rotations[0].GetCurrentValuePercent();
                shovel = rotations[1].GetCurrentValuePercent();

                crankSliderCurrentValue = crank;
                crankSliderTargetValue = crank;
                shovelSliderCurrentValue = shovel;
                shovelSliderTargetValue = shovel;


                crankSlider.value = crank/100.0f;
                shovelSlider.value = shovel/100.0f;
            }
            else
            {
                if (hideLoaderSliderControl != null)
                {
                    hideLoaderSliderControl.Invoke();
                }
            }



            
            //设置slider 
            if (flag)
            {
                // The slider masks are shown or hidden by scale rather than by SetActive.
                crankSliderMask.transform.localScale = Vector3.one;
                shovelSliderMask.transform.localScale = Vector3.one;
            }

            if (!flag)
            {
                crankSliderMask.transform.localScale = Vector3.zero;
                shovelSliderMask.transform.localScale = Vector3.zero;
            }
        }

       

    }

    public void ToggleControlRoot(bool flag)
    {
        if (controlRoots!=null)
        {
            controlRoots.SetActive(flag);
        }
    }

    public List<TipEvent> tipEvents = new List<TipEvent>();
    public void OnTriggerTipEvent(string eventName)
    {
        // Every tip event with a matching name fires, including duplicates; a name with no match
        // does nothing.
        for (int i = 0; i < tipEvents.Count; i++)
        {
            if (tipEvents[i].eventName == eventName)
                tipEvents[i].Invoke();
        }
    }

    public ThreeStateButton_CarChoose changeCarButton;

    public Text cashAnimText;
    public GetRewardAnim cashAnim;

    public void ShowReward(int reward)
    {
        cashAnimText.text = "+" + reward.ToString();
        cashAnim.PlayAnim();
        // Money is credited and the purchase sound played only after the cash animation's animTime
        // delay.
        DOVirtual.DelayedCall(cashAnim.animTime, () =>
        {
            Main.Sington().GetUserData().money += reward;
            MasterAudio.PlaySound("Buy");
        });
    }

    public void ShowReward_freemode(int reward)
    {
        cashAnimText.text = "+" + reward.ToString();
        cashAnim.PlayAnim();
        // The free-mode version plays the same animation and sound but adds nothing to the stored
        // money.
        DOVirtual.DelayedCall(cashAnim.animTime, () =>
        {
            MasterAudio.PlaySound("Buy");
        });
    }
}
