using UnityEngine;

/// <summary>
/// Holds scene references for the kids and bus scene; it has no behaviour of its own.
/// </summary>
public class KidsAnimations : MonoBehaviour {

	public GameObject[] startingPoints;
	public GameObject[] kidsGoingInBus;
	public GameObject[] kidsComingOutOfBus;
	public GameObject[] busCam;

	public SWS.PathManager[] paths;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
