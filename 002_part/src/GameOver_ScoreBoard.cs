/*
 * Builds the end-of-run results panel. GetAndShowResult first fixes the cash multipliers, then
 * pulls score, distance, overtakes, opposite-lane time, top-speed time and bonus cash from tagged
 * scene objects, turning each stat into displayed coins. A coroutine then adds those coins to the
 * stored coin total, updates the high-score and bonus preferences, and sets gameover half a second
 * later. The button handlers restore the time scale and write the next scene name into the
 * LoadLevel preference before loading the Loading scene.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;using Application = UnityEngine.Application;

[Serializable]
public class GameOver_ScoreBoard : MonoBehaviour
{
	public Text gameover_totalscore;
	public Text gameover_totaldistance;
	public Text gameover_totalovertakes;
	public Text gameover_oppositedirectiontime;
	public Text gameover_highspeedtime;
	
	public Text gameover_totaldistance_text;
	public Text gameover_totalovertakes_text;
	public Text gameover_oppositedirectiontime_text;
	public Text gameover_highspeedtime_text;
	
	public Text gameover_totaldistance_cash;
	public Text gameover_totalovertakes_cash;
	public Text gameover_oppositedirectiontime_cash;
	public Text gameover_highspeedtime_cash;
	public Text gameover_totalcashingame;
	
	public Text gameover_totalgamecoins;
	public Text gameover_bonussubtext;
	public float highspeedTime_coinscount;
	public float oppositeDistanceTime_coinscount;
	public float distance_coinscount;
	public float overtakes_coinscount;
	public string distance;
	public float overtakes;
	public string oppositeDistanceTime;
	public string highspeedTime;
	public int totalcoins;
	public int totalscore;
	/// <summary>
	/// Extra cash share for the game mode: 0 leaves the base rates and 1 doubles them (for
	/// distance, 100 + 100*1 = 200 per unit).
	/// </summary>
	public float gameModeCashMutiplier;
public Texture empty_texture;
public bool gameover;
public int bonuscash;
/// <summary>
/// Set to 1 or 2 by setDoubleCashMultiplier; it scales every per-stat rate and decides whether the
/// double-cash offer is shown.
/// </summary>
private int doubleCashMutiplier=1;

public GameObject transparent_back;
public GameObject menu_music;

public Button restart_Btn;
public GameObject doubleCash_GO;
public GameObject gameover_bonussubtext_GO;

public Text restart_text;
public Text quit_text;
public Text doublecash_text;

/// <summary>
/// Read from the AndroidMode preference in Start, defaulting to Google; it picks which store the
/// buy-cash paths use.
/// </summary>
string androidMode;


public virtual void Start ()
{

	androidMode = PlayerPrefs.GetString("AndroidMode","Google");
	checkAndShowBuyCash();

}

/// <summary>
/// The double-cash offer is hidden only on Android in Amazon mode; everywhere else it keeps its
/// scene state.
/// </summary>
public virtual void checkAndShowBuyCash ()
{
	if(Application.platform == RuntimePlatform.Android && androidMode=="Amazon"){
		doubleCash_GO.SetActive(false);
	}

}

/// <summary>
/// The multipliers must be set before the set* calls, because those read them to compute coins.
/// Bonus cash must also be known before the coroutine and setQuitAndRestartPosition, since both
/// branch on it.
/// </summary>
public virtual void GetAndShowResult ( string highScorePrefName  )
{
	setGameModeCashMultiplier();
	setDoubleCashMultiplier();
	
	// Each call spawns another backing overlay at z = -10, so repeated calls stack copies.
	Instantiate(transparent_back,new Vector3(0,0,-10),Quaternion.identity);
	
	gameover_totaldistance_text.text = Language.Get("DISTANCE")+" : ";
	gameover_totalovertakes_text.text = Language.Get("CLOSE_OVERTAKES")+" : ";
	gameover_oppositedirectiontime_text.text = Language.Get("OPPOSITE_TIME")+" : ";
	gameover_highspeedtime_text.text = Language.Get("TOPSPEED_TIME")+" : ";
	
	setTotalScore();
	setDistance();
	setOvertakes();
	setOppositeDirectionTime();
	setHighSpeedTime();
	setBonusCash();
	
	// Coins are read here and written back by the coroutine before its half-second wait.
	totalcoins = PlayerPrefs.GetInt("TotalCoins",0);
	
	StartCoroutine(addCoinsToTotalCoins(highScorePrefName));
	setQuitAndRestartPosition();
}

/// <summary>
/// Despite its name, this only sets labels and button states. Restart is locked while there is
/// bonus cash, and the double-cash offer is hidden once doubling is active.
/// </summary>
public virtual void setQuitAndRestartPosition ()
{
	quit_text.text = Language.Get("QUIT");
	restart_text.text=Language.Get("RESTART");
	
	if(bonuscash>0){
		restart_Btn.interactable=false;	
	}
	
	if(doubleCashMutiplier==1){
		doublecash_text.text = Language.Get("DOUBLE_CASH");		
	}else{
		doubleCash_GO.SetActive(false);	
	}
}

/// <summary>
/// Puts each word of the double-cash label on its own line; a two-word label becomes two lines.
/// </summary>
public virtual string getDoubleCashText ()
{
	string doublecash_Str =Language.Get("DOUBLE_CASH");
	doublecash_Str = doublecash_Str.Replace(" ","\n");
	return doublecash_Str;
}

public virtual void setDoubleCashMultiplier ()
{
	// A missing key reads as "false"; any stored value other than exactly "false" turns doubling
	// on.
	if(PlayerPrefs.GetString("DoubleCash","false")=="false"){
		doubleCashMutiplier=1;
	}else{
		doubleCashMutiplier=2;
	}
}

/// <summary>
/// The body is empty, so gameModeCashMutiplier keeps whatever value it already holds.
/// </summary>
public virtual void setGameModeCashMultiplier ()
{
}

public virtual IEnumerator addCoinsToTotalCoins ( string highScorePrefName  )
{
	// Sums the per-stat coins that the set* methods computed, so those methods must run first.
	float totalcashingame = distance_coinscount+overtakes_coinscount+oppositeDistanceTime_coinscount+highspeedTime_coinscount;

	// The cast truncates after adding: 1000 + 250.0 + 40 gives 1290.
	totalcoins = (int) (totalcoins + (totalcashingame+bonuscash));

	gameover_totalgamecoins.text = totalcoins+" ";
	// The plain score label is rewritten before the high-score check, so the new-high-score label
	// set below is not overwritten.
	updateTotalScore();
	
	string totalcashtext = string.Empty;
	// With bonus cash, the label shows the combined total and a breakdown such as "(250 + 40)";
	// without it, the breakdown line is hidden.
	if(bonuscash>0){
		int cash_tot = (int) (totalcashingame+bonuscash);
		checkAndUpdateBonusCashPref();
		totalcashtext = Language.Get("TOTAL")+"\n"+cash_tot;
		gameover_bonussubtext.text = "("+totalcashingame+" + "+bonuscash+")";
	}else{
		gameover_bonussubtext_GO.SetActive(false);
		totalcashtext = Language.Get("TOTAL")+"\n"+totalcashingame;
	}
	gameover_totalcashingame.text = totalcashtext;

	int highScore = PlayerPrefs.GetInt(highScorePrefName,0);
		
	// Only a strictly higher score replaces the stored best; a tie keeps the plain label.
	if(highScore<totalscore){

		
		highScore = totalscore;
		gameover_totalscore.text = Language.Get("TOTAL_SCORE")+"\n"+totalscore+"\n"+Language.Get("NEW_HIGHSCORE");


		PlayerPrefs.SetInt(highScorePrefName,highScore);

	}
	
	// The current run's score is stored whether or not it beat the best.
	PlayerPrefs.SetInt(highScorePrefName+"_CurrentGame",totalscore);
	PlayerPrefs.SetInt("TotalCoins",totalcoins);
	
	// gameover turns true only after this delay, once all preferences are written.
	yield return new WaitForSeconds(0.5f);
	gameover=true;
}

public virtual void checkAndUpdateBonusCashPref ()
{
	// Stores the bonus times one million in int arithmetic, so a bonus of 3 gives 3000000.
	int scaledBonusCash = bonuscash*1000000;
	
	// The HighCash key keeps the largest scaled bonus seen, while the CurrentGame key always gets
	// this run's value.
	if( PlayerPrefs.GetInt("DailyBonus_HighCash",0) < scaledBonusCash){
		
		PlayerPrefs.SetInt("DailyBonus_HighCash",scaledBonusCash);
	}
	
	PlayerPrefs.SetInt("DailyBonus_HighCash_CurrentGame",scaledBonusCash);
}

public virtual void setTotalScore ()
{
	// Expects an object tagged ScoreBoard that carries the score component; with none present,
	// GetComponent is called on null and throws.
	GameObject scoreBoardObj = GameObject.FindGameObjectWithTag("ScoreBoard");

	MainScoreBoard_MyScript scoreScript = scoreBoardObj.GetComponent<MainScoreBoard_MyScript>();
	// Mathf.Round sends halves to the even neighbour, so 12.5 becomes 12 and 13.5 becomes 14.
	totalscore = (int) Mathf.Round(scoreScript.score);
	updateTotalScore();
}

public virtual void updateTotalScore ()
{
	gameover_totalscore.text = Language.Get("TOTAL_SCORE")+"\n"+totalscore;
}

public virtual void setDistance ()
{
	GameObject carContrl= GameObject.FindGameObjectWithTag("Car");
	CarControl_MyScript carScript = carContrl.GetComponent<CarControl_MyScript>();
	// The shown distance is rounded to two decimals, but the coins use the unrounded value.
	distance =carScript.distance.ToString("F2");
	
	// The base rate is 100 per distance unit. With a game-mode share of 0.5 and doubling,
	// (int)(150*2) = 300, so a distance of 2.5 earns 750 coins.
	float multy_f = 100 + 100*gameModeCashMutiplier;
	int multy = (int) (multy_f*doubleCashMutiplier);
	
	distance_coinscount =Mathf.RoundToInt(carScript.distance * multy);
	gameover_totaldistance.text=distance+" × "+multy;
	gameover_totaldistance_cash.text=" "+ distance_coinscount;
}

public virtual void setOvertakes ()
{
	GameObject overTakeLeft= GameObject.FindGameObjectWithTag("OvertakeDetectLeft");
	GameObject overTakeRight = GameObject.FindGameObjectWithTag("OvertakeDetectRight");

	AddOvertakeScore_Left overTakeLeftScript = overTakeLeft.GetComponent<AddOvertakeScore_Left>();
	AddOvertakeScore_Right overTakeRightScript = overTakeRight.GetComponent<AddOvertakeScore_Right>();
	
	int count_overtakes_left = overTakeLeftScript.overtakesCount;
	int count_overtakes_right = overTakeRightScript.overtakesCount;

	// Ten coins per overtake before multipliers. Counts from the left and right detectors are
	// added, so 3 + 2 at a rate of 20 gives 100.
	float multy_f = 10 + 10*gameModeCashMutiplier;
	int multy = (int) (multy_f*doubleCashMutiplier);
	
	overtakes =count_overtakes_left+count_overtakes_right;
	overtakes_coinscount = overtakes*multy;
	gameover_totalovertakes.text=overtakes+" × "+multy;
	gameover_totalovertakes_cash.text=" "+ overtakes_coinscount;
}

public virtual void setOppositeDirectionTime ()
{
	GameObject carCtrl= GameObject.FindGameObjectWithTag("Car");
	
	CarControl_MyScript carScript = carCtrl.GetComponent<CarControl_MyScript>();
	
	// Uses the same 10-based rate as overtakes, applied to seconds: 4.26 at a rate of 10 gives
	// RoundToInt(42.6) = 43.
	float multy_f = 10 + 10*gameModeCashMutiplier;
	int multy = (int) (multy_f*doubleCashMutiplier);
	
	oppositeDistanceTime  = carScript.oppositeDistanceTime.ToString("F2");
	oppositeDistanceTime_coinscount = Mathf.RoundToInt(carScript.oppositeDistanceTime * multy);
	gameover_oppositedirectiontime.text=oppositeDistanceTime+" × "+multy;
	gameover_oppositedirectiontime_cash.text=" "+ oppositeDistanceTime_coinscount;
}

public virtual void setHighSpeedTime ()
{
	GameObject carCtrl= GameObject.FindGameObjectWithTag("Car");
	
	CarControl_MyScript carScript = carCtrl.GetComponent<CarControl_MyScript>();
	
	float multy_f = 10 + 10*gameModeCashMutiplier;
	int multy = (int) (multy_f*doubleCashMutiplier);
	
	highspeedTime  = carScript.highSpeedTime.ToString("F2");
	// At a rate of 20, 7.04 seconds gives RoundToInt(140.8) = 141 coins.
	highspeedTime_coinscount = Mathf.RoundToInt(carScript.highSpeedTime * multy);
	gameover_highspeedtime.text=highspeedTime+" × "+multy;
	gameover_highspeedtime_cash.text=" "+ highspeedTime_coinscount;
}

public virtual void setBonusCash ()
{
	GameObject carCtrl= GameObject.FindGameObjectWithTag("Car");
	
	CarControl_MyScript carScript = carCtrl.GetComponent<CarControl_MyScript>();
	// Any positive rounded bonus later locks restart and adds the bonus breakdown.
	bonuscash = Mathf.RoundToInt(carScript.bonusCash);

}

//BUTTONS

public virtual void menuButtonClicked ()
{
	// Menu music is created before leaving, only if music is enabled and none exists yet.
	checkAndCreateMenuMusic();
	
	PlayerPrefs.SetString("LoadLevel","CarUpgrade");
	Application.LoadLevel("Loading");

	// timeScale is global and survives scene loads, so it is restored to 1 here.
	Time.timeScale=1;
}

public virtual void checkAndCreateMenuMusic ()
{
	// GameMusic defaults to 1 (on). A new music object is made only when none tagged MenuMusic
	// exists, which avoids duplicates.
	if(PlayerPrefs.GetInt("GameMusic",1)==1){
		GameObject[] allMusic = GameObject.FindGameObjectsWithTag("MenuMusic");
		if(allMusic.Length<1){
			Instantiate(menu_music,new Vector3(0,0,0),Quaternion.identity);
		}
	}
}

public virtual void buyCashClicked ()
{
	// On platforms matching none of these branches, LoadLevel keeps its previously stored value.
	if(Application.platform == RuntimePlatform.Android && androidMode=="Amazon"){
		PlayerPrefs.SetString("LoadLevel","AmazonBilling");
	}else if(Application.platform == RuntimePlatform.Android && androidMode=="Google"){
		PlayerPrefs.SetString("LoadLevel","BillingImplementationExample");
	}else if(Application.platform == RuntimePlatform.IPhonePlayer ){
		PlayerPrefs.SetString("LoadLevel","BillingExample_IOS");
	}
	
	Application.LoadLevel("Loading");
	Time.timeScale=1;
}

public virtual void restartGameClicked ()
{
	Time.timeScale=1;
	PlayerPrefs.SetString("LoadLevel","PlayGame");
	Application.LoadLevel("Loading");
}

}
