/*
 * Plays the select and click clips through one AudioSource; GetInstance returns the last instance
 * that ran Awake, or null before any has.
 */
using UnityEngine;

public class SoundManager : MonoBehaviour
{
    static SoundManager _instance;
    public AudioSource source;
    public AudioClip selectclip;
    public AudioClip clickclip;

    public static SoundManager GetInstance()
    {
        return _instance;
    }

    void Awake()
    {
        _instance = this;
    }

    public void Select()
    {
        source.PlayOneShot(selectclip);
    }

    public void Click()
    {
        source.PlayOneShot(clickclip);
    }
}
