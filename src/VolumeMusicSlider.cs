/*
 * Binds a UI slider to a stored volume setting: Start loads the slider from the "Music" or "SFX"
 * preference chosen by isMusic, and UpdatePPrefs writes the value back, applies it through
 * SoundManager and saves.
 */
using UnityEngine;

public class VolumeMusicSlider : MonoBehaviour
{
    private UISlider uisl;
    private float SFX;
    private float Music;
    public bool isMusic;

    // Use this for initialization
    void Start()
    {
        uisl = GetComponent<UISlider>();

        if (isMusic)
        {
            // GetFloat returns 0 for a missing key, so the slider starts at 0 on first run.
            uisl.value = PlayerPrefs.GetFloat("Music");
        }
        else
        {
            uisl.value = PlayerPrefs.GetFloat("SFX");
        }
    }

    public void UpdatePPrefs()
    {
        // Before Start runs, uisl is null and the update is skipped.
        if (uisl)
        {
            if (isMusic)
            {
                PlayerPrefs.SetFloat("Music", uisl.value);
                SoundManager.SetVolumeMusic(uisl.value);
            }
            else
            {
                PlayerPrefs.SetFloat("SFX", uisl.value);
                SoundManager.SetVolumeSFX(uisl.value);
            }

            PlayerPrefs.Save();
        }
    }
}
