/*
 * Reacts to an item handed to this pyre by its integer kind, playing the matching clip and
 * particles. Kinds 1–3 credit this pyre's owner through gameCon, with points equal to the kind.
 * Kind 4 picks one of three curses at random: each spawns a curse prefab that is told the
 * opponent's number, then slows, reverses or teleports that opponent. Kinds 5–7 forward to
 * RunFamine, RunRepentance or RunHaunting on this same object. player1 decides which side counts
 * as owner and which as opponent.
 */
using UnityEngine;

public class pyreScript : MonoBehaviour {

	public AudioClip chickenDeath;
	public AudioClip pigDeath;
	public AudioClip cowDeath;
	public AudioClip holyDeath;
	public AudioClip pureDeath;
	public AudioClip babyDeath;
	public AudioClip humanDeath;
	public AudioClip Ghost;

	public bool player1;

	public float pointIncrease;
	public GameObject gameCon;
	gameController controller;

	public GameObject playerOne;
	public GameObject playerTwo;
	public GameObject curseOne;
	public GameObject curseTwo;
	public GameObject curseThree;

	GameObject runCurse;

	public ParticleSystem animalParti;
	public ParticleSystem humanParti;

	BoxCollider2D tpArea;

	void Start()
	{
		// The teleport curse later uses these bounds; GameObject.Find returns null when no object
		// is named PlayArea, so GetComponent would throw here.
		tpArea = GameObject.Find ("PlayArea").GetComponent<BoxCollider2D> ();
	}

	void Update () 
	{
	}

	/// <summary>
	/// A kind outside 1–7 matches no case and does nothing.
	/// </summary>
	void RecieveObj(int animal)
	{
		switch (animal) 
		{
		case 1:
			AudioSource.PlayClipAtPoint (chickenDeath, transform.position);
			if (player1 == true)
			{
				// SendMessage calls Player1Add by name on gameCon's components, passing the point
				// amount.
				gameCon.SendMessage ("Player1Add", 1);
			}
			else
			{
				gameCon.SendMessage ("Player2Add", 1);
			} 
			animalParti.Play();
			break;

		case 2:
			AudioSource.PlayClipAtPoint (pigDeath, transform.position);
			if (player1 == true)
			{
				gameCon.SendMessage ("Player1Add", 2);
			}
			else
			{
				gameCon.SendMessage ("Player2Add", 2);
			}
			animalParti.Play();
			break;

		case 3:
			AudioSource.PlayClipAtPoint (cowDeath, transform.position);
			if (player1 == true)
			{
				gameCon.SendMessage ("Player1Add", 3);
			}
			else
			{
				gameCon.SendMessage ("Player2Add", 3);
			}
			animalParti.Play();
			break;
			
		case 4:
		{
			AudioSource.PlayClipAtPoint (Ghost, transform.position);
			// The integer overload excludes its maximum, so the result is 1, 2 or 3 and each curse
			// case can be chosen.
			int curseToRun = Random.Range (1,4);
			humanParti.Play ();
			switch (curseToRun)
			{
			case 1:
				{
					runCurse = curseOne;
					if (player1 == true)
					{
						GameObject launchedCurse = Instantiate(runCurse, transform.position, transform.rotation);
						// The curse prefab gets the victim's number, the opposite of this pyre's
						// owner.
						launchedCurse.SendMessage("Player", 2);
						playerTwo.SendMessage ("Slow");
					}
					else
					{
						GameObject launchedCurse = Instantiate(runCurse, transform.position, transform.rotation);
						launchedCurse.SendMessage("Player", 1);
						playerOne.SendMessage ("Slow");
					}
					break;
				}
			case 2:
				{
					runCurse = curseTwo;
					if (player1 == true)
					{
						GameObject launchedCurse = Instantiate(runCurse, transform.position, transform.rotation);
						launchedCurse.SendMessage("Player", 2);
						playerTwo.SendMessage ("Reverse");
					}
					else
					{
						GameObject launchedCurse = Instantiate(runCurse, transform.position, transform.rotation);
						launchedCurse.SendMessage("Player", 1);
						playerOne.SendMessage ("Reverse");
					}
					break;
				}
			case 3:
				{
					runCurse = curseThree;
					if (player1 == true)
					{
						GameObject launchedCurse = Instantiate(runCurse, transform.position, transform.rotation);
						launchedCurse.SendMessage("Player", 2);
						// Picks a random point inside the play area's bounds; the two-argument
						// Vector3 puts z at 0.
						playerTwo.transform.position = new Vector3 (Random.Range (tpArea.bounds.min.x, tpArea.bounds.max.x), Random.Range (tpArea.bounds.min.y, tpArea.bounds.max.y));
					}
					else
					{
						GameObject launchedCurse = Instantiate(runCurse, transform.position, transform.rotation);
						launchedCurse.SendMessage("Player", 1);
						playerOne.transform.position = new Vector3 (Random.Range (tpArea.bounds.min.x, tpArea.bounds.max.x), Random.Range (tpArea.bounds.min.y, tpArea.bounds.max.y));
					}
					break;
				}
			}
			break;
		}
		case 5:
			AudioSource.PlayClipAtPoint (holyDeath, transform.position);
			humanParti.Play();
			if (player1 == true)
			{
				// RunFamine gets the opponent's number, while RunRepentance below gets the owner's
				// own number.
				gameObject.SendMessage ("RunFamine", 2);
			}
			else
			{
				gameObject.SendMessage ("RunFamine", 1);
			}
			break;

		case 6:
			AudioSource.PlayClipAtPoint (pureDeath, transform.position);
			humanParti.Play();
			if (player1 == true)
			{
				gameObject.SendMessage ("RunRepentance", 1);
			}
			else
			{
				gameObject.SendMessage ("RunRepentance", 2);
			}
			break;

		case 7:
			AudioSource.PlayClipAtPoint (babyDeath, transform.position);
			humanParti.Play();
			// Sent with no argument, so it targets neither player explicitly.
			gameObject.SendMessage("RunHaunting");
			break;
		} 
	}
}
