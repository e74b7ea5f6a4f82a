/*
 * Spawns enemies from this object on a fixed-step timer while the player still has health left.
 * Each spawn picks the first prefab about four times in five and the second otherwise, then rolls
 * a new random interval.
 */
using UnityEngine;

public class SpawnEnemyScript : MonoBehaviour
{
    public float _timeToSpawn;
    public GameObject[] _prefab;

    [SerializeField]
    private float timer;
    public float _rateTime;

    [SerializeField]
    private int i;
    public int _randomAvarege;

    public PlayerHealthManager PlayerHealth;

    // Use this for initialization
    void Start ()
    {
        PlayerHealth = PlayerHealthManager.Instance;
    }

    private void FixedUpdate()
    {

        // In FixedUpdate, deltaTime is the fixed step, and _rateTime is added on every step, so
        // the timer runs faster than real time: for example, a step of 0.02 with _rateTime 0.98
        // adds 1 per step, so an interval of 50 passes in one second.
        timer += Time.deltaTime + _rateTime;

        if (timer >= _timeToSpawn && PlayerHealth.currentLife > 0)
        {
            // The roll is 0 to 100, and 81 of those 101 values choose prefab 0.
            _randomAvarege = Random.Range(0, 101);

            if (_randomAvarege <= 80)
            {
                i = 0;
                // The next interval is a whole number from 25 to 89, since the int overload leaves
                // out the maximum.
                _timeToSpawn = Random.Range(25, 90);
            }

            else
            {
                i = 1;
                _timeToSpawn = Random.Range(25, 90);
            }

            Instantiate(_prefab[i], this.gameObject.transform.position, this.gameObject.transform.rotation);
            timer = 0;
        }
    }
}
