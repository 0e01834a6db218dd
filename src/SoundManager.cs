/*
 * Plays looping background music: the first call adds an AudioSource, later calls reuse it, and
 * each call plays the Resources clip Sound/BGM.
 */
using UnityEngine;

public class SoundManager : MonoSingleton<SoundManager>
{
    AudioSource bgmSource;

    public void InitializeBGM()
    {
        if (bgmSource == null)
            bgmSource = gameObject.AddComponent<AudioSource>();
        bgmSource.clip = Resources.Load("Sound/BGM") as AudioClip;
        bgmSource.loop = true;
        bgmSource.Play();
    }
}
