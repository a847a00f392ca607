using UnityEngine;

/// <summary>
/// A car in the race as RaceManager ranks it: its lap, the last waypoint it passed (-1 before the
/// first) and its distance to the next one.
/// </summary>
public class Car
{
	public int currentLap;
	public int startPosition;
	public string name;
	public GameObject carGameObject;
	public int lastWaypoint = -1;
	public int nextWaypoint;
	public float distanceToNextWayPoint;
	public int lapwaydist;

	public Car(int currentLap, int startPosition, string name, GameObject carGameObject)
	{
		this.currentLap = currentLap;
		this.startPosition = startPosition;
		this.name = name;
		this.carGameObject = carGameObject;
	}

	// The car object's tag: "Player" for the player's car.
	public string tag
	{
		get { return carGameObject.tag; }
	}
}

public class PlayerCar : Car
{
	public PlayerCar(int currentLap, int startPosition, string name, GameObject carGameObject)
		: base(currentLap, startPosition, name, carGameObject)
	{
	}
}

public class AICar : Car
{
	public AICar(int currentLap, int startPosition, string name, GameObject carGameObject)
		: base(currentLap, startPosition, name, carGameObject)
	{
	}
}
