/*
 * Animals wander inside their assigned moveZone box and flee from nearby players. Each frame the
 * animal either flees a player within radius or follows a timer that switches it between walking
 * toward a random point in the zone and standing still. While the animal has a parent transform it
 * shows the panic animation and does not flee. Once Repent is called, by name from disasters, the
 * animal stops wandering and heads toward the named blue or red zone for as long as it exists.
 */
using UnityEngine;

public class animalMove : MonoBehaviour
{
    private bool stopped = false;
    public float stopInterval;
    /// <summary>
    /// Seconds since the last move/rest switch; reset to zero each time it reaches stopInterval.
    /// </summary>
    private float stopTime = 0f;
    public BoxCollider2D moveZone;
    
    private bool moving;
    public float speed;
    public float radius;
    private bool clamped = true;
    private Vector3 moveCorn;
    GameObject[] players;
    public float runVel = 1f;

    private Animator anim;
    bool repenting = false;
    float repNum;
    
    // Start is called before the first frame update
    void Start()
    {
        // Looked up once at start; only indices 0 and 1 are ever read.
        players = GameObject.FindGameObjectsWithTag("Player");
        anim = gameObject.GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        // The spawner assigns moveZone after instantiating; until then the animal does nothing.
        if(moveZone == null) return;
        
        if(repenting == true)
        {
            anim.SetBool("Moving", true);
            anim.SetBool("Panic", false);
            clamped = false;
            // A repNum of 1 heads for the blue zone; any other value heads for the red one.
            if(repNum == 1)
            {
                BoxCollider2D blueZone = GameObject.Find("RepentenceBlue").GetComponent<BoxCollider2D>();
                // A new random point in the zone is drawn every frame, and MoveTowards steps at
                // most speed * deltaTime toward it.
                gameObject.transform.position = Vector3.MoveTowards(transform.position, new Vector3(Random.Range(blueZone.bounds.min.x, blueZone.bounds.max.x), Random.Range(blueZone.bounds.min.y, blueZone.bounds.max.y)), speed * Time.deltaTime);
            }
            else
            {
                BoxCollider2D redZone = GameObject.Find("RepentenceRed").GetComponent<BoxCollider2D>();
                gameObject.transform.position = Vector3.MoveTowards(transform.position, new Vector3(Random.Range(redZone.bounds.min.x, redZone.bounds.max.x), Random.Range(redZone.bounds.min.y, redZone.bounds.max.y)), speed * Time.deltaTime);
            }
        }
        else
        {
            // Player 0 is checked first, so if both players are in range the animal flees only
            // from player 0.
            if(Vector3.Distance(gameObject.transform.position, players[0].transform.position) < radius)
            {
                moving = false;
                MoveAway(0);
            }
            else if(Vector3.Distance(gameObject.transform.position, players[1].transform.position) < radius)
            {
                MoveAway(1);
                moving = false;
            }    
            else
            {
                anim.SetBool("Panic", false);
            } 

            stopTime += Time.deltaTime;
            // With stopInterval 3 the animal walks for 3 seconds, rests for 3, and so on; a new
            // target is drawn at every switch, including the switch into resting.
            if(stopTime >= stopInterval)
            {
                stopTime = 0f;
                moving = !moving;
                int k = Random.Range(1,4);
                moveCorn = new Vector3(Random.Range(moveZone.bounds.min.x, moveZone.bounds.max.x), Random.Range(moveZone.bounds.min.y, moveZone.bounds.max.y));
            }

            if(moving)
            {
                Move();
            } 
            else 
            {
                anim.SetBool("Moving", false);
            }
            // A parented animal is shown panicking whatever the branches above set.
            if(transform.parent != null)
            {
                anim.SetBool("Panic", true);
            }
            
        }
    }

    void Move()
    {
        anim.SetBool("Moving", true);
        anim.SetBool("Panic", false);
        gameObject.transform.position = Vector3.MoveTowards(transform.position, moveCorn, speed * Time.deltaTime);
    }

    void MoveAway(int p)
    { 
        if(transform.parent == null)
        {
            anim.SetBool("Panic", true);
            anim.SetBool("Moving", false);
            // The direction points away from the player and is normalized, so the animal moves
            // runVel units per second; Translate applies it in the object's local space.
            Vector3 target = (transform.position - players[p].transform.position).normalized;
            gameObject.transform.Translate(target * runVel * Time.deltaTime);
            // Keeps the fleeing animal inside its zone box while clamped is still true.
            if(clamped)
                gameObject.transform.position = new Vector3(Mathf.Clamp(transform.position.x, moveZone.bounds.min.x, moveZone.bounds.max.x), Mathf.Clamp(transform.position.y, moveZone.bounds.min.y, moveZone.bounds.max.y));
        } 
    }

    /// <summary>
    /// Repenting has no way back to false, so the change is permanent.
    /// </summary>
    void Repent(float f)
    {
        repenting = true;
        repNum = f;
    }


}
