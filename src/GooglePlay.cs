using UnityEngine;

public class GooglePlay : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Clears the freeze flag before achievements initialize and sign in.
		LevelSelector.LevelFreeze = false;
		Achievements.Initialization();
		Achievements.SignIn();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
