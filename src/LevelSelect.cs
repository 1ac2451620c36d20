using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Level select screen. Each level button is a child named by its level number. A tap on an
/// unlocked one starts that level.
/// </summary>
public class LevelSelect : MonoBehaviour
{
    /// <summary>
    /// -1 locked, 0 open, 1 to 3 stars. Until saved, level 1 is open and every other level locked.
    /// </summary>
    public static int GetLevelStatus(int level)
    {
        return PlayerPrefs.HasKey("Level" + level) ? PlayerPrefs.GetInt("Level" + level) : (level == 1 ? 0 : -1);
    }

    public static void SetLevelStatus(int level, int status)
    {
        PlayerPrefs.SetInt("Level" + level, status);
    }

    void Start()
    {
        for (int level = 1; level <= LevelSelector.MaxLevels; level++)
        {
            int status = GetLevelStatus(level);
            // For example "3 **" for two stars and "3" for none.
            transform.FindChild(level.ToString()).GetComponent<Text>().text =
                status < 0 ? "locked" : level + (status > 0 ? " " + new string('*', status) : "");
        }
    }

    void Update()
    {
        for (int i = 0; i < Input.touchCount; i++)
        {
            if (Input.GetTouch(i).phase == TouchPhase.Began)
            {
                Vector2 pos = Input.GetTouch(i).position;
                RaycastHit2D hit = Physics2D.Raycast(Camera.main.ScreenToWorldPoint(pos), Vector2.zero);
                int level;
                // Level buttons are the objects named by a number. Locked levels ignore taps.
                if (hit)
                    if (int.TryParse(hit.transform.gameObject.name, out level) && GetLevelStatus(level) >= 0)
                    {
                        LevelSelector.NextLevel = level;
                        AutoFade.LoadLevel(2, 0.5f, 0.2f, Color.black);
                    }
            }
        }
    }
}
