using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

/// <summary>
/// Drives one race: AI spawning, start lights, lap timing, ranking, and the pause and end screens.
/// Start positions and AI prefabs are drawn without replacement. The scene therefore needs at least
/// one more "startposition" object than the RaceLoader AI count, and at least that many
/// AICarObjects.
/// </summary>
public class RaceManager : MonoBehaviour {
		
		
		
		//UI
		public GameObject speedometer;
		public GameObject PausePanel;
		public GameObject EndPanel;
		public GameObject ingamePanel;
		
		//RaceStart
		public bool raceStart;
		
		//PlayerCar
		public GameObject myCarGameObject;
		
		//AI CAR
		public GameObject[] AICarStartPositions;
		public GameObject[] AICarObjects;
		public GameObject[] CarSelector;
		private List<Car> winners = new List<Car>();
		private  List<Car> allCars = new List<Car>();
		private List<AICar> AICars = new List<AICar>();
		private List<GameObject> AICarObjectsTemp = new List<GameObject>();
		private List<Transform> AICarTransformsTemp= new List<Transform>();
	

		//WAYPOINTS
		public GameObject wayPointCircuit;
		private List<GameObject> waypoints= new List<GameObject>();
		private List<int> checkPointsCrossed= new List<int>();
		private int lap=1;
		//CIRCUIT SETTINGS
		public int totalLaps = 3;
		public int AICarsCount;
		
		//GUI
		
		public UILabel lblCarPosition;
		public UILabel lblLap;
		
		public GameObject[] lights;
		public GameObject startLights;

		
		
		//car
		public PlayerCar myCar;
		//lap timer
		public UILabel lblTimer;
		private int timer;
		
		public UILabel lblBestLap;
		private int bestLap=-1;
		
	
		
		public GameObject speedNeedle;
		public UILabel lblSpeed;
		public List<Color> colorsOfBody= new List<Color>();
		
		int difficulty=0,aicarscount=0;
		
		public GameObject AcceOk,TurnOk;
		
		/// <summary>
		/// Order matters here. AI cars take start positions first and the player takes one of those
		/// left. allCars is filled before calculatePosition starts.
		/// </summary>
		void Start(){
			SetCarSelector();
			difficulty=GameObject.Find("RaceLoader").GetComponent<RaceLoader>().difficultyLevel;
			aicarscount=GameObject.Find("RaceLoader").GetComponent<RaceLoader>().AICars;
			AICarStartPositions=GameObject.FindGameObjectsWithTag("startposition");

			wayPointCircuit = GameObject.Find("Waypoints");
			PausePanel = GameObject.Find("Pause");
			PausePanel.SetActive(false);
			
			//EndGame
			endPosition = GameObject.Find("lblEndPosition").GetComponent<UILabel>();
			btnNextLevelEndGame= GameObject.Find("btnNext");
			btnRestartEndGame= GameObject.Find("btnRestartEndGame");
			youWon= GameObject.Find("unlocked");
			youWon.SetActive(false);
			
			youLose= GameObject.Find("locked");
			youLose.SetActive(false);
			
			EndPanel = GameObject.Find("End");
			EndPanel.SetActive(false);

			lights = new GameObject[3];
			lights[0] = GameObject.Find("RedLight");
			lights[1] = GameObject.Find("YellowLight");
			lights[2] = GameObject.Find("GreenLight");
			lights[0].SetActive(false);
			lights[1].SetActive(false);
			lights[2].SetActive(false);
			startLights = GameObject.Find("lights");

			lblLap = GameObject.Find("lblLap").GetComponent<UILabel>();
			lblTimer = GameObject.Find("lblTimer").GetComponent<UILabel>();
			lblCarPosition = GameObject.Find("lblPos").GetComponent<UILabel>();
			myCar = new PlayerCar(0,4,"Racer",myCarGameObject);
			
			foreach (GameObject go in AICarObjects)
			{
				AICarObjectsTemp.Add(go);
			}
			foreach (GameObject go in AICarStartPositions)
			{
				AICarTransformsTemp.Add(go.transform);
			}
			
			for(int i = 0;i < aicarscount; i++)
			{
				createAICar();
			}
	
			allCars.Add(myCar);

			populateWaypoints();
			//Point your car in the Start Direction
			myCar.lastWaypoint=-1;
			Transform startPosition = getRandomStartPosition();
			myCarGameObject.transform.position=startPosition.position;
			myCarGameObject.transform.rotation=startPosition.rotation;


			updateLap();
			StartCoroutine("calculatePosition");
			StartCoroutine("startRace");
			// Holds the car in place until the first start light turns on.
			myCar.carGameObject.rigidbody.isKinematic=true;
			
			//Tilt Control
			int tilt = PlayerPrefs.GetInt ("Tilt");
			if(tilt==0)
			{
				myCar.carGameObject.GetComponent<CarControllerV2> ().mobileController = true;
				myCar.carGameObject.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
				
				myCar.carGameObject.GetComponent<CarControllerV2> ().brakePedal.gameObject.transform.localPosition = new Vector3(14.3f, -3.12f, -153.2f);
			}
			else
			{
				myCar.carGameObject.GetComponent<CarControllerV2> ().mobileController = true;
				myCar.carGameObject.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
				
				myCar.carGameObject.GetComponent<CarControllerV2> ().brakePedal.gameObject.transform.localPosition = new Vector3(14.9f, -3.12f, -153.2f);
			}
			
			speedometer.transform.localPosition = new Vector3(speedometer.transform.localPosition.x,0,speedometer.transform.localPosition.z);
		}
		
