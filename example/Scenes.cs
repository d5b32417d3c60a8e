/*
 * Builds each of the game's three scenes in code. Install hands Host one builder per build index,
 * and Host.Load calls that builder after clearing every object. Each builder makes named objects
 * through Make, adds components through Add and wires their public fields, so that later lookups
 * by name, tag or component find them. Templates made by Prefab stay in the object list, but they
 * are inactive, so frames and Find skip them and only Instantiate's active clones take part. Host
 * starts and updates objects in the order they are made.
 */
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The game's three scenes, built in code as the editor's scenes would hold them, by build index:
/// 0 the main menu, 1 the round, 2 the credits.
/// </summary>
public static class Scenes
{
	public static void Install()
	{
		// The array's positions are the build indices that Host.Load and SceneManager.LoadScene
		// take: 0 for the menu, 1 for the round and 2 for the credits.
		Host.scenes = new Action[] { Menu, Round, Credits };
	}

	static void Menu()
	{
		GameObject instructions = Make("Instructions", 0, 0);
		Add<mainMenu>(Make("Main Menu", 0, 0)).instructions = Add<Image>(instructions);
		// The object is deactivated after its Image is added, so the instructions start hidden and
		// GameObject.Find cannot see them until something activates the object again.
		instructions.SetActive(false);
	}

	static void Credits()
	{
		Add<credits>(Make("Credits", 0, 0));
	}

