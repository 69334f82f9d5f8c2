/*
 * Builds every scene the stub engine can load, in the order that gives each scene its index, and
 * fills each one with the objects and wired fields that the game's scripts read. Register must run
 * before Engine.Load, which looks scenes up by name. Each build lambda runs after Load has cleared
 * the world, so every object it creates joins that fresh scene. Make, Solid and Crate build on one
 * another: a plain placed object, then a tagged box collider, then a collider with a kinematic
 * Rigidbody.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Registers the build's scenes in order, "Splash" first, and builds each one's objects as its scene
/// file would: just what its scripts use.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Application.LoadLevel(int) follows this order: Splash is 0, MainMenu 1 and Level Selection
	/// 2. LevelN is N + 2, so Level1 is 3 and Level20 is 22. GameOver is 23 and SelectVehicle is
	/// 24.
	/// </summary>
	public static void Register()
	{
		Engine.Register("Splash", () => new GameObject("splash").AddComponent<splash>());
		// This is a lambda because Manager returns a value, so it cannot be used as an Action
		// method group.
		Engine.Register("MainMenu", () => Manager());
		Engine.Register("Level Selection", LevelPicker);
		for (int n = 1; n <= 20; n++)
		{
			Engine.Register("Level" + n, Level);
		}
		Engine.Register("GameOver", GameOver);
		// This builds nothing, so the scene loads empty.
		Engine.Register("SelectVehicle", () => { });
	}

	/// <summary>
	/// The parent is set before the position, so x, y and z are local to the parent. A hidden
	/// object also hides its children through activeInHierarchy.
	/// </summary>
	static GameObject Make(string name, Transform parent = null, bool active = true, float x = 0, float y = 0, float z = 0)
	{
		GameObject o = new GameObject(name);
		o.transform.SetParent(parent);
		o.transform.localPosition = new Vector3(x, y, z);
		o.SetActive(active);
		return o;
	}

	/// <summary>
	/// The collider is a unit box on the object's position. Two solids touch once their centres are
	/// less than 1 apart on all three axes.
	/// </summary>
	static GameObject Solid(string name, string tag, float x, float y, float z, Transform parent = null)
	{
		GameObject o = Make(name, parent, true, x, y, z);
		o.tag = tag;
		o.AddComponent<Collider>();
		return o;
	}

	static void Crate(string name, string tag, float x, float z)
	{
		GameObject o = Solid(name, tag, x, 0, z);
		// Crates start kinematic; the crate test expects this to turn false once the horse hits
		// one.
		o.AddComponent<Rigidbody>().isKinematic = true;
	}

	// The Level_Manager object: its panels and loading start hidden.
	static Level_Manager Manager()
	{
		Level_Manager manager = Make("Level_Manager").AddComponent<Level_Manager>();
		manager.exit_dialoude = Make("exit_dialoude", null, false);
		manager.ads = Make("ads", null, false);
		manager.loading = Make("loading", null, false);
		manager.pause_panel = Make("pause_panel", null, false);
		return manager;
	}

	// Twenty levels side by side on the strip, each with its lock as child 0, in front of the camera.
	static void LevelPicker()
	{
		// The camera sits at z = -10 and its rays run along +z. A click at screen (3i, 0) hits
		// level i + 1. The ok button under the hidden dialog cannot be hit until the dialog shows,
		// because raycasts skip objects that are not live.
		Make("Main Camera", null, true, 0, 0, -10).AddComponent<Camera>();
		LevelSelection picker = Make("LevelSelection").AddComponent<LevelSelection>();
		picker.levels = Make("levels").transform;
		picker.Levels = new GameObject[20];
		for (int i = 0; i < 20; i++)
		{
			picker.Levels[i] = Solid("Level" + (i + 1), "Untagged", 3 * i, 0, 0, picker.levels);
			Make("lock", picker.Levels[i].transform);
		}
		picker.backButton = Solid("back", "Untagged", -5, -5, 0);
		picker.nextButton = Solid("next", "Untagged", 5, -5, 0);
		picker.lockDialog = Make("lockDialog", null, false);
		picker.lockDialogOkButton = Solid("ok", "Untagged", 0, 5, -1, picker.lockDialog.transform);
		picker.loading = Make("loading", null, false);
	}

	// The horse faces +z with five crates ahead; the Blast car, the wall and the fankari stand aside,
	// and the enemy car drives its three waypoints off to the right.
	static void Level()
	{
		// Manager is called only for the objects it makes: each level carries the same
		// Level_Manager and hidden panels.
		Manager();
		GameObject canvas = Make("canvas");
		for (int i = 0; i < 11; i++)
		{
			// hud0 to hud9 start shown and hud10 starts hidden. hud0 is canvas child 0, so it
			// carries the score Text below.
			Make("hud" + i, canvas.transform, i != 10);
		}
		GameObject horse = Solid("horse", "Player", 0, 0, 0);
		horse.AddComponent<Animation>();
		horse.AddComponent<AudioSource>();
		for (int i = 0; i < 6; i++)
		{
			// horse0 to horse4 start shown; horse5 starts hidden.
			Make("horse" + i, horse.transform, i != 5);
		}
		Horse_Trigger_Collider rider = horse.AddComponent<Horse_Trigger_Collider>();
		rider.exp = Make("explosion", null, false);
		rider.box = Make("box", null, false);
		rider.metal = Make("metal", null, false);
		rider.controls = Make("controls");
		rider.controls.AddComponent<AudioSource>().enabled = false;
		rider.canvas = canvas;
		rider.score_text = canvas.transform.GetChild(0).gameObject.AddComponent<Text>();
		rider.mission_points = 50;
		rider.car_score = 20;
		rider.wood_score = 10;
		rider.blast = new AudioClip { name = "blast" };
		rider.wood = new AudioClip { name = "wood" };
		rider.wall = new AudioClip { name = "wall" };
		rider.ehh = new AudioClip { name = "ehh" };
		rider.vol = 1;
		Controls controls = rider.controls.AddComponent<Controls>();
		controls.horse = horse;
		controls.speed = 10;
		controls.back_speed = 5;
		controls.rotate_angle = 90;
		controls.rotation_speed = 5;
		// The Text and the time_time script sit on the same object.
		Make("timer").AddComponent<Text>().gameObject.AddComponent<time_time>().total_time = 30;
		for (int i = 0; i < 5; i++)
		{
			// Crates stand at x = 0 and z = 5, 8, 11, 14 and 17. They are 3 apart, so the horse
			// overlaps only one at a time.
			Crate("crate", "Destroy", 0, 5 + 3 * i);
		}
		Crate("car", "Blast", -6, 10);
		Solid("wall", "Wall", 6, 0, 5);
		Solid("fankari", "fankari", 0, 0, -6);
		Enemy_Car enemy = Solid("enemy", "Untagged", 20, 0, 0).AddComponent<Enemy_Car>();
		enemy.speed = 5;
		enemy.wheel_rotation_speed = 20;
		enemy.wheels = new Transform[4];
		for (int i = 0; i < 4; i++)
		{
			enemy.wheels[i] = Make("wheel", enemy.transform).transform;
		}
		enemy.waypoints = Make("waypoints").transform;
		for (int i = 0; i < 3; i++)
		{
			// The waypoints are at (20, 0, 20), (40, 0, 20) and (40, 0, 40). Because they are
			// triggers, the enemy's scripts get OnTriggerEnter rather than OnCollisionEnter.
			Solid("waypoint", "waypoints", i == 0 ? 20 : 40, 0, i == 2 ? 40 : 20, enemy.waypoints).GetComponent<Collider>().isTrigger = true;
		}
	}

	// The Next button sits at the screen's child 0/0/0, inside the level-cleared panel.
	static void GameOver()
	{
		Manager();
		GameOverCondition screen = Make("GameOverCondition").AddComponent<GameOverCondition>();
		// Both result panels start hidden; the tests expect the game's scripts to show one of
		// them.
		screen.levelCleared = Make("levelCleared", screen.transform, false);
		Make("Next", Make("buttons", screen.levelCleared.transform).transform);
		screen.timesup = Make("timesup", screen.transform, false);
		Earning_Time earning = Make("Earning_Time").AddComponent<Earning_Time>();
		earning.earn = Make("earn", earning.transform).AddComponent<Text>();
		earning.time = Make("time", earning.transform).AddComponent<Text>();
	}
}
