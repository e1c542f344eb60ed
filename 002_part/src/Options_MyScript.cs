/*
 * Runs the options panel: each button flips one PlayerPrefs value and redraws the matching label
 * or checkbox from the stored value. Start loads the controller index, the sound flag and the
 * acceleration type, then refreshes every display and localized caption, so the panel opens
 * showing the saved choices. Sound, music, opposite-traffic side and quality are two-way toggles.
 * The controller picker cycles through controllerImages in both directions with wrap-around.
 * Closing the panel hides it and, on Android in Google mode, shows the gPlus icon again.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Options_MyScript : MonoBehaviour
{
    public bool englishDefault;

    public string autoAccel;

    private int soundEnabled;
    public GameObject calibration_Popup;
    /// <summary>
    /// Saved as ControllerIndex with a default of 1, so controllerImages needs at least two entries
    /// when nothing has been saved yet.
    /// </summary>
    private int controller_index;

    public Sprite[] controllerImages;

    public Image controllerImage;

    public Text oppositeTrafficSelected;

    public Text qualitySelected;

    public Image gameSoundCheckbox;

    public Image gameMusicCheckbox;

    public Sprite enabled_Checkbox;

    public Sprite disabled_Checkbox;

    public Text optionsTitle_Text;
    public Text control_Text;
    public Text oppoTraffic_Text;
    public Text quality_Text;
    public Text sound_Text;
    public Text music_Text;
    public Text calibrate_Text;

    public GameObject options_GO;

    public GameObject gPlusIcon_GO;

    public virtual void Start()
    {
        controller_index = PlayerPrefs.GetInt("ControllerIndex", 1);
        // SoundButtonClicked keeps soundEnabled in step with the preference.
        soundEnabled = PlayerPrefs.GetInt("GameSound", 1);

        autoAccel = PlayerPrefs.GetString("AccelerationType", "Manual");

        updateOppositeTrafficText();
        updateQualityText();

        updateControllerImage();

        updateGameSoundImage();
        updateGameMusicImage();

        setTexts();
    }

    public virtual void setTexts()
    {
        optionsTitle_Text.text = Language.Get("OPTIONS");
        control_Text.text = Language.Get("CONTROLS");
        oppoTraffic_Text.text = Language.Get("OPPOSITE_TRAFFIC");
        quality_Text.text = Language.Get("QUALITY");
        sound_Text.text = Language.Get("SOUND");
        music_Text.text = Language.Get("MUSIC");
        calibrate_Text.text = Language.Get("CALIBRATE");
    }

    public virtual void SoundButtonClicked()
    {
        // The toggle reads the stored value, not soundEnabled, and any value other than 1 becomes
        // 1.
        int soundIndex = PlayerPrefs.GetInt("GameSound", 1);

        if (soundIndex == 1)
            soundIndex = 0;
        else
            soundIndex = 1;

        PlayerPrefs.SetInt("GameSound", soundIndex);
        soundEnabled = soundIndex;

        updateGameSoundImage();
    }

    private void updateGameSoundImage()
    {
        // Only 0 shows the disabled box; any other stored value counts as on.
        int soundIndex = PlayerPrefs.GetInt("GameSound", 1);

        if (soundIndex == 0)
            gameSoundCheckbox.sprite = disabled_Checkbox;
        else
            gameSoundCheckbox.sprite = enabled_Checkbox;
    }

    public virtual void MusicButtonClicked()
    {
        // Music has no cached field. The preference alone holds the state, read here and by
        // OneOnOne_Script before it spawns menu music.
        int musicIndex = PlayerPrefs.GetInt("GameMusic", 1);

        if (musicIndex == 1)
            musicIndex = 0;
        else
            musicIndex = 1;

        PlayerPrefs.SetInt("GameMusic", musicIndex);

        updateGameMusicImage();
    }

    private void updateGameMusicImage()
    {
        int musicIndex = PlayerPrefs.GetInt("GameMusic", 1);

        if (musicIndex == 0)
            gameMusicCheckbox.sprite = disabled_Checkbox;
        else
            gameMusicCheckbox.sprite = enabled_Checkbox;
    }

    public virtual void ChangeOppositeTrafficSideClicked()
    {
        // The default is LeftSide, so an unset preference becomes RightSide on the first click.
        string oppoSide = PlayerPrefs.GetString("OppositeTraffic", "LeftSide");

        if (oppoSide == "LeftSide")
            oppoSide = "RightSide";
        else
            oppoSide = "LeftSide";

        PlayerPrefs.SetString("OppositeTraffic", oppoSide);

        updateOppositeTrafficText();
    }

    private void updateOppositeTrafficText()
    {
        string oppoSide = PlayerPrefs.GetString("OppositeTraffic", "LeftSide");

        if (oppoSide == "LeftSide")
            oppositeTrafficSelected.text = Language.Get("LEFT");
        else
            oppositeTrafficSelected.text = Language.Get("RIGHT");
    }

    public virtual void ChangeQualityClicked()
    {
        string quality = PlayerPrefs.GetString("GameQuality", "Low");

        // Any stored string other than Low, including an unknown one, becomes Low.
        if (quality == "Low")
            quality = "High";
        else
            quality = "Low";

        PlayerPrefs.SetString("GameQuality", quality);

        updateQualityText();
    }

    private void updateQualityText()
    {
        string quality = PlayerPrefs.GetString("GameQuality", "Low");

        // Any value other than Low is shown as High.
        if (quality == "Low")
            qualitySelected.text = Language.Get("LOW");
        else
            qualitySelected.text = Language.Get("HIGH");
    }


    public virtual void NextControlClicked()
    {
        // Steps forward and wraps: with three images, index 2 goes to 0.
        if (controller_index < controllerImages.Length - 1)
            controller_index++;
        else
            controller_index = 0;

        PlayerPrefs.SetInt("ControllerIndex", controller_index);
        updateControllerImage();
    }

    public virtual void PreviousControlClicked()
    {

        // Steps back and wraps: with three images, index 0 goes to 2.
        if (controller_index == 0)
            controller_index = controllerImages.Length - 1;
        else
            controller_index--;

        PlayerPrefs.SetInt("ControllerIndex", controller_index);
        updateControllerImage();
    }

    public virtual void updateControllerImage()
    {
        // The saved index must be below controllerImages.Length, or this lookup throws
        // IndexOutOfRangeException.
        controllerImage.sprite = controllerImages[controller_index];
    }

    public virtual void playClickSound()
    {
        // Uses the cached soundEnabled, so a click plays only when sound is on. This object must
        // carry an AudioSource.
        if (soundEnabled == 1)
        {
            AudioSource sound = this.GetComponent<AudioSource>();

            sound.Play();
        }
    }

    public virtual void showCalibrationPopUp()
    {
        calibration_Popup.SetActive(true);
    }

    public virtual void hideOptionsPopUp()
    {
        options_GO.SetActive(false);
        // The icon reappears only on Android with AndroidMode Google, the same default used when
        // the key is missing.
        if (Application.platform == RuntimePlatform.Android && PlayerPrefs.GetString("AndroidMode", "Google") == "Google")
            gPlusIcon_GO.SetActive(true);

    }
} // class
