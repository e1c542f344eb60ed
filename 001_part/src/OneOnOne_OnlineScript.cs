using UnityEngine;

/// <summary>
/// The result board of the online race: OneOnOne_Script's online branch (a win adds twice the bet,
/// which startGame took at the start), told why the race ended.
/// </summary>
[System.Serializable]
public class OneOnOne_OnlineScript : OneOnOne_Script
{
    public virtual void GetAndShowResult(bool playerWon, bool connectionStatus, bool carCrashed)
    {
        GetAndShowResult(playerWon, 1);

        int currentBetAmount = PlayerPrefs.GetInt("BetAmount", 0);
        OneOnOne_cash.text = playerWon ? string.Empty + 2 * currentBetAmount : "-" + currentBetAmount;

        if (carCrashed)
            OneOnOne_mess.text = Language.Get("CAR_CRASHED");
        else if (!connectionStatus)
            OneOnOne_mess.text = Language.Get(playerWon ? "OPPONENT_LEFT" : "CONNECTION_LOST");
    }

    public override void menuButtonClicked()
    {
        // The board froze the race (timeScale 0), and the time scale outlives the scene.
        Time.timeScale = 1;
        base.menuButtonClicked();
    }
}
