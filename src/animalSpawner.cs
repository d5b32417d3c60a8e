using UnityEngine;

/// <summary>
/// Spawns a random animal prefab inside this object's box every spawnInt seconds, up to the shared
/// cap.
/// </summary>
public class animalSpawner : MonoBehaviour
{
    public GameObject[] animals;
    
    private float currentTime = 0f;
    private float nextSpawn = 0f;
    public float spawnInt;
    private gameController gameController;

    BoxCollider2D area;
    // Start is called before the first frame update
    void Start()
    {
        nextSpawn = spawnInt;
        area = gameObject.GetComponent<BoxCollider2D>();
        gameController = GameObject.Find("GameController").GetComponent<gameController>();
    }

    // Update is called once per frame
    void Update()
    {
        // Time stops accumulating once it passes nextSpawn, so a blocked spawn fires as soon as
        // room frees up.
        if(currentTime <= nextSpawn)
            currentTime += Time.deltaTime;

        // The check is <, so the count stops at maxAnimals.
        if(currentTime >= nextSpawn && gameController.totalAnimals < gameController.maxAnimals)
        {
            nextSpawn += spawnInt;
            gameController.totalAnimals += 1;
            GameObject animal = Instantiate(animals[Random.Range(0, animals.Length)], new Vector3(Random.Range(area.bounds.min.x, area.bounds.max.x), Random.Range(area.bounds.min.y, area.bounds.max.y), 0), new Quaternion(0,0,0,0));
            animal.GetComponent<animalMove>().moveZone = area;
        }
    }

    
}
