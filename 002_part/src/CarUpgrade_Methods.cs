/*
 * Sells per-car stat upgrades for acceleration, speed, handling and brakes, paid from the coin
 * balance saved in PlayerPrefs under "TotalCoins". Each stat has a two-step pair: the
 * ButtonClicked method plays a click and opens a confirmation popup that quotes the cost and
 * carries an action tag, and the Confirm method performs the purchase. Costs and levels come from
 * CarUpgradeLevel_SetandGet, keyed by the car name in CarUpgradeScreen_MyScript.selectedCar, and
 * that screen script also redraws the bars, coin total and cost labels. Start looks up both
 * components by tag, so no stat method may run before Start.
 */
using UnityEngine;
using System;

[Serializable]
public class CarUpgrade_Methods : MonoBehaviour
{
    public CarUpgradeLevel_SetandGet setterAndGetter;
	public CarUpgradeScreen_MyScript carupgrade;
	public ConfirmPopUp_Script confirmPopUp_Script;
	public GameObject PopUp_GO;
    /// <summary>
    /// The sound setting is read once in Start from "GameSound", where 1 (the default) means on.
    /// Later changes to that preference take effect only when Start runs again.
    /// </summary>
    private int soundEnabled;

    // Use this for initialization
    void Start()
    {
        soundEnabled = PlayerPrefs.GetInt("GameSound",1);

		// PopUp_GO must be assigned in the Inspector; its ConfirmPopUp_Script shows both the
		// confirmation popup and the insufficient-cash popup.
		confirmPopUp_Script = PopUp_GO.GetComponent<ConfirmPopUp_Script>();

        // Objects tagged "SetterAndGetter" and "SelectedCar" must exist when Start runs, otherwise
        // GetComponent is called on null and throws.
        GameObject setterAndGetter_GO = GameObject.FindGameObjectWithTag("SetterAndGetter");
        setterAndGetter = setterAndGetter_GO.GetComponent<CarUpgradeLevel_SetandGet>();
        GameObject selectedCar_GO = GameObject.FindGameObjectWithTag("SelectedCar");
        carupgrade = selectedCar_GO.GetComponent<CarUpgradeScreen_MyScript>();
    }

    public void accelerationUpgradeConfirm()
    {
        int myCash = 0;
        myCash = PlayerPrefs.GetInt("TotalCoins", 0);

        // The cost comes back as a string: either the literal "MAX" when the stat is fully
        // upgraded, or a coin amount written as a whole number.
        string coinsRequired = setterAndGetter.getAccelerationUpgradeCoinsRequired(carupgrade.selectedCar);

        int coinsRequiredinInt = 0;

        // "MAX" is skipped here because int.Parse would throw on it, so coinsRequiredinInt stays 0
        // in that case.
        if (coinsRequired != "MAX")
            coinsRequiredinInt = int.Parse(coinsRequired);

        // There are three outcomes: a fully upgraded stat shows the screen's fully-upgraded
        // message, too few coins opens the "BuyCash" popup, and otherwise the purchase goes
        // through. Holding exactly the cost is enough and leaves a balance of 0.
        if (coinsRequired == "MAX")
            StartCoroutine(carupgrade.showFullyUpgradedMessage());
        else if (myCash < coinsRequiredinInt)
        {
			string popup_mess = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(popup_mess,"BuyCash");
        }
        else
        {
            // The order matters: coins are deducted and saved first, then the level is raised, and
            // only then is the cost label refreshed so that it shows the next level's price.
            // Example: with 1200 coins and a cost of "800", 400 is saved.
            myCash = myCash - int.Parse(coinsRequired);
            PlayerPrefs.SetInt("TotalCoins", myCash);
            carupgrade.updateTotalCoinsText();

            setterAndGetter.upgradeAccelerationLevel(carupgrade.selectedCar);
            carupgrade.updateAccelBar();

            carupgrade.updateAccelCoinsRequiredText();
        }
    }

    public void accelerationUpgradeButtonClicked()
    {
        playClickSound();

        string coinsRequired = setterAndGetter.getAccelerationUpgradeCoinsRequired(carupgrade.selectedCar);
		string popup_mess = Language.Get("UPGRADE_ACCELERATION_MESSAGE");
		// Every "1" character in the localized template is replaced by the cost followed by a
		// space, so any other "1" in the text is replaced too. A fully upgraded stat is quoted as
		// "MAX".
		popup_mess = popup_mess.Replace("1",coinsRequired + " ");
		confirmPopUp_Script.showPopUp(popup_mess,"UpgradeAcceleration");
    }

