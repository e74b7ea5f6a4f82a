/*
 * Drives one bat or moth flying toward the player, with a speed and homing style picked at random,
 * and handles its hits. Start aims at the player transform published by PlayerInstance, picks one
 * of five modes and plays a random clip. Each frame the mode sets the speed from the stored base,
 * and the object moves along its local x axis, which the aim points at the player. Contact with
 * waves and the sonar feeds Manager's special counter, which in turn decides whether a sonar touch
 * kills a bat.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{

    public float _velocity;
    public Transform _target;
    public int _rangeMode;
    public float velRate;

    public SpriteRenderer sprite;

    public TypeSpawn type;

    public Manager ger;

    /// <summary>
    /// lifeTime counts up only in the homing modes; once it reaches lifeLimit the enemy is removed.
    /// </summary>
    public float lifeTime;
    public float lifeLimit;

    public int randomAudio;
    /// <summary>
    /// Start picks an index in 0 to maxRangeClips - 1, so maxRangeClips must not be larger than the
    /// length of clips.
    /// </summary>
    public AudioClip[] clips;
    public AudioSource source;
    public int maxRangeClips;

    void Awake()
    {
        
    }

    void Start()
    {
        ger = Manager.Instance;


        _target = PlayerInstance.InstanceTransform;
        // Random.Range on ints leaves out the maximum, so the mode is 0 to 4: modes 0 and 1 keep
        // aiming at the player, and modes 2 to 4 keep their first heading.
        _rangeMode = Random.Range(0, 5);
        Vector3 diff = _target.transform.position - transform.position;
        // Atan2 gives the angle from this enemy to the target, and turning about the z axis makes
        // local x point at the player, which is the direction the Translate in Update uses.
        float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
        transform.rotation = Quaternion.AngleAxis(rot_z, Vector3.forward);
 
        // velRate keeps the Inspector speed, so the per-frame multiply always starts from the base
        // and never compounds.
        velRate = _velocity;

        randomAudio = Random.Range(0, maxRangeClips);
        source.PlayOneShot(clips[randomAudio]);
    }

    void Update()
    {
        // Modes 0 and 1 re-aim every frame, so they home in on a moving player, at two and three
        // times the base speed.
        if (_rangeMode.Equals(0))
        {
            _velocity = velRate * 2;

            lifeTime += Time.deltaTime;

            Vector3 diff = _target.transform.position - transform.position;
            float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(rot_z, Vector3.forward);


            if (lifeTime >= lifeLimit)
            {
                sprite.color = Color.red;
                // Setting layer 6 is the same change the sonar makes on contact.
                gameObject.layer = 6;
                Destroy(gameObject, 0.1f);
            }
            
        }
        else if (_rangeMode.Equals(1))
        {
                        lifeTime += Time.deltaTime;
            _velocity = velRate * 3;
            Vector3 diff = _target.transform.position - transform.position;
            float rot_z = Mathf.Atan2(diff.y, diff.x) * Mathf.Rad2Deg;
            transform.rotation = Quaternion.AngleAxis(rot_z, Vector3.forward);

            if (lifeTime >= lifeLimit)
            {
                sprite.color = Color.red;
                gameObject.layer = 6;
                Destroy(gameObject, 0.1f);
            }
        }

        else if (_rangeMode.Equals(2))
        {
            _velocity = velRate * 3;

            
        }

        else if (_rangeMode.Equals(3))
        {
            _velocity = velRate * 4;

            
        }

        else if (_rangeMode.Equals(4))
        {
            // For example, a base speed of 2 gives 4, 6, 8 and 7 units per second in modes 0 to 4.
            _velocity = velRate * 3.5f;
        }

        transform.Translate(new Vector3(_velocity * Time.deltaTime, 0, 0));

    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject.CompareTag("Limit"))
        {
            Destroy(gameObject);
        }

        // Hitting the player turns a bat red and a moth yellow, then removes it 0.2 seconds later;
        // PlayerHealthManager applies the damage or healing on its own trigger.
        if (col.gameObject.CompareTag("Player"))
        {
            if (type.Equals(TypeSpawn.bat))
            {
                sprite.color = Color.red;
                gameObject.layer = 6;
            }


            else
            {
                sprite.color = Color.yellow;
            }

            Destroy(gameObject, 0.2f);
            Debug.Log("Destroyed");
        }

        if(type.Equals(TypeSpawn.bat))
        {
            if (col.gameObject.CompareTag("Wave"))
            {
                // A bat hit by a wave adds one special point only while the special is not active,
                // so the counter does not grow once it has filled.
                if (ger.SpecialActive == false)
                {
                    ger.AddSpecialPoints();
                }
                Destroy(gameObject, 0.2f);
                Debug.Log("Destroyed");
            }
        }

        
    }

    void OnDestroy()
    {
        if (type.Equals(TypeSpawn.bat))
        {
            gameObject.layer = 6;
            sprite.color = Color.red;
        }
    }


    void OnTriggerStay2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Sonar"))
        {
            gameObject.layer = 6;

            // While Manager reports the special as active, a bat touching the sonar is removed and
            // the special counter goes back to zero, which turns the special off on Manager's next
            // Update.
            if(ger.SpecialActive == true && type.Equals(TypeSpawn.bat))
            {
                Destroy(gameObject, 0.2f);
                ger.SpecialContReset();
            }
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.CompareTag("Sonar"))
        {
            // Leaving the sonar returns the object to layer 7.
            gameObject.layer = 7;
            Debug.Log("Saiu");
        }
    }

}