	static void Round()
	{
		// The controller and both spawners share this object, and it is the round's first. Each
		// frame, its components therefore start and update ahead of every other object's.
		GameObject gameCon = Make("GameController", 0, 0);
		gameController gm = Add<gameController>(gameCon);
		disasterSpawner visitors = Add<disasterSpawner>(gameCon);
		villagerSpawner villagers = Add<villagerSpawner>(gameCon);
		// Boxes are centred on their position. PlayArea spans x -10 to 10 and y -5 to 5. Blue
		// Field spans x -9 to -1, Red Field spans x 1 to 9, and both span y -4 to 4.
		Box("PlayArea", 0, 0, 20, 10);
		BoxCollider2D blueField = Box("Blue Field", -5, 0, 8, 8), redField = Box("Red Field", 5, 0, 8, 8);
		Add<repentance>(Box("RepentenceBlue", -9.5f, 4, 1, 2).gameObject);
		Add<repentance>(Box("RepentenceRed", 9.5f, 4, 1, 2).gameObject);
		GameObject playerOne = Make("Player 1", -3, 0, "Player"), playerTwo = Make("Player 2", 3, 0, "Player");
		// Both players move through playerTwoControllerScript. The player script picks up that
		// component with GetComponent in its Start.
		Add<playerTwoControllerScript>(playerOne);
		Add<playerOneScript>(playerOne);
		Add<playerTwoControllerScript>(playerTwo);
		Add<playerTwoScript>(playerTwo);
		GameObject endCam = Make("End Camera", 0, 0);
		Add<Camera>(endCam);
		endCam.SetActive(false);
		cameraShakeScript shake = Add<cameraShakeScript>(Make("Main Camera", 0, 0));
		shake.mainCamera = Add<Camera>(shake.gameObject);
		shake.transform.position = new Vector3(0, 0, -10);

		// The tests expect the Holy One about 20 s into the round, the Pure One by 40 s and the
		// Baby by 60 s. These are startTime 90 minus holyTime, pureTime and babyTime.
		gm.startTime = 90;
		gm.maxAnimals = 10;
		gm.timerDisplay = Add<Text>(Make("Timer", 0, 4.5f));
		gm.centreDisplay = Add<Text>(Make("Centre", 0, 0));
		gm.god = Add<Animator>(Make("God", 0, 4));
		gm.endCam = endCam.GetComponent<Camera>();
		gm.blueEnd = Make("Blue End", -2, 0).transform;
		gm.redEnd = Make("Red End", 2, 0).transform;

		Transform gate = Make("Gate", 0, -5).transform;
		visitors.gm = gm;
		visitors.holyOne = Human("Holy One");
		visitors.pureOne = Human("Pure One");
		visitors.baby = Human("Baby");
		visitors.holySpawn = visitors.pureSpawn = visitors.babySpawn = gate;
		visitors.holyTime = 70;
		visitors.pureTime = 50;
		visitors.babyTime = 30;
		villagers.villagers = new[] { Human("Villager") };
		villagers.villageSpawnsLeft = new[] { Make("Left Gate", -10, 0).transform };
		villagers.villageSpawnsRight = new[] { Make("Right Gate", 10, 0).transform };
		villagers.spawnInt = 8;

		// Both fields' spawners share one set of animal prefabs. The tests expect one animal per
		// field every spawnInt 2 s, up to maxAnimals 10 in all.
		GameObject[] animals = { Animal("Chicken"), Animal("Pig"), Animal("Cow") };
		foreach (BoxCollider2D field in new[] { blueField, redField })
		{
			animalSpawner spawner = Add<animalSpawner>(field.gameObject);
			spawner.animals = animals;
			spawner.spawnInt = 2;
		}

		GameObject[] curses = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			moveGhost ghost = Add<moveGhost>(Prefab("Curse " + (i + 1)));
			ghost.playerOne = playerOne.transform;
			ghost.playerTwo = playerTwo.transform;
			ghost.speed = 2;
			curses[i] = ghost.gameObject;
		}
		foreach (bool player1 in new[] { true, false })
		{
			pyreScript pyre = Add<pyreScript>(Make(player1 ? "BluePyre" : "RedPyre", player1 ? -9 : 9, -4));
			disasters effects = Add<disasters>(pyre.gameObject);
			pyre.player1 = player1;
			pyre.gameCon = gameCon;
			pyre.playerOne = playerOne;
			pyre.playerTwo = playerTwo;
			pyre.curseOne = curses[0];
			pyre.curseTwo = curses[1];
			pyre.curseThree = curses[2];
			// Each pyre gets two separate ParticleSystem components. GetComponent would return
			// only the first, so the pyre's fields and the disasters component's fields are
			// pointed at the same two instances directly.
			pyre.animalParti = effects.famineParticles = Add<ParticleSystem>(pyre.gameObject);
			pyre.humanParti = effects.repentParticles = Add<ParticleSystem>(pyre.gameObject);
			effects.blueZone = blueField;
			effects.redZone = redField;
			effects.gm = gm;
		}
	}

	static GameObject Animal(string name)
	{
		animalMove animal = Add<animalMove>(Prefab(name, "Animal"));
		Add<Animator>(animal.gameObject);
		animal.stopInterval = 1.5f;
		animal.speed = 1;
		animal.radius = 2;
		animal.runVel = 2;
		return animal.gameObject;
	}

	static GameObject Human(string name)
	{
		return Add<humanMove>(Prefab(name)).gameObject;
	}

	/// <summary>
	/// A prefab is an inactive object that Instantiate copies.
	/// </summary>
	static GameObject Prefab(string name, string tag = "Untagged")
	{
		GameObject prefab = Make(name, 0, 0, tag);
		prefab.SetActive(false);
		return prefab;
	}

	static BoxCollider2D Box(string name, float x, float y, float width, float height)
	{
		BoxCollider2D box = Add<BoxCollider2D>(Make(name, x, y));
		box.size = new Vector2(width, height);
		return box;
	}

	static GameObject Make(string name, float x, float y, string tag = "Untagged")
	{
		GameObject o = new GameObject(name) { tag = tag };
		o.transform.position = new Vector3(x, y);
		return o;
	}

	/// <summary>
	/// Adds the component with each of its AudioClip fields set to a clip named after the field.
	/// </summary>
	static T Add<T>(GameObject o) where T : Component, new()
	{
		T component = o.AddComponent<T>();
		// GetFields without flags returns only public fields, so non-public AudioClip fields stay
		// null. The clip's name is what PlayClipAtPoint prints, which is why the tests can look
		// for a line such as "sound: priestSpawn".
		foreach (FieldInfo field in typeof(T).GetFields())
		{
			if (field.FieldType == typeof(AudioClip))
				field.SetValue(component, new AudioClip(field.Name));
		}
		return component;
	}
}
