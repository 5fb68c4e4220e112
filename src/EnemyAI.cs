using UnityEngine;

/// <summary>
/// An enemy: its Animator follows what it sees, and its death counts once toward the mission's kill target.
/// </summary>
public class EnemyAI : MonoBehaviour {

	public bool playerDetected;
	bool dead;

	public void changeAnimatorBool (string name, bool value) {
		GetComponent<Animator> ().SetBool (name, value);
	}

	// Update is called once per frame
	void Update () {
		if (!dead && GetComponent<vp_DamageHandler> ().CurrentHealth <= 0) {
			dead = true;
			GameConstants.enemyDeadCount++;
		}
	}
}