		/// <summary>
		/// Reschedules itself every second and counts only after raceStart. It is started by name
		/// so updateLap can stop it with StopCoroutine("incrementTimer"). WaitForSeconds uses
		/// scaled time, so pausing freezes it.
		/// </summary>
		private IEnumerator incrementTimer()
		{
			yield return new WaitForSeconds(1);
			if(raceStart)
			{
				timer++;
				updateTime();
			}
			StartCoroutine("incrementTimer");
		}
		
		void updateTime() {

			lblTimer.text = getTimeString(timer);
		    
		}
		
		/// <summary>
		/// Converts whole seconds to m:ss, and minutes do not wrap at the hour. 75 gives "1:15" and
		/// 3725 gives "62:05".
		/// </summary>
		string getTimeString(int t) {
			
			TimeSpan ts = new TimeSpan(0, 0, t);
			string timeString = string.Format("{0}:{1:00}", (int)ts.TotalMinutes, ts.Seconds);
			return timeString;

		}
		
		/// <summary>
		/// -1 means no lap has finished yet, so the first lap always sets the best. timer holds the
		/// time of the lap just ended because it is reset each lap.
		/// </summary>
		void checkBestLap() {
			if(bestLap == -1) {
				bestLap = timer;
		    	lblBestLap.text = getTimeString(bestLap);
		    } else { 
		    	if(timer < bestLap) {
		    		bestLap = timer;
		    	    lblBestLap.text = getTimeString(bestLap);
		    	}   
		    }
		}
		
		
		
