/*
 * Sound toggle that stores its state as 1 or 0 under SoundStatus, defaulting to on the first time.
 * Awake applies the saved state at once by swapping the on and off images and setting
 * AudioListener.pause, which silences all audio. OnOffSound flips the state, saves it and applies
 * it again.
 */
using UnityEngine.SceneManagement;
using UnityEngine;
using UnityEngine.UI;

public class OnOffPanel : MonoBehaviour
{
    public Image imgOn;
    public Image imgOff;

    int status;

    AudioSource[] audioSources;

    public void Awake()
    {
        GetSoundStatus();
        SetSound();
    }

    void GetSoundStatus()
    {
        if (!PlayerPrefs.HasKey("SoundStatus"))
        {
            status = 1;
            SaveStatus();
        }
        else
        {
            status = PlayerPrefs.GetInt("SoundStatus");
        }
    }

    void SaveStatus()
    {
        PlayerPrefs.SetInt("SoundStatus", status);
    }

    void SetSound()
    {
        if(status == 1)
        {
            imgOff.gameObject.SetActive(false);
            imgOn.gameObject.SetActive(true);
            audioSources = FindObjectsOfType<AudioSource>();
            AudioListener.pause = false;
        }
        else
        {
            imgOff.gameObject.SetActive(true);
            imgOn.gameObject.SetActive(false);
            AudioListener.pause = true;
        }
    }

    public void OnOffSound()
    {
        // Any stored value other than 1 counts as off, so toggling from it sets 1.
        if (status == 1)
        {
            status = 0;
        }
        else
        {
            status = 1;
        }
        SaveStatus();
        SetSound();
    }


}
