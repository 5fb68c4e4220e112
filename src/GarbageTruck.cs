/*
 * Plays a scripted garbage pickup. pickUpGarbage hooks the trash can to the truck, dropGarbage
 * follows 7 s later, and 7 s after that startFade fades the camera and returns control through
 * returnToGame. Level 1 then completes; level 4 and above need two pickups, the first of which
 * reveals nextDestination. Enemy collisions cut the shared timer.
 */
using UnityEngine;

public class GarbageTruck : MonoBehaviour {

	public GamePlayManager gpm;
	public GameObject civilian;
	public GameObject trashCan;
	public GameObject hooks;
	public GameObject truckBody;
	public GameObject garbage;
	public GameObject nextDestination;

	// Use this for initialization
	void Start () {
	}

	public void hidetimeImg(){
		
	}

	public void OnCollisionEnter(Collision other){
		Debug.Log ("test");
		if (other.gameObject.tag == "Enemy") {
			// Each enemy hit takes 3 s off the GamePlayManager timer, so 40 s left drops to 37.
			gpm.time.timeLeft = gpm.time.timeLeft - 3f;
			Invoke ("hidetimeImg", 1f);
		}
	}

	public void returnToGame(){
		trashCan.transform.parent = gameObject.transform;
		trashCan.SetActive (false);
		garbage.SetActive (false);
		gpm.mainCam.SetActive (true);
		gpm.mainCanvas.SetActive (true); 

		gpm.player.GetComponent<Rigidbody> ().isKinematic = false;
		if (GameConstants.activeLevel == 1) {
			Invoke ("Complete", 1.5f);
		}

		if (GameConstants.activeLevel >= 4) {
			if (GameConstants.firstObjectiveCleared) {
				Invoke ("Complete", 1.5f);
			} else {
				nextDestination.SetActive (true);
				GameConstants.firstObjectiveCleared = true;
			}
		}

	}

	public void startFade(){
		gpm.fadeIn (1.5f);
		Invoke ("returnToGame", 1.3f);
	}

	public void pickUpGarbage(){
		// While parented to hooks, the can follows the animated arm until returnToGame parents it
		// back to the truck.
		trashCan.transform.parent = hooks.transform;
		this.GetComponent<Animator> ().SetBool ("isPick", true);
		Invoke ("dropGarbage", 7f);
	}

	public void dropGarbage(){
		this.GetComponent<Animator> ().SetBool ("isDrop", true);
		Invoke ("startFade", 7f);
	}

	public void CivilianReturn(){
		civilian.GetComponent<Animator> ().SetBool ("isIdle", true);
		civilian.GetComponent<Animator> ().SetBool ("isWalking", true);
		civilian.GetComponent<MyWayPoint> ().reverse = true;
		Invoke ("CivilianReturn2", 0.5f);
	}

	public void CivilianReturn2(){
		civilian.GetComponent<MyWayPoint> ().go = true ;
		Invoke ("CivilianReturn3", 4.5f);
	}

	public void CivilianReturn3(){
		civilian.SetActive (false);

	}

	public void Complete(){
		gpm.LevelComplete ();
	}

	public void Fail(){
		gpm.GameOver ();
	}
}
