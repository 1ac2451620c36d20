using UnityEngine;

/// <summary>
/// Spawns one random balloon just past the right screen edge at random intervals. factor scales
/// both the spawn clock and each balloon's speed.
/// </summary>
public class BalloonGenerator : MonoBehaviour {
	public Vector2 time = new Vector2( .5f, 10f );
	// Set already negated by LevelSelector, so it is used as it is.
	public Vector2 speed = new Vector2( -2, -3 );
	public GameObject[] balloons;

	private float factor = 1;
	public Vector2 limits = new Vector2( -3.2f, 4.5f );

	private Vector3 screenVector;
	private float timeElapsed;
	private float nextGenerate;

	private void Generate(){
		GameObject go    = Instantiate( balloons[Random.Range( 0, balloons.Length )] );

		go.transform.SetParent( transform );
		go.layer         = gameObject.layer;

		go.transform.position = new Vector3( screenVector.x + 3.0f, 
                                             Random.Range( limits.x, limits.y ), 
                                             transform.position.z );
		go.GetComponent<Balloon>().speed = new Vector3( Random.Range( speed.x, speed.y ), 0 );
		go.GetComponent<Balloon>().factor = factor;
	}
	
	void Start () {
		screenVector        = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0 ) );
		nextGenerate        = Random.Range( time.x, time.y );
		timeElapsed         = 0;
	}
	
	void FixedUpdate () {
		if( !LevelSelector.WarmupWait && !LevelSelector.LevelFreeze ){
			timeElapsed        +=  Time.deltaTime * factor;
		}

		if( timeElapsed >= nextGenerate ){
			timeElapsed  = 0;
			nextGenerate = Random.Range( time.x, time.y );
			Generate();
		}
	}

	public void Reset(){
		GameObject[] balloons = GameObject.FindGameObjectsWithTag( "Balloon" );

		for ( int i = 0; i < balloons.Length; i++ ) {
			if( balloons[i] != null )
				Destroy( balloons[i] );
		}

		timeElapsed         = 0;
		nextGenerate        = Random.Range( time.x, time.y );
	}

	/// <summary>
	/// Affects later spawns and every live object tagged "Balloon", each of which must carry a
	/// Balloon component.
	/// </summary>
	public void Factor( float value ){
		factor              = value;
		GameObject[] balloons = GameObject.FindGameObjectsWithTag( "Balloon" );

		for ( int i = 0; i < balloons.Length; i++ ) {
			if( balloons[i] != null )
				balloons[i].GetComponent<Balloon>().factor = value;
		}
	}
}
