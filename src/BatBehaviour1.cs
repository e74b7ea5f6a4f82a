/*
 * Fires a single wave from the object's own position on Space and shows EyeUI only while a shot is
 * ready. Start sets timer to 3, so the first shot is ready at once when _LimitTimer is 3 or less.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BatBehaviour1 : MonoBehaviour
{

	public GameObject wavePrefab;
	public GameObject waveInnerPrefab;
	public float timer;
    public float _LimitTimer;
    public bool CanShot;

    public GameObject EyeUI;


	void Start ()
	{
        timer = 3;
        EyeUI.SetActive(true);
	}

	void Update ()
	{
		timer += Time.deltaTime;

        // The shot resets timer before the readiness check below, so EyeUI stays hidden on the
        // firing frame and comes back once timer reaches _LimitTimer again.
        if (Input.GetKeyDown(KeyCode.Space) && timer >= _LimitTimer)
        {
            StartCoroutine(CoroutineWave());
            timer = 0;
            CanShot = false;
            EyeUI.SetActive(false);
        }
        
        if (timer >= _LimitTimer)
        {
            CanShot = true;
            EyeUI.SetActive(true);
        }
	}

	IEnumerator CoroutineWave()
	{
		// Yields before spawning, so the wave appears on a later frame than the key press.
		yield return new WaitForSeconds (0);
		Instantiate(wavePrefab, this.transform.position, this.transform.rotation);
		yield return new WaitForSeconds (0.4f);
		yield return new WaitForSeconds (0.5f);
	}

}
