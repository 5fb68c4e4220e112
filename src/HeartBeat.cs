/*
 * Pulses this object's scale between 0 and 1 at a rate set by the player's health each frame.
 * PingPong gives a period of 2/speed, so health 50 uses speed 2.1, about 0.95 s per beat.
 */
using UnityEngine;

public class HeartBeat : MonoBehaviour {

	public GamePlayManager gpm;
	public float speed =2;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update ()
	{

		if (gpm.player.gameObject.GetComponent<vp_DamageHandler> ().CurrentHealth > 80) {
			speed = 1;
		} else if (gpm.player.gameObject.GetComponent<vp_DamageHandler> ().CurrentHealth > 60) {
			speed = 1.6f;
		} else if (gpm.player.gameObject.GetComponent<vp_DamageHandler> ().CurrentHealth > 40) {
			speed = 2.1f;
		} else if (gpm.player.gameObject.GetComponent<vp_DamageHandler> ().CurrentHealth > 20) {
			speed = 3.1f;
		} else {
			speed = 4.1f;
		}
		float scale = Mathf.PingPong (Time.time * speed, 1.0f);
		transform.localScale = new Vector3 (scale, scale, 1.0f);
	}
}
