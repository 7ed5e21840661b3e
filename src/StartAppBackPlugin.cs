using UnityEngine;
using StartApp;

public class StartAppBackPlugin : MonoBehaviour {

	// Use this for initialization
	void Start ()
	{
		StartAppWrapper.loadAd ();
	}
	
	// Update is called once per frame
	void Update () {
		// Quits only when onBackPressed returns false for this object's name.
		if (Input.GetKeyUp(KeyCode.Escape) && !StartAppWrapper.onBackPressed(gameObject.name))
		{
			exit();
		}
	}

	private void exit()
	{
		Application.Quit();
	}
}
