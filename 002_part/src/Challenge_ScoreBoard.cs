/*
 * Shows the end-of-challenge result, pays the reward into "TotalCoins", and handles the menu,
 * restart and buy-cash buttons. GetAndShowResult drives the flow: it reads the double-cash flag,
 * spawns a backdrop, adds the reward and sets the button labels. A win pays 250 coins per unit of
 * "Challenge_Distance", doubled when "DoubleCash" is set, and raises "Challenge_Level" by one.
 * Each navigation button stores a scene name under "LoadLevel" and then loads the scene named
 * "Loading".
 */
using UnityEngine;
using System;
using UnityEngine.UI;

[Serializable]
public class Challenge_ScoreBoard : MonoBehaviour
{
    public Text gameover_totalgamecoins;
    public Text challengeStatus_titile;
    public GameObject challenge_cash_GO;
    public Text challenge_mess;
    public Text challenge_cash;
    public GameObject transparent_back;
    public GameObject menu_music;
    public int totalcoins;
    private int doubleCashMutiplier;
	public bool challengeStatus;
	public Button restart_Btn;
	public Text quit_text;
	public Text restart_text;
	public Text doublecash_text;
	public GameObject doublecash_GO;
	private string androidMode;
	/// <summary>
	/// The multiplier starts at 1 so that it has a value even before setDoubleCashMultiplier runs.
	/// </summary>
	public Challenge_ScoreBoard()
    {
        doubleCashMutiplier = 1;
    }

    // Use this for initialization
    void Start()
    {
		androidMode = PlayerPrefs.GetString("AndroidMode","Google");
		checkAndShowBuyCash();
    }
	
	public void checkAndShowBuyCash()
	{
		// On Android in "Amazon" mode the double-cash offer is hidden as soon as the board starts.
		if(Application.platform==RuntimePlatform.Android && androidMode == "Amazon")
		doublecash_GO.SetActive(false);
	}

	public void GetAndShowResult(bool Status)
    {
		// This must run before addCoinsToTotalCoins and setQuitAndRestartPosition, because both
		// read the multiplier.
		setDoubleCashMultiplier();
		challengeStatus = Status;
        Instantiate(transparent_back, new Vector3(0, 0, -10), Quaternion.identity);

        totalcoins = PlayerPrefs.GetInt("TotalCoins", 0);

        addCoinsToTotalCoins(challengeStatus);
		setQuitAndRestartPosition();
    }
	
	public void setDoubleCashMultiplier()
	{
		// Only the exact string "false", which is also the default, gives 1; any other value gives
		// 2.
		if(PlayerPrefs.GetString("DoubleCash","false") == "false")
			doubleCashMutiplier = 1;
		else
			doubleCashMutiplier = 2;
	}
	
	public void setQuitAndRestartPosition()
	{
		quit_text.text=Language.Get("QUIT");
		restart_text.text=Language.Get("RESTART");
		
		// After a win the restart button is disabled, leaving quit and, if it is offered, double
		// cash.
		if(challengeStatus)
			restart_Btn.interactable = false;
		
		// When double cash is already active, the offer is hidden instead of being labelled.
		if(doubleCashMutiplier == 1)
			doublecash_text.text=Language.Get("DOUBLE_CASH");
		else
			doublecash_GO.SetActive(false);
	}

    public void addCoinsToTotalCoins(bool challengeStatus)
     {
       
         int cash = 0;
		 if (challengeStatus)
         {
            // Example: a distance of 3 with double cash active gives 2 × 250 × 3 = 1500 coins.
            // With no stored distance and no double cash the reward is 250.
            cash = doubleCashMutiplier * 250 * PlayerPrefs.GetInt("Challenge_Distance", 1);
            challenge_cash_GO.SetActive(true);
            challenge_cash.text = "" + cash;
			challengeStatus_titile.text = Language.Get("LEVEL_COMPLETED") + " !!!";
			challenge_mess.text = "★★★ " + Language.Get("CASH_WON") + " ★★★";
            increaseLevel();
         }
         else
         {
            cash = 0;
             challenge_cash_GO.SetActive(false);
				challengeStatus_titile.text = Language.Get("TIME_UP") + " !!!";
				challenge_mess.text = "☆☆☆ " + Language.Get("TRY_AGAIN") + " ☆☆☆";
         }

         // A loss adds 0, so the balance is only shown and saved unchanged.
         totalcoins = totalcoins + cash;
         gameover_totalgamecoins.text = "" + totalcoins + " ";
         PlayerPrefs.SetInt("TotalCoins", totalcoins);
     }

     public void increaseLevel()
     {
         int level = PlayerPrefs.GetInt("Challenge_Level", 1) ;
         level++;
         PlayerPrefs.SetInt("Challenge_Level",level); 
     }

    public void menuButtonClicked()
    {
        checkAndCreateMenuMusic();
        PlayerPrefs.SetString("LoadLevel", "CarUpgrade");
        Application.LoadLevel("Loading");
    }

    public void checkAndCreateMenuMusic()
    {
        int gameMusicStatus = PlayerPrefs.GetInt("GameMusic",1);

        if (gameMusicStatus == 1)
        {
            GameObject[] allMusic = GameObject.FindGameObjectsWithTag("MenuMusic");
            // Menu music is created only when music is on and no "MenuMusic" object exists yet, so
            // returning to the menu never stacks tracks.
            if (allMusic.Length < 1)
            {
                Instantiate(menu_music, new Vector3(0, 0, 0), Quaternion.identity);
            }
        }
    }
	
	public void buyCashClicked()
	{
		// On any other platform, or with an Android mode other than "Amazon" or "Google",
		// "LoadLevel" keeps its previous value before "Loading" is loaded.
		if((Application.platform==RuntimePlatform.Android) && (androidMode == "Amazon"))
		PlayerPrefs.SetString("LoadLevel","AmazonBilling");
		else if((Application.platform==RuntimePlatform.Android) && (androidMode == "Google"))
		PlayerPrefs.SetString("LoadLevel","BillingImplementationExample");
		else if(Application.platform == RuntimePlatform.IPhonePlayer)
		PlayerPrefs.SetString("LoadLevel","BillingExample_IOS");
		Application.LoadLevel("Loading");
	}

    public void restartButtonClicked()
    {
        PlayerPrefs.SetString("LoadLevel", "PlayGame");
        Application.LoadLevel("Loading");
    }
}
