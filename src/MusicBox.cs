/*
 * Plays one clip from sources, indexed by the constants below. Music volume is kept apart from the
 * listener volume used for sound effects. When one of the tracks at 3 or 4 ends, Update picks
 * another at random. The jingles at 0 to 2 play once and then stay silent until a method picks a
 * new clip.
 */
using UnityEngine;

public class MusicBox : MonoBehaviour
{
    public const int VICTORY_THEME = 0;
    public const int GAME_OVER = 1;
    public const int SPEEDUP = 2;
    public const int MUSIC1 = 3;
    public const int MUSIC2 = 4;

    public AudioClip[] sources;

    private int currentClip;
    private int prevClip;

    // Use this for initialization
    void Start ()
    {
        GetComponent<AudioSource>().ignoreListenerVolume = true;

        VolumeChanged();

        RandomMusic();
    }

    public void VolumeChanged()
    {
        GetComponent<AudioSource>().volume = PlayerPrefs.HasKey("MusicVolumeLevel") ? PlayerPrefs.GetFloat("MusicVolumeLevel") : 0.2f;
        AudioListener.volume = PlayerPrefs.HasKey("SoundsVolumeLevel") ? PlayerPrefs.GetFloat("SoundsVolumeLevel") : 1.0f;
    }

    public void RandomMusic()
    {
        prevClip = currentClip;
        // Integer Random.Range excludes its maximum, so this gives MUSIC1 or MUSIC2.
        currentClip = Random.Range(3, 5);
        DoPlay();
    }

    public void RestoreMusic()
    {
        // prevClip is left unchanged, so a second call replays the same clip.
        currentClip = prevClip;
        DoPlay();
    }

    public void ChangeMusic(int number)
    {
        prevClip = currentClip;
        currentClip = number;
        DoPlay();
    }

    public void Update()
    {
        if (!GetComponent<AudioSource>().isPlaying)
        {
            if (currentClip >= MUSIC1)
                RandomMusic();           
        }
    }

    void DoPlay()
    {
        GetComponent<AudioSource>().Stop();
        GetComponent<AudioSource>().clip = sources[currentClip];
        GetComponent<AudioSource>().Play();
    }
}