		/// <summary>
		/// Ticks once per second. Ticks one to three light red, yellow and green (lightIndex 0 to 2).
		/// The fourth tick hides the lights and starts the race, about 4 seconds after Start.
		/// </summary>
		private IEnumerator startRace()
		{
			yield return new WaitForSeconds(1);
			if (lightIndex>2)
			{
				startLights.SetActive(false);	
				raceStart = true;
				StartCoroutine("incrementTimer");
			}
			else
			{
				lights[lightIndex].SetActive(true);
				lightIndex++;
				StartCoroutine("startRace");
				// The car is free to move from the first light on.
				myCar.carGameObject.rigidbody.isKinematic=false;
			}
		}
		private int lightIndex = 0;
		/*****
		populate all the waypoints into a list
		*******/
		void  populateWaypoints(){
			// Waypoint indices follow the child order under Waypoints, and lap detection depends
			// on that order.
			int size = wayPointCircuit.transform.childCount;
			for(int i =0;i<size;i++)
			{
				waypoints.Add(wayPointCircuit.transform.GetChild(i).gameObject);
			}
		}
		/*
		Position my car on spawn points randomly
	  */
		void positionMyCar()
		{
			//spawn the aiCars on random location
			int index = UnityEngine.Random.Range(0,AICarObjectsTemp.Count);
			
			//get random Position
			Transform randomStartPosition = getRandomStartPosition();
			
			myCar.carGameObject.transform.position = randomStartPosition.position;
			
			myCar.carGameObject.SetActive(true);
		}
		
		/*
		create AICar
		*/
		void createAICar()
		{
			int engineTorque=0;
			// A difficulty outside 1 to 10 leaves torque at 0.
			switch(difficulty)
			{
			case 1: engineTorque=300;
					break;
			case 2: engineTorque=600;
					break;
			case 3: engineTorque=900;
					break;
			case 4: engineTorque=1200;
					break;
			case 5: engineTorque=1500;
					break;
			case 6: engineTorque=1800;
					break;
			case 7: engineTorque=2000;
					break;
			case 8: engineTorque=2300;
					break;
			case 9: engineTorque=2600;
					break; 
			case 10: engineTorque=3000;
					break;
				
			}
			//spawn the aiCars on random location
			int index = UnityEngine.Random.Range(0,AICarObjectsTemp.Count);
			
			//get random Position
			Transform randomStartPosition = getRandomStartPosition();
			GameObject carObject = Instantiate(AICarObjectsTemp[index], randomStartPosition.position, randomStartPosition.rotation) as GameObject;
			carObject.GetComponent<SmartAICar2_3>().EngineTorque=engineTorque;
			carObject.name = "AICAR"+AICars.Count;

			// Each prefab is used at most once. Once the list is empty, the next index lookup
			// throws.
			AICarObjectsTemp.RemoveAt(index);
			//instantiate the AI car object 
			AICars.Add(new AICar(0,4,"Driver"+index,carObject));
			//add the ai car to all cars list as well for position calculation
			allCars.Add(AICars[AICars.Count - 1]);
			carObject.SetActive(true);


		}
		/// <summary>
		/// Removes the chosen spot so no two cars share one. Random.Range with ints excludes the
		/// upper bound.
		/// </summary>
		Transform getRandomStartPosition()
		{
			int aiCarStartPositionIndex= UnityEngine.Random.Range(0,AICarTransformsTemp.Count);
			
			Transform randomStartPosition = AICarTransformsTemp[aiCarStartPositionIndex];
			
			//remove used start position from list
			AICarTransformsTemp.RemoveAt(aiCarStartPositionIndex);

			return randomStartPosition; 
			
		}
		
		/// <summary>
		/// Each colour is handed out once, like start positions.
		/// </summary>
		Color getRandomColor()
		{
			int index=UnityEngine.Random.Range(0,colorsOfBody.Count);
			Color color = colorsOfBody[index];
			colorsOfBody.RemoveAt(index);
			return color;
			
		}
		
		/*
		Called when a checkpoint is passed by AICars, keep track of AI Car Laps 
	    */
		public void checkpointPassedAI(GameObject car,int lwaypoint)
		{
			Debug.Log(car.gameObject.name+" --- "+lwaypoint);
			AICar aicar=AICars.Find( p => p.carGameObject == car);
			Debug.Log(aicar.lastWaypoint);
			// A lap counts only on the step from the last waypoint to waypoint 0.
			if(aicar.lastWaypoint==(waypoints.Count-1)&& lwaypoint==0)
				aicar.currentLap++;
			aicar.lastWaypoint=lwaypoint; 
			// At totalLaps the AI stops driving and is added to winners once. winners therefore
			// holds finishers in finishing order.
			if(aicar.currentLap==totalLaps)
			{
				aicar.carGameObject.GetComponent<SmartAICar2_3>().enabled=false;
				if(!winners.Contains(aicar))
				{
					winners.Add(aicar);
				}
			}
		}
		/*
		Called when checkpoint is Passed by MyCar, keep track of MyCar Laps
	    */
		
