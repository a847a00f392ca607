using UnityEngine;

public class ChangeTurn : MonoBehaviour {

    RaceManager racemanager;

	// Use this for initialization
	void Start () {
        // Finds the scene object named RaceManager once; it must exist when Start runs.
        racemanager = GameObject.Find
               ("RaceManager").GetComponent<RaceManager>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnClick()
    {
        racemanager.ChangeToTurn();
    }

}
