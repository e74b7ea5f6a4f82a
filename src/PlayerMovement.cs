/*
 * Moves the player in local space at _velocity units per second, one axis per key pair; WASD and
 * the arrow keys act the same.
 */
using UnityEngine;

public class PlayerMovement : MonoBehaviour {

    public float _velocity;

    void Update()
    {
        Movement();
    }

    void Movement()
    {
        if (Input.GetKey(KeyCode.W) || Input.GetKey(KeyCode.UpArrow))
        {
            transform.Translate(new Vector3(0, _velocity * Time.deltaTime, 0));
        }

        if (Input.GetKey(KeyCode.S) || Input.GetKey(KeyCode.DownArrow))
        {
            transform.Translate(new Vector3(0, -_velocity * Time.deltaTime, 0));
        }

        if (Input.GetKey(KeyCode.D) || Input.GetKey(KeyCode.RightArrow))
        {
            transform.Translate(new Vector3(_velocity * Time.deltaTime, 0, 0));
        }

        // For example, a _velocity of 5 with A held moves the player 0.1 units left during a
        // 0.02-second frame.
        if (Input.GetKey(KeyCode.A) || Input.GetKey(KeyCode.LeftArrow))
        {
            transform.Translate(new Vector3(-_velocity * Time.deltaTime, 0));
        }
    }
}
