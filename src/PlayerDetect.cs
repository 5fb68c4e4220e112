/*
 * Swings this object back and forth around its starting yaw and alerts the parent EnemyAI when a
 * forward ray hits a collider tagged Player.
 */
using UnityEngine;

public class PlayerDetect : MonoBehaviour
{


	public float Angle = 70;
	public float speed = 2; 
	public float Range = 50;

	Vector3 pointA;
	Vector3 pointB;
	
	void Start ()
	{
		pointA = transform.eulerAngles + new Vector3(0, Angle, 0);
		pointB = transform.eulerAngles + new Vector3(0, -Angle, 0);
	}
	
	void Update ()
	{
		// PingPong moves t from 0 to 1 and back, so with speed 2 each sweep takes half a second.
		float t = Mathf.PingPong(Time.time * speed, 1.0f);
		transform.eulerAngles = Vector3.Lerp(pointA, pointB, t);

		RaycastHit hit;

		// The ray reaches only Range units, 50 by default.
		if (Physics.Raycast(transform.position, transform.forward, out hit, Range))
		{

			Debug.DrawRay (transform.position, transform.forward * Range, Color.green);
			if(hit.collider.tag ==  "Player")
			{
				
				gameObject.GetComponentInParent<EnemyAI>().changeAnimatorBool("playerDetected",true);
				gameObject.GetComponentInParent<EnemyAI>().playerDetected = true;

			}

		}
	}


}
