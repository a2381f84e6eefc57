/*
 * Plays looped menu music and one-shot clicks through the given AudioSource, which must be set
 * before either call.
 */
using UnityEngine;

public class SoundManger : MonoBehaviour
{
    public AudioSource audioSource;
    public AudioClip menuMusic;
    public AudioClip clickSound;

    public void MainMenuSound()
    {
        audioSource.clip = menuMusic;
        audioSource.loop = true;
        audioSource.Play();
    }

    public void BtnClickSound()
    {
        audioSource.PlayOneShot(clickSound);
    }
}