		float lastDistanceTolastCP=0;
		/// <summary>
		/// Backward or repeated checkpoints are ignored. Waypoint 0 is the exception and is always
		/// accepted, so the lap line can register.
		/// </summary>
		public void checkpointPassed( int waypoint)
		{
			
			if(waypoint<=myCar.lastWaypoint && waypoint!=0)
			{
				return; 
			}
			
			lastDistanceTolastCP=0;
			if(!checkPointsCrossed.Contains(waypoint))
			{
				checkPointsCrossed.Add(waypoint);
			}
			
			// A lap counts only after every waypoint index has been seen and the car then crosses
			// 0. With 5 waypoints, the set {0,1,2,3,4} plus a crossing of 0 adds a lap. Skipping
			// any one waypoint withholds it.
			if(checkPointsCrossed.Count==waypoints.Count && waypoint==0)
			{
				myCar.currentLap++;
				checkBestLap();
				// The timer restarts each lap, so lblTimer shows the current lap time.
				timer=0;
				updateLap();
				checkPointsCrossed.Clear();
			}
			Debug.Log("waypoint crossed"+waypoint);
			myCar.lastWaypoint=waypoint;
			
		}
		
		/*
		call this function to update positioning 
		*/
		int myPosition=0;
		/// <summary>
		/// Runs every 0.4 s of scaled time and reschedules itself. Rank is by lap first, then by
		/// last waypoint, then by nearness to the next waypoint.
		/// </summary>
		private IEnumerator calculatePosition() 
		{
			yield return new WaitForSeconds(0.4f);
			foreach(Car c in allCars)
			{
				//find last passed waypoint
				int lastWaypoint=c.lastWaypoint;
				//Look Ahead for next waypoint
				int nextWaypoint = c.lastWaypoint + 1;
				//if last waypoint reached then look for index 0 as the next waypoint
				if(nextWaypoint >= waypoints.Count)
				{
					nextWaypoint = 0;
				}
				
				//calculate distance to next waypoint for the given car
				c.distanceToNextWayPoint = Vector3.Distance(waypoints[nextWaypoint].transform.position,c.carGameObject.transform.position);
				//sotre the next waypoint of the car 
				c.nextWaypoint = nextWaypoint;
				
				
			
				
			}
			var sortedList = allCars
				.OrderByDescending(o => o.currentLap)
					.ThenByDescending(o => o.lastWaypoint)
					.ThenBy(o => o.distanceToNextWayPoint).ToList();
			
			// Index of the car whose tag is "Player". The label reads like "2/4".
			int myCarPosition = sortedList.FindIndex(p => p.tag=="Player");
			lblCarPosition.text = (myCarPosition+1)+"/"+sortedList.Count; 

			 // myPosition is 1-based and is updated only once the race has started.
			 if(raceStart)
			    {
				myPosition=myCarPosition+1;}
			 StartCoroutine("calculatePosition");
		}
		
		/*
		Selection sort
	    */
	    
