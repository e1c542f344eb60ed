// The menu scenes between the home screen and the run: the garage (CarUpgrade), the game mode and
// location screens and the free-cash screen.
using System;
using UnityEngine;
using UnityEngine.UI;

public static partial class Scenes
{
	/// <summary>
	/// The garage is wired from the pieces up. The shared confirm pop-up, setter, toast and button
	/// rows come first, so CarUpgradeScreen_MyScript, its row scripts and the pop-up can all point
	/// at the same objects. SceneKit.Fill runs last, after every field set by hand.
	/// </summary>
	public static void CarUpgrade()
	{
		SceneKit.Camera();
		SceneKit.Script<RotateRamp>("Ramp");
		// SceneKit.Script returns the added script, so its sellingPriceText and
		// sellingPriceCashIcon objects can be given the GUIText and GUITexture they display with.
		SetFontSizeAndCashIconSizeOfCarUpgradeScreen labels = SceneKit.Script<SetFontSizeAndCashIconSizeOfCarUpgradeScreen>("Labels");
		labels.sellingPriceText.AddComponent<GUIText>();
		labels.sellingPriceCashIcon.AddComponent<GUITexture>();

		GameObject setter = SceneKit.Object("SetterAndGetter", "SetterAndGetter");
		setter.AddComponent<CarUpgradeLevel_SetandGet>();
		GameObject toast = SceneKit.Object("ToastMessage");
		toast.AddComponent<GUIText>();
		toast.AddComponent<ShowOrHideToastMessage>();

		// One pop-up object serves the screen and all three rows, since each gets the same
		// popUpGO. Further down, the pop-up gets the garage and the rows, so the references run
		// both ways.
		GameObject popUpGO = Clicking("ConfirmPopUp");
		ConfirmPopUp_Script popUp = popUpGO.AddComponent<ConfirmPopUp_Script>();
		// The panel starts inactive while its title and message are active children, so both stay
		// hidden with it and show as soon as the panel is switched on.
		popUp.popUp = SceneKit.Object("PopUpPanel", null, false);
		popUp.title = SceneKit.Object("PopUpTitle", null, true, popUp.popUp.transform).AddComponent<Text>();
		popUp.message = SceneKit.Object("PopUpMessage", null, true, popUp.popUp.transform).AddComponent<Text>();

		GameObject garage = Clicking("CarUpgrade", "SelectedCar");
		CarUpgradeScreen_MyScript screen = garage.AddComponent<CarUpgradeScreen_MyScript>();
		screen.PopUp_GO = popUpGO;
		screen.confirmPopUp_Script = popUp;
		screen.setandget_obj = setter;
		screen.setterAndGetter = setter.GetComponent<CarUpgradeLevel_SetandGet>();
		screen.toastMessage = toast;
		screen.toastMessage_script = toast.GetComponent<ShowOrHideToastMessage>();

		screen.upgradeButtonsObject = Clicking("UpgradeButtons");
		screen.upgradeButtonsObject.AddComponent<CarUpgrade_Methods>().PopUp_GO = popUpGO;

		// Only the upgrade row starts active. The paint and wheel rows are created inactive, so
		// their scripts get no Awake until they are shown.
		screen.paintButtonsObject = Clicking("PaintButtons", null, false);
		CarPaintUpgrade_Methods paint = screen.paintupgrade_script = screen.paintButtonsObject.AddComponent<CarPaintUpgrade_Methods>();
		paint.PopUp_GO = popUpGO;
		// Buttons names each object by suffixing its index. The six price texts run "PaintPrice0"
		// to "PaintPrice5", while the nine paint buttons run "Paint0" to "Paint8", so the price
		// and lock rows are three shorter than the button row.
		paint.paintCoinsText = Buttons("PaintPrice", 6);
		paint.paintLockButtons = Buttons("PaintLock", 6);
		paint.paintButtons = Buttons("Paint", 9);

		screen.wheelButtonsObject = Clicking("WheelButtons", null, false);
		CarWheelUpgrade_Methods wheels = screen.wheelupgrade_script = screen.wheelButtonsObject.AddComponent<CarWheelUpgrade_Methods>();
		wheels.PopUp_GO = popUpGO;
		wheels.wheelCoinsText = Buttons("WheelPrice", 6);
		wheels.wheelLockButtons = Buttons("WheelLock", 6);
		wheels.wheelButtons = Buttons("Wheel", 9);
		wheels.selectedimages = (Sprite[])SceneKit.Placeholder(typeof(Sprite[]), "selected");
		wheels.normalimages = (Sprite[])SceneKit.Placeholder(typeof(Sprite[]), "normal");

		popUp.carUpgrade_GO = garage;
		popUp.upgrade_GO = screen.upgradeButtonsObject;
		popUp.paint_GO = screen.paintButtonsObject;
		popUp.wheels_GO = screen.wheelButtonsObject;

		// Each price sits on a panel the script hides at MAX.
		foreach (string price in new[] { "accelupgrade_reqcoinstext", "speedupgrade_reqcoinstext", "handupgrade_reqcoinstext", "brakeupgrade_reqcoinstext" })
			typeof(CarUpgradeScreen_MyScript).GetField(price).SetValue(screen, SceneKit.Object(price, null, true, SceneKit.Object(price + "_panel").transform).AddComponent<Text>());
		// A count of one makes a single object with a trailing 0, such as "UpgradeTab0", and the
		// tab field takes its GameObject rather than the Button.
		screen.updagradeTabButton = Buttons("UpgradeTab", 1)[0].gameObject;
		screen.wheelsTabButton = Buttons("WheelsTab", 1)[0].gameObject;
		screen.paintTabButton = Buttons("PaintTab", 1)[0].gameObject;
		screen.ramp_neon = SceneKit.Object("RampNeon");
		screen.ramp_neon.AddComponent<Renderer>();
		screen.sellCar_Text = SceneKit.Object("SellCar");
		screen.sellCar_Text.AddComponent<GUIText>();
		screen.sellCar_Back = SceneKit.Object("SellCarBack");
		screen.sellCar_Back.AddComponent<GUITexture>();
		screen.freecash_Obj = SceneKit.Object("FreeCashButton", null, false);
		// The garage car's front and rear number plates.
		screen.fnumberPlate = SceneKit.Object("FrontNumberPlate");
		screen.rnumberPlate = SceneKit.Object("RearNumberPlate");
		foreach (GameObject plate in new[] { screen.fnumberPlate, screen.rnumberPlate })
		{
			plate.AddComponent<Text>();
			plate.AddComponent<UpdateCarNumber>();
		}

		// One car model for the 15 cars, with the four tyres the wheel change swaps.
		GameObject car = Host.Prefab("Car");
		// Each tyre is tagged with its own name and parented under the car. Instantiate copies
		// tags and children, so every copy of the car still has four tyres that can be found by
		// these tags.
		foreach (string tyre in new[] { "CarTier_FR", "CarTier_RL", "CarTier_RR", "CarTier_FL" })
		{
			GameObject t = Host.Prefab(tyre);
			t.tag = tyre;
			t.transform.SetParent(car.transform);
		}
		screen.carslist_prefabs = new GameObject[15];
		// Array.Fill puts the same object in all 15 slots, so whichever index the screen picks, it
		// gets this one model.
		Array.Fill(screen.carslist_prefabs, car);
		// Each field is set by reflection to a prefab of the same name. GetField with only a name
		// finds public fields, so each name here must be a public field of
		// CarUpgradeScreen_MyScript.
		foreach (string ad in new[] { "RateUsPopUp_Android", "amazonAd", "InterstitalAd", "unityVideoAd_Android", "iInterstitalAd", "unityVideoAd_IOS" })
			typeof(CarUpgradeScreen_MyScript).GetField(ad).SetValue(screen, SceneKit.Prefab(ad));
		// Unlike the others, the iOS rate-us prefab also carries an IOSRateUs_Script.
		screen.RateUsPopUp_IOS = SceneKit.Prefab("RateUsPopUp_IOS", null, typeof(IOSRateUs_Script));
		SceneKit.Fill(screen);
	}

