using UnityEngine;

/// <summary>
/// Follows whichever player was chosen by a PlayerOne or PlayerTwo message.
/// </summary>
public class curseScript : MonoBehaviour
{
    public float speed;
    GameObject target;
    public GameObject playerOne;
    public GameObject playerTwo;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Stays put until a target is assigned.
        if(target == null)
            return;
        gameObject.transform.position = Vector3.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if(col.gameObject == target)
        {
            
        }
    }

    void PlayerOne()
    {
        target = playerOne;
    }

    void PlayerTwo()
    {
        target = playerTwo;
    }
}