		public int[] SelectionSort(int[] array){ //method to sort an array
			// Sorts ascending in place, and the returned array is the same instance.
			for (int i=0;i<array.Length-1;i++){ //loops from the start to the end, but not including the end value
				int index = i; //sets the index to the position of i
				int j; //declares j
				for(j=i+1;j<array.Length;j++){ //a loop that gets one ahead of i's position and loops until the end, same as first loop
					
					if (array[j] < array[index]){ //if the array[j] is less than the current value of array
								index = j; //index is set to be j ready for next loop
							}
					
				}
				
				int smallerNumber = array[index]; //declares smallerNumber and sets it to the value it is currently in
				array[index] = array[i]; //index's value is replaced with the current value in i's position
				array[i] = smallerNumber;//i's position value is now set to smallerValue
			}
			return array;
		}
		/*
		Sort the cars list
		*/
		List<Car> sortListDescending(List<Car> carList)
		{
			Debug.Log("Before sorting list is ");
			printList(carList);
			int lastRef =carList[0].lapwaydist;
			int largestIndex=0;
			List<Car> temp = new List<Car>( );
			for(int i=0; i<carList.Count-1;i++)
			{
				for(int j=i+1;j<carList.Count;j++)
				{
					if(carList[j].lapwaydist > lastRef)
					{
						largestIndex=j;
						lastRef=carList[j].lapwaydist;
					}
				}
				//Swap values
				Car t = carList[i];
				carList[i]=carList[largestIndex];
				carList[largestIndex]=t;
			}
			
			Debug.Log("After sorting list is ");
			printList(carList);
			
			return carList;
		}
		
		//print list
		void printList(List<Car> list)
		{
			int printCounter=1;
			foreach(Car car in list)
			{
				Debug.Log("List item "+printCounter+" : " + car.carGameObject.name +" - " + car.lapwaydist);
				printCounter++;
			}
		}
		/*
		Cal this function to update the Lap Lable
	    */
		void updateLap() 
		{
			// The label caps at totalLaps. With totalLaps 3, currentLap 0 shows "LAP 1/3" and
			// currentLap 3 shows "LAP 3/3".
			if(myCar.currentLap+1>totalLaps){
				lblLap.text = "LAP "+myCar.currentLap.ToString()+"/"+totalLaps;
			}else
			{
				lblLap.text = "LAP "+(myCar.currentLap+1).ToString()+"/"+totalLaps;
			}
			// On finishing, player control and the timer stop, and the end screen appears one
			// second later.
			if(myCar.currentLap==totalLaps)
			{
				
				myCar.carGameObject.GetComponent<CarControllerV2>().enabled=false;
				StopCoroutine("incrementTimer");
				// The place is taken now, so an AI car finishing before the end screen comes after.
				winners.Add(myCar);
				
				Invoke("showGameOver",1);
			}
			
		}
		
		/*
		Draw Gizmos for spwan points and waypoint positions
	    */
		void OnDrawGizmos()
		{
			GameObject[] startPointsObjects= GameObject.FindGameObjectsWithTag("startposition");
			
			foreach(GameObject spo in startPointsObjects)
			{
				Gizmos.DrawCube(spo.transform.position,Vector3.one*3);
			}
			
			GameObject wpsObject = GameObject.Find("Waypoints");
			
			
			Gizmos.color = Color.red;
			
			// The result includes the Waypoints object itself at index 0. It has childCount+1
			// entries, so array[i+1] stays in range, and the first line starts at the parent.
			Transform[] array = wpsObject.GetComponentsInChildren<Transform>();
			for(int i = 0; i < wpsObject.transform.childCount; ++i)
			{
				Gizmos.DrawLine(array[i].transform.position,array[i+1].transform.position);
				
				
			}
			
		}
		
		/*
		Restart
	    */
		public void restartCar()
		{
			// Before the first checkpoint there is none to put the car back on.
			if(myCar.lastWaypoint==-1)
				return;
			//Clear any velocity
			myCar.carGameObject.rigidbody.velocity=Vector3.zero;
			
			// Drops the car 3 units above its last checkpoint, facing the next waypoint chosen by
			// calculatePosition.
			myCar.carGameObject.transform.position= waypoints[myCar.lastWaypoint].transform.position;
			myCar.carGameObject.transform.position +=new Vector3(0,3,0);
			myCar.carGameObject.transform.LookAt(waypoints[myCar.nextWaypoint].transform);
		}
		
