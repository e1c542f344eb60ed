/*
 * Runs the level countdown for timed modes. Start picks the duration from the stored game mode.
 * Update compares the deadline with Time.timeSinceLevelLoad and shows the remaining time. Once the
 * time has passed, it sets CarControl_MyScript's timeTrailEnded and hides the display 1.25 seconds
 * later. increseTimeCount and decreaseTimeCount move the deadline.
 */
using System;
using UnityEngine;
using System.Collections;

[Serializable]
public class Time_CountDown_MyScript : MonoBehaviour
{
    private int timecount = 100;
    public UnityEngine.UI.Text timeLeft_Text;
    public GameObject timeLeft_GO;
    public bool timeTrialMode;
    private int timeleft;
    private string minutes;
    private string seconds;
    public virtual void Start()
    {
        // Challenge reads its stored time, 60 by default; PoliceChase uses 30; other modes keep 100.
        if (PlayerPrefs.GetString("GameMode", "Endless") == "Challenge")
            timecount = PlayerPrefs.GetInt("Challenge_Time", 60);
        else if (PlayerPrefs.GetString("GameMode", "Endless") == "PoliceChase")
            timecount = 30;
        // Three seconds are added on top, so the Challenge default of 60 becomes 63.
        timecount += 3;
        string gameMode = PlayerPrefs.GetString("GameMode", "Endless");
        // Only Endless hides the timer; every other mode is timed.
        if (gameMode == "Endless")
        {
            timeLeft_GO.SetActive(false);
            timeTrialMode = false;
        }
        else
        {
            timeLeft_GO.SetActive(true);
            timeTrialMode = true;
        }
    }
    public virtual void increseTimeCount(int increseTime)
    {
        timecount += increseTime;
    }
    public virtual void decreaseTimeCount(int decreaseTime)
    {
        timecount -= decreaseTime;
    }
    public virtual void Update()
    {
        if (!timeTrialMode)
            timeLeft_GO.SetActive(false);
        else if (Time.timeSinceLevelLoad > timecount)
            StartCoroutine_Auto(setTimeTrialEnded());
        else
        {
            // Remaining whole seconds, truncated: a deadline of 63 at 10.7 seconds gives 52.
            timeleft = ((int)(timecount - Time.timeSinceLevelLoad));
            setGuiText();
        }
    }
    public virtual IEnumerator setTimeTrialEnded()
    {
        CarControl_MyScript.carControl_Instance.timeTrailEnded = true;
        yield return new WaitForSeconds(1.25F);
        timeLeft_GO.SetActive(false);
    }
    public virtual void setGuiText()
    {
        // Up to 100 seconds shows a bare number; 101 and above shows minutes : seconds, so 125
        // shows "02 : 05".
        if (timeleft < 101)
            timeLeft_Text.text = string.Empty + timeleft;
        else
        {
            minutes = Mathf.Floor((timeleft / 60)).ToString("00");
            seconds = (timeleft % 60).ToString("00");
            timeLeft_Text.text = (string.Empty + minutes) + " : " + seconds;
        }
    }
    public virtual void Main()
    {
    }
}
