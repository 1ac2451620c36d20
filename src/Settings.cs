/*
 * Drives a settings panel. Start loads the saved sound volume, music volume and joystick side from
 * PlayerPrefs, or the defaults below, into whichever sliders and label the scene has. Slider
 * callbacks save each change at once. Sound changes also set AudioListener.volume and play a
 * preview. A touch on back saves both sliders and deactivates the panel, which lets MainMenu read
 * touches again.
 */
using UnityEngine.UI;
using UnityEngine;

public class Settings : MonoBehaviour
{
    public const float DefaultVolumeSounds = 1.0f;
    public const float DefaultVolumeMusic = 0.2f;
    public const string DefaultJoystick = "Left";

    /// <summary>
    /// Set only after Start fills the sliders, so SoundChanged ignores the value-changed events
    /// that setting normalizedValue raises during setup.
    /// </summary>
    private bool setupDone = false;
    private Slider soundsVolumeSlider, musicVolumeSlider;
    private GameObject JoystickRLText;
    
    public bool checkInput = true;
    // Use this for initialization
    void Start()
    {
        JoystickRLText = GameObject.Find("JoystickRLText");
        
        GameObject VolumeSliderObj = GameObject.Find("SoundsVolume");
        if (VolumeSliderObj != null)
            soundsVolumeSlider = VolumeSliderObj.GetComponent<Slider>();
        VolumeSliderObj = GameObject.Find("MusicVolume");
        if (VolumeSliderObj != null)
            musicVolumeSlider = VolumeSliderObj.GetComponent<Slider>();
        if (soundsVolumeSlider != null)
            soundsVolumeSlider.normalizedValue = PlayerPrefs.HasKey("SoundsVolumeLevel") ? PlayerPrefs.GetFloat("SoundsVolumeLevel") : DefaultVolumeSounds;
        if (musicVolumeSlider != null)
            musicVolumeSlider.normalizedValue = PlayerPrefs.HasKey("MusicVolumeLevel") ? PlayerPrefs.GetFloat("MusicVolumeLevel") : DefaultVolumeMusic;
        if (JoystickRLText != null)
            JoystickRLText.GetComponent<Text>().text = PlayerPrefs.HasKey("Joystick") ? PlayerPrefs.GetString("Joystick") : DefaultJoystick;
        setupDone = true;
    }
    void PushButton(GameObject button)
    {
        GetComponent<AudioSource>().Play();
        button.GetComponent<SpriteRenderer>().color = new Color(0.9f, 0.9f, 0.9f);
    }

    void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                if (checkInput)
                {
                    Vector2 pos = Input.GetTouch(i).position;
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(pos), Vector2.zero);
                    if (hit)
                        if (hit.transform.gameObject.name == "back")
                        {
                            // The tap sound comes from the Buttons object because this panel is
                            // made inactive below, which would stop its own source.
                            GameObject.Find("Buttons").GetComponent<AudioSource>().Play();
                            PushButton(hit.transform.gameObject);
                            OnApply();
                            gameObject.SetActive(false);
                        }
                }
            }
        }
    }

    void OnApply()
    {
        // Saves slider positions as 0 to 1 values under the keys that Start and
        // MusicBox.VolumeChanged read.
        PlayerPrefs.SetFloat("MusicVolumeLevel", musicVolumeSlider.normalizedValue);
        PlayerPrefs.SetFloat("SoundsVolumeLevel", soundsVolumeSlider.normalizedValue);
    }

    public void SoundChanged()
    {
        if (!setupDone)
            return;
        PlayerPrefs.SetFloat("SoundsVolumeLevel", soundsVolumeSlider.normalizedValue);
        AudioListener.volume = PlayerPrefs.HasKey("SoundsVolumeLevel") ? PlayerPrefs.GetFloat("SoundsVolumeLevel") : DefaultVolumeSounds;
        // If the preview is not playing, it starts after 0.1 s; otherwise it restarts at once, so
        // dragging replays it instead of stacking copies.
        if (!GetComponent<AudioSource>().isPlaying)
            GetComponent<AudioSource>().PlayDelayed(0.1f);
        else
            GetComponent<AudioSource>().Play();
    }

    public void MusicChanged()
    {
        // Only saves the value; MusicBox applies it when its VolumeChanged runs.
        PlayerPrefs.SetFloat("MusicVolumeLevel", musicVolumeSlider.normalizedValue);
    }

    public void JoystickSetClick()
    {
        GetComponent<AudioSource>().PlayOneShot(GetComponent<AudioSource>().clip);
        // Cycles None to Left, Left to Right, and any other text back to Left, so None shows only
        // if it was the saved value.
        if (JoystickRLText.GetComponent<Text>().text == "None")
        {
            JoystickRLText.GetComponent<Text>().text = "Left";
            PlayerPrefs.SetString("Joystick", "Left");
        }
        else
            if (JoystickRLText.GetComponent<Text>().text == "Left")
        {
            JoystickRLText.GetComponent<Text>().text = "Right";
            PlayerPrefs.SetString("Joystick", "Right");
        }
        else
        {
            JoystickRLText.GetComponent<Text>().text = "Left";
            PlayerPrefs.SetString("Joystick", "Left");
        }
    }
}
