/*
 * Spawns a random mill prefab just beyond the right screen edge after a random wait. The timer
 * advances in fixed steps scaled by factor and is paused during warmup or freeze. Factor and Reset
 * act on every live object tagged Mill, so spawned prefabs need that tag to be slowed or cleared.
 */
using UnityEngine;

public class MillsGenerator : MonoBehaviour
{
    public GameObject[] mills;

    /// <summary>
    /// Wait range in seconds, where x is the minimum and y the maximum, both inclusive for the
    /// float Random.Range.
    /// </summary>
    public Vector2 time = new Vector2(0.5f, 10);
    public float speed = 4f;
    private float factor = 1f;
    public float position = -3.8f;

    private Vector3 screenVector;
    private float timeElapsed;
    private float nextGenerate;
    private void Generate()
    {
        int randMill = Random.Range(0, mills.Length);
        GameObject millObject = Instantiate(mills[randMill]);
        millObject.transform.SetParent(transform);
        millObject.layer = gameObject.layer;
        // Three units past the right edge, at height position, on the generator's own z.
        millObject.transform.position = new Vector3(screenVector.x + 3.0f, position, transform.position.z);
        millObject.GetComponent<Mill>().speed = new Vector3(speed, 0, 0);
        millObject.GetComponent<Mill>().factor = factor;
    }

    // Use this for initialization
    void Start ()
    {
        screenVector = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        nextGenerate = Random.Range(time.x, time.y);
        timeElapsed = 0.0f;
    }

    void FixedUpdate ()
    {
        if (!LevelSelector.WarmupWait && !LevelSelector.LevelFreeze)
            timeElapsed += Time.deltaTime * factor;
        if (timeElapsed >= nextGenerate)
        {
            timeElapsed = 0;
            nextGenerate = Random.Range(time.x, time.y);
            Generate();
        }
    }

    public void Reset()
    {
        GameObject[] mills = GameObject.FindGameObjectsWithTag("Mill");
        for (int i = 0; i < mills.Length; i++)
        {
            if (mills[i] != null)
                Destroy(mills[i]);
        }
        timeElapsed = 0;
        nextGenerate = Random.Range(time.x, time.y);
    }

    /// <summary>
    /// Stores the value for future spawns and pushes it to existing mills, so all of them move at
    /// one rate.
    /// </summary>
    public void Factor(float value)
    {
        factor = value;
        GameObject[] mills = GameObject.FindGameObjectsWithTag("Mill");
        for (int i = 0; i < mills.Length; i++)
        {
            if (mills[i] != null)
                mills[i].GetComponent<Mill>().factor = value;

        }
    }
}
