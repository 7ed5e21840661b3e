/*
 * Destroys its GameObject 3 seconds after it starts.
 */
using UnityEngine;

public class destroller : MonoBehaviour {
	
	void Start () {
		Destroy(gameObject, 3f);
	}
	void Update () {
		
	}
}
