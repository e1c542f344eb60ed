/*
 * Drives the garage scene and the free-cash scene through their screen scripts and through host
 * input, then checks what they store in PlayerPrefs, what they show and which scene they load
 * next. Each test sets PlayerPrefs (coins, games played, selected plates) and sometimes the
 * platform before opening the garage through Garage. It then calls button handlers directly, or
 * clicks through Host, and confirms every purchase by calling yesButtonClicked on the shared
 * confirm popup. Most tests end by asserting that nothing was logged to Debug.errors.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The garage (cars, upgrades, paints, wheels, ads and the rate prompt) and the free-cash screen.
public class GarageTests : GameTest
{
	/// <summary>
	/// The coins are stored before the scene loads, so the garage finds them when it first reads
	/// TotalCoins, and the scene gets one frame before its screen script is looked up.
	/// </summary>
	static CarUpgradeScreen_MyScript Garage(int coins)
	{
		PlayerPrefs.SetInt("TotalCoins", coins);
		Host.LoadScene("CarUpgrade");
		Host.Frame();
		return SceneKit.Find<CarUpgradeScreen_MyScript>();
	}

	/// <summary>
	/// An absent key counts as 0 coins.
	/// </summary>
	static int Coins() { return PlayerPrefs.GetInt("TotalCoins", 0); }

	[Fact]
	public void BuyingTheNextCarTakesItsPriceAndPlayOpensSelectGameMode()
	{
		CarUpgradeScreen_MyScript garage = Garage(10000);
		Assert.True(garage.playButton_Obj.activeSelf);
		Assert.False(garage.prevButton_GO.interactable);
		// Stepping to the second car selects it before it is bought: its price (7500) shows, the
		// lock image appears and Play is hidden.
		garage.nextCarButtonClicked();
		Assert.Equal("Jeep_Wrangler_Rubicon", PlayerPrefs.GetString("SelectedCar", ""));
		Assert.Equal("7500", garage.carprice.text);
		Assert.True(garage.lockcar_img.activeSelf);
		Assert.False(garage.playButton_Obj.activeSelf);

		garage.carPurchaseClicked();
		ConfirmPopUp_Script popUp = garage.confirmPopUp_Script;
		Assert.Equal("Buy this car for 7500 cash?", popUp.message.text);
		popUp.yesButtonClicked();
		Assert.False(popUp.popUp.activeSelf);
		// 10000 - 7500 leaves 2500, which appears both in PlayerPrefs and on screen.
		Assert.Equal(2500, Coins());
		Assert.Equal("2500", garage.totalCoins_Text.text);
		Assert.False(garage.lockcar_img.activeSelf);

		// A screen click is used here rather than a handler call, so input has to be what leads on
		// to SelectGameMode.
		Host.Click(Screen.width - 100, 0.9f * Screen.height);
		RunUntilLoaded("SelectGameMode");
		Assert.Empty(Debug.errors);
	}

	// The plate the run's car shows, for the car the garage left selected.
	static string RunPlate()
	{
		Host.LoadScene("PlayGame");
		Host.Frames(2);
		return CarControl_MyScript.carControl_Instance.rearNumberPlate.text;
	}

	[Fact]
	public void APlateTypedForEachCarIsKeptShownOnItsPlatesAndOnItsCarInTheRun()
	{
		CarUpgradeScreen_MyScript garage = Garage(0);
		Assert.Equal("CR200", garage.inputfieldtext.text);
		garage.inputfieldtext.text = "KA01AB1234"; // typed into the plate's input field
		Host.Frame();
		// The ten-character plate appears on the front plate broken after six characters ("KA01AB"
		// then "1234"), while "TN 22" below appears unbroken.
		Assert.Equal("KA01AB\n1234", garage.fnumberPlate.GetComponent<Text>().text);
		garage.nextCarButtonClicked();
		garage.inputfieldtext.text = "TN 22";
		Host.Frame();
		Assert.Equal("TN 22", garage.rnumberPlate.GetComponent<Text>().text);
		Assert.Equal("TN 22", RunPlate());

		// Reloading the garage shows the plate kept for each car: the second car (still selected)
		// shows "TN 22", and going back to the first shows "KA01AB1234".
		garage = Garage(0);
		Assert.Equal("TN 22", garage.inputfieldtext.text);
		garage.prevCarButtonClicked();
		Assert.Equal("KA01AB1234", garage.inputfieldtext.text);
		Assert.Equal("KA01AB1234", RunPlate());
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void TooFewCoinsKeepTheCarLockedAndOfferTheCashStore()
	{
		Application.platform = RuntimePlatform.Android;
		CarUpgradeScreen_MyScript garage = Garage(1000);
		garage.nextCarButtonClicked();
		garage.carPurchaseClicked();
		ConfirmPopUp_Script popUp = garage.confirmPopUp_Script;
		popUp.yesButtonClicked();
		// With 1000 coins against 7500 the purchase fails: the same popup stays open as a BUY CASH
		// offer, the coins stay at 1000 and the car stays locked.
		Assert.True(popUp.popUp.activeSelf);
		Assert.Equal("BUY CASH", popUp.title.text);
		Assert.Equal("You do not have enough cash. Get more cash?", popUp.message.text);
		Assert.Equal(1000, Coins());
		Assert.True(garage.lockcar_img.activeSelf);

		popUp.yesButtonClicked();
		Assert.False(popUp.popUp.activeSelf);
		// Accepting the offer stores the store scene's name under LoadLevel and requests the
		// Loading scene.
		Assert.Equal("BillingImplementationExample", PlayerPrefs.GetString("LoadLevel", ""));
		Assert.Equal("Loading", Application.requestedLevel);
	}

	[Fact]
	public void EveryThirdGameTheGarageShowsAnAdAndTheRatePromptAfterTwoGames()
	{
		Application.platform = RuntimePlatform.Android;
		// At 4 games played the rate prompt appears and no interstitial; at 21 games, with RateUs
		// already 1, a video ad appears instead and the counter is reset to 0.
		PlayerPrefs.SetInt("TotalGamesPlayed", 4);
		Garage(10000);
		Assert.NotNull(GameObject.Find("RateUsPopUp_Android(Clone)"));
		Assert.Null(GameObject.Find("InterstitalAd(Clone)"));

		PlayerPrefs.SetInt("TotalGamesPlayed", 21);
		PlayerPrefs.SetInt("RateUs", 1);
		Garage(10000);
		Assert.Null(GameObject.Find("RateUsPopUp_Android(Clone)"));
		Assert.NotNull(GameObject.Find("unityVideoAd_Android(Clone)"));
		Assert.Equal(0, PlayerPrefs.GetInt("TotalGamesPlayed", -1));
	}

	[Fact]
	public void AStatUpgradesToLevelFiveAtLevelTimesAThousandThenShowsMax()
	{
		CarUpgradeScreen_MyScript garage = Garage(10000);
		CarUpgrade_Methods upgrades = garage.upgradeButtonsObject.GetComponent<CarUpgrade_Methods>();
		ConfirmPopUp_Script popUp = garage.confirmPopUp_Script;
		float bar = garage.accleration_bar.fillAmount;
		// Each level costs level × 1000: the first step leaves 9000 and shows 2000 as the next
		// price, and the next three steps cost 2000 + 3000 + 4000 = 9000, leaving 0 at level 5.
		upgrades.accelerationUpgradeButtonClicked();
		Assert.Equal("Upgrade acceleration for 1000 cash?", popUp.message.text);
		popUp.yesButtonClicked();
		Assert.Equal(9000, Coins());
		Assert.Equal("2000", garage.accelupgrade_reqcoinstext.text);
		Assert.True(garage.accleration_bar.fillAmount > bar);
		for (int i = 0; i < 3; i++)
		{
			upgrades.accelerationUpgradeButtonClicked();
			popUp.yesButtonClicked();
		}
		Assert.Equal(0, Coins());
		Assert.Equal(5, PlayerPrefs.GetInt("Cenzo_CR200_acceleration_upgradelevel", 1));
		Assert.False(garage.accelupgrade_button.interactable);
		Assert.False(garage.accelupgrade_reqcoinstext.transform.parent.gameObject.activeSelf);

		// At MAX a confirm only shows the fully-upgraded toast for a moment.
		upgrades.accelerationUpgradeButtonClicked();
		popUp.yesButtonClicked();
		GUIText toast = garage.toastMessage.GetComponent<GUIText>();
		Assert.True(toast.enabled);
		// After two seconds the toast is gone and the level is still 5.
		Host.RunFor(2);
		Assert.False(toast.enabled);
		Assert.Equal(5, PlayerPrefs.GetInt("Cenzo_CR200_acceleration_upgradelevel", 1));
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void AnOwnedCarBuysAndChoosesItsPaintAndWheels()
	{
		CarUpgradeScreen_MyScript garage = Garage(10000);
		ConfirmPopUp_Script popUp = garage.confirmPopUp_Script;
		Assert.True(garage.paintTabButton.activeSelf);
		garage.paintTabClicked();
		Host.Frame();
		CarPaintUpgrade_Methods paint = garage.paintupgrade_script;
		Assert.False(paint.paintButtons[3].interactable);
		// Paint 3 costs 500 (10000 → 9500), and wheel 8 below costs 3500 (9500 → 6000).
		paint.unlockPaint3Clicked();
		popUp.yesButtonClicked();
		Assert.Equal(9500, Coins());
		Assert.True(paint.paintButtons[3].interactable);
		Assert.False(paint.paintLockButtons[0].gameObject.activeSelf);
		// setColor4 stores 3 and setWheel9 stores 8, one less than the number in the handler's
		// name.
		garage.setColor4();
		Assert.Equal(3, PlayerPrefs.GetInt("Cenzo_CR200_color", 0));

		garage.wheelTabClicked();
		Host.Frame();
		CarWheelUpgrade_Methods wheels = garage.wheelupgrade_script;
		wheels.unlockWheel8Clicked();
		popUp.yesButtonClicked();
		Assert.Equal(6000, Coins());
		Assert.True(wheels.wheelButtons[8].interactable);
		garage.setWheel9();
		Host.Frame();
		Assert.Equal(8, PlayerPrefs.GetInt("Cenzo_CR200_wheel", 0));
		// The tier tagged CarTier_FR becomes the clone of the prefab for wheel 8.
		Assert.Equal("carTiersPrefabs8(Clone)", GameObject.FindGameObjectWithTag("CarTier_FR").name);
		Assert.Same(wheels.selectedimages[8], wheels.wheelButtons[8].image.sprite);

		// Paints are bought per car, and a locked car has no paint or wheel tab.
		garage.nextCarButtonClicked();
		Assert.True(paint.paintLockButtons[0].gameObject.activeSelf);
		Assert.False(garage.paintTabButton.activeSelf);
		Assert.Empty(Debug.errors);
	}

	[Fact]
	public void EachFreeCashNetworkPaysOnceAndAllFourUnlockTheBike()
	{
		Application.platform = RuntimePlatform.Android;
		Assert.True(Garage(0).freecash_Obj.activeSelf);
		Host.Click(10, 10); // the FREE CASH corner
		RunUntilLoaded("FreeCash");
		Host.Frame();
		// The first visit taps Facebook and goes back, so the second visit, entered through
		// freeCashClicked, finds that network already used.
		SceneKit.Find<SetFontAndSize_FreeCash>().facebookButtonClicked();
		SceneKit.Find<SetFontAndSize_FreeCash>().backButtonClicked();
		RunUntilLoaded("CarUpgrade");
		Host.Frame();
		SceneKit.Find<CarUpgradeScreen_MyScript>().freeCashClicked();
		RunUntilLoaded("FreeCash");
		Host.Frame();

		SetFontAndSize_FreeCash free = SceneKit.Find<SetFontAndSize_FreeCash>();
		Assert.Equal("FREE CASH", free.title.text);
		Assert.False(free.facbook_Btn.interactable);
		// A second Facebook tap pays nothing: coins stay at 2500 from the first visit, and only
		// that first visit's URL was opened.
		free.facebookButtonClicked();
		Assert.Equal(2500, Coins());
		Assert.Single(Application.openedURLs);
		free.twitterButtonClicked();
		free.googlePlusButtonClicked();
		Assert.Equal(0, PlayerPrefs.GetInt("Vintage_Bike_purchased", 0));
		// Each network pays 2500, so four give 10000 and four URLs; the bike is unlocked only
		// after the fourth.
		free.instagramButtonClicked();
		Assert.Equal(10000, Coins());
		Assert.Equal(4, Application.openedURLs.Count);
		Assert.Equal(1, PlayerPrefs.GetInt("Vintage_Bike_purchased", 0));
		Assert.False(free.instagram_Btn.interactable);
	}
}
