/*
 * Loads the stored effects volume into the slider, then copies it back every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class SFXSlider : MonoBehaviour
{
    public Slider slider;
    void Start()
    {
        slider.value = StaticManager.Instance.sfxVolume;
    }

    void Update()
    {
        StaticManager.Instance.sfxVolume = slider.value;
    }
}
