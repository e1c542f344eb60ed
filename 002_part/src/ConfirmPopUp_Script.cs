/*
 * Runs a single confirmation dialog whose title and Yes action are both chosen by a type string.
 * showPopUp stores the type and the message, sets a localized title and activates the panel. The
 * Yes handler dispatches on that same string to a confirm method on the car-screen, upgrade, wheel
 * or paint component. No only hides the panel. Start fetches the components from whichever host
 * objects are assigned, so the car-screen set and the atmosphere script are alternatives. Both
 * buttons play a click sound when the saved sound setting is on.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class ConfirmPopUp_Script : MonoBehaviour
{
	public CarUpgradeScreen_MyScript carupgrade_script;
	public CarUpgrade_Methods upgrade_script;
	public CarWheelUpgrade_Methods wheels_script;
	public CarPaintUpgrade_Methods paint_script;
	public SelectAtmosphere_MyScript atmosphere_script;

	public GameObject popUp;
	public Text title;
	public Text message;
	public Texture empty_texture;
	/// <summary>
	/// Mirrors the panel's active state: showPopUp sets it and hidePopUp clears it.
	/// </summary>
	public bool popUpShowing;
	/// <summary>
	/// The key read by both setTitleText and yesButtonClicked; hidePopUp resets it to empty, so no
	/// branch matches it until the next showPopUp.
	/// </summary>
	public string typeOfPopUp;

	public GameObject carUpgrade_GO;
	public GameObject upgrade_GO;
	public GameObject wheels_GO;
	public GameObject paint_GO;

	/// <summary>
	/// Read once in Start from "GameSound", with 1 (on) as the default, so later changes to that
	/// preference are not seen by this instance.
	/// </summary>
	private int soundEnabled;
	public GameObject selectAtmosphere_GO;

	public virtual void Start ()
	{
		this.soundEnabled = PlayerPrefs.GetInt ("GameSound", 1);
		// When carUpgrade_GO is set, upgrade_GO, wheels_GO and paint_GO are used without checks,
		// so all four must be assigned together; the atmosphere host is only looked at when
		// carUpgrade_GO is null.
		if (this.carUpgrade_GO != null) {
			this.carupgrade_script = this.carUpgrade_GO.GetComponent<CarUpgradeScreen_MyScript>();
			this.upgrade_script = this.upgrade_GO.GetComponent<CarUpgrade_Methods>();
			this.wheels_script = this.wheels_GO.GetComponent<CarWheelUpgrade_Methods>();
			this.paint_script = this.paint_GO.GetComponent<CarPaintUpgrade_Methods>();
		} else if (this.selectAtmosphere_GO != null) {
			this.atmosphere_script = this.selectAtmosphere_GO.GetComponent<SelectAtmosphere_MyScript>();
		}
	}

	public virtual void showPopUp (string mess_text, string popup_type)
	{
		this.typeOfPopUp = popup_type;
		this.message.text = mess_text;
		// A type that matches no branch leaves whatever title text was there before.
		this.setTitleText (this.typeOfPopUp);
		this.popUp.SetActive (true);
		this.popUpShowing = true;
	}

	public virtual void setTitleText (string typeOfPopUp)
	{
		if (typeOfPopUp == "SellCar") {
			this.title.text = Language.Get ("SELL_CAR");
		} else if (typeOfPopUp == "BuyCar") {
			this.title.text = Language.Get ("BUY_CAR");
		} else if (typeOfPopUp == "BuyCash") {
			this.title.text = Language.Get ("BUY_CASH");
		} else if (typeOfPopUp == "UpgradeAcceleration" || typeOfPopUp == "UpgradeSpeed" || typeOfPopUp == "UpgradeHandling" || typeOfPopUp == "UpgradeBrake") {
			this.title.text = Language.Get ("UPGRADE");
		} else if (typeOfPopUp == "UpgradeWheel3" || typeOfPopUp == "UpgradeWheel4" || typeOfPopUp == "UpgradeWheel5" || typeOfPopUp == "UpgradeWheel6" || typeOfPopUp == "UpgradeWheel7" || typeOfPopUp == "UpgradeWheel8") {
			this.title.text = Language.Get ("WHEELS");
		} else if (typeOfPopUp == "UpgradePaint3" || typeOfPopUp == "UpgradePaint4" || typeOfPopUp == "UpgradePaint5" || typeOfPopUp == "UpgradePaint6" || typeOfPopUp == "UpgradePaint7" || typeOfPopUp == "UpgradePaint8") {
			this.title.text = Language.Get ("PAINT");
		} else if (typeOfPopUp == "UnlockDesert") {
			this.title.text = Language.Get ("UPGRADE");
		} else if (typeOfPopUp == "UnlockSnow") {
			this.title.text = Language.Get ("UPGRADE");
		} else if (typeOfPopUp == "UnlockNight") {
			this.title.text = Language.Get ("UPGRADE");
		}
	}

	/// <summary>
	/// The confirm call runs first; the pop-up is hidden after it unless the confirm opened another
	/// one (the insufficient-cash "BuyCash" pop-up), which stays up.
	/// </summary>
	public virtual void yesButtonClicked ()
	{
		// The comparison is by string value, so a confirm that reopens a pop-up of the same type
		// is still hidden afterwards.
		string shownType = typeOfPopUp;
		this.playClickSound ();
		if (typeOfPopUp == "SellCar") {
			this.carupgrade_script.sellCarConfirm ();
		} else if (typeOfPopUp == "BuyCar") {
			this.carupgrade_script.carPurchaseConfirm ();
		} else if (typeOfPopUp == "BuyCash") {
			this.carupgrade_script.buyCashClicked ();
		} else if (typeOfPopUp == "UpgradeAcceleration") {
			this.upgrade_script.accelerationUpgradeConfirm ();
		} else if (typeOfPopUp == "UpgradeSpeed") {
			this.upgrade_script.speedUpgradeConfirm ();
		} else if (typeOfPopUp == "UpgradeHandling") {
			this.upgrade_script.handlingUpgradeConfirm ();
		} else if (typeOfPopUp == "UpgradeBrake") {
			this.upgrade_script.brakeUpgradeConfirm ();
		} else if (typeOfPopUp == "UpgradeWheel3") {
			this.wheels_script.unlockWheel3Confirm ();
		} else if (typeOfPopUp == "UpgradeWheel4") {
			this.wheels_script.unlockWheel4Confirm ();
		} else if (typeOfPopUp == "UpgradeWheel5") {
			this.wheels_script.unlockWheel5Confirm ();
		} else if (typeOfPopUp == "UpgradeWheel6") {
			this.wheels_script.unlockWheel6Confirm ();
		} else if (typeOfPopUp == "UpgradeWheel7") {
			this.wheels_script.unlockWheel7Confirm ();
		} else if (typeOfPopUp == "UpgradeWheel8") {
			this.wheels_script.unlockWheel8Confirm ();
		} else if (typeOfPopUp == "UpgradePaint3") {
			this.paint_script.unlockPaint3Confirm ();
		} else if (typeOfPopUp == "UpgradePaint4") {
			this.paint_script.unlockPaint4Confirm ();
		} else if (typeOfPopUp == "UpgradePaint5") {
			this.paint_script.unlockPaint5Confirm ();
		} else if (typeOfPopUp == "UpgradePaint6") {
			this.paint_script.unlockPaint6Confirm ();
		} else if (typeOfPopUp == "UpgradePaint7") {
			this.paint_script.unlockPaint7Confirm ();
		} else if (typeOfPopUp == "UpgradePaint8") {
			this.paint_script.unlockPaint8Confirm ();
		}
		if (typeOfPopUp == shownType)
			this.hidePopUp ();
	}

	public virtual void noButtonClicked ()
	{
		// Runs no confirm method; it only plays the sound and closes the panel.
		this.playClickSound ();
		this.hidePopUp ();
	}

	public virtual void hidePopUp ()
	{
		// Clearing the type means a stray Yes after hiding matches no confirm branch.
		this.typeOfPopUp = string.Empty;
		this.message.text = string.Empty;
		this.popUp.SetActive (false);
		this.popUpShowing = false;
	}

	public virtual void playClickSound ()
	{
		if (this.soundEnabled == 1) {
			// Needs an AudioSource on this same object; it is looked up again on every click.
			AudioSource audio = this.GetComponent<AudioSource> ();
			audio.Play ();
		}
	}
}
