using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class LevelTests : GameTest
{
	/// <summary>
	/// The horse is reached through the Controls field that Scenes.Level wires.
	/// </summary>
	static GameObject Horse() => Find<Controls>().horse;

	// Puts the horse on a spot for a frame, as if it had galloped there.
	static void Gallop(float x, float z)
	{
		Horse().transform.position = new Vector3(x, 0, z);
		// A collision is reported only in the frame when two boxes begin to overlap. To score the
		// same object again, the horse must first be moved away and then back.
		Program.Play(Engine.step);
	}

	[Fact]
	public void TheHorseRearsUpThenTheHudShows()
	{
		Load("Level1");
		GameObject horse = Horse();
		Assert.Equal("horse_rear_up", horse.GetComponent<Animation>().lastAnimation);
		Assert.Equal("ehh", horse.GetComponent<AudioSource>().lastClip.name);
		Assert.False(Shown("canvas"));
		Assert.True(horse.transform.GetChild(5).gameObject.activeSelf);
		// Load has already played one frame, so the canvas is checked at about 1.5 s into the
		// level.
		Program.Play(1.5f);
		Assert.True(Shown("canvas"));
		Assert.False(horse.transform.GetChild(5).gameObject.activeSelf);
	}

	[Fact]
	public void HeldButtonsMoveAndTurnTheHorse()
	{
		Load("Level1");
		Controls controls = Find<Controls>();
		Transform horse = controls.horse.transform;
		Animation animation = controls.horse.GetComponent<Animation>();
		AudioSource sound = controls.GetComponent<AudioSource>();
		controls.OnPointerDown_Up();
		Program.Play(0.25f);
		// With Up held for 16 frames of 1/64 s, speed 10 gives z = 2.5. Back speed 5 then takes
		// 1.25 off over the next 16 frames.
		Assert.Equal(2.5f, horse.position.z, 3);
		Assert.Equal("horse_galloping", animation.lastAnimation);
		Assert.True(sound.enabled);
		controls.OnPointerDown_Down();
		Program.Play(0.25f);
		Assert.Equal(1.25f, horse.position.z, 3);
		Assert.Equal("horse_walk", animation.lastAnimation);
		controls.OnPointerUp_Down();
		Assert.Equal("horse_looking_around", animation.lastAnimation);
		Assert.False(sound.enabled);
		controls.OnPointerDown_Right();
		Program.Play(1);
		controls.OnPointerUp_Right();
		Assert.Equal(1, horse.forward.x, 3);
		// 10/π is about 3.18, and the test checks it to one decimal place after the quarter turn
		// toward +x.
		Assert.Equal(10 / System.MathF.PI, horse.position.x, 1);
	}

	[Fact]
	public void ACrateScoresOnceAndIsDestroyedLater()
	{
		Load("Level1");
		Controls controls = Find<Controls>();
		Horse_Trigger_Collider rider = Horse().GetComponent<Horse_Trigger_Collider>();
		GameObject crate = GameObject.Find("crate");
		controls.OnPointerDown_Up();
		// 29 frames at 10/64 each move the horse about 4.53. That passes z = 4, where it starts to
		// overlap the crate at z = 5.
		Program.Play(0.45f);
		controls.OnPointerUp_Up();
		Assert.Equal("Free", crate.tag);
		Assert.False(crate.GetComponent<Rigidbody>().isKinematic);
		Assert.Equal("wood", Horse().GetComponent<AudioSource>().lastClip.name);
		Assert.True(rider.box.activeSelf);
		Gallop(0, 0);
		// This leaves the crate and comes back to it. The score stays at one crate's wood_score of
		// 10 because the crate's tag is now Free.
		Gallop(0, 5);
		Assert.Equal("10", rider.score_text.text);
		Assert.Equal(10, PlayerPrefs.GetInt("earn"));
		Program.Play(1);
		Assert.False(rider.box.activeSelf);
		Assert.Same(crate, GameObject.Find("crate"));
		Program.Play(6);
		// GameObject.Find returns the next live crate, the one at z = 8, once this one is dropped,
		// so the test checks identity rather than null.
		Assert.NotSame(crate, GameObject.Find("crate"));
	}

	[Fact]
	public void TheBlastCarExplodesAndTheWallSounds()
	{
		Load("Level1");
		Horse_Trigger_Collider rider = Horse().GetComponent<Horse_Trigger_Collider>();
		// This puts the horse on the Blast car at (-6, 10), which is worth car_score 20. The
		// explosion is expected at the car's z.
		Gallop(-6, 10);
		Assert.Equal("20", rider.score_text.text);
		Assert.Equal("blast", Horse().GetComponent<AudioSource>().lastClip.name);
		Assert.True(rider.metal.activeSelf);
		Assert.Equal(10, GameObject.Find("explosion").transform.position.z);
		Program.Play(3);
		Assert.False(Shown("explosion"));
		// The wall stands at (6, 0, 5).
		Gallop(6, 5);
		Assert.Equal("wall", Horse().GetComponent<AudioSource>().lastClip.name);
	}

	[Fact]
	public void TheMissionEndsTheLevel()
	{
		Load("Level1");
		Program.Play(1.5f);
		// z = 5, 8, 11, 14 and 17 touches each of the five crates once, and 5 × 10 reaches
		// mission_points 50.
		for (int z = 5; z < 20; z += 3)
		{
			Gallop(0, z);
		}
		Assert.Equal(50, PlayerPrefs.GetInt("earn"));
		Assert.Equal(2, PlayerPrefs.GetInt("cond"));
		Assert.True(Shown("hud10"));
		Assert.False(Shown("controls"));
		// The load of GameOver is expected after between 2.4 s and 2.6 s.
		Program.Play(2.4f);
		Assert.Equal("Level1", Application.loadedLevelName);
		Program.Play(0.2f);
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void FankariEndsTheLevelAtOnce()
	{
		Load("Level1");
		// The fankari stands at (0, 0, -6). Its load takes effect at the end of the same frame in
		// which the overlap is reported.
		Gallop(0, -6);
		Assert.Equal(1, PlayerPrefs.GetInt("cond"));
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void TheTimerRunsOutAndEndsTheLevel()
	{
		Load("Level1");
		Text timer = GameObject.Find("timer").GetComponent<Text>();
		Program.Play(1);
		Assert.Equal("0:29", timer.text);
		Assert.Equal(0, PlayerPrefs.GetInt("waqt"));
		// Together with Load's frame this gives about 30.2 s, past total_time 30. The expected
		// waqt is the whole 30.
		Program.Play(28.2f);
		Assert.Equal("0:0", timer.text);
		Assert.Equal(1, PlayerPrefs.GetInt("cond"));
		Assert.Equal(30, PlayerPrefs.GetInt("waqt"));
		Assert.Equal("Level1", Application.loadedLevelName);
		Program.Play(0.5f);
		Assert.Equal("GameOver", Application.loadedLevelName);
	}

	[Fact]
	public void TheEnemyCarDrivesItsWaypointsAndStopsAfterTheLast()
	{
		Load("Level1");
		Enemy_Car car = Find<Enemy_Car>();
		Program.Play(2);
		// Load's frame plus 128 more makes 129 frames, and 129 × 5/64 ≈ 10.08 along z toward the
		// first waypoint at (20, 0, 20).
		Assert.Equal(10.08f, car.transform.position.z, 2);
		Assert.NotEqual(1, car.wheels[3].localRotation.w, 3);
		// Engine.Safe logs a caught exception under its type name. Clearing the log first limits
		// the last assertion to this stretch of play.
		Debug.printed.Clear();
		// The route is 20 + 20 + 20 = 60 units, which takes 12 s at speed 5, so 20 s passes the
		// last waypoint with time to spare.
		Program.Play(20);
		Assert.Equal(3, Enemy_Car.i);
		Assert.Equal(0, car.speed);
		Vector3 at = car.transform.position;
		Assert.True((at - new Vector3(40, 0, 40)).magnitude < 1.5f);
		Program.Play(1);
		Assert.Equal(at, car.transform.position);
		Assert.DoesNotContain(Debug.printed, line => line.Contains("Exception"));
	}

	[Fact]
	public void PauseFreezesTheLevelUntilResume()
	{
		Load("Level1");
		int ads = AdMediator.calls;
		Level_Manager manager = Find<Level_Manager>();
		manager.Pause();
		Assert.True(Shown("pause_panel"));
		Assert.Equal(ads + 1, AdMediator.calls);
		Find<Controls>().OnPointerDown_Up();
		// Up is held, yet the horse must not move and the canvas must stay hidden while paused.
		Program.Play(2);
		Assert.Equal(0, Horse().transform.position.z);
		Assert.False(Shown("canvas"));
		manager.Resume();
		Program.Play(0.25f);
		Assert.False(Shown("pause_panel"));
		// After Resume, 16 frames give the same 2.5 as an unpaused run, with Up still held from
		// before the pause.
		Assert.Equal(2.5f, Horse().transform.position.z, 3);
	}

	[Fact]
	public void RestartReloadsTheLevelFreshAndMenuLeaves()
	{
		Load("Level7");
		Find<Controls>().OnPointerDown_Up();
		Program.Play(0.25f);
		Find<Level_Manager>().Restart();
		Assert.True(Shown("loading"));
		Program.Play(Engine.step);
		Assert.Equal("Level7", Application.loadedLevelName);
		// Engine.Load rebuilds every object, so the horse is back at the origin.
		Assert.Equal(0, Horse().transform.position.z);
		Find<Level_Manager>().Menu();
		Program.Play(Engine.step);
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Load("Level20");
		// Loading the last level sets next to 1, the flag that GameOver reads to hide Next.
		Assert.Equal(1, PlayerPrefs.GetInt("next"));
	}
}
