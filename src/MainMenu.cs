/*
 * Runs a touch-driven menu in which each new touch is raycast at its world point and matched by
 * the hit object's name to play, settings, achievements or leaderboard. A pressed button plays the
 * menu sound and moves down-right by 0.1 units. A coroutine later moves it back by the same
 * amount. The bPlay and bSettings flags block further presses until their coroutine ends. No touch
 * is read while the settings panel is active. Screen width is polled each frame so the sky and
 * clouds can be refitted after a resize.
 */
using System.Collections;
using UnityEngine;

public class MainMenu : MonoBehaviour
{
    private bool bPlay, bSettings;
    public GameObject settings, playbutton;
    [SerializeField]
    private GameObject settingsbutton;
    public float delay = 0.1f;
    private int currentWidth;
    private GameObject Sky;
    private GameObject Clouds;

    void Awake()
    {
        // Found by child name so that ShowSettings moves back the same object that the name check
        // in Update pressed.
        settingsbutton = transform.FindChild("bsettings").gameObject;
    }
    
    // Use this for initialization
    void Start ()
    {
        currentWidth = Screen.width;
        Sky = GameObject.Find("Sky");
        Clouds = GameObject.Find("Clouds");

    }

    void PushButton(GameObject button)
    {
        GetComponent<AudioSource>().Play();
        button.transform.position += new Vector3(0.1f, -0.1f, 0);
    }

    IEnumerator UnPushButton(GameObject button)
    {
        yield return new WaitForSeconds(0.3f);
        button.transform.position += new Vector3(-0.1f, 0.1f, 0);
    }

    // Update is called once per frame
    void Update ()
    {
        // On a width change both backdrops recompute their size, and Sky.Refresh rescales its mesh
        // to the new aspect.
        if (currentWidth != Screen.width)
        {
            currentWidth = Screen.width;
            Sky.GetComponent<Sky>().Refresh();
            Clouds.GetComponent<CloudGenerator>().Refresh();
        }

	    // Settings deactivates itself when its back button is touched, and from then on this loop
	    // reads touches again.
	    if (!settings.activeSelf)
        {
            for (int i = 0; i < Input.touchCount; i++)
            {
                if (Input.GetTouch(i).phase == TouchPhase.Began)
                {
                    // The point is that of touch i. A ray with zero direction returns only the
                    // collider under that point.
                    Vector2 pos = Input.GetTouch(i).position;
                    RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(pos), Vector2.zero);
                    if (hit)
                        if (!bPlay && !bSettings)
                    {
                        if (hit.transform.gameObject.name == "bplay")
                        {
                            bPlay = true;
                            PushButton(hit.transform.gameObject);
                            // NextLevel moves back playbutton, not the hit object, so the object
                            // named bplay must be the one assigned to playbutton.
                            StartCoroutine(NextLevel());                           
                        }
                        else
                            if (hit.transform.gameObject.name == "bsettings")
                            {
                                bSettings = true;
                                PushButton(hit.transform.gameObject);
                                StartCoroutine(ShowSettings());
                            }
                        else
                            if (hit.transform.gameObject.name == "achievements")
                            {
                                PushButton(hit.transform.gameObject);
                                StartCoroutine(UnPushButton(hit.transform.gameObject));
                                Achievements.ShowAchievements();
                            }
                        else
                            if (hit.transform.gameObject.name == "topscore")
                            {
                                PushButton(hit.transform.gameObject);
                                StartCoroutine(UnPushButton(hit.transform.gameObject));
                                Achievements.ShowLeaderboard();
                            }
                    }
                }
            }
        }
    }

    IEnumerator NextLevel()
    {
        yield return new WaitForSeconds(delay);
        // Loads scene index 1 with a fade, and bPlay is cleared right after the call so the menu
        // accepts presses again.
        AutoFade.LoadLevel(1, 0.5f, 0.2f, Color.black);
        bPlay = false;
        playbutton.transform.position += new Vector3(-0.1f, 0.1f, 0);
    }

    IEnumerator ShowSettings()
    {
        yield return new WaitForSeconds(delay);
        settings.SetActive(true);
        bSettings = false;
        settingsbutton.transform.position += new Vector3(-0.1f, 0.1f, 0);
    }
}
