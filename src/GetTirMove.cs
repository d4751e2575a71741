/*
 * Moves this object along its local negative z at tirSpeed while z is under 100; with positive
 * speed it attaches one truckSound instance once z drops below 50.
 */
using UnityEngine;
public class GetTirMove : MonoBehaviour
{
	public float tirSpeed;
	/// <summary>
	/// Static, so it is shared by every instance.
	/// </summary>
	public static Vector3 moveTirVector = new  Vector3(0, 0, 1);
	bool soundPending = false;
	// Use this for initialization
	void Start ()
	{if(tirSpeed>0)
			soundPending=true;
	}
	
	// Update is called once per frame
	void Update () {
		if(transform.position.z<100)
			transform.Translate(-moveTirVector*tirSpeed*Time.deltaTime);
		if(soundPending)
		{
			if(transform.position.z<50)
			{
				soundPending=false;
		GameObject truckSound =  Instantiate(Resources.Load("truckSound")) as GameObject;
		truckSound.transform.position=transform.position;
		truckSound.transform.parent =transform;
			}
		}
	}
}
