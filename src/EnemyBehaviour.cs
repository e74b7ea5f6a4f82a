/*
 * Slides a spawned enemy sideways and removes it on contact with the player or a wave. SpawnEnemy
 * sets side to 1 or -1, and each removal lowers that spawner's count so it can place the next
 * enemy.
 */
using UnityEngine;

public class EnemyBehaviour : MonoBehaviour {

	public int type;
	public int side;
	public GameObject spawnController;
	public Transform _target;
	public int _rangeMode;
	public float velRate;
	public SpriteRenderer sprite;
	

	void Start () {
		spawnController = GameObject.Find("EnemyController");
	}
	

	void Update ()
	{
		if (type == 1)
		{
			// With side 1 or -1, a type 1 enemy moves 3.5 units per second right or left.
			transform.Translate(new Vector3(side, 0, 0) * Time.deltaTime * 3.5f);
		}

		else
		{

		}
	}

	void OnCollisionEnter2D(Collision2D coll)
	{
		if (coll.gameObject.tag == "Player") 
		{
			DestroyEnemy ();
		}

		if (coll.gameObject.tag == "Wave") 
		{
			DestroyEnemy ();
		}
	}

	void DestroyEnemy()
	{
		Destroy (this.gameObject);
		// The spawner keeps one enemy alive at a time by watching count, so this decrement is what
		// lets it spawn again.
		spawnController.gameObject.GetComponent<SpawnEnemy> ().count -= 1;
	}


}
