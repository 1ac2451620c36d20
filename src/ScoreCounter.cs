/*
 * Keeps score and life for the current level behind a static instance, which Awake sets to the
 * scene's copy. Life counts in blocks of 100 per frog. When a hit crosses a block boundary, the
 * current frog dies and a new one appears 2 seconds later. UpdateLife shows the remaining life on
 * the meter and label and fails the level at zero.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreCounter : MonoBehaviour
{
    public const int Coin = 25;
    public const int Balloon = 30;
    public const int Bonus = 50;
    public const int Star = 1000;
    public const int Bird = 100;
    public const int BirdLife = 30;
    public const int Mill = 100;
    public const int MillLife = 20;
    public float SmallScore = 0;
    
    private static ScoreCounter m_Instance = null;
    private int Score = 0;

    private GameObject LifeMeter;
    private GameObject LivesNum;
    private GameObject ScoreNum;
    public static bool GodMode = false;
    public GameObject levelSelector;

    private static bool LevFailedAdLoaded = false;

    private float playtime;

    public float factor = 1.0f;
    public static int Lives = 3;

    private static ScoreCounter Instance
    {
        get
        {
            if (m_Instance == null)
                m_Instance = new GameObject("ScoreCounter").AddComponent<ScoreCounter>();

            return m_Instance;
        }
    }

    [SerializeField]
    private int Life = 300;

    void Awake()
    {
        m_Instance = this;
        LifeMeter = GameObject.Find("LifeMeter");
        LivesNum = GameObject.Find("LivesNum");
        ScoreNum = GameObject.Find("ScoreNum");
        levelSelector = GameObject.Find("Levels");
        LevFailedAdLoaded = false;
        playtime = Time.fixedTime;
        // Integer division rounds partial blocks up: 300 gives 3, 201 gives 3, 200 gives 2.
        Lives = (Life - 1) / 100 + 1;
    }

    public static void Add(int points)
    {
        Instance.Score += points;

    }

    public static int Get()
    {
        return Instance.Score;
    }

    public static void LifeTake(int amount)
    {
        // At Life 0 the formula gives (-1)/100 + 1 = 1, because integer division truncates toward
        // zero, hence the override.
        int oldlife = (Instance.Life - 1) / 100 + 1;
        if (Instance.Life <= 0)        
            oldlife = 0;        

        if (!GodMode)
            Instance.Life -= amount;      

        if (Instance.Life < 0)        
            Instance.Life = 0;       

        int newlife = (Instance.Life - 1) / 100 + 1;
        // A boundary was crossed with life left: 201 minus 20 is 181, going from 3 to 2. Reaching
        // 0 is left to UpdateLife.
        if (Instance.Life > 0 && oldlife != newlife)
        {
            GameObject frog = GameObject.Find("frog");
            frog.name = "deadfrog";
            frog.GetComponent<FrogController>().FrogDie();            
            Instance.CreateNewFrog();
        }

        // At most once per level load, since Awake clears the flag; newlife is also 1 at Life 0,
        // so the last hit can start it too.
        if (newlife == 1 && !LevFailedAdLoaded)
        {
            LevFailedAdLoaded = true;
            Ads.DownloadAd();
        }

        UpdateLife();
    }

    public void CreateNewFrog()
    {
        Invoke("CreateNewFroggy", 2.0f);
    }

    public void CreateNewFroggy()
    {
        GameObject parent = GameObject.Find("Frog");
        GameObject frog = GameObject.Find("frog");
        if (frog == null)
        {
            frog = Instantiate(GameObject.Find("Levels").GetComponent<LevelSelector>().frogPrefab);
            frog.name = "frog";
            frog.transform.parent = parent.transform;
        }
    }

    public static void Factor(float value)
    {
        Instance.factor = value;    
    }

    public static void UpdateLife()
    {
        // Maps life within the current block to a width of 0 to 60: Life 181 gives (80 + 1) * 60 /
        // 100 = 48.6, and a full block gives 60.
        float currentLife = ((Instance.Life - 1) % 100 + 1) * 60 / 100f;
        int newlife = (Instance.Life - 1) / 100 + 1;
        if (Instance.Life <= 0)        
            newlife = 0;
        ScoreCounter.Lives = newlife;
        if (newlife == 0)        
            currentLife = 0.0f;
        Instance.LifeMeter.transform.localScale = new Vector3(currentLife, 1, 1);
        if (newlife > 0)
            Instance.LivesNum.GetComponent<Text>().text = (newlife - 1).ToString();
        else
            Instance.LivesNum.GetComponent<Text>().text = string.Empty;
        if (newlife == 0)
            Instance.levelSelector.GetComponent<LevelSelector>().LevelFailedTrigger();
    }

    void FixedUpdate()
    {
        if (!LevelSelector.LevelFreeze)
            SmallScore += factor;
        // At factor 1 this adds one point per 41 fixed steps, because the test is strictly greater
        // than 40.
        if (SmallScore > 40.0f)
        {
            SmallScore = 0;
            Score++;
            Instance.ScoreNum.GetComponent<Text>().text = Score.ToString();
        }
    }
}
