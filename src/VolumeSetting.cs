/*
 * Drives the Music and SFX mixer parameters from two sliders and stores the slider values in
 * PlayerPrefs. Start restores saved values when the music key exists; otherwise it pushes the
 * sliders' current values.
 */
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.UI;

public class VolumeSetting : MonoBehaviour   
{
    [SerializeField] private AudioMixer myMixer;
    [SerializeField] private Slider musicSlider;
    [SerializeField] private Slider sfxSlider;

    private void Start()
    {
        if(PlayerPrefs.HasKey("musicVolume")){
            LoadVolume();
        }else
        {
            SetMusicVolume();
            SetSFXVolume();
        }
    }
    
    public void SetMusicVolume() 
    {
    float volume = musicSlider.value;
    // Log10 times 20 turns the linear slider value into decibels: 1 gives 0 dB, 0.1 gives -20 dB.
    myMixer.SetFloat("Music", Mathf.Log10(volume) * 20);
    PlayerPrefs.SetFloat("musicVolume", volume);
  }

  public void SetSFXVolume()
  {
    float volume = sfxSlider.value;
    myMixer.SetFloat("SFX", Mathf.Log10(volume) * 20);
    PlayerPrefs.SetFloat("SFXVolume", volume);
  }

  public void LoadVolume()
  {
    musicSlider.value = PlayerPrefs.GetFloat("musicVolume");
    sfxSlider.value = PlayerPrefs.GetFloat("SFXVolume");

    SetMusicVolume();
    SetSFXVolume();
  }
}