		/*
		Restart Button Handler 
	    */
		public void restartButton()
		{
			// Time.timeScale persists across scene loads, so it is reset before reloading.
			Time.timeScale = 1;
			
		    Application.LoadLevel(Application.loadedLevel);
		}
		
		/*
		Next Level Handler
	    */
		public void nextLevel()
		{
			Application.LoadLevel(Application.loadedLevel+1);
		}
		
		/* 
		Pause button handler and security
	    */
		public void pauseButton()
		{
			// Pausing is ignored once the end screen is shown.
			if(EndPanel.activeSelf)
				return;

			ShowTilt();

			AdsControl.Instance.showAds();
			// Audio plays at full volume while paused. resumeButton sets it back to 0.4.
			audio.volume=1;
			PausePanel.SetActive(true);
			// A scale of 0 freezes physics and the timer and ranking coroutines, which wait in
			// scaled time.
			Time.timeScale = 0;
			myCar.carGameObject.GetComponent<CarControllerV2>().pauseEngineSound();
			
			
		}
		
		/*
		show the game over panel (called with Invoke)
	    */
		
		public UILabel endPosition;
		public GameObject youWon;
		public GameObject youLose;
		public GameObject btnNextLevelEndGame;
		public GameObject btnRestartEndGame;
		public void showGameOver()
		{
			PausePanel.SetActive(false);
			EndPanel.SetActive(true);
			ingamePanel.SetActive(false);


			// winners holds the finishers in order, the player among them.
			int totalPosition = winners.IndexOf(myCar) + 1; 
			endPosition.text=(totalPosition)+"/"+(aicarscount+1);
			// A top-three finish clears the track: "Game_Track7" stores isLevelCleared7 = 1.
			// int.Parse throws if the scene name minus "Game_Track" is not a whole number.
			if(totalPosition<=3){
				//show next level button
				btnNextLevelEndGame.SetActive(true);
				btnRestartEndGame.SetActive(false);
				youWon.SetActive(true);
				youLose.SetActive(false);
				string levelName = Application.loadedLevelName;
				levelName = levelName.Replace("Game_Track",string.Empty);
				Debug.Log("level name : "+levelName);
				PlayerPrefs.SetInt("isLevelCleared"+int.Parse(levelName),1);
			}else{
				btnNextLevelEndGame.SetActive(false);
				btnRestartEndGame.SetActive(true);
				youLose.SetActive(true);
				youWon.SetActive(false);
				//show Restart Level
			}
			
			audio.volume=1;
			
			
			Time.timeScale = 1;
			myCar.carGameObject.GetComponent<CarControllerV2>().pauseEngineSound();
			GameObject[] engines = GameObject.FindGameObjectsWithTag("engine");
			foreach(GameObject g in engines)
			{
				g.SetActive(false);
			}
	
			ShowAd();
		}
		/// <summary>
		/// Counts game overs in PlayerPrefs as 0, 1, 2. It shows an ad on every third one, then
		/// resets to 0.
		/// </summary>
		private void ShowAd() {
					
					int gameOver= PlayerPrefs.GetInt("GameOver");
					if(gameOver<2)
							gameOver++;
					else{
							gameOver=0;
							AdsControl.Instance.showAds();
					}
					PlayerPrefs.SetInt("GameOver",gameOver);
		}
		
		/*
		Resume Button Handler
	    */
		public void resumeButton()
		{
			audio.volume =0.4f;
			PausePanel.SetActive(false);
			Time.timeScale = 1;
			myCar.carGameObject.GetComponent<CarControllerV2>().resumeEngineSound();
		}
		
		/*
		Back to Main Button Handler
	    */
		public void backToMainButton()
		{
			Time.timeScale=1;
			Application.LoadLevel("Main GUI");
		}
		
