/*
 * Reloads the game scene when R is pressed; BackMenu returns to the menu scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Reloader : MonoBehaviour {


	void Start () {
		
	}
	

	void Update ()
    {
		if(Input.GetKeyDown(KeyCode.R))
        {
            SceneManager.LoadScene("MainGame");
        }
	}

    public void BackMenu()
    {
        SceneManager.LoadScene("MenuScene");
    }
}
