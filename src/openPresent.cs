using UnityEngine;

public class openPresent : MonoBehaviour
{
	public GameObject presentClosed;
	public GameObject presentOpen;
	// One a reward code, in the order that button_OpenPresent numbers them from 1.
	public GameObject[] presentRewards;

	public void thisAppear()
	{
		presentClosed.SetActive(true);
		presentOpen.SetActive(false);
		foreach(GameObject reward in presentRewards)
		{
			reward.SetActive(false);
		}
	}
	public void thisOpen(int code)
	{
		presentClosed.SetActive(false);
		presentOpen.SetActive(true);
		presentRewards[code - 1].SetActive(true);
	}
}
