/*
 * Volume slider that loads the saved "volume" preference, defaulting to 1. It writes the mixer's
 * "volume" parameter as 20·log10 of the linear level.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class SoundControl : MonoBehaviour
{
    [SerializeField] private AudioMixer audioMixer;

    private Slider slider;

    public float audioLevel;

    private void Awake()
    {
        slider = GetComponent<Slider>();
        audioLevel = PlayerPrefs.GetFloat("volume", 1);
        audioMixer.SetFloat("volume",  Mathf.Log10(audioLevel) * 20);
        slider.value = audioLevel;
    }

    public void ChangeVolume(float sliderValue)
    {
        PlayerPrefs.SetFloat("volume", sliderValue);
        // Example: 0.5 gives about -6 dB and 1 gives 0 dB. A value of 0 gives negative infinity.
        audioMixer.SetFloat("volume", Mathf.Log10(sliderValue) * 20);
    }
}
