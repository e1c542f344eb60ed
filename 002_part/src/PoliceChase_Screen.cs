/*
 * Drives the police chase result screen. GetAndShowResult sets the cash multiplier, adds an
 * overlay, pays 250 coins per kill into the saved TotalCoins, and fills in the localized labels.
 * Each button stores a target scene under the LoadLevel preference before loading the Loading
 * scene. The double-cash button is hidden on Android in Amazon mode, and also once DoubleCash is
 * set.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class PoliceChase_Screen : MonoBehaviour
{
  public Text gameover_totalgamecoins;
  public Text PoliceChaseStatus_titile;
  public GameObject PoliceChase_cash_GO;
  public Text PoliceChase_mess;
  public Text PoliceChase_cash;
  public GameObject transparent_back;
  public GameObject menu_music;
  public int totalcoins;
  private int doubleCashMutiplier = 1;
  public Text quit_text;
  public Text restart_text;
  public Text doublecash_text;
  public GameObject doublecash_GO;
  private string androidMode;

  public virtual void Start()
  {
    androidMode = PlayerPrefs.GetString("AndroidMode", "Google");
    checkAndShowBuyCash();
  }

  public virtual void checkAndShowBuyCash()
  {
    if ((Application.platform == RuntimePlatform.Android) && (androidMode == "Amazon"))
      doublecash_GO.SetActive(false);
  }

  public virtual void GetAndShowResult(int killed)
  {
    // Must run first, because both the payout and the double-cash label depend on the multiplier.
    setDoubleCashMultiplier();
    Instantiate(transparent_back, new Vector3(0, 0, -10), Quaternion.identity);
    totalcoins = PlayerPrefs.GetInt("TotalCoins", 0);
    addCoinsToTotalCoins(killed);
    setQuitAndRestartPosition();
  }

  public virtual void setDoubleCashMultiplier()
  {
    // Any stored value other than "false" doubles the payout.
    if (PlayerPrefs.GetString("DoubleCash", "false") == "false")
      doubleCashMutiplier = 1;
    else
      doubleCashMutiplier = 2;
  }

  public virtual void setQuitAndRestartPosition()
  {
    quit_text.text = Language.Get("QUIT");
    restart_text.text = Language.Get("RESTART");
    if (doubleCashMutiplier == 1)
      doublecash_text.text = Language.Get("DOUBLE_CASH");
    else
      doublecash_GO.SetActive(false);
  }

  public virtual void addCoinsToTotalCoins(int killed)
  {
    // For example, 3 kills with double cash give 2 * 250 * 3 = 1500 coins, while zero kills add
    // nothing.
    int coins_to_be_added = doubleCashMutiplier * 250 * killed;
    PoliceChase_cash_GO.SetActive(true);
    PoliceChase_cash.text = string.Empty + coins_to_be_added;
    PoliceChaseStatus_titile.text = Language.Get("TIME_UP") + " !!!";
    PoliceChase_mess.text = "★★★ " + Language.Get("CASH_WON") + " ★★★";
    totalcoins += coins_to_be_added;
    gameover_totalgamecoins.text = totalcoins + " ";
    PlayerPrefs.SetInt("TotalCoins", totalcoins);
  }

  public virtual void menuButtonClicked()
  {
    checkAndCreateMenuMusic();
    PlayerPrefs.SetString("LoadLevel", "CarUpgrade");
    Application.LoadLevel("Loading");
  }

  public virtual void checkAndCreateMenuMusic()
  {
    // Music is created only when it is enabled and no MenuMusic-tagged object already exists, so
    // it is never duplicated.
    if (PlayerPrefs.GetInt("GameMusic", 1) == 1)
    {
      var gos = GameObject.FindGameObjectsWithTag("MenuMusic");
      if (gos.Length < 1)
        Instantiate(menu_music, new Vector3(0, 0, 0), Quaternion.identity);
    }
  }

  public virtual void buyCashClicked()
  {
    // On platforms other than Android and iPhone, LoadLevel keeps whatever value was stored
    // before.
    if ((Application.platform == RuntimePlatform.Android) && (androidMode == "Amazon"))
      PlayerPrefs.SetString("LoadLevel", "AmazonBilling");
    else if ((Application.platform == RuntimePlatform.Android) && (androidMode == "Google"))
      PlayerPrefs.SetString("LoadLevel", "BillingImplementationExample");
    else if (Application.platform == RuntimePlatform.IPhonePlayer)
      PlayerPrefs.SetString("LoadLevel", "BillingExample_IOS");
    Application.LoadLevel("Loading");
  }

  public virtual void restartButtonClicked()
  {
    PlayerPrefs.SetString("LoadLevel", "PlayGame");
    Application.LoadLevel("Loading");
  }
}
