using UnityEngine;
namespace VacuumShaders.CurvedWorld
{
	public class PlayerCamera : MonoBehaviour {
		
		// Use this for initialization
		void Start () {
			
		}
		
		// Update is called once per frame
		void Update () {
		// Follows only the player's x position, easing toward it at a rate of 8 per second so lane
		// changes look smooth.
		var temp = transform.position;
		temp.x = Player.get.transform.position.x;
		transform.position = Vector3.Lerp(transform.position, temp, Time.deltaTime * 8);
		}
	}
}
