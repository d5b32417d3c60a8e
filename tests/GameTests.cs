/*
 * Drives the example's scenes frame by frame through Host and checks each game rule from outside.
 * Run turns seconds into 0.02 s frames, Press and Send act and then run one frame so the effect
 * shows, and the helpers read state by object name. All tests share Host's static object list,
 * Input, Time and Random, so parallel runs are turned off.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test a job, each on the example's scenes with frames of 0.02 s, then the rules they rest on.
/// </summary>
public class GameTests
{
	/// <summary>
	/// xUnit makes a new instance for each test, so this resets statics that survive between tests:
	/// held axes, timeScale and the Random seed.
	/// </summary>
	public GameTests()
	{
		Scenes.Install();
		Time.timeScale = 1;
		foreach (string axis in new[] { "j1Horizontal", "j1Vertical", "j2Horizontal", "j2Vertical" })
			Input.SetAxis(axis, 0);
		UnityEngine.Random.InitState(1);
	}

	static void Run(float seconds)
	{
		// 19.9 s gives 995 frames. Rounding keeps float error from dropping a frame.
		for (int i = (int)Math.Round(seconds / 0.02f); i > 0; i--)
			Host.Frame(0.02f);
	}

	static void Press(string name)
	{
		// Input.Press takes effect at the next frame's NextFrame, so the button is down for
		// exactly that one frame.
		Input.Press(name);
		Run(0.02f);
	}

	static void Send(string target, string message, int value)
	{
		GameObject.Find(target).SendMessage(message, value);
		Run(0.02f);
	}

	static void Round()
	{
		Host.Load(1);
		// Load only builds the objects, and Start first runs inside a frame, so one frame is run
		// before the test looks.
		Run(0.02f);
	}

	static GameObject[] Clones(string name)
	{
		// Prefabs are inactive, so only Instantiate's active "(Clone)" copies match.
		return Host.objects.Where(o => o.activeSelf && o.name == name + "(Clone)").ToArray();
	}

	static GameObject[] Curses()
	{
		return Host.objects.Where(o => o.activeSelf && o.name.StartsWith("Curse ")).ToArray();
	}

	static Vector3 At(string name)
	{
		return GameObject.Find(name).transform.position;
	}

	static gameController Controller
	{
		get { return GameObject.Find("GameController").GetComponent<gameController>(); }
	}

	static bool BlueWins
	{
		get { return GameObject.Find("God").GetComponent<Animator>().GetBool("BlueWin"); }
	}

	static string Centre
	{
		get { return GameObject.Find("Centre").GetComponent<Text>().text; }
	}

	static bool Inside(GameObject o, string box)
	{
		Bounds bounds = GameObject.Find(box).GetComponent<BoxCollider2D>().bounds;
		Vector3 p = o.transform.position;
		return p.x >= bounds.min.x && p.x <= bounds.max.x && p.y >= bounds.min.y && p.y <= bounds.max.y;
	}

	[Fact]
	public void MainMenuShowsInstructionsThenStartsOrShowsCredits()
	{
		Host.Load(0);
		// The first j1Fire only shows the instructions. The second starts the round, and the scene
		// changes at the end of that frame.
		Press("j1Fire");
		Assert.NotNull(GameObject.Find("Instructions"));
		Assert.Equal(0, Host.scene);
		Press("j1Fire");
		Assert.Equal(1, Host.scene);
		Host.Load(0);
		Press("j1Start");
		Assert.Equal(2, Host.scene);
		Host.Load(0);
		Send("Main Menu", "Play", 0);
		Assert.Equal(1, Host.scene);
	}

	[Fact]
	public void CreditsReturnToTheMenuAfterTwentySeconds()
	{
		Host.Load(2);
		// 995 frames leave the credits up. Ten more frames, ending past 20 s, bring back the menu.
		Run(19.9f);
		Assert.Equal(2, Host.scene);
		Run(0.2f);
		Assert.Equal(0, Host.scene);
	}

	[Theory]
	[InlineData(0, "Player 2 Wins!", false, "Fire2")]
	[InlineData(1, "Player 1 Wins!", true, "Cancel")]
	public void RoundEndsWithTheLeaderWinningAndTiesGoingToPlayerTwo(int offering, string winner, bool blueWin, string anyKey)
	{
		Host.Load(1);
		// This is set before the first frame, before any Start has run. The next assert then
		// expects "Time: 2" after one second.
		Controller.startTime = 3;
		Run(1);
		Assert.Equal("Time: 2", GameObject.Find("Timer").GetComponent<Text>().text);
		if (offering > 0)
			Send("BluePyre", "RecieveObj", offering);
		Run(2.1f);
		Assert.NotNull(GameObject.Find("End Camera"));
		Assert.Equal(At("Blue End"), At("Player 1"));
		Assert.Equal(At("Red End"), At("Player 2"));
		// Offering 0 means no offering at all, a tie, and the theory expects Player 2 to win it.
		Assert.StartsWith(winner, Centre);
		Assert.Equal(blueWin, BlueWins);
		Assert.True(GameObject.Find("God").GetComponent<Animator>().GetBool("End"));
		// Either key reloads scene 1. The End Camera is then inactive again, and the fresh
		// controller's timer counts down from its own startTime.
		Press(anyKey);
		Assert.Null(GameObject.Find("End Camera"));
		Assert.Equal(1, Host.scene);
		Run(1);
		Assert.True(Controller.currentTime < Controller.startTime);
	}

	[Fact]
	public void CancelPausesAndResumesTheTimer()
	{
		Round();
		Press("Cancel");
		Assert.Equal("Paused!", Centre);
		float frozen = Controller.currentTime;
		Run(2);
		Assert.Equal(frozen, Controller.currentTime);
		Press("Cancel");
		Run(1);
		Assert.Equal(" ", Centre);
		Assert.True(Controller.currentTime < frozen - 0.9f);
	}

	[Fact]
	public void OfferedAnimalsScoreForThePyresOwnerAndFreeASlot()
	{
		Round();
		Run(2);
		float animals = Controller.totalAnimals;
		// The test expects blue to lead after one 3 against one 2, red to lead after two 2s, and
		// blue again after its 3 and 2. It also expects totalAnimals to fall by one per offering.
		Send("BluePyre", "RecieveObj", 3);
		Assert.True(BlueWins);
		Send("RedPyre", "RecieveObj", 2);
		Assert.True(BlueWins);
		Send("RedPyre", "RecieveObj", 2);
		Assert.False(BlueWins);
		Send("BluePyre", "RecieveObj", 2);
		Assert.True(BlueWins);
		Assert.Equal(animals - 4, Controller.totalAnimals);
	}

	[Fact]
	public void AnOfferingCodeOutsideOneToSevenDoesNothing()
	{
		Round();
		Run(2);
		float animals = Controller.totalAnimals;
		Send("BluePyre", "RecieveObj", 8);
		Assert.Equal(animals, Controller.totalAnimals);
		Assert.False(BlueWins);
		Assert.Empty(Curses());
	}

	[Fact]
	public void AnOfferedPersonCursesTheRivalForFiveSeconds()
	{
		Round();
		UnityEngine.Random.InitState(4);
		GameObject one = GameObject.Find("Player 1");
		playerOneScript script = one.GetComponent<playerOneScript>();
		// The axis is held right for the whole test. While cursed, the player is expected to move
		// left instead, and right again once the five seconds pass.
		Input.SetAxis("j1Horizontal", 1);
		for (int i = 0; i < 3; i++)
			Send("RedPyre", "RecieveObj", 4);
		Assert.Equal(script.ghostSpeed, script.speed);
		Assert.NotEqual(0, one.transform.position.y);
		Assert.True(Inside(one, "PlayArea"));
		GameObject[] curses = Curses();
		Assert.Equal(3, curses.Length);
		float x = one.transform.position.x, distance = Vector3.Distance(curses[0].transform.position, one.transform.position);
		Run(1);
		Assert.True(one.transform.position.x < x);
		Assert.True(Vector3.Distance(curses[0].transform.position, one.transform.position) < distance);
		Run(4.1f);
		Assert.Equal(5, script.speed);
		Assert.All(curses, c => Assert.DoesNotContain(c, Host.objects));
		x = one.transform.position.x;
		Run(1);
		Assert.True(one.transform.position.x > x);
	}

	[Fact]
	public void AHolyOneBringsFamineToTheRivalsSideOnly()
	{
		Round();
		Run(6);
		GameObject[] animals = GameObject.FindGameObjectsWithTag("Animal");
		GameObject[] red = animals.Where(a => Inside(a, "Red Field")).ToArray();
		Assert.NotEmpty(red);
		Assert.True(red.Length < animals.Length);
		float total = Controller.totalAnimals;
		// Code 5 at the blue pyre is expected to take the red field's animals out of the count at
		// once. The objects themselves are destroyed about two seconds later, and blue's animals
		// stay.
		Send("BluePyre", "RecieveObj", 5);
		Assert.Equal(total - red.Length, Controller.totalAnimals);
		Run(1.9f);
		Assert.All(red, a => Assert.Contains(a, Host.objects));
		Run(0.2f);
		Assert.All(animals, a => Assert.Equal(!red.Contains(a), Host.objects.Contains(a)));
	}

	[Fact]
	public void APureOneSendsTheOwnersAnimalsToRepentAndWDoesSoForRed()
	{
		Round();
		Run(6);
		GameObject[] animals = GameObject.FindGameObjectsWithTag("Animal");
		GameObject[] blue = animals.Where(a => Inside(a, "Blue Field")).ToArray();
		// Code 6 at the blue pyre is expected to send blue's own animals into RepentenceBlue
		// within 15 s while red's stay. Pressing W then does the same for red.
		Send("BluePyre", "RecieveObj", 6);
		Run(15);
		Assert.All(blue, a => Assert.True(Inside(a, "RepentenceBlue")));
		Assert.All(animals.Except(blue), a => Assert.True(Inside(a, "Red Field")));
		Press("W");
		Run(15);
		Assert.All(animals.Except(blue), a => Assert.True(Inside(a, "RepentenceRed")));
	}

	[Fact]
	public void ABabyBringsFiveCursesASecondApart()
	{
		Round();
		// With code 7, the first curse is expected within half a second and the fifth by 4.1 s,
		// about one a second.
		Send("BluePyre", "RecieveObj", 7);
		Run(0.5f);
		Assert.Single(Curses());
		Run(3.6f);
		Assert.Equal(5, Curses().Length);
	}

	[Fact]
	public void EachFieldSpawnsAnimalsInsideItsBoxUpToTheCap()
	{
		Round();
		Run(1.9f);
		// The test expects none by 1.9 s and one per field by 2.1 s. After 32 s it expects ten,
		// the cap.
		Assert.Empty(GameObject.FindGameObjectsWithTag("Animal"));
		Run(0.2f);
		GameObject[] animals = GameObject.FindGameObjectsWithTag("Animal");
		Assert.Equal(2, animals.Length);
		Assert.Single(animals, a => Inside(a, "Blue Field"));
		Assert.Single(animals, a => Inside(a, "Red Field"));
		Run(30);
		Assert.Equal(10, GameObject.FindGameObjectsWithTag("Animal").Length);
	}

	[Fact]
	public void AnimalsWanderInTheirFieldFleePlayersAndPanicWhenHeld()
	{
		Round();
		GameObject.Find("Player 1").transform.position = new Vector3(0, 20);
		Run(2);
		GameObject animal = GameObject.FindGameObjectsWithTag("Animal").Single(a => Inside(a, "Blue Field"));
		Animator anim = animal.GetComponent<Animator>();
		Vector3 start = animal.transform.position;
		Run(10);
		Assert.True(Inside(animal, "Blue Field"));
		Assert.NotEqual(start, animal.transform.position);
		Assert.False(anim.GetBool("Panic"));
		// The animal starts half a unit from the player, inside radius 2. After a second it is
		// expected to have fled right, to an x between -1.1 and -1.
		animal.transform.position = new Vector3(-1.5f, 0);
		GameObject.Find("Player 1").transform.position = new Vector3(-2, 0);
		Run(1);
		Assert.True(anim.GetBool("Panic"));
		Assert.InRange(animal.transform.position.x, -1.1f, -1);
		GameObject.Find("Player 1").transform.position = new Vector3(-20, 0);
		// Setting parent keeps localPosition, so the animal's world position shifts by the
		// player's. A held animal is expected to stay in Panic.
		animal.transform.parent = GameObject.Find("Player 1").transform;
		Run(0.02f);
		Assert.True(anim.GetBool("Panic"));
	}

	[Fact]
	public void VillagersArriveEveryEightSecondsOnAlternateSides()
	{
		Round();
		Run(7.9f);
		Assert.Empty(Clones("Villager"));
		Run(0.2f);
		Assert.Single(Clones("Villager"));
		Run(8);
		Assert.Equal(new[] { -10f, 10f }, Clones("Villager").Select(v => v.transform.position.x).OrderBy(x => x));
	}

	[Fact]
	public void VisitorsArriveOnceEachAtTheirTimesWithTheirSounds()
	{
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		Round();
		// The Holy One is expected between 19.5 and 20.5 s, the Pure One by 40.5 s and the Baby by
		// 60.5 s. Each is expected only once.
		Run(19.5f);
		Assert.Empty(Clones("Holy One"));
		Run(1);
		Assert.Single(Clones("Holy One"));
		Run(20);
		Assert.Single(Clones("Pure One"));
		Run(20);
		Assert.Single(Clones("Baby"));
		Console.SetOut(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true });
		Assert.Single(Clones("Holy One"));
		Assert.Single(Clones("Pure One"));
		Assert.Single(Clones("Baby"));
		foreach (string sound in new[] { "priestSpawn", "pureNoise", "babyNoise" })
			Assert.Single(output.ToString().Split('\n'), line => line.StartsWith("sound: " + sound));
	}

	[Fact]
	public void PlayersMoveWithTheirSticksEasedAndSlowOrReverseForFiveSeconds()
	{
		Round();
		Input.SetAxis("j1Horizontal", 1);
		Input.SetAxis("j2Vertical", 1);
		Run(1);
		// Player 1 starts at x -3. One second of eased motion at speed 5 should cover at least 0.5
		// units but fall short of the full 5.
		Assert.InRange(At("Player 1").x, -2.5f, 1.99f);
		Assert.InRange(At("Player 2").y, 0.5f, 4.99f);
		GameObject two = GameObject.Find("Player 2");
		// StartCoroutine runs each routine to its first yield at once, so speed is already 2
		// before any frame runs.
		two.SendMessage("Slow");
		two.SendMessage("Reverse");
		Assert.Equal(2, two.GetComponent<playerTwoScript>().speed);
		float y = At("Player 2").y;
		Run(2);
		Assert.True(At("Player 2").y < y);
		Run(3.1f);
		Assert.Equal(5, two.GetComponent<playerTwoScript>().speed);
		y = At("Player 2").y;
		Run(1);
		Assert.True(At("Player 2").y > y);
	}

	[Fact]
	public void Fire2ShakesTheCameraUntilTheShakeRunsOut()
	{
		Round();
		Vector3 still = At("Main Camera");
		Press("Fire2");
		Assert.NotEqual(still, At("Main Camera"));
		Run(0.2f);
		Assert.Equal(still, At("Main Camera"));
	}
}