	public static void SelectGameMode()
	{
		SceneKit.Camera();
		SceneKit.Script<SelectModeTextAndFontSize>("Labels");
		SceneKit.Script<SelectMode_MyScript>(Clicking("SelectGameMode"));
	}

	public static void SelectGameAtmosphere()
	{
		SceneKit.Camera();
		SceneKit.Script<SetFontSizeAndCashIconSizeOfSelectLocation>("Labels");
		// Unlike the garage pop-up, this one gets only its panel; no title or message texts are
		// made.
		GameObject popUpGO = Clicking("ConfirmPopUp");
		ConfirmPopUp_Script popUp = popUpGO.AddComponent<ConfirmPopUp_Script>();
		popUp.popUp = SceneKit.Object("PopUpPanel", null, false);
		popUp.selectAtmosphere_GO = Clicking("SelectGameAtmosphere");
		// The screen script points back at the pop-up, the same two-way link as in the garage.
		SelectAtmosphere_MyScript atmosphere = popUp.selectAtmosphere_GO.AddComponent<SelectAtmosphere_MyScript>();
		atmosphere.PopUp_GO = popUpGO;
		atmosphere.confirmPopUp_Script = popUp;
		SceneKit.Fill(atmosphere);
	}

	public static void FreeCash()
	{
		SceneKit.Camera();
		SceneKit.Script<SetFontAndSize_FreeCash>(Clicking("FreeCash"));
	}

	// An object with the AudioSource a script's click sound plays on.
	static GameObject Clicking(string name, string tag = null, bool active = true)
	{
		GameObject go = SceneKit.Object(name, tag, active);
		go.AddComponent<AudioSource>();
		return go;
	}

	// Buttons with their images, as a tile row of the garage.
	static Button[] Buttons(string name, int count)
	{
		Button[] buttons = new Button[count];
		for (int i = 0; i < count; i++)
		{
			// Objects are named name plus index, for example "Wheel0" to "Wheel8" for a count of
			// 9. A count of 0 returns an empty array.
			GameObject go = SceneKit.Object(name + i);
			go.AddComponent<Image>();
			buttons[i] = go.AddComponent<Button>();
		}
		return buttons;
	}
}
