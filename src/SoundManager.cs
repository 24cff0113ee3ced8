using System.Collections.Generic;
using UnityEngine;

//This script is attached to the managers object that is kept across scenes.
//Plays the background music, the one-shot sounds, and a loop of its own for each mixing or baking clip.
public class SoundManager : MonoBehaviour {
    public static SoundManager Instance;
    public AudioClip cakeMixing, cakeMixing2, cakeMixing3, cakeMixing4, cakeMixing5, cakeMixing6;
    public AudioClip Baking;
    public AudioClip CoinCollect;
    public AudioClip[] Buttons;
    public AudioClip[] backGrounds;

    AudioSource backGround;
    AudioSource oneShots;
    Dictionary<AudioClip, AudioSource> loops = new Dictionary<AudioClip, AudioSource>();

    void Awake()
    {
        Instance = this;
        backGround = gameObject.AddComponent<AudioSource>();
        oneShots = gameObject.AddComponent<AudioSource>();
    }

    public void PlayBackGround(int index)
    {
        backGround.clip = backGrounds[index];
        backGround.loop = true;
        backGround.Play();
    }

    public void PlayOneShots(AudioClip clip)
    {
        oneShots.PlayOneShot(clip);
    }

    //Each mixing or baking step calls this at its start and again at its end: the first call starts
    //the clip looping, the second stops it.
    public void PlayToggleForOneShotSloop(AudioClip clip)
    {
        if (!loops.TryGetValue(clip, out AudioSource source))
        {
            source = gameObject.AddComponent<AudioSource>();
            source.clip = clip;
            source.loop = true;
            loops[clip] = source;
        }
        if (source.isPlaying)
        {
            source.Stop();
        }
        else
        {
            source.Play();
        }
    }
}
