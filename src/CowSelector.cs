using UnityEngine;
using System.Collections;
using VacuumShaders.CurvedWorld;

public class CowSelector : MonoBehaviour
{
	public GameObject[] myPalarii;
	GameObject cloneCow;
	GameObject cloneHat;

	public void changeCow(int cowId)
	{
		Destroy(cloneCow);
		cloneCow = Instantiate(GameManager.get.myCowsPrefabs[cowId]);
		cloneCow.transform.position = transform.position;
		cloneCow.transform.rotation = transform.rotation;
		cloneCow.transform.parent = transform;
	}
	IEnumerator ChangeHatIn(float delay, int hatId)
	{
		yield return new WaitForSeconds(delay);
		putAHatOnQuick(hatId);
	}
	public void putAHatOn(int hatId)
	{
		StartCoroutine(ChangeHatIn(0.2f, hatId));
	}
	public void putAHatOnQuick(int hatId)
	{
		Destroy(cloneHat);
		// -1 means no hat.
		if(hatId != -1)
		{
			Transform head = cloneCow.transform.Find("Character1_Head");
			cloneHat = Instantiate(myPalarii[hatId]);
			cloneHat.transform.parent = head;
			cloneHat.transform.localPosition = new Vector3(0, 0.15f, 0);
			cloneHat.transform.rotation = head.rotation;
		}
	}
}
