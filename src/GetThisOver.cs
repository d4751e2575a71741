/*
 * Spins this object while z is below 80 and, after the player touches it, pulls it toward that
 * spot and destroys it below z 0.7.
 */
using UnityEngine;

public class GetThisOver : MonoBehaviour
{
	bool MoveItNow;
	Vector3 moveTo;
	void OnTriggerEnter (Collider other)
	{
		if (other.tag == "Player")
		{
			CapsuleCollider collider = GetComponent<CapsuleCollider>();
			collider.enabled = false;
			// Captured once, so the target stays where the player was and does not follow them.
			moveTo = other.transform.position;
			MoveItNow = true;
		}
	}
	// Use this for initialization
	void Start ()
	{
	
	}
	// Update is called once per frame
	void Update () {
	
	}
	void FixedUpdate()
	{if(MoveItNow)
		{
			if(transform.position.z<0.7f)
				Destroy(gameObject);
			transform.position = Vector3.Lerp(transform.position,moveTo, Time.deltaTime*7);
		}
		
		if(transform.position.z<80)
		transform.Rotate(Vector3.up,150 * Time.deltaTime);
		
	}
}
