/*
 * Removes its object three seconds after the removal is requested.
 */
using UnityEngine;

public class SelfDestroy : MonoBehaviour {


	void Start () {
		
	}
	

	void Update () {
        Destroy(this.gameObject, 3);
	}
}
