using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class PlayerTests
{
	[Fact]
	public void PlayerTwoMovesWithItsStickEasedAndReversed()
	{
		Host.scenes = new System.Action[] { () => { } };
		Host.Load(0);
		GameObject player = new GameObject("Player 2");
		player.AddComponent<playerTwoControllerScript>();
		player.AddComponent<playerTwoScript>();
		Input.SetAxis("j2Horizontal", 1);
		for (int i = 0; i < 50; i++)
			Host.Frame(0.02f);
		float x = player.transform.position.x;
		Assert.InRange(x, 0.5f, 4.99f);
		player.SendMessage("Reverse");
		for (int i = 0; i < 100; i++)
			Host.Frame(0.02f);
		Input.SetAxis("j2Horizontal", 0);
		Assert.True(player.transform.position.x < x);
	}
}
