/*
 * Scores overtakes on the car's left side. When a traffic car leaves this trigger while the
 * player's speed is above 100, it adds an overtake score and shows a point marker just ahead of
 * that car. If a right-side marker is still active at that moment, it also turns the next
 * right-side marker into a combo and adds a combo score. Each side alternates between two marker
 * objects using point_num, and this class advances the right script's point_num directly, so both
 * scripts share that counter. Setup in Start happens only in Endless and TimeTrail, which are also
 * the only modes that score here.
 */
using System;
using UnityEngine;

[Serializable]
[AddComponentMenu("Assests/Scripts/AddScore_MyScript")]
public class AddOvertakeScore_Left : MonoBehaviour
{
  public MainScoreBoard_MyScript mainScoreBoard_Script;
  public AddOvertakeScore_Right rightOvertakeDetect_Script;
  public GameObject rightOvertakeDetect;
  public int overtakesCount;
  public float SHOW_OVERTAKEPOINT_DURATION = 0.75f;
  public bool overtaking;
  public GameObject overtake_point;
  public bool challengeMode;
  public GameObject overtakePointLeft_GO1;
  public GameObject overtakePointLeft_GO2;
  public ShowOrHideOvertakePoint_MyScript showOrHidePointScript1;
  public ShowOrHideOvertakePoint_MyScript showOrHidePointScript2;
  public GameObject overtakePointRight_GO1;
  public GameObject overtakePointRight_GO2;
  public GameObject overtake_RightGO;
  private ShowOrHideOvertakePoint_MyScript showOrHidePointScript3;
  private ShowOrHideOvertakePoint_MyScript showOrHidePointScript4;
  private AddOvertakeScore_Right overtake_rightscript;
  private Vector3 overtakePoint_Position = Vector3.zero;
  public int point_num = 1;
  private bool addComboScore;

  public virtual void Start()
  {
    // Mode comes from PlayerPrefs and falls back to Endless when nothing is stored.
    var gameMode = PlayerPrefs.GetString("GameMode", "Endless");
    if (gameMode == "Challenge")
      challengeMode = true;
    else
      challengeMode = false;
    if ((gameMode == "Endless") || (gameMode == "TimeTrail"))
      addComboScore = true;
    if ((gameMode == "Endless") || (gameMode == "TimeTrail"))
    {
      findScoreboardObj();
      // Detaching the markers from their parent keeps them at their world position instead of
      // moving with this object.
      overtakePointLeft_GO1.transform.SetParent(null);
      overtakePointLeft_GO2.transform.SetParent(null);
      rightOvertakeDetect_Script = rightOvertakeDetect.GetComponent<AddOvertakeScore_Right>();
      showOrHidePointScript1 = overtakePointLeft_GO1.GetComponent<ShowOrHideOvertakePoint_MyScript>();
      showOrHidePointScript2 = overtakePointLeft_GO2.GetComponent<ShowOrHideOvertakePoint_MyScript>();
      showOrHidePointScript3 = overtakePointRight_GO1.GetComponent<ShowOrHideOvertakePoint_MyScript>();
      showOrHidePointScript4 = overtakePointRight_GO2.GetComponent<ShowOrHideOvertakePoint_MyScript>();
      overtake_rightscript = overtake_RightGO.GetComponent<AddOvertakeScore_Right>();
      showOrHidePointScript1.showOvertakePoint(Vector3.zero);
      showOrHidePointScript2.showOvertakePoint(Vector3.zero);
    }
  }

  public virtual void findScoreboardObj()
  {
    var scoreBoard = GameObject.FindGameObjectWithTag("ScoreBoard");
    if (scoreBoard != null)
      mainScoreBoard_Script = scoreBoard.GetComponent<MainScoreBoard_MyScript>();
  }

  public virtual void showOverTakePoint()
  {
    // Alternating between two markers lets a new overtake show while the previous marker is still
    // up; a point_num other than 1 or 2 shows nothing. The marker is placed 10 units further along
    // z than the traffic car, e.g. a car at z 200 gives z 210.
    if (point_num == 1)
    {
      overtakePointLeft_GO1.SetActive(true);
      // OnTriggerExit overwrites the stored position before every call, so this +10 does not build
      // up.
      overtakePoint_Position.z = overtakePoint_Position.z + 10;
      showOrHidePointScript1.showOvertakePoint(overtakePoint_Position);
      point_num = 2;
    }
    else if (point_num == 2)
    {
      overtakePointLeft_GO2.SetActive(true);
      overtakePoint_Position.z = overtakePoint_Position.z + 10;
      showOrHidePointScript2.showOvertakePoint(overtakePoint_Position);
      point_num = 1;
    }
  }

  public virtual void showComboPoint()
  {
    // An active right marker means a right overtake is still being shown, so this left overtake
    // counts as a combo. The right script's counter picks which of its markers shows the combo,
    // and the combo score is added even when that counter is neither 1 nor 2.
    if (overtakePointRight_GO1.activeInHierarchy || overtakePointRight_GO2.activeInHierarchy)
    {
      if (overtake_rightscript.point_num == 1)
      {
        overtakePointRight_GO1.SetActive(true);
        showOrHidePointScript3.showComboPoint();
        overtake_rightscript.point_num = 2;
      }
      else if (overtake_rightscript.point_num == 2)
      {
        overtakePointRight_GO2.SetActive(true);
        showOrHidePointScript4.showComboPoint();
        overtake_rightscript.point_num = 1;
      }
      mainScoreBoard_Script.AddComboScore();
    }
  }

  public virtual void OnTriggerExit(Collider collider)
  {
    // Both conditions are needed; outside Endless and TimeTrail addComboScore stays false, so
    // nothing below runs.
    if ((addComboScore) && (CarControl_MyScript.carControl_Instance.currentSpeed > 100))
    {
      if ((collider.gameObject.tag == "Traffic"))
      {
        // Looks the scoreboard up again when Start did not find one.
        if ((mainScoreBoard_Script == null))
          findScoreboardObj();
        // Must be stored before showOverTakePoint, which reads it.
        overtakePoint_Position = collider.transform.position;
        mainScoreBoard_Script.AddOvertakeScore();
        showOverTakePoint();
        showComboPoint();
        overtakesCount++;
      }
    }
  }
}
