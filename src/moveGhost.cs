using UnityEngine;

/// <summary>
/// Chases the chosen player once a Player message arrives.
/// </summary>
public class moveGhost : MonoBehaviour
{
    Transform tar = null;
    public Transform playerOne;
    public Transform playerTwo;
    public float speed;
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(tar != null)
        {
            // Called each frame, the five-second destroy is re-requested while chasing.
            Destroy(gameObject, 5f);
            gameObject.transform.position = Vector3.MoveTowards(transform.position, tar.position, speed * Time.deltaTime);
        }
    }

    /// <summary>
    /// p 1 targets player one; any other value targets player two.
    /// </summary>
    void Player(float p)
    {
        if(p == 1)
        {
            tar = playerOne;
        }
        else
        {
            tar = playerTwo;
        }
    }
}
