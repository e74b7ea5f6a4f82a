/*
 * Spawns a sonar at the player's position on Space, no more often than every _coolDown seconds.
 */
using UnityEngine;


public class PlayerSonar : MonoBehaviour {

    public GameObject _sonar;
    public float ShotRatio;
    public float _coolDown;
    public bool canShot;
	
	void Start ()
    {
        
	}
	

	void Update ()
    {
		// ShotRatio grows only until it passes _coolDown, then holds there until the next shot
		// sets it back to zero.
		if( ShotRatio <= _coolDown)
        {
            ShotRatio += Time.deltaTime;
            canShot = false;
        }

        if(ShotRatio >= _coolDown)
        {
            canShot = true;
        }

        if (Input.GetKeyDown(KeyCode.Space) && canShot == true)
        {
            Instantiate(_sonar, transform.position, transform.rotation);
            canShot = false;
            ShotRatio = 0;
        }
	


	}
}
