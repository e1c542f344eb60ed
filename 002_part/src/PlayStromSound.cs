/*
 * Plays a repeating storm effect. Five seconds after Start, and then every ten seconds, it plays a
 * thunder clip and starts a coroutine that flashes strom_light. lightStrome_GO is shown during the
 * flash only when the CameraAngle preference is not 1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class PlayStromSound : MonoBehaviour
{
    public AudioSource strom_sound;

    public AudioClip strom_soundSFX;

    public Light strom_light;

    public GameObject lightStrome_GO;

    private bool showStrome;

    public virtual void Start()
    {
        // InvokeRepeating finds the method by name, so renaming playStormEffect would stop the
        // effect.
        InvokeRepeating("playStormEffect", 5, 10);

        if (PlayerPrefs.GetInt("CameraAngle", 2) != 1)
            showStrome = true;
    }

    public virtual void playStormEffect()
    {
        ((strom_sound).GetComponent<AudioSource>()).PlayOneShot(strom_soundSFX);
        StartCoroutine(createLightEffect());
    }

    public virtual IEnumerator createLightEffect()
    {

        if (showStrome)
            lightStrome_GO.SetActive(true);

        // Intensity steps through 8, 4, 5 and then 0, each held for 0.1 s, about 0.3 s in all.
        strom_light.intensity = 8;
        yield return new WaitForSeconds(0.1f);
        strom_light.intensity = 4;
        yield return new WaitForSeconds(0.1f);
        strom_light.intensity = 5;
        yield return new WaitForSeconds(0.1f);
        strom_light.intensity = 0;
        // The object is hidden at the end even when it was never shown.
        lightStrome_GO.SetActive(false);
    }
} // class
