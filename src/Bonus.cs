/*
 * A bonus pickup that drifts at speed times factor outside warm-up and freeze, and removes itself
 * three units past the left screen edge. Its first trigger contact while the frog lives scores and
 * doubles LevelSelector's factor. Type 1 passes a third true argument as well.
 */
using UnityEngine;

public class Bonus : MonoBehaviour {
	public Vector3 speed = Vector3.zero;
	public float factor  = 1;
	// Set by BonusGenerator: 0 is the timed speed bonus, 1 adds invincibility.
	public int bonusType;
	private Vector3 screenVector = Vector3.zero;
	private bool killed = false;

	void Start () {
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
		// Taken once, and only while the frog is alive.
		if( !killed && LevelSelector.FrogIsAlive ){
			killed = true;
			ScoreCounter.Add( ScoreCounter.Bonus );

			LevelSelector levelSelector = GameObject.Find( "Levels" ).GetComponent<LevelSelector>();
			if( bonusType == 0 )
				levelSelector.Factor( 2f, true );
			else if( bonusType == 1 )
				levelSelector.Factor( 2f, true, true );

			Destroy( gameObject );
		}
	}
}
