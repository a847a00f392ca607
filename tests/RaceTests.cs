/*
 * xUnit tests of a race on Game_Track1: each test builds the track with Scenes.Race and plays one
 * frame so Start spawns the AI cars. It then moves time with Scenes.Play or Engine.Frame, feeds
 * waypoint crossings straight to RaceManager, releases keys, and checks labels, which objects Find
 * sees, PlayerPrefs and printed output. The countdown takes about four seconds, so tests that need
 * a running race play that long first.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class RaceTests : SceneTest
{
	RaceManager race;

	public RaceTests()
	{
		// Sets loadedLevelName so the level is index 1 in Scenes.Levels; the isLevelCleared1 key
		// and nextLevel's Game_Track2 depend on it.
		Application.LoadLevel("Game_Track1");
	}

	void Start(int difficulty = 5, int aiCars = 1)
	{
		race = Scenes.Race(difficulty, aiCars);
		Engine.Frame(0.1f);
	}

	string Label(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}

	CarControllerV2 Controller
	{
		get { return race.myCarGameObject.GetComponent<CarControllerV2>(); }
	}

	void Pass(params int[] waypoints)
	{
		foreach (int w in waypoints) race.checkpointPassed(w);
	}

	// Crosses the start line, then every waypoint and the line again on each lap.
	void Drive(GameObject car, int laps)
	{
		// For two laps: 0, 1, 2, 3, 0, 1, 2, 3, 0, which makes nine crossings.
		int[] run = new[] { 0 }.Concat(Enumerable.Repeat(new[] { 1, 2, 3, 0 }, laps).SelectMany(w => w)).ToArray();
		foreach (int w in run)
			if (car == race.myCarGameObject) race.checkpointPassed(w);
			else race.checkpointPassedAI(car, w);
	}

	[Fact]
	public void SetUpSpawnsAICarsOnDistinctSpots()
	{
		PlayerPrefs.SetInt("selectedCar", 1);
		// selectedCar 1 shows CarSelector[1]; Tilt 1 means touch steering, with the brake pedal at
		// x 14.9 rather than 14.3.
		PlayerPrefs.SetInt("Tilt", 1);
		Start(5, 3);
		GameObject[] cars = Enumerable.Range(0, 3).Select(k => GameObject.Find("AICAR" + k)).Append(race.myCarGameObject).ToArray();
		Assert.All(cars.Take(3), c => Assert.Equal(1500, c.GetComponent<SmartAICar2_3>().EngineTorque));
		// Each prefab has a uniquely named child, so three distinct names mean three different
		// prefabs.
		Assert.Equal(3, cars.Take(3).Select(c => c.transform.GetChild(0).gameObject.name).Distinct().Count());
		// Sorted by x, the four cars sit exactly on the four start positions, at x 0, 5, 10 and
		// 15.
		Assert.Equal(GameObject.FindGameObjectsWithTag("startposition").Select(s => s.transform.position).OrderBy(p => p.x),
			cars.Select(c => c.transform.position).OrderBy(p => p.x));
		Assert.Equal(new[] { false, true }, race.CarSelector.Select(c => c.activeSelf));
		// Find sees only active objects, so null here means hidden.
		Assert.All(new[] { "Pause", "End", "RedLight", "YellowLight", "GreenLight" }, n => Assert.Null(GameObject.Find(n)));
		Assert.Equal("LAP 1/3", Label("lblLap"));
		Assert.False(Controller.useAccelerometerForSteer);
		Assert.Equal(14.9f, Controller.brakePedal.transform.localPosition.x);
	}

	[Fact]
	public void DifficultyOutsideOneToTenGivesNoTorque()
	{
		Start(11, 1);
		Assert.Equal(0, GameObject.Find("AICAR0").GetComponent<SmartAICar2_3>().EngineTorque);
	}

	[Fact]
	public void LightsCountDownThenTheTimerRunsPastAnHour()
	{
		Start();
		Assert.True(race.myCarGameObject.rigidbody.isKinematic);
		// After ten frames the red light is on and the car is no longer held.
		Scenes.Play(1);
		Assert.Equal(new[] { true, false, false }, race.lights.Select(l => l.activeSelf));
		Assert.False(race.myCarGameObject.rigidbody.isKinematic);
		Scenes.Play(2);
		Assert.Equal(new[] { true, true, true }, race.lights.Select(l => l.activeSelf));
		Assert.False(race.raceStart);
		Scenes.Play(1);
		Assert.Null(GameObject.Find("lights"));
		Assert.True(race.raceStart);
		// 3725 one-second frames; 62 * 60 + 5 = 3725, so the minutes go past 59.
		Scenes.Play(3725, 1);
		Assert.Equal("62:05", Label("lblTimer"));
	}

	[Fact]
	public void FullLapCountsAndRestartsTheTimer()
	{
		Start();
		Scenes.Play(4);
		Pass(0, 1, 2, 3);
		// 12 s between the two start-line crossings give a 0:12 lap, and the timer starts again
		// from zero.
		Scenes.Play(12);
		Pass(0);
		Assert.Equal("LAP 2/3", Label("lblLap"));
		Assert.Equal("0:12", Label("lblBestLap"));
		Scenes.Play(1);
		Assert.Equal("0:01", Label("lblTimer"));
	}

	[Fact]
	public void SkippedWaypointWithholdsTheLapAndBackwardIsIgnored()
	{
		Start();
		// Waypoint 2 is missing, so the crossing of 0 counts no lap; then 1 and 2 are taken and
		// the backward 1 is ignored.
		Pass(0, 1, 3, 0);
		Assert.Equal("LAP 1/3", Label("lblLap"));
		Pass(1, 2, 1);
		Assert.Equal(2, race.myCar.lastWaypoint);
	}

	[Fact]
	public void BestLapKeepsTheFasterLap()
	{
		Start();
		Scenes.Play(4);
		Pass(0, 1, 2, 3);
		Scenes.Play(10);
		Pass(0, 1, 2, 3);
		// Laps of 10 s and then 20 s keep 0:10; the third lap, at 5 s, replaces it.
		Scenes.Play(20);
		Pass(0);
		Assert.Equal("0:10", Label("lblBestLap"));
		Pass(1, 2, 3);
		Scenes.Play(5);
		Pass(0);
		Assert.Equal("0:05", Label("lblBestLap"));
	}

	[Fact]
	public void PositionRanksByLapThenWaypointThenDistance()
	{
		Start();
		GameObject ai = GameObject.Find("AICAR0");
		race.myCarGameObject.transform.position = new Vector3(0, 0, -1);
		ai.transform.position = new Vector3(0, 0, -5);
		// Four frames let Update rank the cars: both are before waypoint 0, with the player 1 unit
		// from it and the AI 5, so the player leads.
		Scenes.Play(0.4f);
		Assert.Equal("1/2", Label("lblPos"));
		race.checkpointPassedAI(ai, 0);
		Scenes.Play(0.4f);
		// The AI has passed one more waypoint, which outranks distance.
		Assert.Equal("2/2", Label("lblPos"));
		foreach (int w in new[] { 1, 2, 3 }) race.checkpointPassedAI(ai, w);
		Drive(race.myCarGameObject, 1);
		Scenes.Play(0.4f);
		// The player is on lap 2 while the AI is still on lap 1.
		Assert.Equal("1/2", Label("lblPos"));
	}

	[Fact]
	public void AIFinishesOnceAndStopsDriving()
	{
		Start(5, 2);
		GameObject ai = GameObject.Find("AICAR0");
		Drive(ai, 3);
		Assert.False(ai.GetComponent<SmartAICar2_3>().enabled);
		race.checkpointPassedAI(ai, 1);
		Drive(race.myCarGameObject, 3);
		Scenes.Play(1);
		// The AI finished first, so the player is second of three.
		Assert.Equal("2/3", Label("lblEndPosition"));
	}

	[Fact]
	public void FinishShowsThePlaceAndClearsTheTrack()
	{
		Start();
		Scenes.Play(5);
		Drive(race.myCarGameObject, 3);
		Drive(GameObject.Find("AICAR0"), 3);
		Assert.False(Controller.enabled);
		Assert.Null(GameObject.Find("End"));
		// The end panel is expected one second after the finish, not at once.
		Scenes.Play(1);
		Assert.Equal("1/2", Label("lblEndPosition"));
		Assert.NotNull(GameObject.Find("btnNext"));
		Assert.Null(GameObject.Find("btnRestartEndGame"));
		Assert.Equal(1, PlayerPrefs.GetInt("isLevelCleared1"));
		Assert.Empty(GameObject.FindGameObjectsWithTag("engine"));
		Scenes.Play(2);
		Assert.Equal("0:01", race.lblTimer.text);
	}

	[Fact]
	public void FourthPlaceOffersRestartAndClearsNothing()
	{
		Start(5, 3);
		foreach (int k in new[] { 0, 1, 2 }) Drive(GameObject.Find("AICAR" + k), 3);
		Drive(race.myCarGameObject, 3);
		Scenes.Play(1);
		// Fourth of four brings the restart button and leaves the level uncleared.
		Assert.Equal("4/4", Label("lblEndPosition"));
		Assert.NotNull(GameObject.Find("btnRestartEndGame"));
		Assert.Null(GameObject.Find("btnNext"));
		Assert.Equal(0, PlayerPrefs.GetInt("isLevelCleared1"));
	}

	[Fact]
	public void EveryThirdGameOverShowsAnAd()
	{
		Start();
		race.showGameOver();
		race.showGameOver();
		Assert.Equal("", output.ToString());
		race.showGameOver();
		race.showGameOver();
		// Only the third of the four calls shows an ad.
		Assert.Equal("Ads: ad shown\n", output.ToString());
	}

	[Fact]
	public void PauseFreezesTheRaceAndResumeGoesOn()
	{
		Start();
		Scenes.Play(5);
		Pass(0);
		// A released p pauses in the next frame; AcceOk is shown because Tilt is unset, which
		// means tilt steering.
		Engine.ReleaseKey("p");
		Engine.Frame(0.1f);
		Assert.NotNull(GameObject.Find("Pause"));
		Assert.True(race.AcceOk.activeSelf);
		Assert.False(race.TurnOk.activeSelf);
		Assert.Equal("Ads: ad shown\n", output.ToString());
		// With timeScale 0, deltaTime is 0, so three more seconds leave the timer at 0:01.
		Assert.Equal(0, Time.timeScale);
		Assert.True(Controller.engineSoundPaused);
		Scenes.Play(3);
		Assert.Equal("0:01", Label("lblTimer"));

		race.resumeButton();
		Assert.Equal(0.4f, race.audio.volume);
		Assert.Null(GameObject.Find("Pause"));
		Assert.False(Controller.engineSoundPaused);
		Scenes.Play(1);
		Assert.Equal("0:02", Label("lblTimer"));
	}

	[Fact]
	public void PauseIsIgnoredOnTheEndScreen()
	{
		Start();
		race.showGameOver();
		race.pauseButton();
		Assert.Null(GameObject.Find("Pause"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RestartNextAndBackLoadTheirLevels()
	{
		Start();
		race.pauseButton();
		race.restartButton();
		Assert.Equal("Game_Track1", Application.loadedLevelName);
		// Restart and back to main each set timeScale back to 1 after the pause.
		Assert.Equal(1, Time.timeScale);
		race.nextLevel();
		Assert.Equal("Game_Track2", Application.loadedLevelName);
		race.pauseButton();
		race.backToMainButton();
		Assert.Equal("Main GUI", Application.loadedLevelName);
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void RespawnPutsTheCarAboveItsLastCheckpointFacingTheNext()
	{
		Start();
		Pass(0, 1);
		Scenes.Play(0.4f);
		race.myCarGameObject.rigidbody.velocity = new Vector3(5, 0, 5);
		Engine.ReleaseKey("r");
		Engine.Frame(0.1f);
		Transform car = race.myCarGameObject.transform;
		Assert.Equal(Vector3.zero, race.myCarGameObject.rigidbody.velocity);
		// The last checkpoint is waypoint 1 at (0, 0, 200); the car is put 3 units above it with
		// its velocity cleared.
		Assert.Equal(Scenes.Track[1] + new Vector3(0, 3, 0), car.position);
		// Waypoint 2 lies at (200, 0, 200), straight along +x from there, so the forward vector's
		// x is near 1.
		Assert.True(car.forward.x > 0.99f);
	}

	[Fact]
	public void SteeringButtonsSwitchBetweenTiltAndTouch()
	{
		Start();
		Assert.True(Controller.useAccelerometerForSteer);
		race.pauseButton();
		GameObject.Find("btnTouch").SendMessage("OnClick");
		Assert.False(Controller.useAccelerometerForSteer);
		Assert.Equal(14.9f, Controller.brakePedal.transform.localPosition.x);
		Assert.True(race.TurnOk.activeSelf);
		Assert.False(race.AcceOk.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("Tilt"));
		GameObject.Find("btnTilt").SendMessage("OnClick");
		Assert.True(Controller.useAccelerometerForSteer);
		Assert.Equal(14.3f, Controller.brakePedal.transform.localPosition.x);
		Assert.True(race.AcceOk.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("Tilt"));
	}

	[Fact]
	public void NeedleTurnsBy70PercentOfTheRotation()
	{
		Start();
		race.setNeedleRotation(100, 120);
		Assert.Equal(-70, race.speedNeedle.transform.rotation.eulerAngles.z, 3);
	}

	[Fact]
	public void HornKeyPlaysTheHorn()
	{
		Start();
		Engine.ReleaseKey("h");
		Engine.Frame(0.1f);
		Assert.Equal("Audio: RaceManager plays horn\n", output.ToString());
	}

	[Fact]
	public void NitroPushesTheCarUntilTheStoreRunsOut()
	{
		Start();
		// The race starts at about 4 s; by 6 s the store is past the threshold, so the key starts
		// nitro.
		Scenes.Play(6);
		Engine.ReleaseKey("n");
		Engine.Frame(0.1f);
		GameObject effect = race.myCarGameObject.transform.FindChild("NosEffect").gameObject;
		AmplifyMotionEffect blur = Camera.main.GetComponent<AmplifyMotionEffect>();
		Assert.True(effect.activeSelf);
		Assert.True(blur.enabled);
		Scenes.Play(0.5f);
		Assert.True(race.myCarGameObject.rigidbody.velocity.z > 0);
		// Half a second of boost drains the store below 0.05.
		Assert.True(GameObject.Find("nos").GetComponent<UISprite>().fillAmount < 0.05f);
		Scenes.Play(1.5f);
		Assert.False(effect.activeSelf);
		Assert.False(blur.enabled);
	}

	[Fact]
	public void NitroNeedsMoreThanFiveHundredthsAndTheStoreCapsAtOne()
	{
		Start();
		Scenes.Play(4);
		race.myCarGameObject.GetComponent<CarExtras>().startNos();
		Assert.False(race.myCarGameObject.transform.FindChild("NosEffect").gameObject.activeSelf);
		// 150 seconds of refilling stop at a full store of 1.
		Scenes.Play(150, 1);
		Assert.Equal(1f, GameObject.Find("nos").GetComponent<UISprite>().fillAmount);
	}

	[Fact]
	public void DriftIsOnOnlyWhileTouchingTerrain()
	{
		Start();
		Collider terrain = Scenes.Make("Terrain", null, "Terrain").AddComponent<Collider>();
		// Drift follows the tag of the touched collider's object: Terrain turns it on, and any
		// other tag turns it off.
		race.myCarGameObject.SendMessage("OnCollisionStay", new Collision { collider = terrain });
		Assert.True(Controller.driftMode);
		race.myCarGameObject.SendMessage("OnCollisionStay", new Collision { collider = Scenes.Make("Road").AddComponent<Collider>() });
		Assert.False(Controller.driftMode);
	}

	[Fact]
	public void GizmosMarkTheStartsAndTheWaypoints()
	{
		Start();
		race.gameObject.SendMessage("OnDrawGizmos");
		// One cube for each start position, two for one AI car, then a red line to each waypoint
		// from the one before it, the first from waypoint 0 to itself.
		Assert.Equal(new[] {
			"Gizmos: cube at (0, 0, -10) size (3, 3, 3)", "Gizmos: cube at (5, 0, -10) size (3, 3, 3)",
			"Gizmos: line (0, 0, 0) to (0, 0, 0) in red", "Gizmos: line (0, 0, 0) to (0, 0, 200) in red",
			"Gizmos: line (0, 0, 200) to (200, 0, 200) in red", "Gizmos: line (200, 0, 200) to (200, 0, 0) in red" },
			output.ToString().TrimEnd().Split('\n'));
	}

	[Fact]
	public void SelectionSortSortsInPlace()
	{
		int[] array = { 5, -2, 9, 0, 5 };
		// The sort works on the given array and returns that same array, keeping duplicates; the
		// RaceManager here is made outside any object.
		Assert.Same(array, new RaceManager().SelectionSort(array));
		Assert.Equal(new[] { -2, 0, 5, 5, 9 }, array);
	}
}
