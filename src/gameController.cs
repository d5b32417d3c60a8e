/*
 * Runs the round: a countdown timer, pausing, per-player scores and the end-of-round screen.
 * Scores and the animal count change only through messages named Player1Add, Player2Add and
 * KillAnimal. The spawner reads totalAnimals against maxAnimals to decide whether to spawn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class gameController : MonoBehaviour
{
    public AudioClip priest;
    public AudioClip pure;
    public AudioClip baby;
    public float startTime;
    public float currentTime;
    public Text timerDisplay;
    public Text centreDisplay;
    public Animator god;

    public Camera endCam;
    public Transform blueEnd;
    public Transform redEnd;
    bool paused = false;
    float player1P = 0f;
    float player2P = 0f;
    public float totalAnimals;
    public float maxAnimals;

    // Start is called before the first frame update
    void Start()
    {
        currentTime = startTime;   
        // A pause left on when the last round ended must not carry into this one.
        Time.timeScale = 1;
    }

    // Update is called once per frame
    void Update()
    {
        if(Input.GetButtonDown("Cancel"))
        {
            Pauser();
        }
        if(currentTime > 0)
        {
            // With timeScale at 0, deltaTime is 0, so the timer freezes while paused.
            currentTime -= Time.deltaTime;
            timerDisplay.text = ("Time: " + Mathf.Round(currentTime));
        }
        else
        {
            // This branch runs every frame once time is up, so the players are held at their end
            // positions.
            currentTime = 0;
            endCam.gameObject.SetActive(true);
            GameObject.Find("Player 1").transform.position = blueEnd.position;
            GameObject.Find("Player 2").transform.position = redEnd.position;
            // Only a strictly higher score wins for player 1; a tie, such as 5 to 5, goes to
            // player 2.
            if(player1P > player2P)
            {
                god.SetBool("BlueWin", true);
                god.SetTrigger("End");
                centreDisplay.text = "Player 1 Wins! \n Press Any Key To Play Again";
                if(Input.anyKeyDown)
                    SceneManager.LoadScene(1);
            }
            else 
            {
                centreDisplay.text = "Player 2 Wins! \n Press Any Key To Play Again";
                god.SetBool("BlueWin", false);
                god.SetTrigger("End");
                if(Input.anyKeyDown)
                    SceneManager.LoadScene(1);    
            }
        }

        // Keeps the BlueWin flag following the current leader throughout the round, not only at
        // the end.
        if(player1P > player2P)
        {
            god.SetBool("BlueWin", true);
        }
        else 
        {
            god.SetBool("BlueWin", false); 
        }


        
        
    }

    void Pauser ()
    {
        
        if(paused == false)
        {
            // Scaling time to 0 stops deltaTime-driven movement and timers in the other scripts
            // too.
            Time.timeScale = 0;
            paused = true;
            centreDisplay.text = "Paused!";
        }
        else
        {
            Time.timeScale = 1;
            paused = false;
            centreDisplay.text = " ";
        }
    }

    void Player1Add(float p)
    {
        player1P += p;
        // A scored animal also frees a slot under maxAnimals for the spawner.
        totalAnimals -= 1;
    }

    void Player2Add(float p)
    {
        player2P += p;
        totalAnimals -= 1;
    }

    void KillAnimal()
    {
        totalAnimals -= 1;
    }

}
