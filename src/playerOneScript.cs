/*
 * Turns player one's stick into movement each frame. Update reads the j1 axes, negates them during
 * a reverse, scales them by speed and eases the velocity toward that target with SmoothDamp. It
 * then passes velocity times deltaTime to the playerTwoControllerScript found in Start. Slow and
 * Reverse start five-second coroutines that change speed or the flip and then restore it.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// Player one's movement: raw joystick axes scaled by speed, eased by SmoothDamp, then passed to
/// the controller as a per-frame displacement.
/// </summary>
public class playerOneScript : MonoBehaviour 
{
	playerTwoControllerScript playerOneController;


	public float speed = 5;
	public float ghostSpeed = 2;
	public float smoothTime = 0.3f;

	Vector3 pOneInput;
	Vector3 pOneVelocity;

	float pOneVelocityXSmoothing;
	float pOneVelocityYSmoothing;

	float defSpeed;

	public float spookyFactor;
	
	bool reverse = false;

	void Start()
	{
		// Speed is captured here so that SlowGhost can put it back.
		defSpeed = speed;
		playerOneController = GetComponent<playerTwoControllerScript> ();
	}

	void Update () 
	{
		pOneInput = new Vector3(Input.GetAxisRaw ("j1Horizontal"),Input.GetAxisRaw ("j1Vertical"), 0);
		if (reverse == true)
		{
			pOneInput *= -1;
		}
		float targetPOneXVelocity = pOneInput.x * speed;
		float targetPOneYVelocity = pOneInput.y * speed;
		pOneSmoothMovement (targetPOneXVelocity, targetPOneYVelocity);

		playerOneController.Move (pOneVelocity * Time.deltaTime);

	}

	void pOneSmoothMovement (float targetXVelocity, float targetYVelocity)
	{
		// From rest toward a target of 5, with smoothTime 0.3 and deltaTime 0.02, the first frame
		// yields a velocity of about 0.04. Motion therefore builds up over several tenths of a
		// second.
		pOneVelocity.x = Mathf.SmoothDamp (pOneVelocity.x, targetXVelocity, ref pOneVelocityXSmoothing, smoothTime);
		pOneVelocity.y = Mathf.SmoothDamp (pOneVelocity.y, targetYVelocity, ref pOneVelocityYSmoothing, smoothTime);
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
