/*
 * Spawns three scripted disasters, each exactly once, as the controller's countdown passes their
 * times.
 */
using UnityEngine;

public class disasterSpawner : MonoBehaviour
{
    public AudioClip priestSpawn;
    public AudioClip pureNoise;
    public AudioClip babyNoise;
    
    public GameObject holyOne;
    public GameObject pureOne;
    public GameObject baby;

    public Transform holySpawn;
    public Transform pureSpawn;
    public Transform babySpawn;

    public float holyTime;
    public float pureTime;
    public float babyTime;

    bool holyBool = false;
    bool pureBool = false;
    bool babyBool = false;

    public gameController gm;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // The window runs from holyTime - 1 to holyTime. With holyTime 60, it fires on the first
        // frame the countdown is at or below 60 and still at least 59.
        if(gm.currentTime <= holyTime && gm.currentTime >= (holyTime -1) && holyBool == false)
        {
            AudioSource.PlayClipAtPoint(priestSpawn, transform.position);
            Instantiate(holyOne, holySpawn.position, holySpawn.rotation);
            // This latch stops the same disaster from firing again on later frames in the window.
            holyBool = true;
        }
        else if(gm.currentTime <= pureTime && gm.currentTime >= (pureTime -1)&& pureBool == false)
        {
            AudioSource.PlayClipAtPoint(pureNoise, transform.position);
            Instantiate(pureOne, pureSpawn.position, pureSpawn.rotation);
            pureBool = true;
        }
        else if(gm.currentTime <= babyTime && gm.currentTime >= (babyTime -1)&& babyBool == false)
        {
            AudioSource.PlayClipAtPoint(babyNoise, transform.position);
            Instantiate(baby, babySpawn.position, babySpawn.rotation);
            babyBool = true;
        }
    }
}
