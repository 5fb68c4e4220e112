using UnityEngine;

/// <summary>
/// Mission 1's start cutscene: when it has run its length it brings the game in, unless the skip button
/// already did.
/// </summary>
public class CutSceneScript : MonoBehaviour {

	public GamePlayManager gpm;
	public float length = 10;

	void OnEnable () {
		GameConstants.startCSCheck = false;
		Invoke ("endCutScene", length);
	}

	void endCutScene () {
		if (!GameConstants.startCSCheck) {
			gpm.startGame ();
		}
	}
}
