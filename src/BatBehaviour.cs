/*
 * Moves the bat with WASD or the arrow keys and, on Space, fires a burst of waves once a cooldown
 * has run. Update adds frame time to timer, and the burst is allowed only when timer has reached
 * limitTimer. Each burst spawns one wave at each of the four marker objects, plus a scream at the
 * lower marker, then resets timer. For example, with limitTimer 1.5, bursts come at most every 1.5
 * seconds.
 */
using UnityEngine;

public class BatBehaviour : MonoBehaviour {

    public GameObject wavePrefab;
    public GameObject waveDownPrefab;
    public GameObject waveUpPrefab;
    public GameObject batScream;
    public float timer;
    public float limitTimer;
    public bool canShoot;
    private int life = 100;

    public float velocity;
    public GameObject posLeft;
    public GameObject posRight;
    public GameObject posUp;
    public GameObject posDown;

    // Use this for initialization
    void Start () {

    }
	
	// Update is called once per frame
	void Update ()
    {
        timer += Time.deltaTime;

        // canShoot only mirrors timer against limitTimer; the real gate is the timer check below,
        // which sets it the same way.
        if (timer < limitTimer)
        {
            canShoot = false;
        }
        else
        {
            canShoot = true;
        }

        if (timer >= limitTimer)
        {
            canShoot = true;

            if (Input.GetKeyDown(KeyCode.Space) && canShoot)
            {
                // Both side markers use the plain wave prefab, while up and down each have their
                // own prefab; each spawn takes its marker's position and rotation.
                Instantiate(wavePrefab, posLeft.transform.position, posLeft.transform.rotation);
                Instantiate(wavePrefab, posRight.transform.position, posRight.transform.rotation);
                Instantiate(waveUpPrefab, posUp.transform.position, posUp.transform.rotation);
                Instantiate(waveDownPrefab, posDown.transform.position, posDown.transform.rotation);

                Instantiate(batScream, posDown.transform.position, posDown.transform.rotation);
                canShoot = false;
                // Resetting timer starts the cooldown again, so holding Space cannot fire twice in
                // a row.
                timer = 0;
            }
        }

        // Movement is in local space at velocity units per second; pressing two keys on different
        // axes moves diagonally, and opposite keys cancel out.
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            this.transform.Translate(new Vector3(0, velocity * Time.deltaTime, 0));
        }

        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            this.transform.Translate(new Vector3(0, -velocity * Time.deltaTime, 0));
        }

        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            this.transform.Translate(new Vector3(velocity * Time.deltaTime, 0, 0));
        }

        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            this.transform.Translate(new Vector3(-velocity * Time.deltaTime, 0));
        }
    }
}
