using UnityEngine;

/// <summary>
/// Counts the mission time down; running out fails the mission through GameConstants.isLevelFail.
/// </summary>
public class Timer : MonoBehaviour {

	public float timeLeft;
	public bool stop;

	// Update is called once per frame
	void Update () {
		if (stop) {
			return;
		}
		timeLeft -= Time.deltaTime;
		if (timeLeft <= 0) {
			timeLeft = 0;
			stop = true;
			GameConstants.isLevelFail = true;
		}
	}
}
