/*
 * Pauses the level while this object is active: enabling it stops game time and all listener audio
 * and hides the level canvas. Each new touch is raycast and dispatched by the hit object's name.
 * The actions are resume, restart with a confirmation step, return to scene 1, and opening or
 * closing the settings panel. The four buttons and the pause dialog are hidden together while a
 * sub-panel shows and restored when it closes.
 */
using UnityEngine;

public class PauseScript : MonoBehaviour
{
    private GameObject breload, bplay, bmenu, bsettings, pausedialog, restartlevel;

    public GameObject levelCanvas;
    public GameObject settingsPanel;

    void Awake()
    {
        // Children are cached once by name; if one is missing, FindChild returns null and this
        // line throws.
        breload = transform.FindChild("breload").gameObject;
        bplay = transform.FindChild("bplay").gameObject;
        bmenu = transform.FindChild("bmenu").gameObject;
        bsettings = transform.FindChild("bsettings").gameObject;

        pausedialog = transform.FindChild("pausedialog").gameObject;
        restartlevel = transform.FindChild("restartlevel").gameObject;
    }

    void OnEnable()
    {
        Time.timeScale = 0f;
        AudioListener.pause = true;
        levelCanvas.SetActive(false);
    }

    void Buttons(bool active)
    {
        breload.SetActive(active);
        bplay.SetActive(active);
        bmenu.SetActive(active);
        bsettings.SetActive(active);
    }

    /// <summary>
    /// Update still runs with timeScale at 0, so touches are read here while the game is frozen.
    /// </summary>
    void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                Vector2 pos = Input.GetTouch(i).position;
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(pos), Vector2.zero);
                if (hit)
                {
                    if (hit.transform.gameObject.name == "bplay")
                    {
                        Ads.TryToShowAdCancel();
                        Time.timeScale = 1.0f;
                        AudioListener.pause = false;
                        levelCanvas.SetActive(true);
                        // Deactivating this object ends the pause, and the next activation runs
                        // OnEnable again.
                        gameObject.SetActive(false);
                    }
                    else
                        if (hit.transform.gameObject.name == "breload")
                    {
                        Buttons(false);
                        pausedialog.SetActive(false);
                        restartlevel.SetActive(true);
                    }
                    else
                            if (hit.transform.gameObject.name == "restartcancel")
                    {
                        restartlevel.SetActive(false);
                        Buttons(true);
                        pausedialog.SetActive(true);
                    }
                    else
                                if (hit.transform.gameObject.name == "restartok")
                    {
                        Ads.TryToShowAdCancel();
                        Time.timeScale = 1.0f;
                        // timeScale is global and survives a scene load, so it is set back to 1
                        // before reloading the current scene or loading scene 1.
                        AutoFade.LoadLevel(Application.loadedLevel, 0.5f, 0.2f, Color.black);
                    }
                    else
                                    if (hit.transform.gameObject.name == "bmenu")
                    {
                        Ads.TryToShowAdCancel();
                        Time.timeScale = 1.0f;
                        AutoFade.LoadLevel(1, 0.5f, 0.2f, Color.black);
                    }
                    else
                                        if (hit.transform.gameObject.name == "back")
                    {
                        AudioListener.pause = true;
                        settingsPanel.SetActive(false);
                        Buttons(true);
                        pausedialog.SetActive(true);
                    }
                    else
                                            if (hit.transform.gameObject.name == "bsettings")
                    {
                        // Audio is unpaused while settings are open so the preview in
                        // Settings.SoundChanged can be heard; back pauses it again.
                        AudioListener.pause = false;
                        Buttons(false);
                        pausedialog.SetActive(false);
                        settingsPanel.SetActive(true);
                    }
                }
            }
        }
    }
}
