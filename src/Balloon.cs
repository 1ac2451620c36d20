using UnityEngine;

public class Balloon : MonoBehaviour {
	public Vector3 speed = Vector3.zero;
	public float factor  = 1;
	public GameObject explosion;
	private Vector3 screenVector = Vector3.zero;
	private bool killed = false;

	void Start () {
		screenVector  = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0 ) );
	}
	
	void Update () {

		if( !LevelSelector.WarmupWait && !LevelSelector.LevelFreeze )
			transform.position += factor * speed * Time.deltaTime;
		// Removed 3 units past the left edge, which mirrors the 3-unit spawn offset on the right.
		if( transform.position.x < -screenVector.x - 3.0f ){
			Destroy( gameObject );
		}
	}

	void OnTriggerEnter2D( Collider2D collider ){
		// Pops once, and only while the frog is alive.
		if( !killed && LevelSelector.FrogIsAlive ){
			killed = true;
			ScoreCounter.Add( ScoreCounter.Balloon );

			GameObject go = Instantiate( explosion );
			go.transform.position = transform.position;
			// Explosion.Awake has already coloured the particles, so the balloon's colour is
			// applied again.
			Explosion e = go.GetComponent<Explosion>();
			e.color = GetComponent<SpriteRenderer>().color;
			e.UpdateColor();

			Destroy( gameObject );
		}
	}
}
