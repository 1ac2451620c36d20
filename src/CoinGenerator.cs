/*
 * Spawns rows of coins just past the right edge on a timer that only advances outside warmup and
 * freeze, and runs faster with the speed factor. Each row shares one height and one leftward
 * speed, so its coins keep their spacing while they travel. Reset removes every tagged coin and
 * restarts the timer. Factor sets the factor for the generator and all live coins.
 */
using UnityEngine;

public class CoinGenerator : MonoBehaviour {
	public GameObject coin;
	public Vector2 time = new Vector2( .5f, 10f );
	public Vector2 speed = new Vector2( 2, 3 );
	
	
	private float factor = 1;
	public Vector2 limits = new Vector2( -3.2f, 4.6f );
	
	private Vector3 screenVector;
	
	private float coinWidth;
	private float timeElapsed;
	private float nextGenerate;
	
	private void Generate(){
		
		// The int overload excludes 20, so a row holds 5 to 19 coins.
		int ncoins    	 	  = Random.Range( 5, 20 );
		float y			   	  = Random.Range( limits.x, limits.y );
		float sp              = -Random.Range( speed.x, speed.y );
		
		for ( int i = 0; i < ncoins; i++ ) {
			GameObject go    = Instantiate( coin );
			go.transform.SetParent( transform );
			go.layer         = gameObject.layer;

			// Coins are 1.5 coin widths apart, starting 3 units past the right edge; with a width
			// of 0.4, coin i sits 0.6 × i further right.
			go.transform.position = new Vector3( screenVector.x + 3.0f + i * 1.5f * coinWidth, 
			                                     y,
			                                     transform.position.z );
			go.GetComponent<Coin>().speed = new Vector3( sp, 0 );
			go.GetComponent<Coin>().factor = factor;
		}
 	}
	
	void Start () {
		screenVector         = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0 ) );
		coinWidth            = coin.transform.GetChild( 0 ).GetChild( 0 ).gameObject.GetComponent<Renderer>().bounds.size.x;

		nextGenerate         = Random.Range( time.x, time.y );
		timeElapsed          = 0;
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
		GameObject[] coins = GameObject.FindGameObjectsWithTag( "Coin" );
		
		for ( int i = 0; i < coins.Length; i++ ) {
			if( coins[i] != null )
				Destroy( coins[i] );
		}
		
		timeElapsed         = 0;
		nextGenerate        = Random.Range( time.x, time.y );	
	}
	
	public void Factor( float value ){
		factor              = value;
		GameObject[] coins = GameObject.FindGameObjectsWithTag( "Coin" );
		
		for ( int i = 0; i < coins.Length; i++ ) {
			if( coins[i] != null )
				coins[i].GetComponent<Coin>().factor = value;
		}
	}
}
