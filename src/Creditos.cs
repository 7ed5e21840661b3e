/*
 * Moves this object up by vel units per second each frame, as a credits scroll.
 */
using UnityEngine;

public class Creditos : MonoBehaviour {
	public float vel;

	void Awake () {
		
	}
	void OnEnable () {
		
	}	
	void Update () 
	{
        transform.Translate(Vector2.up* Time.deltaTime * vel);
    }
}
