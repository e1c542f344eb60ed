/*
 * Keeps the running score for the player's car and shows it in a UI Text. Each Add method first
 * makes sure it has the car's CarControl_MyScript, found by the "Car" tag, and adds nothing once
 * that script's death flag is set. resetOvertakeCombo trims the overtake combo when speed drops.
 * Only AddNormalScore refreshes the text and checks the 100000 mark, whose time is written to
 * PlayerPrefs once per Start.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
[AddComponentMenu("Assests/Scripts/MainScoreBoard_MyScript")]
public class MainScoreBoard_MyScript : MonoBehaviour
{
    public CarControl_MyScript carControlScript;
    public float score;
    public int overtakeComboScore;
    /// <summary>
    /// Not static: it points only at this component, set in Start and cleared in OnDestroy.
    /// </summary>
    public MainScoreBoard_MyScript instance;
    private int OVERTAKE_MAXSCORE;
    public Text scoretext_Text;
    public bool fivelack_entered;

    public virtual void Start()
    {
        this.fivelack_entered = false;
        this.overtakeComboScore = 0;
        this.instance = this;
        this.findPlayerCarScript();
        this.score = 0f;
    }

    /// <summary>
    /// The checks are tested in order and only the first that holds applies; below 40 the combo is
    /// cleared. Speed 50 with combo 700 drops to 300, speed 50 with combo 1200 drops to 800, and
    /// speed 50 with combo 400 stays unchanged. At 150 or more nothing changes.
    /// </summary>
    public virtual void resetOvertakeCombo(int carSpeed)
    {
        if (carSpeed < 40)
            this.overtakeComboScore = 0;
        else
            if (carSpeed < 60 && this.overtakeComboScore > 500)
                this.overtakeComboScore = this.overtakeComboScore - 400;
            else
                if (carSpeed < 100 && this.overtakeComboScore > 1000)
                    this.overtakeComboScore = this.overtakeComboScore - 600;
                else
                    if (carSpeed < 150 && this.overtakeComboScore > 1500)
                        this.overtakeComboScore = this.overtakeComboScore - 800;
    }

    public virtual void findPlayerCarScript()
    {
        GameObject playerCarGameObject = GameObject.FindGameObjectWithTag("Car");
        if (playerCarGameObject != null)
            this.carControlScript = playerCarGameObject.GetComponent<CarControl_MyScript>();
    }

    public virtual void OnDestroy()
    {
        this.instance = null;
    }

    public virtual void AddNormalScore(float carSpeed, bool highspeedReached, int scoreMultiplier)
    {
        // When the script is missing, this call looks it up and still scores, with no death check
        // for this call.
        if (this.carControlScript == null)
            this.findPlayerCarScript();
        else
            if (this.carControlScript.death)
                return;
        if (highspeedReached)
        {
            // Speed 120 with multiplier 2 adds 6 at high speed, or 1.6 (dividing by 150)
            // otherwise; the text shows the score rounded.
            this.score = this.score + scoreMultiplier * carSpeed / 40;
            this.scoretext_Text.text = string.Empty + Mathf.RoundToInt(this.score);
        }
        else
        {
            this.score = this.score + scoreMultiplier * carSpeed / 150;
            this.scoretext_Text.text = string.Empty + Mathf.RoundToInt(this.score);
        }
        // fivelack_entered stops the 100k time from being recorded again until Start resets it.
        if (this.score > 100000 && !this.fivelack_entered)
            this.updateBest100kTime();

    }

    public virtual void updateBest100kTime()
    {
        this.fivelack_entered = true;
        int currentTimeinMilliseconds = (int)(Time.timeSinceLevelLoad * 1000);
        // The large default lets a first recorded time become the best; later a time is saved as
        // best only if it is lower. The current game's time is saved either way.
        if (PlayerPrefs.GetInt("Fastest_100k_Time", 360000000) > currentTimeinMilliseconds)
        {
            PlayerPrefs.SetInt("Fastest_100k_Time", currentTimeinMilliseconds);
        }
        PlayerPrefs.SetInt("Fastest_100k_Time_CurrentGame",
            currentTimeinMilliseconds);
    }

    public virtual void AddDoubleScore()
    {
        if (this.carControlScript == null)
            this.findPlayerCarScript();
        else
            if (this.carControlScript.death)
                return;
        // Adds a flat 2; the text shows it only at the next AddNormalScore.
        this.score = this.score + 2;
    }

    public virtual void addPowerUpBlastScore()
    {
        if (this.carControlScript == null)
            this.findPlayerCarScript();
        else
            if (this.carControlScript.death)
                return;
        this.score = this.score + 500;
    }

    public virtual void AddOvertakeScore()
    {
        if (this.carControlScript == null)
            this.findPlayerCarScript();
        else
            if (this.carControlScript.death)
                return;
        // Read from the car script on first use; a MAXOVERTAKE_SCORE of 0 is read again on every
        // call.
        if (this.OVERTAKE_MAXSCORE == 0)
            this.OVERTAKE_MAXSCORE = this.carControlScript.MAXOVERTAKE_SCORE;
        // Grows by 100 while the combo is at most the cap, so it can end 100 above it; a cap of
        // 1000 lets it reach 1100. Each overtake then adds the whole combo to the score.
        if (this.overtakeComboScore <= this.OVERTAKE_MAXSCORE)
            this.overtakeComboScore = this.overtakeComboScore + 100;
        this.score = this.score + this.overtakeComboScore;
    }

    public virtual void AddComboScore()
    {
        if (this.carControlScript == null)
            this.findPlayerCarScript();
        else
            if (this.carControlScript.death)
                return;
        this.score = this.score + 5000;
    }

    public virtual IEnumerator pauseASec()
    {
        // Waits one second and ends; nothing runs after the wait.
        yield return new WaitForSeconds(1f);
    }

    public virtual void Main()
    {
    }
}
