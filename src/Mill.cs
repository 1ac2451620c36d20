/*
 * Moves one spawned mill sideways each frame and destroys it once it is more than 12 units past
 * the left screen edge. The first trigger contact while the frog is alive scores it. That contact
 * plays a sound, counts an achievement, adds 100 points and takes 20 life. A floating points label
 * is then detached, and the mill's parts are stripped and flung as debris. The killed flag makes
 * the scoring happen once per mill.
 */
using UnityEngine;

public class Mill : MonoBehaviour
{
    public Vector3 speed = Vector3.zero;
    public float factor = 1f;

    private Vector3 screenVector = Vector3.zero;
    private Vector3 pointsOffset = new Vector3(0f, 2.5f, 0f);
    private GameObject Ground;
    private GameObject points;
    private bool killed = false;

    // Use this for initialization
    void Start ()
    {
        // World position of the top-right screen corner; its negated x is used as the left edge,
        // which holds when the camera is centred on x = 0.
        screenVector = Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
        Ground = GameObject.Find("Ground");

    }
	
	// Update is called once per frame
	void Update ()
    {
        // Movement stops during warmup or freeze, but the off-screen check below still runs.
        if (!LevelSelector.WarmupWait && !LevelSelector.LevelFreeze)
        {
            transform.position += factor * speed * Time.deltaTime;
            // The points label is unparented on hit, so it is moved here to keep pace with the
            // mill.
            if (points != null)
                points.transform.position += factor * speed * Time.deltaTime;
        }
        if (transform.position.x < -screenVector.x - 12.0f)        
            Destroy(gameObject);
    }

    void OnTriggerEnter2D(Collider2D collider)
    {
        if (!killed && LevelSelector.FrogIsAlive)
        {
            GetComponent<AudioSource>().Play();
            Achievements.IncreaseMill();
            ScoreCounter.Add(ScoreCounter.Mill);
            ScoreCounter.LifeTake(ScoreCounter.MillLife);
            killed = true;
            // Red label normally, plain label in god mode, where LifeTake leaves life unchanged.
            if (!ScoreCounter.GodMode)
                points = transform.FindChild("PointsHolderRed").gameObject;
            else
                points = transform.FindChild("PointsHolder").gameObject;

            if (points != null)
            {
                points.transform.SetParent(null);
                points.transform.position = transform.position + pointsOffset;
                points.transform.localScale = Vector3.one;
                points.SetActive(true);
            } 
            Destroy(GetComponent<Rigidbody2D>());
            Destroy(GetComponent<Animator>());
            for (int i = 0; i < transform.childCount; i++)
            {
                // Holders named Points... are skipped, so the label left as a child is not
                // stripped or activated.
                if (transform.GetChild(i).gameObject.name.StartsWith("Points"))
                    continue;
                Destroy(transform.GetChild(i).GetComponent<SpriteRenderer>());
                Destroy(transform.GetChild(i).GetComponent<Animator>());
                Destroy(transform.GetChild(i).GetComponent<BoxCollider2D>());
                Destroy(transform.GetChild(i).GetComponent<CircleCollider2D>());
                for (int j = 0; j < transform.GetChild(i).childCount; j++)
                {
                    transform.GetChild(i).GetChild(j).gameObject.SetActive(true);
                    // Each piece is pushed against Ground's horizontal speed times its factor,
                    // scaled by a roll of 50 to 80, plus a fixed 25 upward. For example, speed.x
                    // 4, factor 1 and a roll of 60 give (-240, 25).
                    transform.GetChild(i).GetChild(j).gameObject.GetComponent<Rigidbody2D>().AddForce(
                        new Vector2(Random.Range(50f, 80f) * Ground.GetComponent<Ground>().speed.x * Ground.GetComponent<Ground>().factor * -1f, 25f));
                    transform.GetChild(i).GetChild(j).gameObject.GetComponent<Rigidbody2D>().AddTorque(4f);
                }
            }            
        }
    }
}
