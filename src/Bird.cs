/*
 * A spawned bird that moves at speed times factor, except during warm-up or a freeze, and removes
 * itself three units past the left screen edge. Its first trigger contact while the frog lives
 * scores, takes life and leaves a feathers clone in its place.
 */
using UnityEngine;

public class Bird : MonoBehaviour {
	public Vector3 speed = Vector3.zero;
	public float factor  = 1;
	public GameObject feathers;
	private Vector3 screenVector = Vector3.zero;
	private bool killed = false;

	void Start () {
		// The world point of the top-right screen corner; its negated x is the left edge.
		screenVector  = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0 ) );
	}
	
	void Update () {

		if( !LevelSelector.WarmupWait && !LevelSelector.LevelFreeze )
			transform.position += factor * speed * Time.deltaTime;
		if( transform.position.x < -screenVector.x - 3.0f ){
			Destroy( gameObject );
		}
	}

	void OnTriggerEnter2D( Collider2D collider ){
		// Hits once, and only while the frog is alive.
		if( !killed && LevelSelector.FrogIsAlive ){
			killed = true;
			ScoreCounter.Add( ScoreCounter.Bird );
			ScoreCounter.LifeTake( ScoreCounter.BirdLife );

			GameObject go = Instantiate( feathers );
			go.transform.position = transform.position;
			// In god mode the feathers fly off faster.
			if( ScoreCounter.GodMode ){
				ExplosionFeathers f = go.GetComponent<ExplosionFeathers>();
				f.movement = f.godModeSpeed;
			}

			Destroy( gameObject );
		}
	}
}
