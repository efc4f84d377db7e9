/*
 * A single persistent music player: the first instance becomes Music and survives scene loads,
 * later copies destroy their object, and BG_menu or BG_play set the source's clip and play it.
 */
using UnityEngine;

public class MusicController : MonoBehaviour
{
    public static MusicController Music;
    public AudioSource source;
    public AudioClip menuMusic;
    public AudioClip gameMusic;

    void Awake()
    {
        if (Music == null)
        {
            DontDestroyOnLoad(this.gameObject);
            Music = this;
        }
        else if (Music != this)
        {
            Destroy(this.gameObject);
        }
    }

    public void BG_menu()
    {
        Play(menuMusic);
    }

    public void BG_play()
    {
        Play(gameMusic);
    }

    void Play(AudioClip clip)
    {
        source.clip = clip;
        source.Play();
    }
}
