using UnityEngine;
namespace VacuumShaders.CurvedWorld
{
	public class MoveElement_Chunk : MonoBehaviour {

		// Update is called once per frame
		void Update () {
		transform.position += GameManager.moveVector * GameManager.get.dspeed * Time.deltaTime;
		// A whole chunkSize behind, the piece makes way for the next one past the last.
		if(transform.position.z <= -GameManager.chunkSize)
			GameManager.get.DestroyChunk(this);
		}
	}
}
