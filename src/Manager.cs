/*
 * Counts survival time, keeps the best time in PlayerPrefs and runs the special meter that enemies
 * fill. Instance is set in Awake so EnemyMovement can reach it from its Start. Update turns the
 * meter's Animator on and sets SpecialActive whenever specialCont has reached specialLimit, and
 * EnemyMovement reads that flag when a bat touches the sonar.
 */
using UnityEngine;
using UnityEngine.UI;

public class Manager : MonoBehaviour
{

    public static Manager Instance;

    public float specialCont;
    public int specialLimit;

    public float ScreenTimer;

    public Text TimerTxt;
    public Image Fill;

    public Animator anim;

    public bool SpecialActive;

    void Awake()
    {
        SpecialActive = false;
        Instance = this;
    }

    public void SpecialContReset()
    {
        specialCont = 0;
    }
    void Update()
    {
        if(PlayerHealthManager.Instance.IsAlive)
        {
            ScreenTimer += Time.deltaTime;
        }

        else
        {
            // Once the player is dead, the best time is replaced whenever the current time beats
            // it; GetFloat returns 0 when no score has been saved yet.
            float bestScore = PlayerPrefs.GetFloat("Score");

            if(bestScore <= 0 || bestScore < ScreenTimer)
            {
                PlayerPrefs.SetFloat("Score", ScreenTimer);
            }
        }

        

        // The "#.#" format keeps one decimal, so 12.34 seconds shows as "12.3".
        TimerTxt.text = ScreenTimer.ToString("#.#");
        // The fill scales against a fixed 500, not specialLimit; for example, a specialCont of 250
        // fills half the bar.
        Fill.fillAmount = specialCont / 500;


        if (specialCont >= specialLimit)
        {
            anim.SetTrigger("Active");
            SpecialActive = true;
        }

        else
        {
            anim.SetTrigger("Idle");
            SpecialActive = false;
        }
        
    }

    public void AddSpecialPoints()
    {
        // The increment is allowed while the count equals the limit, so with a limit of 10 the
        // count can reach 11.
        if(specialCont <= specialLimit)
        {
            specialCont++;
        }
    }
}
