using UnityEngine;

/// <summary>
/// Scrolls a row of tiles (the children, each with a Renderer) and moves every tile that leaves
/// on the left to the right end of the row, so the row keeps covering the view.
/// </summary>
public class BackgroundMover : MonoBehaviour {
	public Vector3 speed;
	public float factor = 1;

	private Vector3 screenVector;

	void Start () {
		screenVector          = Camera.main.ScreenToWorldPoint( new Vector3( Screen.width, Screen.height, 0 ) );
	}
	
	void Update () {
		if( !LevelSelector.LevelFreeze )
			transform.position += speed * factor * Time.deltaTime;

		// The right end of the row.
		float right = float.MinValue;
		for ( int i = 0; i < transform.childCount; i++ ) {
			Transform t = transform.GetChild( i );
			right       = Mathf.Max( right, t.position.x + t.GetComponent<Renderer>().bounds.size.x/2 );
		}

		// -screenVector.x is the left edge only while the camera is centered on x = 0.
		for ( int i = 0; i < transform.childCount; i++ ) {
			Transform t = transform.GetChild( i );
			float width = t.GetComponent<Renderer>().bounds.size.x;

			if( t.position.x + width/2 < -screenVector.x ){
				t.position  = new Vector3( right + width/2, t.position.y, t.position.z );
				right      += width;
			}
		}
	}
}
