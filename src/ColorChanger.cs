/*
 * Animates colour-cycling particles, one per child, and spins the frog's first child as a golden
 * shield. Init scatters the particles across the screen with a random hue and sideways speed. On
 * each unfrozen frame with a positive time scale, they cycle hue, grow, and fall under gravity
 * capped at maxSpeed. Once below y -7 they respawn near the top at scale 1. HSVToRGB turns each
 * hue into the sprite colour.
 */
using System.Collections.Generic;
using UnityEngine;

public class ColorChanger : MonoBehaviour {
	public Vector3 gravity = new Vector3( 0f, 50f, 0f );
	public Vector3 maxSpeed = new Vector3( 0f, -60f, 0f );
	public float xRange = 9f;
	
	private class Particle{
		public GameObject gameObject;
		public Vector3 velocity;
		public Vector3 rotation;
		public float xColor;
		public float scale;
	}
	
	private List<Particle> children;
	
	private Vector3 screenVector;
	
	private GameObject goldenshield;
	
	private float shieldRotation;
	
	void Awake(){
		Init();
	}
	
	public void Init(){
		// Needs an object named frog that has at least one child, which is spun as the shield.
		goldenshield	= GameObject.Find("frog").transform.GetChild(0).gameObject;
		screenVector 	= Camera.main.ScreenToWorldPoint(new Vector3(Screen.width, Screen.height, 0));
		children 		= new List<Particle>();
		
		for (int childCount = transform.childCount, index = 0; index < childCount; ++index) {
			float x 	= Random.Range(-xRange, xRange);
			float rcolor = Random.Range( 0f, 1f );
			
			// Spin direction follows the sign of the horizontal speed, so particles drifting left
			// turn the other way.
			children.Add(new Particle {
				gameObject = transform.GetChild(index).gameObject,
				velocity   = new Vector3(x, Random.Range(0f, 10f), 0f),
				rotation   = new Vector3(0, 0, Mathf.Sign(x) * 520f),
				scale      = 1.5f,
				xColor     = rcolor
			});
			
			transform.GetChild(index).GetComponent<SpriteRenderer>().color = HSVToRGB( rcolor, 1f, 1f ) ;
			
			transform.GetChild(index).position = new Vector3(
				Random.Range(-screenVector.x, screenVector.x),
				Random.Range(-screenVector.y, screenVector.y),
				transform.position.z
				);
		}
	}
	
	public static Color HSVToRGB( float H, float S, float V ) 
	{
		if ( S == 0f ) 
		{
			return new Color( V, V, V );
		}
		if ( V == 0f ) 
		{
			return Color.black;
		}
		Color rgb = Color.black;
		// The hue is split into six sectors, and the switch is offset by one. H in [0, 1/6) lands
		// in case 1, while cases 0 and 7 catch hues just below 0 or at 1 and above. For H 0.5 with
		// S and V at 1, sector 3 gives case 4 with p 0 and q 1, which is cyan.
		float h6 = H * 6f;
		int sector = Mathf.FloorToInt( h6 );
		float fraction = h6 - sector;
		float p = V * ( 1f - S );
		float q = V * ( 1f - S * fraction );
		float t = V * ( 1f - S * ( 1f - fraction ) );
		switch ( sector + 1 ) 
		{
		case 0:
			rgb.r = V;
			rgb.g = p;
			rgb.b = q;
			break;
		case 1:
			rgb.r = V;
			rgb.g = t;
			rgb.b = p;
			break;
		case 2:
			rgb.r = q;
			rgb.g = V;
			rgb.b = p;
			break;
		case 3:
			rgb.r = p;
			rgb.g = V;
			rgb.b = t;
			break;
		case 4:
			rgb.r = p;
			rgb.g = q;
			rgb.b = V;
			break;
		case 5:
			rgb.r = t;
			rgb.g = p;
			rgb.b = V;
			break;
		case 6:
			rgb.r = V;
			rgb.g = p;
			rgb.b = q;
			break;
		case 7:
			rgb.r = V;
			rgb.g = t;
			rgb.b = p;
			break;
		}
		rgb.r = Mathf.Clamp( rgb.r, 0f, 1f );
		rgb.g = Mathf.Clamp( rgb.g, 0f, 1f );
		rgb.b = Mathf.Clamp( rgb.b, 0f, 1f );
		return rgb;
	}
	
	void Start () {
		shieldRotation = 0f;
	}
	
	void Update () {
		if( LevelSelector.LevelFreeze )
		{
			return;	
		}
		
		if( Time.timeScale <= 0 )
			return;

		shieldRotation += 0.5f;
		
		goldenshield.transform.Rotate(0, 0, Time.deltaTime * 1000f);
		
		foreach (var c in children) {
			float x = c.velocity.x;
			
			// Hue and scale advance by a fixed step per frame, not per second, so their pace
			// follows the frame rate; the hue wraps to 0 once it passes 1.
			c.xColor    += 0.05f;
			c.scale		+= 0.02f;

			if( c.xColor > 1f )
				c.xColor = 0f;

			c.gameObject.GetComponent<SpriteRenderer>().color = HSVToRGB(c.xColor, 1f, 1f);
			
			float y = c.velocity.y;
			if (y > maxSpeed.y) {
				y -= gravity.y * Time.deltaTime;
			}
			
			c.velocity   = new Vector3(x, y, 0f);
			
			c.gameObject.transform.localScale = new Vector3(c.scale, c.scale);
			
			c.gameObject.transform.position += c.velocity * Time.deltaTime;
			c.gameObject.transform.Rotate(c.rotation * Time.deltaTime);
			
			if(c.gameObject.transform.position.y < -7f){
				c.gameObject.transform.position 	= new Vector3(
																  Random.Range(-screenVector.x, screenVector.x),
																  Random.Range(1f, screenVector.y),
																  transform.position.z
																  );
				
				c.velocity 		= new Vector3(Random.Range(-xRange, xRange), Random.Range(0f, 10f), 0f);
				c.scale			= 1f;
				c.gameObject.transform.localScale	= new Vector3( 1f, 1f );
			}
		}
	}
}
