/*
 * Opens a rate-us pop-up on start. By the player's answer it either records a rating flag and
 * opens the store page, or raises the coin threshold saved under "RateUsCashRequired".
 */
using UnityEngine;

public class IOSRateUs_Script : MonoBehaviour {
	
	string TITLE;
	string MESSAGE;

	void Start () {

		TITLE = Language.Get("GAME_TITLE");
		MESSAGE = Language.Get("RATEUS_MESSAGE");

		IOSRateUsPopUp dialog = IOSRateUsPopUp.Create(TITLE, MESSAGE);
		dialog.OnComplete += onRatePopUpClose;
	}

	void onRatePopUpClose(IOSDialogResult result) {
		switch(result){
			case IOSDialogResult.RATED:
				//navigate to game store.
				PlayerPrefs.SetInt("RateUs", 1);
				Application.OpenURL("https://store.example/app/id000000000");
				break;
			case IOSDialogResult.REMIND:
				// The threshold is the current coin total plus 2000, with a default total of 10000
				// giving 12000; declining adds 10000 instead, giving 20000.
				PlayerPrefs.SetInt("RateUsCashRequired", PlayerPrefs.GetInt("TotalCoins", 10000) + 2000);
				break;
			case IOSDialogResult.DECLINED:
				PlayerPrefs.SetInt("RateUsCashRequired", PlayerPrefs.GetInt("TotalCoins", 10000) + 10000);
				break;
		}
	}
}
