/*
 * Each public method passes one of four inspector-assigned clips to
 * StaticManager.Instance.PlaySound, so the caller chooses the sound by choosing the method.
 */
using UnityEngine;

public class ButtonSoundEffect : MonoBehaviour
{
    public AudioClip metallic;
    public AudioClip close;
    public AudioClip ui;
    public AudioClip positive;

    public void MetallicButton()
    {
        StaticManager.Instance.PlaySound(metallic);
    }

    public void CloseButton()
    {
        StaticManager.Instance.PlaySound(close);
    }

    public void UIButton()
    {
        StaticManager.Instance.PlaySound(ui);
    }

    public void PositiveButton()
    {
        StaticManager.Instance.PlaySound(positive);
    }
}
