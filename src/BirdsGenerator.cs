using UnityEngine;

/// <summary>
/// Spawns one random bird just past the right screen edge at random intervals. factor scales both
/// the spawn clock and each bird's speed.
/// </summary>
public class BirdsGenerator : MonoBehaviour {
	public Vector2 time = new Vector2( .5f, 10f );
	public Vector2 speed = new Vector2( 2, 3 );
	public GameObject[] birds;

	private float factor = 1;
	public Vector2 limits = new Vector2( -3.2f, 4.5f );

	private Vector3 screenVector;
	private float timeElapsed;
	private float nextGenerate;

	private void Generate(){
		GameObject go    = Instantiate( birds[Random.Range( 0, birds.Length )] );

		go.transform.SetParent( transform );
		go.layer         = gameObject.layer;

		go.transform.position = new Vector3( screenVector.x + 3.0f, 
                                             Random.Range( limits.x, limits.y ), 
                                             transform.position.z );
		go.GetComponent<Bird>().speed = new Vector3( -Random.Range( speed.x, speed.y ), 0 );
		go.GetComponent<Bird>().factor = factor;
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
		GameObject[] birds = GameObject.FindGameObjectsWithTag( "Bird" );

		for ( int i = 0; i < birds.Length; i++ ) {
			if( birds[i] != null )
				Destroy( birds[i] );
		}

		timeElapsed         = 0;
		nextGenerate        = Random.Range( time.x, time.y );
	}

	/// <summary>
	/// Affects later spawns and every live object tagged "Bird", each of which must carry a Bird
	/// component.
	/// </summary>
	public void Factor( float value ){
		factor              = value;
		GameObject[] birds = GameObject.FindGameObjectsWithTag( "Bird" );

		for ( int i = 0; i < birds.Length; i++ ) {
			if( birds[i] != null )
				birds[i].GetComponent<Bird>().factor = value;
		}
	}
}
