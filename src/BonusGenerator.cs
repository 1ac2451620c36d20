/*
 * Spawns one randomly chosen bonus prefab at a time just past the right edge of the screen. It
 * runs on a timer that only advances outside warmup and freeze, and scales with the speed factor.
 * Each spawn gets a random height, a leftward speed and its prefab index. Reset clears every
 * object tagged Bonus, and Factor pushes a new factor to the live ones.
 */
using UnityEngine;

public class BonusGenerator : MonoBehaviour {
	public Vector2 time = new Vector2( .5f, 10f );
	public Vector2 speed = new Vector2( 2, 3 );
	public GameObject[] bonuses;

	private float factor = 1;
	public Vector2 limits = new Vector2( -3.2f, 4.5f );

	private Vector3 screenVector;
	private float timeElapsed;
	private float nextGenerate;

	private void Generate(){

		// The int overload of Random.Range excludes the upper bound, so the index always falls
		// inside bonuses.
		int randbonus    = Random.Range( 0, bonuses.Length );
		GameObject go    = Instantiate( bonuses[randbonus] );

		go.transform.SetParent( transform );
		go.layer         = gameObject.layer;

		go.transform.position = new Vector3( screenVector.x + 3.0f, 
                                             Random.Range( limits.x, limits.y ), 
                                             transform.position.z );
		go.GetComponent<Bonus>().speed = new Vector3( -Random.Range( speed.x, speed.y ), 0 );
		go.GetComponent<Bonus>().factor = factor;
		go.GetComponent<Bonus>().bonusType = randbonus;
	}
	
	void Start () {
		screenVector        = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0 ) );
		nextGenerate        = Random.Range( time.x, time.y );
		timeElapsed         = 0;
	}
	
	void FixedUpdate () {
		if( !LevelSelector.WarmupWait && !LevelSelector.LevelFreeze ){
			// The timer counts scaled time: with factor 2, a nextGenerate of 4 is reached after 2
			// seconds of unfrozen play.
			timeElapsed        +=  Time.deltaTime * factor;
		}

		if( timeElapsed >= nextGenerate ){
			timeElapsed  = 0;
			nextGenerate = Random.Range( time.x, time.y );
			Generate();
		}
	}

	public void Reset(){
		GameObject[] bonuses = GameObject.FindGameObjectsWithTag( "Bonus" );

		for ( int i = 0; i < bonuses.Length; i++ ) {
			if( bonuses[i] != null )
				Destroy( bonuses[i] );
		}

		timeElapsed         = 0;
		nextGenerate        = Random.Range( time.x, time.y );
	}

	public void Factor( float value ){
		factor              = value;
		GameObject[] bonuses = GameObject.FindGameObjectsWithTag( "Bonus" );

		for ( int i = 0; i < bonuses.Length; i++ ) {
			if( bonuses[i] != null )
				bonuses[i].GetComponent<Bonus>().factor = value;
		}
	}
}
