using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The scenes that Unity would load, built as objects: each script on its object, the objects
/// that the scripts look up by name or tag, and the public fields wired as the inspector would.
/// </summary>
public static class Scenes
{
	public static readonly string[] Levels = { "Main GUI", "Game_Track1", "Game_Track2", "Game_Track3" };
	public static readonly Vector3[] Track = { new Vector3(0, 0, 0), new Vector3(0, 0, 200), new Vector3(200, 0, 200), new Vector3(200, 0, 0) };

	public static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
	{
		GameObject go = new GameObject(name) { tag = tag };
		if (parent != null) go.transform.SetParent(parent.transform);
		return go;
	}

	static GameObject Hidden(string name, GameObject parent)
	{
		GameObject go = Make(name, parent);
		go.SetActive(false);
		return go;
	}

	public static void Play(float seconds, float step = 0.1f)
	{
		for (float t = step / 2; t < seconds; t += step) Engine.Frame(step);
	}

	/// <summary>"Main GUI": the menu's five panels, the reward popup, the coin labels, the level
	/// buttons with their lock icons and the sound button.</summary>
	public static GUIManager Menu()
	{
		Engine.ClearScene();
		Application.levels = Levels;
		GameObject canvas = Make("Canvas");
		GUIManager gui = canvas.AddComponent<GUIManager>();
		gui.panels = new[] { Make("MainPanel", canvas), Hidden("CarSelectPanel", canvas), Hidden("LevelSelectPanel", canvas), Hidden("LevelDetailsPanel", canvas), Hidden("InAppPanel", canvas) };
		gui.rewardPopup = Hidden("RewardPopup", canvas);
		gui.message = Make("Message", gui.rewardPopup).AddComponent<Text>();
		gui.message.text = "Watch ad video to get 500 coins";
		gui.lblCoins = new[] { Make("Coins", gui.panels[0]).AddComponent<Text>(), Make("Coins", gui.panels[2]).AddComponent<Text>() };
		LevelManager levels = canvas.AddComponent<LevelManager>();
		levels.btnLevels = new GameObject[Levels.Length - 1];
		for (int n = 1; n < Levels.Length; n++)
		{
			levels.btnLevels[n - 1] = Make(n.ToString(), gui.panels[2]);
			Make("LockIcon", levels.btnLevels[n - 1]).AddComponent<Image>();
		}
		GameObject sound = Make("SoundButton", canvas);
		sound.AddComponent<Soundonoff>().btnSprite = sound.AddComponent<UIButton>();
		sound.GetComponent<UIButton>().normalSprite = "sound-button";
		return gui;
	}

	/// <summary>A track scene ("Game_TrackN"): the waypoints, one start position more than the AI
	/// count, an AI prefab for each AI car, the player's car, the camera, the in-game, pause and end
	/// panels, and the RaceManager.</summary>
	public static RaceManager Race(int difficulty, int aiCars)
	{
		Engine.ClearScene();
		Application.levels = Levels;
		RaceLoader loader = Make("RaceLoader").AddComponent<RaceLoader>();
		loader.difficultyLevel = difficulty;
		loader.AICars = aiCars;
		GameObject waypoints = Make("Waypoints");
		for (int i = 0; i < Track.Length; i++) Make("Waypoint" + i, waypoints).transform.position = Track[i];
		GameObject[] prefabs = new GameObject[aiCars];
		for (int k = 0; k < aiCars; k++)
		{
			Make("StartPosition" + k, null, "startposition").transform.position = new Vector3(5 * k, 0, -10);
			prefabs[k] = Make("AICarPrefab" + k);
			prefabs[k].AddComponent<SmartAICar2_3>();
			Make("Engine" + k, prefabs[k], "engine");
			prefabs[k].SetActive(false);
		}
		Make("StartPosition" + aiCars, null, "startposition").transform.position = new Vector3(5 * aiCars, 0, -10);

		GameObject ui = Make("UI");
		GameObject ingame = Make("InGame", ui);
		GameObject car = Make("PlayerCar", null, "Player");
		car.AddComponent<Rigidbody>();
		car.AddComponent<CarControllerV2>().brakePedal = Make("BrakePedal", ingame);
		car.AddComponent<CarExtras>().nos = Hidden("NosEffect", car);
		Make("Engine", car, "engine");
		GameObject camera = Make("MainCamera", null, "MainCamera");
		camera.AddComponent<Camera>();
		camera.AddComponent<AmplifyMotionEffect>().enabled = false;
		camera.AddComponent<AmplifyMotionCamera>();

		Make("nos", ingame).AddComponent<UISprite>();
		foreach (string label in new[] { "lblLap", "lblTimer", "lblPos", "lblBestLap" }) Make(label, ingame).AddComponent<UILabel>();
		GameObject lights = Make("lights", ingame);
		foreach (string light in new[] { "RedLight", "YellowLight", "GreenLight" }) Make(light, lights);
		GameObject pause = Make("Pause", ui);
		Make("btnTilt", pause).AddComponent<ChangeAcce>();
		Make("btnTouch", pause).AddComponent<ChangeTurn>();
		GameObject end = Make("End", ui);
		Make("lblEndPosition", end).AddComponent<UILabel>();
		foreach (string child in new[] { "btnNext", "btnRestartEndGame", "unlocked", "locked" }) Make(child, end);

		GameObject manager = Make("RaceManager");
		manager.AddComponent<AudioSource>();
		RaceManager race = manager.AddComponent<RaceManager>();
		race.ingamePanel = ingame;
		race.speedometer = Make("Speedometer", ingame);
		race.speedNeedle = Make("Needle", race.speedometer);
		race.lblBestLap = GameObject.Find("lblBestLap").GetComponent<UILabel>();
		race.myCarGameObject = car;
		race.AICarObjects = prefabs;
		race.CarSelector = new[] { Hidden("CarModel0", car), Hidden("CarModel1", car) };
		race.AcceOk = Make("AcceOk", pause);
		race.TurnOk = Make("TurnOk", pause);
		race.hornClip = new AudioClip { name = "horn" };  // blank placeholder for the missing clip
		return race;
	}
}
