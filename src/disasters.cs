/*
 * Carries out famine and repentance on the animals in one team's zone, and runs a haunting as five
 * timed messages. RunFamine and RunRepentance take 1 for the blue zone and 2 for the red zone; any
 * other value does nothing. Animals are fetched by the Animal tag at the moment of each call. They
 * count as in a zone when their x coordinate lies within its bounds, whatever their y.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class disasters : MonoBehaviour
{
    public BoxCollider2D blueZone;
    public BoxCollider2D redZone;
    public gameController gm;
    public ParticleSystem famineParticles;
    public ParticleSystem repentParticles;
    GameObject[] animals;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetKeyDown(KeyCode.W))
        {
            // Pressing W runs repentance on the red zone through the same message path as other
            // callers.
            gameObject.SendMessage("RunRepentance", 2);
        }
        

        
    }

    void RunFamine(float p)
    {
        if(p == 1)
        {
            
            animals = GameObject.FindGameObjectsWithTag("Animal");
            foreach(GameObject j in animals)
            {
                if(j.transform.position.x >= blueZone.bounds.min.x && j.transform.position.x <= blueZone.bounds.max.x)
                {
                    // Each killed animal lowers the controller's totalAnimals right away, so the
                    // spawner can refill before the object is gone.
                    gm.SendMessage("KillAnimal");
                    // Untagged, it is not found and counted again by a second famine in those two seconds.
                    Destroy(j, 2f);
                    j.tag = "Untagged";
                }
            }  

            // Particles play even when no animal was in the zone.
            famineParticles.Play();

        }
        else if(p == 2)
        {
            animals = GameObject.FindGameObjectsWithTag("Animal");
            foreach(GameObject j in animals)
            {
                if(j.transform.position.x >= redZone.bounds.min.x && j.transform.position.x <= redZone.bounds.max.x)
                {
                    gm.SendMessage("KillAnimal");
                    Destroy(j, 2f);
                    j.tag = "Untagged";
                }
            }  
            famineParticles.Play();
        } 
        
    }

    void RunRepentance(float p)
    {
        if(p == 1)
        {
            animals = GameObject.FindGameObjectsWithTag("Animal");
            foreach(GameObject j in animals)
            {
                if(j.transform.position.x >= blueZone.bounds.min.x && j.transform.position.x <= blueZone.bounds.max.x)
                {
                    // The animal's Repent switches it into its permanent walk toward this zone.
                    j.SendMessage("Repent", 1);
                }
            }
            repentParticles.Play();  
        }
        else if(p == 2)
        {
            animals = GameObject.FindGameObjectsWithTag("Animal");
            foreach(GameObject j in animals)
            {
                if(j.transform.position.x >= redZone.bounds.min.x && j.transform.position.x <= redZone.bounds.max.x)
                {
                    j.SendMessage("Repent", 2);
                }
            }  
            repentParticles.Play();
        } 
    
    }

    void RunHaunting()
    {
        StartCoroutine(Haunt());
    }

    /// <summary>
    /// Sends RecieveObj with 4 five times, one second apart, to components on this same object; the
    /// whole run takes four seconds.
    /// </summary>
    IEnumerator Haunt()
    {
        gameObject.SendMessage("RecieveObj", 4);
        yield return new WaitForSeconds(1);
        gameObject.SendMessage("RecieveObj", 4);
        yield return new WaitForSeconds(1);
        gameObject.SendMessage("RecieveObj", 4);
        yield return new WaitForSeconds(1);
        gameObject.SendMessage("RecieveObj", 4);
        yield return new WaitForSeconds(1);
        gameObject.SendMessage("RecieveObj", 4);
        
    }

}
