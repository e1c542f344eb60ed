/*
 * Mirrors the left detector for overtakes on the car's right side. A Traffic collider leaving this
 * trigger above speed 100 adds an overtake score and shows a right marker 10 units past that car.
 * A still-active left marker turns the left script's next marker into a combo and adds a combo
 * score. The two scripts write each other's point_num, so they share marker alternation. Markers,
 * scoreboard and script references are set up in Start, and only in Endless or TimeTrail.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Assests/Scripts/AddScore_MyScript")]
public class AddOvertakeScore_Right : MonoBehaviour
{
  public MainScoreBoard_MyScript mainScoreBoard_Script;
  public int overtakesCount;
  public float SHOW_OVERTAKEPOINT_DURATION = 0.75f;
  public bool overtaking;
  public GameObject overtake_point;
  public bool challengeMode;
  public GameObject overtakePointRight_GO1;
  public GameObject overtakePointRight_GO2;
  public ShowOrHideOvertakePoint_MyScript showOrHidePointScript1;
  public ShowOrHideOvertakePoint_MyScript showOrHidePointScript2;
  public GameObject overtakePointLeft_GO1;
  public GameObject overtakePointLeft_GO2;
  public GameObject overtake_LeftGO;
  private ShowOrHideOvertakePoint_MyScript showOrHidePointScript3;
  private ShowOrHideOvertakePoint_MyScript showOrHidePointScript4;
  private AddOvertakeScore_Left overtake_leftscript;
  private Vector3 overtakePoint_Position = Vector3.zero;
  public int point_num = 1;
  private bool addComboScore;

  public virtual void Start()
  {
    // An unset mode counts as Endless.
    var gameMode = PlayerPrefs.GetString("GameMode", "Endless");
    if (gameMode == "Challenge")
      challengeMode = true;
    else
      challengeMode = false;
    if ((gameMode == "Endless") || (gameMode == "TimeTrail"))
      addComboScore = true;
    if ((gameMode == "Endless") || (gameMode == "TimeTrail"))
    {
      // With no parent, the markers stay where they are placed rather than following the car.
      overtakePointRight_GO1.transform.SetParent(null);
      overtakePointRight_GO2.transform.SetParent(null);
      findScoreboardObj();
      showOrHidePointScript1 = overtakePointRight_GO1.GetComponent<ShowOrHideOvertakePoint_MyScript>();
      showOrHidePointScript2 = overtakePointRight_GO2.GetComponent<ShowOrHideOvertakePoint_MyScript>();
      showOrHidePointScript3 = overtakePointLeft_GO1.GetComponent<ShowOrHideOvertakePoint_MyScript>();
      showOrHidePointScript4 = overtakePointLeft_GO2.GetComponent<ShowOrHideOvertakePoint_MyScript>();
      overtake_leftscript = overtake_LeftGO.GetComponent<AddOvertakeScore_Left>();
      showOrHidePointScript1.showOvertakePoint(Vector3.zero);
      showOrHidePointScript2.showOvertakePoint(Vector3.zero);
    }
  }

  public virtual void showOverTakePoint()
  {
    // point_num flips between 1 and 2 so consecutive overtakes use different markers. For example,
    // traffic at z 80 puts the marker at z 90, because the position is reset from the collider
    // before each call.
    if (point_num == 1)
    {
      overtakePointRight_GO1.SetActive(true);
      overtakePoint_Position.z = overtakePoint_Position.z + 10;
      showOrHidePointScript1.showOvertakePoint(overtakePoint_Position);
      point_num = 2;
    }
    else if (point_num == 2)
    {
      overtakePointRight_GO2.SetActive(true);
      overtakePoint_Position.z = overtakePoint_Position.z + 10;
      showOrHidePointScript2.showOvertakePoint(overtakePoint_Position);
      point_num = 1;
    }
  }

  public virtual void showComboPoint()
  {
    // The combo applies only while a left overtake marker is still showing. It advances the left
    // script's counter, and the score is added even if that counter is outside 1 and 2.
    if (overtakePointLeft_GO1.activeInHierarchy || overtakePointLeft_GO2.activeInHierarchy)
    {
      if (overtake_leftscript.point_num == 1)
      {
        overtakePointLeft_GO1.SetActive(true);
        showOrHidePointScript3.showComboPoint();
        overtake_leftscript.point_num = 2;
      }
      else if (overtake_leftscript.point_num == 2)
      {
        overtakePointLeft_GO2.SetActive(true);
        showOrHidePointScript4.showComboPoint();
        overtake_leftscript.point_num = 1;
      }
      mainScoreBoard_Script.AddComboScore();
    }
  }

  public virtual void findScoreboardObj()
  {
    var scoreBoard = GameObject.FindGameObjectWithTag("ScoreBoard");
    if (scoreBoard != null)
      mainScoreBoard_Script = scoreBoard.GetComponent<MainScoreBoard_MyScript>();
  }

  public virtual void OnTriggerExit(Collider collider)
  {
    // Scoring needs both the mode flag set in Start and a current speed above 100.
    if ((addComboScore) && (CarControl_MyScript.carControl_Instance.currentSpeed > 100))
    {
      if ((collider.gameObject.tag == "Traffic"))
      {
        // Scoreboard lookup is retried here when it was missing at Start.
        if ((mainScoreBoard_Script == null))
          findScoreboardObj();
        // Set before showOverTakePoint, which offsets it.
        overtakePoint_Position = collider.transform.position;
        mainScoreBoard_Script.AddOvertakeScore();
        showOverTakePoint();
        showComboPoint();
        overtakesCount++;
      }
    }
  }
}
