/*
 * Shows the result screen after a one-on-one race and settles the bet against the coin total
 * stored in PlayerPrefs. A caller passes the outcome to GetAndShowResult. That method refreshes
 * the double-cash flag, spawns the backdrop, reloads TotalCoins, writes the win or loss texts,
 * saves the new total and then sets the localized button labels. Each button handler writes a
 * scene name into the LoadLevel preference and then loads the Loading scene. The menu handler also
 * switches GameType to Online.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class OneOnOne_Script : MonoBehaviour
{
    public Text gameover_totalgamecoins;

    public Text OneOnOneStatus_titile;
    public Text OneOnOne_mess;
    public Text OneOnOne_cash;
    public Text quit_text;
    public Text restart_text;

    public GameObject transparent_back;
    public GameObject menu_music;

    public int totalcoins;
    public Button restart_Btn;

    private int doubleCashMutiplier = 1;

    private string androidMode;

    /// <summary>
    /// Awake overwrites this initializer, falling back to Offline when no GameType preference is
    /// stored.
    /// </summary>
    private string gameType = "Online";

    public virtual void Awake()
    {
        gameType = PlayerPrefs.GetString("GameType", "Offline");

        androidMode = PlayerPrefs.GetString("AndroidMode", "Google");

        // Online games cannot be restarted from this screen, so the restart button starts
        // disabled.
        if (gameType == "Online")
            restart_Btn.interactable = false;
    }

    public virtual void GetAndShowResult(bool status, int carmultiplier)
    {
        setDoubleCashMultiplier();

        Instantiate(transparent_back, new Vector3(0, 0, -10), Quaternion.identity);

        // The total is re-read here so the bet is settled against the stored value rather than
        // whatever the public field last held.
        totalcoins = PlayerPrefs.GetInt("TotalCoins", 0);

        addCoinsToTotalCoins(status, carmultiplier);

        setQuitAndRestartPosition();
    }

    public virtual void setDoubleCashMultiplier()
    {
        if (PlayerPrefs.GetString("DoubleCash", "false") == "false")
            doubleCashMutiplier = 1;
        else
            doubleCashMutiplier = 2;
    }

    public virtual void setQuitAndRestartPosition()
    {
        quit_text.text = Language.Get("QUIT");
        restart_text.text = Language.Get("RESTART");
    }

    public virtual void addCoinsToTotalCoins(bool status, int carmultiplier)
    {
        // A win doubles the bet and adds it to the total, so a 500 bet on a 1000 total saves 2000.
        // A loss subtracts nothing here, so the total is saved unchanged.
        int currentBetAmount = PlayerPrefs.GetInt("BetAmount", 0);

        // Only the offline branches write the cash line; the online branches leave OneOnOne_cash
        // as it was.
        if (status && gameType == "Online")
        {
            OneOnOneStatus_titile.text = Language.Get("YOU_WON") + " !!!";

            OneOnOne_mess.text = "★★★ " + Language.Get("CASH_WON") + " ★★★";

            currentBetAmount = 2 * currentBetAmount;

            totalcoins = totalcoins + currentBetAmount;
        }
        else if (!status && gameType == "Online")
        {
            OneOnOneStatus_titile.text = Language.Get("YOU_LOSE") + " !!!";

            OneOnOne_mess.text = "☆☆☆ " + Language.Get("TRY_AGAIN") + " ☆☆☆";
        }
        else if (status)
        {
            OneOnOneStatus_titile.text = Language.Get("YOU_WON") + " !!!";

            OneOnOne_mess.text = "★★★ " + Language.Get("CASH_WON") + " ★★★";

            currentBetAmount = 2 * currentBetAmount;

            totalcoins = totalcoins + currentBetAmount;

            OneOnOne_cash.text = string.Empty + currentBetAmount;
        }
        else
        {
            OneOnOneStatus_titile.text = Language.Get("YOU_LOSE") + " !!!";

            OneOnOne_mess.text = "☆☆☆ " + Language.Get("TRY_AGAIN") + " ☆☆☆";

            OneOnOne_cash.text = "-" + currentBetAmount;
        }

        gameover_totalgamecoins.text = totalcoins + " ";

        PlayerPrefs.SetInt("TotalCoins", totalcoins);
    }

    public virtual void menuButtonClicked()
    {
        PlayerPrefs.SetString("GameType", "Online");

        checkAndCreateMenuMusic();

        PlayerPrefs.SetString("LoadLevel", "CarUpgrade");

        Application.LoadLevel("Loading");
    }

    public virtual void checkAndCreateMenuMusic()
    {
        if (PlayerPrefs.GetInt("GameMusic", 1) == 1)
        {
            GameObject[] checkMusic = GameObject.FindGameObjectsWithTag("MenuMusic");

            // Music is spawned only if no object tagged MenuMusic exists yet, so returning to the
            // menu does not start a second copy.
            if (checkMusic.Length < 1)

                Instantiate(menu_music, new Vector3(0, 0, 0), Quaternion.identity);
        }
    }

    public virtual void buyCashClicked()
    {
        // On a platform that matches none of these branches, LoadLevel keeps its previous value
        // when the Loading scene opens.
        if (Application.platform == RuntimePlatform.Android && androidMode == "Amazon")
            PlayerPrefs.SetString("LoadLevel", "AmazonBilling");
        else if (Application.platform == RuntimePlatform.Android && androidMode == "Google")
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

} // class
