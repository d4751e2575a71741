using UnityEngine;

public class rageDestroy : MonoBehaviour
{
	public void destroyThis()
	{
		Destroy(gameObject);
	}
}
