// Does Unity's part for the scripts: builds the menu and a race as their scenes would, plays
// frames, clicks buttons, releases keys and makes the calls of the track's triggers, and prints
// what the player would see.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

// LoadLevel only records the name here; Scenes.Menu clears all objects and builds the menu.
Application.LoadLevel("Main GUI");
GUIManager gui = Scenes.Menu();
LevelManager levels = gui.GetComponent<LevelManager>();
void ShowMenu(string step)
{
	Console.WriteLine(step + ": panel " + string.Join(",", gui.panels.Where(p => p.activeSelf).Select(p => p.name))
		+ ", coins " + gui.lblCoins[0].text + ", popup " + (gui.rewardPopup.activeSelf ? "shown" : "hidden")
		+ ", locked levels " + string.Join(",", levels.btnLevels.Where(b => b.transform.FindChild("LockIcon").GetComponent<Image>().enabled).Select(b => b.name)));
}

Console.WriteLine("== Main GUI");
// The first frame runs Start on each live behaviour, so the menu is read only after it.
Engine.Frame(0.1f);
ShowMenu("Start");
gui.openLevelSelect();
ShowMenu("openLevelSelect");
gui.openLevelDetails();
ShowMenu("openLevelDetails");
gui.btnBack();
gui.btnBack();
ShowMenu("btnBack twice");
gui.ShowRewardPopUp();
ShowMenu("ShowRewardPopUp");
gui.PlayVideo();
ShowMenu("PlayVideo");
GameObject sound = GameObject.Find("SoundButton");
// SendMessage reaches OnClick by reflection; a second click should give back the first sprite and
// unpause the audio.
sound.SendMessage("OnClick");
Console.WriteLine("Sound button: " + sound.GetComponent<UIButton>().normalSprite + ", audio paused " + AudioListener.pause);
sound.SendMessage("OnClick");
Console.WriteLine("Sound button: " + sound.GetComponent<UIButton>().normalSprite + ", audio paused " + AudioListener.pause);
levels.levelClicked("2");
Console.WriteLine("levelClicked(\"2\"): level " + Application.loadedLevelName);
levels.levelClicked("1");
Console.WriteLine("levelClicked(\"1\"): level " + Application.loadedLevelName);

Console.WriteLine("== " + Application.loadedLevelName);
// Builds a difficulty-5 track with three AI cars; the next frame's Start spawns AICAR0 to AICAR2,
// which are looked up below.
RaceManager race = Scenes.Race(5, 3);
Engine.Frame(0.1f);
UILabel Label(string name) => GameObject.Find(name).GetComponent<UILabel>();
// Index 0 is the player and 1 to 3 the AI cars, the order that pace and crossed use.
GameObject[] cars = new[] { race.myCarGameObject }.Concat(Enumerable.Range(0, 3).Select(k => GameObject.Find("AICAR" + k))).ToArray();
foreach (GameObject ai in cars.Skip(1))
	Console.WriteLine(ai.name + " at " + ai.transform.position + ", torque " + ai.GetComponent<SmartAICar2_3>().EngineTorque);
Console.WriteLine("Player at " + race.myCarGameObject.transform.position + ", " + Label("lblLap").text + ", held " + race.myCarGameObject.rigidbody.isKinematic);
// Each Scenes.Play(1) is ten 0.1 s frames, since t runs 0.05, 0.15 and on while below 1.
for (int second = 1; second <= 4; second++)
{
	Scenes.Play(1);
	Console.WriteLine("Second " + second + ": lights " + (GameObject.Find("lights") == null ? "hidden" : string.Join(",", race.lights.Where(l => l.activeSelf).Select(l => l.name)))
		+ ", race started " + race.raceStart + ", held " + race.myCarGameObject.rigidbody.isKinematic);
}

// Seconds a car takes from one waypoint to the next, in tenths: the player, then AICAR0 to AICAR2.
int[] pace = { 50, 40, 60, 65 };
// Crossings per car; taken modulo the four waypoints, the first crossing is waypoint 0, the start
// line.
int[] crossed = new int[cars.Length];
for (int tick = 1; !race.EndPanel.activeSelf; tick++)
{
	// A released key counts for the next frame only: nitro at 6 s, the horn at 7 s.
	if (tick == 60) Engine.ReleaseKey("n");
	if (tick == 70) Engine.ReleaseKey("h");
	Engine.Frame(0.1f);
	if (tick == 70)
		Console.WriteLine("Nitro: effect " + race.myCarGameObject.transform.FindChild("NosEffect").gameObject.activeSelf
			+ ", motion blur " + Camera.main.GetComponent<AmplifyMotionEffect>().enabled + ", speed " + race.myCarGameObject.rigidbody.velocity);
	for (int c = 0; c < cars.Length; c++)
	{
		// The player crosses every 5 s, so a lap of four waypoints takes 20 s; AICAR0's takes 16
		// s.
		if (tick % pace[c] != 0) continue;
		int waypoint = crossed[c]++ % Scenes.Track.Length;
		cars[c].transform.position = Scenes.Track[waypoint];
		if (c > 0) race.checkpointPassedAI(cars[c], waypoint);
		else race.checkpointPassed(waypoint);
		// Only the player's crossings of the start line print, once per lap.
		if (c == 0 && waypoint == 0)
			Console.WriteLine("At " + tick / 10f + "s past the start: " + Label("lblLap").text + ", timer " + Label("lblTimer").text
				+ ", best lap " + Label("lblBestLap").text + ", position " + Label("lblPos").text);
	}
}
// Find sees only active objects, so Next prints only when btnNext is shown.
Console.WriteLine("End: position " + Label("lblEndPosition").text + ", " + (GameObject.Find("btnNext") != null ? "Next" : "Restart")
	+ " shown, " + Application.loadedLevelName + " cleared " + PlayerPrefs.GetInt("isLevelCleared1"));
// PlayerPrefs outlive the scene, so a level cleared in the race shows in the lock icons after a
// frame.
gui = Scenes.Menu();
levels = gui.GetComponent<LevelManager>();
Engine.Frame(0.1f);
ShowMenu("Back in the menu");
