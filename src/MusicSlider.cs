/*
 * Binds a music slider to StaticManager and shows a muted icon while it sits at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class MusicSlider : MonoBehaviour
{
    public GameObject musicImage;
    public GameObject noMusicImage;
    public Slider slider;
    void Start()
    {
        slider.value = StaticManager.Instance.musicVolume;
        musicImage.SetActive(true);
        noMusicImage.SetActive(false);
        // Registered after the stored value is applied, so loading it does not echo back through
        // ChangeMusicVolume.
        slider.onValueChanged.AddListener((val) =>
        {
            StaticManager.Instance.ChangeMusicVolume(val);
        });
    }

    void Update()
    {
        if(slider.value == 0) {
            musicImage.SetActive(false);
            noMusicImage.SetActive(true);
        }else {
            musicImage.SetActive(true);
            noMusicImage.SetActive(false);
        }
    }
}
