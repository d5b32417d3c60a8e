using UnityEngine;

/// <summary>
/// Moves its object by the per-frame displacement that a player script hands it.
/// </summary>
public class playerTwoControllerScript : MonoBehaviour
{
	public void Move(Vector3 displacement)
	{
		transform.Translate(displacement);
	}
}
