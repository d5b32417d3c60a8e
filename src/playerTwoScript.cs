/*
 * Drives the second player's movement each frame by reading its raw axes, scaling them by speed
 * and easing the velocity toward that target. The eased velocity goes to a sibling
 * playerTwoControllerScript as this frame's displacement. Slow and Reverse arrive by message and
 * start five-second coroutines that swap speed for ghostSpeed or flip the input, then restore it.
 */
using UnityEngine;
using System.Collections;

public class playerTwoScript : MonoBehaviour 
{
	playerTwoControllerScript playerTwoController;


	public float speed = 5;
	public float ghostSpeed = 2;
	public float smoothTime = 0.3f;

	Vector3 pTwoInput;
	Vector3 pTwoVelocity;

	float pTwoVelocityXSmoothing;
	float pTwoVelocityYSmoothing;

	float defSpeed;

	public float spookyFactor;
	
	bool reverse = false;

	void Start()
	{
		// Captured once so SlowGhost can put speed back after its five seconds.
		defSpeed = speed;
		playerTwoController = GetComponent<playerTwoControllerScript> ();
	}

	void Update () 
	{
		pTwoInput = new Vector3(Input.GetAxisRaw ("j2Horizontal"),Input.GetAxisRaw ("j2Vertical"), 0);
		if (reverse == true)
		{
			// Flips both axes, so pushing right, (1,0), moves left, (-1,0).
			pTwoInput *= -1;
		}
		float targetPTwoXVelocity = pTwoInput.x * speed;
		float targetPTwoYVelocity = pTwoInput.y * speed;
		pTwoSmoothMovement (targetPTwoXVelocity, targetPTwoYVelocity);

		// Multiplying units per second by deltaTime gives this frame's displacement.
		playerTwoController.Move (pTwoVelocity * Time.deltaTime);

	}

	void pTwoSmoothMovement (float targetXVelocity, float targetYVelocity)
	{
		pTwoVelocity.x = Mathf.SmoothDamp (pTwoVelocity.x, targetXVelocity, ref pTwoVelocityXSmoothing, smoothTime);
		pTwoVelocity.y = Mathf.SmoothDamp (pTwoVelocity.y, targetYVelocity, ref pTwoVelocityYSmoothing, smoothTime);
	}

	void Slow()
	{
		StartCoroutine (SlowGhost ());
	}

	void Reverse()
	{
		StartCoroutine (ReverseGhost ());
		Debug.Log ("reverse it");
	}

	IEnumerator SlowGhost()
	{

		speed = ghostSpeed;
		yield return new WaitForSeconds (5);
		speed = defSpeed;
	}


	IEnumerator ReverseGhost()
	{
		reverse = true;
		yield return new WaitForSeconds (5);
		reverse = false;
	}
	
}
