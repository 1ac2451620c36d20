/*
 * Remove destroys the parent of this object; nothing here calls it.
 */
using UnityEngine;

public class DestroyParent : MonoBehaviour {

	void Remove(){
		Destroy( transform.parent.gameObject );
	}
}
