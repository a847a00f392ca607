/*
 * Drives a nitro boost: starting it shows the effect object and runs a repeating forward push,
 * while Update drains the meter during a boost, refills it otherwise and mirrors it on a UI
 * sprite.
 */
using UnityEngine;
using System.Collections;

public class CarExtras : MonoBehaviour {
	
	public GameObject nos;
	public UISprite nosSprite;
	private bool isNosStarted;
	private float nosAmount;
	
	// Use this for initialization
	void Start () {
		nosSprite = GameObject.Find("nos").GetComponent<UISprite>();
	}
	
	public void startNos() {
		
		// A meter at or below 0.05 cannot start a boost.
		if(!isNosStarted && nosAmount > 0.05f) {
			nos.SetActive(true);
			isNosStarted = true;
			StartCoroutine(nosFunc());
		}
		
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyUp(KeyCode.N) && !isNosStarted && nosAmount > 0.05f) {
			nos.SetActive(true);
			isNosStarted = true;
			StartCoroutine(nosFunc());
			Camera.main.GetComponent<AmplifyMotionEffect>().enabled=true;
		}
		if(isNosStarted) {
			// Clearing the flag here ends the push chain, since each new nosFunc run checks it
			// first.
			if(nosAmount<=0) {
				nosAmount = 0;
				isNosStarted=false;
				nos.SetActive(false);
				Camera.main.GetComponent<AmplifyMotionEffect>().enabled=false;
				Camera.main.GetComponent<AmplifyMotionCamera>().enabled=false;
			}
			nosAmount -= 0.05f * Time.deltaTime;
			
		}else{
			// At 0.01 per second, an empty meter takes 100 seconds to refill to the cap of 1.
			nosAmount += Time.deltaTime * 0.01f;
			if(nosAmount > 1.0f) {
				nosAmount = 1.0f;
			}
		}
		nosSprite.fillAmount = nosAmount;
	}
	
	void OnCollisionStay(Collision c) {
		if(c.collider.tag=="Terrain"){
			gameObject.GetComponent<CarControllerV2>().driftMode = true;
		}else{
			gameObject.GetComponent<CarControllerV2>().driftMode = false;
		}
	}
	
	IEnumerator nosFunc() {
		Debug.Log("Isnosstarted"+isNosStarted);
		if(isNosStarted) {
			yield return new WaitForSeconds(0.1f);
			
			rigidbody.AddForce(gameObject.transform.forward*40, ForceMode.Acceleration);
			
			Debug.Log("Nossing");
			
			// Restarting itself repeats the push about every 0.1 seconds while the boost lasts.
			StartCoroutine("nosFunc");
		}
	}
}
