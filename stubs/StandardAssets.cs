// Stand-ins for two asset packages: the camera follower of the standard assets
// (UnityStandardAssets.Cameras), which moves with its target while late update is set, and the
// Curved World controller (VacuumShaders.CurvedWorld), which holds the two global bend sizes.
using UnityEngine;

namespace UnityStandardAssets.Cameras
{
	public class AbstractTargetFollower : MonoBehaviour
	{
		public Transform m_Target;
		bool following;
		Vector3 lastTargetPosition;

		public void SetUpdateModeToLate(bool late)
		{
			following = late;
			lastTargetPosition = m_Target.position;
		}

		void LateUpdate()
		{
			if (following)
			{
				transform.position += m_Target.position - lastTargetPosition;
				lastTargetPosition = m_Target.position;
			}
		}
	}
}

namespace VacuumShaders.CurvedWorld
{
	public class CurvedWorld_GlobalController : MonoBehaviour
	{
		public float _V_CW_X_Bend_Size_GLOBAL, _V_CW_Y_Bend_Size_GLOBAL;
	}
}
