/*
 * Spawns a random villager prefab every spawnInt seconds at a random spawn point. The spawn
 * alternates between the left and right sets, and a coin flip at Start picks the first side.
 */
using UnityEngine;

public class villagerSpawner : MonoBehaviour 
{
	public Transform[] villageSpawnsLeft;
	public Transform[] villageSpawnsRight;
	public GameObject[] villagers;

	float currentTime = 0;
	public float spawnInt;
	float nextSpawn = 0;

	bool spawnLeft = false;

	void Start()
	{
		nextSpawn = spawnInt;
		// The integer overload returns 0 or 1.
		if (Random.Range (0,2) == 1)
		{
			spawnLeft = true;
		}
	}
	// Update is called once per frame
	void Update () 
	{
		currentTime += Time.deltaTime;

		if(currentTime >= nextSpawn)
		{
			// Stepping from the previous deadline keeps spacing fixed: spawnInt 2 spawns at 2, 4,
			// 6 seconds, and at most one villager per frame.
			nextSpawn += spawnInt;
			if (spawnLeft == true)
			{
				Instantiate(villagers[Random.Range(0,villagers.Length)],villageSpawnsLeft[Random.Range (0,villageSpawnsLeft.Length)].position, new Quaternion(0, 0, 0, 0));
			}
			else
			{
				Instantiate(villagers[Random.Range(0,villagers.Length)],villageSpawnsRight[Random.Range (0,villageSpawnsRight.Length)].position, new Quaternion(0, 0, 0, 0));
			}
			spawnLeft = !spawnLeft;
		}

	}
}