    /// <summary>
    /// Same purchase flow as accelerationUpgradeConfirm, applied to the speed level, the speed bar
    /// and the speed cost label.
    /// </summary>
    public void speedUpgradeConfirm()
    {
        int myCash = 0;
        myCash = PlayerPrefs.GetInt("TotalCoins", 0);

        string coinsRequired = setterAndGetter.getSpeedUpgradeCoinsRequired(carupgrade.selectedCar);

        int coinsRequiredinInt = 0;

        if (coinsRequired != "MAX")
            coinsRequiredinInt = int.Parse(coinsRequired);

        if (coinsRequired == "MAX")
            StartCoroutine(carupgrade.showFullyUpgradedMessage());
        else if (myCash < coinsRequiredinInt)
        {
			string popup_mess = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(popup_mess,"BuyCash");
        }
        else
        {
            myCash = myCash - int.Parse(coinsRequired);
            PlayerPrefs.SetInt("TotalCoins", myCash);
            carupgrade.updateTotalCoinsText();

            setterAndGetter.upgradeSpeedLevel(carupgrade.selectedCar);
            carupgrade.updateSpeedBar();

            carupgrade.updateSpeedCoinsRequiredText();
        }
    }

    /// <summary>
    /// Opens the confirmation popup tagged "UpgradeSpeed" and quotes the current speed cost.
    /// </summary>
    public void speedUpgradeButtonClicked()
    {
        playClickSound();

        string coinsRequired = setterAndGetter.getSpeedUpgradeCoinsRequired(carupgrade.selectedCar);
		string popup_mess = Language.Get("UPGRADE_SPEED_MESSAGE");
		popup_mess = popup_mess.Replace("1",coinsRequired + " ");
		confirmPopUp_Script.showPopUp(popup_mess,"UpgradeSpeed");
    }

    /// <summary>
    /// Same purchase flow as accelerationUpgradeConfirm, applied to the handling level, the
    /// handling bar and the handling cost label.
    /// </summary>
    public void handlingUpgradeConfirm()
    {
        int myCash = 0;
        myCash = PlayerPrefs.GetInt("TotalCoins", 0);

        string coinsRequired = setterAndGetter.getHandlingUpgradeCoinsRequired(carupgrade.selectedCar);

        int coinsRequiredinInt = 0;

        if (coinsRequired != "MAX")
            coinsRequiredinInt = int.Parse(coinsRequired);

        if (coinsRequired == "MAX")
            StartCoroutine(carupgrade.showFullyUpgradedMessage());
        else if (myCash < coinsRequiredinInt)
        {
			string popup_mess = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(popup_mess,"BuyCash");
        }
        else
        {
            myCash = myCash - int.Parse(coinsRequired);
            PlayerPrefs.SetInt("TotalCoins", myCash);
            carupgrade.updateTotalCoinsText();

            setterAndGetter.upgradeHandlingLevel(carupgrade.selectedCar);
            carupgrade.updateHandBar();

            carupgrade.updateHandCoinsRequiredText();
        }
    }

    /// <summary>
    /// Opens the confirmation popup tagged "UpgradeHandling" and quotes the current handling cost.
    /// </summary>
    public void handlingUpgradeButtonClicked()
    {
        playClickSound();

        string coinsRequired = setterAndGetter.getHandlingUpgradeCoinsRequired(carupgrade.selectedCar);
		string popup_mess = Language.Get("UPGRADE_HANDLING_MESSAGE");
		popup_mess = popup_mess.Replace("1",coinsRequired + " ");
		confirmPopUp_Script.showPopUp(popup_mess,"UpgradeHandling");
		
    }

    /// <summary>
    /// Same purchase flow as accelerationUpgradeConfirm, applied to the brake level, the brake bar
    /// and the brake cost label.
    /// </summary>
    public void brakeUpgradeConfirm()
    {
        int myCash = 0;
        myCash = PlayerPrefs.GetInt("TotalCoins", 0);

        string coinsRequired = setterAndGetter.getBrakeUpgradeCoinsRequired(carupgrade.selectedCar);

        int coinsRequiredinInt = 0;

        if (coinsRequired != "MAX")
            coinsRequiredinInt = int.Parse(coinsRequired);

        if (coinsRequired == "MAX")
            StartCoroutine(carupgrade.showFullyUpgradedMessage());
        else if (myCash < coinsRequiredinInt)
        {
			string popup_mess = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(popup_mess,"BuyCash");
        }
        else
        {
            myCash = myCash - int.Parse(coinsRequired);
            PlayerPrefs.SetInt("TotalCoins", myCash);
            carupgrade.updateTotalCoinsText();

            setterAndGetter.upgradeBrakeLevel(carupgrade.selectedCar);
            carupgrade.updateBrakeBar();

            carupgrade.updateBrakeCoinsRequiredText();
        }
    }

    /// <summary>
    /// Opens the confirmation popup tagged "UpgradeBrake" and quotes the current brake cost.
    /// </summary>
    public void brakeUpgradeButtonClicked()
    {
        playClickSound();

        string coinsRequired = setterAndGetter.getBrakeUpgradeCoinsRequired(carupgrade.selectedCar);
		string popup_mess = Language.Get("UPGRADE_BRAKE_MESSAGE");
		popup_mess = popup_mess.Replace("1",coinsRequired + " ");
		confirmPopUp_Script.showPopUp(popup_mess,"UpgradeBrake");
		
    }

    /// <summary>
    /// Requires an AudioSource on this GameObject; Play restarts the clip from its beginning on
    /// every click.
    /// </summary>
    public void playClickSound()
    {
        if(soundEnabled == 1)
        {
            AudioSource audio = GetComponent<AudioSource>();
            audio.Play();
        }
    }
	
}
