/*
 * Keeps one EnemyBehaviour enemy alive at a time, placing it at one of two points chosen at
 * random.
 */
using UnityEngine;

public class SpawnEnemy : MonoBehaviour {

	public Vector3 spawn1;
	public Vector3 spawn2;
	
	public GameObject enemy;
	
	public float timeSpawn = 3;
	public float currentTime;
	public int count;
	
	

	void Start ()
	{
		
	}
	

	void Update ()
	{
		if (count == 0) 
		{
			GameObject spawned;
			int spawnPoint = Random.Range (0, 2);

			if (spawnPoint == 0) {
				spawned = Instantiate (enemy, spawn1, Quaternion.identity);
				// The left point sends the enemy right with side 1, and the right point sends it
				// left with side -1.
				spawned.GetComponent<EnemyBehaviour> ().side = 1;
			} 
			else {
				spawned = Instantiate (enemy, spawn2, Quaternion.identity);
				spawned.GetComponent<EnemyBehaviour> ().side = -1;
			}

			currentTime = 0;
			// Raising count stops any new spawn until EnemyBehaviour lowers it again when the
			// enemy is removed.
			count = count + 1;


		}
	
	}
}