		/*
		Update
	    */
		void Update()
		{
			if(raceStart)
			{

				// Stays -1 until the first checkpoint, and indexing waypoints with it would throw.
				if(myCar.lastWaypoint==-1)
					return;
				float distance = Vector3.Distance(myCar.carGameObject.transform.position,waypoints[myCar.lastWaypoint].transform.position);
				if(distance > lastDistanceTolastCP)
				{
					//wrong direction
					lastDistanceTolastCP=distance;
				}
			}

			if(Input.GetKeyUp("r")){
				restartCar();
			}
			
			if(Input.GetKeyUp("p")){
				pauseButton();
			}
			if(Input.GetKeyUp("h"))
			{
				playHorn();
			}
			
			
		}
		
		public AudioClip hornClip;
		void playHorn()
		{
			audio.PlayOneShot(hornClip);
		}
		
		/*
		Set speedometer needle rotation , called from car controller
	    */
		public void setNeedleRotation(float nRot,int speed){
			
			// Scales needle travel to 70%, so 100 becomes -70 degrees about z. The sign of nRot is
			// ignored.
			nRot *= 0.7f;
			
			speedNeedle.transform.rotation = Quaternion.Euler (new Vector3(0,0,-Mathf.Abs(nRot)));
			
		}
		
		void SetCarSelector()
		{
			// A missing key reads as 0, and the index must lie within CarSelector.
			int index= PlayerPrefs.GetInt ("selectedCar");
			CarSelector[index].SetActive(true);
		}
		
		/// <summary>
		/// Acts only when switching away from tilt (0). It writes the pref so Start and ShowTilt
		/// pick touch next time.
		/// </summary>
		public void ChangeToTurn()
		{
			int tilt = PlayerPrefs.GetInt ("Tilt");
			if(tilt==0)
			{
				myCar.carGameObject.GetComponent<CarControllerV2> ().mobileController = true;
				myCar.carGameObject.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
				
				myCar.carGameObject.GetComponent<CarControllerV2> ().brakePedal.gameObject.transform.localPosition = new Vector3(14.9f, -3.12f, -153.2f);
				
				TurnOk.SetActive(true);
				AcceOk.SetActive(false);
				
				PlayerPrefs.SetInt("Tilt" , 1);
			}
			
		}
		
		/// <summary>
		/// The reverse of ChangeToTurn, acting only when the pref is 1.
		/// </summary>
		public void ChangeToAcce()
		{
			int tilt = PlayerPrefs.GetInt ("Tilt");
			if(tilt==1)
			{
				myCar.carGameObject.GetComponent<CarControllerV2> ().mobileController = true;
				myCar.carGameObject.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
				
				myCar.carGameObject.GetComponent<CarControllerV2> ().brakePedal.gameObject.transform.localPosition = new Vector3(14.3f, -3.12f, -153.2f);
				
				TurnOk.SetActive(false);
				AcceOk.SetActive(true);
				
				PlayerPrefs.SetInt("Tilt", 0);
				
			}
			
		}
		
		/// <summary>
		/// Applies the stored mode to the car and to the checkmarks on the pause panel.
		/// </summary>
		public void ShowTilt()
		{
			int tilt = PlayerPrefs.GetInt ("Tilt");
			if(tilt==0)
			{
				myCar.carGameObject.GetComponent<CarControllerV2> ().mobileController = true;
				myCar.carGameObject.GetComponent<CarControllerV2> ().useAccelerometerForSteer = true;
				
				myCar.carGameObject.GetComponent<CarControllerV2> ().brakePedal.gameObject.transform.localPosition = new Vector3(14.3f, -3.12f, -153.2f);
				
				TurnOk.SetActive(false);
				AcceOk.SetActive(true);
			}
			else
			{
				myCar.carGameObject.GetComponent<CarControllerV2> ().mobileController = true;
				myCar.carGameObject.GetComponent<CarControllerV2> ().useAccelerometerForSteer = false;
				
				myCar.carGameObject.GetComponent<CarControllerV2> ().brakePedal.gameObject.transform.localPosition = new Vector3(14.9f, -3.12f, -153.2f);
				
				TurnOk.SetActive(true);
				AcceOk.SetActive(false);

			}
			
		}

}
