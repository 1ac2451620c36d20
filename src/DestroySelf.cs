/*
 * Remove destroys this object; nothing here calls it directly.
 */
using UnityEngine;

public class DestroySelf : MonoBehaviour {
	
	void Remove(){
		Destroy( gameObject );
	}
}
