/*
 * Keeps a band of clouds scrolling left. The first cloud sits at the negated right-edge x, and
 * more are chained after the last one until past the right edge plus the widest prefab. Each
 * frame, clouds that have left the screen are recycled by RePosition to the end of the chain, and
 * the chain is topped up. Every cloud then moves by speed times factor unless the level is frozen.
 * lastCloud and lastInset carry state from one placement to the next.
 */
using System.Collections.Generic;
using UnityEngine;

public class CloudGenerator : MonoBehaviour {
	public GameObject[] cloudsgo;
	public Vector3 speed  = new Vector3( -2, 0, 0 );
	public float factor = 1;
	public Vector2 ylimit = new Vector2( -5, 5 );

	private GameObject lastCloud; 
	private bool lastInset;
	private float maxSize;
	private float endCloudsX;

	private Vector3 screenVector = Vector3.zero;
	private List<GameObject> clouds;

	private void GetMaxSize(){
		for ( int i = 0; i < cloudsgo.Length; i++ ) {
			if( cloudsgo[i].GetComponent<Renderer>().bounds.size.x > maxSize )
				maxSize    = cloudsgo[i].GetComponent<Renderer>().bounds.size.x;
		}

		Refresh();
	}

	public void Refresh(){
		screenVector         = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0 ) );
		// Generation stops only once the newest cloud is beyond this x, so even the widest prefab
		// has fully entered before the chain ends.
		endCloudsX           = screenVector.x + maxSize + 1;
	}

	private void InitFirstCloud( ){
		int rand            = Random.Range( 0, cloudsgo.Length );
		GameObject go       = Instantiate( cloudsgo[rand] );

		go.transform.SetParent( transform );
		go.SetActive( true );

		clouds.Add( go );

		go.transform.position = new Vector3( -screenVector.x, 0, transform.position.z );

		lastCloud        = go;
	}

	private void RePosition( GameObject c ){
		float scale = Random.Range( 0.3f, 1.0f );
		c.transform.localScale = new Vector3( scale, scale, 0 );
		
		float x  = ( lastCloud.transform.position.x 
		           + lastCloud.GetComponent<Renderer>().bounds.size.x/2 
		           + c.GetComponent<Renderer>().bounds.size.x/2 );

		// lastInset flips on every call, so every other cloud is pulled left by a random amount
		// and may overlap the previous one instead of just touching it.
		if( !lastInset ){
			x  = Random.Range( ( lastCloud.transform.position.x + c.GetComponent<Renderer>().bounds.size.x/2 ),
					           ( lastCloud.transform.position.x 
					            + lastCloud.GetComponent<Renderer>().bounds.size.x/2 
					            + c.GetComponent<Renderer>().bounds.size.x/2 ) );
		}

		float y = Random.Range( ylimit.x + c.GetComponent<Renderer>().bounds.size.y/2, ylimit.y - c.GetComponent<Renderer>().bounds.size.y/2 );

		// A new y within one cloud height of the previous cloud is redrawn on the opposite side of
		// 0. For example, with ylimit (-5, 5) and a last cloud at y 2, the new one goes between -5
		// plus its half height and 0.
		if( Mathf.Abs( y - lastCloud.transform.position.y ) < lastCloud.GetComponent<Renderer>().bounds.size.y ){
			if( lastCloud.transform.position.y > 0 ){
				y = Random.Range( ylimit.x + c.GetComponent<Renderer>().bounds.size.y/2, 0 );
			} else {
				y = Random.Range( 0, ylimit.y - c.GetComponent<Renderer>().bounds.size.y/2 );
			}
		}
		
		c.transform.position  = new Vector3( x, y, transform.position.z );
		
		lastCloud             = c;

		lastInset             = !lastInset;
	}

	private void Generate(){

		while( lastCloud.transform.position.x < endCloudsX ){
			int rand            = Random.Range( 0, cloudsgo.Length );
			GameObject go       = Instantiate( cloudsgo[rand] );
			go.transform.SetParent( transform );
			RePosition( go );
			go.SetActive( true );

			clouds.Add( go );
		}
	}

	void Start () {
		screenVector          = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0 ) );
		GetMaxSize();

		clouds                = new List<GameObject>();

		InitFirstCloud();
		Generate();
	}
	
	void Update () {
		for ( int i = 0; i < clouds.Count; i++ ) {
			if( clouds[i].transform.position.x < -screenVector.x - clouds[i].GetComponent<Renderer>().bounds.size.x/2 ){
				RePosition( clouds[i] );
			}
		}

		Generate();

		Vector3 s = speed * factor;

		if( !LevelSelector.LevelFreeze ){
			foreach ( GameObject go in clouds ) {
				go.transform.position += s * Time.deltaTime;
			}
		}
	}
}
