using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds player health between 0 and 100, drives the health bar and the game-over screen.
/// </summary>
public class PlayerHealthManager : MonoBehaviour
{

    [SerializeField]
    private int initLife;
    [SerializeField]
    public int currentLife;
    public Slider slider;

    public int rand;

    public static PlayerHealthManager Instance;

    public Animator animGameOver;

    public Text finalScore;

    public bool IsAlive;

    void Start()
    {
        // The serialized initLife is always replaced by 100.
        initLife = 100;
        slider.value = initLife;
        currentLife = initLife;
        animGameOver.SetTrigger("Idle");
        IsAlive = true;
    }

    void Awake()
    {
        Instance = this;
    }

    // Update is called once per frame
    void Update()
    {
        slider.value = currentLife; //Controle da Barra de vida do Jogador, passando o valor atual de vida para a barra.

        //Tela de gameover
        if (currentLife < initLife && currentLife <= 0)
        {
            IsAlive = false;
            animGameOver.SetTrigger("Active");
            finalScore.text = "Final Score: " + Manager.Instance.ScreenTimer.ToString("#.#");
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        //Verifica se o que colidiu com o Jogador foi uma mariposa.
        if (col.gameObject.CompareTag("Moth") && currentLife < initLife && currentLife > 0)
        {
            rand = Random.Range(1, 3);
            currentLife = Mathf.Min(currentLife + rand, initLife);
        }

        //Verifica se o que colidiu com o Jogador foi um morcego.
        if (col.gameObject.CompareTag("Bat") && currentLife >=0)
        {
            rand = Random.Range(1, 5);
            currentLife = Mathf.Max(currentLife - rand, 0);
        }
    }
}
