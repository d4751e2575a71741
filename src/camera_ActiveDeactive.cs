using UnityEngine;
using UnityStandardAssets.Cameras;

public class camera_ActiveDeactive : MonoBehaviour
{
	// The camera follows the cow for the run; openMainMENU stops it.
	public void RunCameraAction()
	{
		GetComponent<AbstractTargetFollower>().SetUpdateModeToLate(true);
	}
}
