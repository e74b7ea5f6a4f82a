/*
 * Handles the main menu buttons: it loads the game scene, quits, and shows or hides the credits
 * and score panels by setting "Active" or "Idle" triggers on their Animators.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuController : MonoBehaviour
{
    public Animator animCredits;
    public Animator animScore;

    void Start()
    {

    }


    void Update()
    {
        
    }

    public void LoadGame ()
    {
        SceneManager.LoadScene("MainGame");
    }


    public void ExitGame ()
    {
        Application.Quit();
    }

    public void CreditsOn ()
    {
        // Panels are shown and hidden only by Animator triggers, so the credits and score
        // controllers need states named to match "Active" and "Idle".
        animCredits.SetTrigger("Active");
    }

    public void CreditsOff ()
    {
        animCredits.SetTrigger("Idle");
    }

    public void ScoreOn()
    {
        animScore.SetTrigger("Active");
    }

    public void ScoreOff()
    {
        animScore.SetTrigger("Idle");
    }


}
