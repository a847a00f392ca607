using UnityEngine;

/// <summary>
/// Sits on the "RaceLoader" object and carries the race's difficulty (1 to 10) and AI car count
/// into RaceManager.
/// </summary>
public class RaceLoader : MonoBehaviour {

	public int difficultyLevel;
	public int AICars;
}
