using UnityEngine;
using UnityEngine.UI;
using VacuumShaders.CurvedWorld;

public class countdownPower : MonoBehaviour
{
	public Image powerBar;
	float powerTime;
	float timeLeft;

	// powerCode 1 is rage, 2 the surfboard and 3 the plane; the level is the one that their time in
	// GameManager was upgraded to.
	public void Init(int powerCode, int level)
	{
		float[] powerTimes = {GameManager.get.maxRageTime, GameManager.get.maxSurfTime, GameManager.get.maxOnPlaneTime};
		powerTime = powerTimes[powerCode - 1];
		timeLeft = powerTime;
		powerBar.fillAmount = 1;
	}
	// Update is called once per frame
	void Update ()
	{
		if(timeLeft > 0)
		{
			timeLeft -= Time.deltaTime;
			powerBar.fillAmount = timeLeft > 0 ? timeLeft / powerTime : 0;
		}
	}
}
