/*
 * Removes a wave once it has been alive longer than timeDeath seconds.
 */
using UnityEngine;

public class WaveBehaviour : MonoBehaviour {

	private float timeAlive;
	public float timeDeath;


	void Start ()
	{
		
	}
	

	void Update ()
	{
		timeAlive += Time.deltaTime;

		if (timeAlive > timeDeath) 
		{
			Destroy (this.gameObject);
		}
	}
}
