/*
 * Shows the best survival time saved by Manager. When nothing above zero is stored, it writes 1 as
 * a starting value and displays that.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScoreManager : MonoBehaviour
{
    public float MaxScore;  //salvar valor só para consulta

    public Text txtScore;
    public float temp;

    void Start ()
    {

        temp = PlayerPrefs.GetFloat("Score");

        // GetFloat returns 0 for a missing key, so a first run goes through this branch.
        if(temp <= 0)
        {
            PlayerPrefs.SetFloat("Score", 1);
            MaxScore = PlayerPrefs.GetFloat("Score");
        }
        else
        {
            MaxScore = PlayerPrefs.GetFloat("Score");
        }

        txtScore.text = MaxScore.ToString("#.#");
    }

   
    void Update()
    {
        
    }
}
