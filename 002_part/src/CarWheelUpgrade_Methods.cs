/*
 * Lets the player buy wheel styles 3 to 8 for the current car and shows which wheels are locked
 * and which one is selected. Each purchase is saved per car as the PlayerPrefs string
 * "<car>_wheelN_purchased" set to "true", and is paid from the shared "TotalCoins" balance.
 * checkAndUnlockWheels stores the car in selectedCar and refreshes the lock icons and button
 * state, and the purchase methods and updateWheelTiles reuse that stored name, so it must run
 * first. Each wheel has a Clicked method that opens a priced confirmation popup and a Confirm
 * method that charges the coins and reruns the lock refresh.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

[Serializable]
public class CarWheelUpgrade_Methods : MonoBehaviour
{	
	/// <summary>
	/// wheelCoinsText and wheelLockButtons start at wheel 3, so entry i belongs to wheel i+3.
	/// </summary>
	public Button[] wheelCoinsText;
	/// <summary>
	/// wheelButtons is indexed by the wheel number itself, including wheels below 3, which are
	/// never locked here. It must therefore hold at least wheelCoinsText.Length + 3 entries.
	/// </summary>
	public Button[] wheelButtons;
	public Button[] wheelLockButtons;
	
	/// <summary>
	/// Both sprite arrays run parallel to wheelButtons: entry i is wheel i's sprite when it is the
	/// chosen wheel and when it is not.
	/// </summary>
	public Sprite[] selectedimages;
	public Sprite[] normalimages;
	
	/// <summary>
	/// These prices are public, so values saved in the Inspector replace the initial prices written
	/// here.
	/// </summary>
	public int WHEEL3_PRICE = 500;
	public int WHEEL4_PRICE = 1000;
	public int WHEEL5_PRICE = 2000;
	public int WHEEL6_PRICE = 2000;
	public int WHEEL7_PRICE = 3000;
	public int WHEEL8_PRICE = 3500;
	public string selectedCar;
	
	public CarUpgradeScreen_MyScript carupgrade;
	public ConfirmPopUp_Script confirmPopUp_Script;
	public GameObject PopUp_GO;
    private int soundEnabled;
	
    void Start()
    {
        soundEnabled = PlayerPrefs.GetInt("GameSound",1);
		confirmPopUp_Script = PopUp_GO.GetComponent<ConfirmPopUp_Script>();
		GameObject selectedCar_GO = GameObject.FindGameObjectWithTag("SelectedCar");
        carupgrade = selectedCar_GO.GetComponent<CarUpgradeScreen_MyScript>();
    }
	
	public void checkAndUnlockWheels(string carname)
	{
		selectedCar = carname;
		int wheelNumber = 0;
		
		for(int i=0;i<wheelCoinsText.Length;i++)
		{
			// Example: i = 0 checks wheel 3 and uses wheelCoinsText[0] and wheelLockButtons[0],
			// but wheelButtons[3].
			wheelNumber = i+3;
			
			// Any stored value other than exactly "true", including the default "false", counts as
			// locked.
			string wheelPurchased = PlayerPrefs.GetString(selectedCar + "_wheel" + wheelNumber + "_purchased","false");
			
			if(wheelPurchased == "true")
			{
				wheelCoinsText[i].gameObject.SetActive(false);
				wheelButtons[wheelNumber].interactable = true;
				wheelLockButtons[i].gameObject.SetActive(false);
			}
			else
			{
				wheelCoinsText[i].gameObject.SetActive(true);
				wheelButtons[wheelNumber].interactable = false;
				wheelLockButtons[i].gameObject.SetActive(true);
			}
		}
	}
	
	public void updateWheelTiles()
	{
		// The chosen wheel index for each car is stored under "<car>_wheel" and defaults to 0;
		// only that button gets its selected sprite.
		int wheelNumber = PlayerPrefs.GetInt(selectedCar + "_wheel",0);
		
		for(int i=0;i<wheelButtons.Length;i++)
		{
			if(i == wheelNumber)
			wheelButtons[i].image.sprite = selectedimages[i];
			else
			wheelButtons[i].image.sprite = normalimages[i];
		}
	}
	
	public void unlockWheel3Confirm()
	{
        int myCash = 0;
        myCash = PlayerPrefs.GetInt("TotalCoins", 0);
		
		// Holding exactly the price is enough; for example, 500 coins buys wheel 3 and leaves 0.
		if (myCash < WHEEL3_PRICE)
        {
			string popup_mess = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(popup_mess,"BuyCash");
        }
        else
		{
            myCash = myCash - WHEEL3_PRICE;
            PlayerPrefs.SetInt("TotalCoins", myCash);
            carupgrade.updateTotalCoinsText();
			
			// The purchase is recorded only after the coins are saved. Rerunning
			// checkAndUnlockWheels then hides the wheel's price and lock and enables its button.
			PlayerPrefs.SetString(selectedCar + "_wheel3_purchased","true");
			checkAndUnlockWheels(selectedCar);
		}	
	}
	
	public void unlockWheel3Clicked()
	{
		playClickSound();
		
		string popup_mess = Language.Get("UPGRADE_WHEEL_MESSAGE");
		// Every "1" in the localized template becomes the price plus a space, so for wheel 3 the
		// popup quotes 500.
		popup_mess = popup_mess.Replace("1",WHEEL3_PRICE + " ");
		confirmPopUp_Script.showPopUp(popup_mess,"UpgradeWheel3");
	}
	
	/// <summary>
	/// Same flow as unlockWheel3Confirm, using WHEEL4_PRICE and the wheel4 purchase key.
	/// </summary>
	public void unlockWheel4Confirm()
	{
        int myCash = 0;
        myCash = PlayerPrefs.GetInt("TotalCoins", 0);
		
		if (myCash < WHEEL4_PRICE)
        {
			string popup_mess = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(popup_mess,"BuyCash");
        }
        else
		{
            myCash = myCash - WHEEL4_PRICE;
            PlayerPrefs.SetInt("TotalCoins", myCash);
            carupgrade.updateTotalCoinsText();
			
			PlayerPrefs.SetString(selectedCar + "_wheel4_purchased","true");
			checkAndUnlockWheels(selectedCar);
		}	
	}
	
	public void unlockWheel4Clicked()
	{
		playClickSound();
		
		string popup_mess = Language.Get("UPGRADE_WHEEL_MESSAGE");
		popup_mess = popup_mess.Replace("1",WHEEL4_PRICE + " ");
		confirmPopUp_Script.showPopUp(popup_mess,"UpgradeWheel4");
	}
	
	/// <summary>
	/// Same flow as unlockWheel3Confirm, using WHEEL5_PRICE and the wheel5 purchase key.
	/// </summary>
	public void unlockWheel5Confirm()
	{
        int myCash = 0;
        myCash = PlayerPrefs.GetInt("TotalCoins", 0);
		
		if (myCash < WHEEL5_PRICE)
        {
			string popup_mess = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(popup_mess,"BuyCash");
        }
        else
		{
            myCash = myCash - WHEEL5_PRICE;
            PlayerPrefs.SetInt("TotalCoins", myCash);
            carupgrade.updateTotalCoinsText();
			
			PlayerPrefs.SetString(selectedCar + "_wheel5_purchased","true");
			checkAndUnlockWheels(selectedCar);
		}	
	}
	
	public void unlockWheel5Clicked()
	{
		playClickSound();
		
		string popup_mess = Language.Get("UPGRADE_WHEEL_MESSAGE");
		popup_mess = popup_mess.Replace("1",WHEEL5_PRICE + " ");
		confirmPopUp_Script.showPopUp(popup_mess,"UpgradeWheel5");
	}
	
	/// <summary>
	/// Same flow as unlockWheel3Confirm, using WHEEL6_PRICE and the wheel6 purchase key.
	/// </summary>
	public void unlockWheel6Confirm()
	{
        int myCash = 0;
        myCash = PlayerPrefs.GetInt("TotalCoins", 0);
		
		if (myCash < WHEEL6_PRICE)
        {
			string popup_mess = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(popup_mess,"BuyCash");
        }
        else
		{
            myCash = myCash - WHEEL6_PRICE;
            PlayerPrefs.SetInt("TotalCoins", myCash);
            carupgrade.updateTotalCoinsText();
			
			PlayerPrefs.SetString(selectedCar + "_wheel6_purchased","true");
			checkAndUnlockWheels(selectedCar);
		}	
	}
	
	public void unlockWheel6Clicked()
	{
		playClickSound();
		
		string popup_mess = Language.Get("UPGRADE_WHEEL_MESSAGE");
		popup_mess = popup_mess.Replace("1",WHEEL6_PRICE + " ");
		confirmPopUp_Script.showPopUp(popup_mess,"UpgradeWheel6");
	}
	
	/// <summary>
	/// Same flow as unlockWheel3Confirm, using WHEEL7_PRICE and the wheel7 purchase key.
	/// </summary>
	public void unlockWheel7Confirm()
	{
        int myCash = 0;
        myCash = PlayerPrefs.GetInt("TotalCoins", 0);
		
		if (myCash < WHEEL7_PRICE)
        {
			string popup_mess = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(popup_mess,"BuyCash");
        }
        else
		{
            myCash = myCash - WHEEL7_PRICE;
            PlayerPrefs.SetInt("TotalCoins", myCash);
            carupgrade.updateTotalCoinsText();
			
			PlayerPrefs.SetString(selectedCar + "_wheel7_purchased","true");
			checkAndUnlockWheels(selectedCar);
		}	
	}
	
	public void unlockWheel7Clicked()
	{
		playClickSound();
		
		string popup_mess = Language.Get("UPGRADE_WHEEL_MESSAGE");
		popup_mess = popup_mess.Replace("1",WHEEL7_PRICE + " ");
		confirmPopUp_Script.showPopUp(popup_mess,"UpgradeWheel7");
	}
	
	/// <summary>
	/// Same flow as unlockWheel3Confirm, using WHEEL8_PRICE and the wheel8 purchase key.
	/// </summary>
	public void unlockWheel8Confirm()
	{
        int myCash = 0;
        myCash = PlayerPrefs.GetInt("TotalCoins", 0);
		
		if (myCash < WHEEL8_PRICE)
        { 	
			string popup_mess = Language.Get("INSUFFICIENT_CASH_MESSAGE");
			confirmPopUp_Script.showPopUp(popup_mess,"BuyCash");
        }
        else
		{
            myCash = myCash - WHEEL8_PRICE;
            PlayerPrefs.SetInt("TotalCoins", myCash);
            carupgrade.updateTotalCoinsText();
			
			PlayerPrefs.SetString(selectedCar + "_wheel8_purchased","true");
			checkAndUnlockWheels(selectedCar);
		}	
	}
	
	public void unlockWheel8Clicked()
	{
		playClickSound();
		
		string popup_mess = Language.Get("UPGRADE_WHEEL_MESSAGE");
		popup_mess = popup_mess.Replace("1",WHEEL8_PRICE + " ");
		confirmPopUp_Script.showPopUp(popup_mess,"UpgradeWheel8");
	}
	
	/// <summary>
	/// Uses the soundEnabled value cached in Start and requires an AudioSource on this object.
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
