/*
 * Lays copies of the sHats prefabs in a row under this object and slides the row by one hat on
 * nextInHatList or previousInHatList.
 */
using UnityEngine;
using System.Collections;

public class HatSelector : MonoBehaviour
{
	public GameObject[] sHats;
	float movementTime = 0.2f;
	int moveSteps = 8;
	float waitFor = 0.05f;
	
	public void nextInHatList()
	{	
	Vector3 goDirection = new Vector3(-1f,0f,0f);
	StartCoroutine(MoveTo(goDirection));
	}
	
	public void previousInHatList()
	{
		Vector3 goDirection = new Vector3(1f,0f,0f);
		StartCoroutine(MoveTo(goDirection));
	}
	IEnumerator MoveTo(Vector3 goDirection)
	{
		Vector3 origin = transform.position;
	int step = 0;
	// Eight steps of 0.05 units add up to 0.4, the spacing between hats, spread over about 0.4 s
	// of waits.
	while(step < moveSteps)
		{
			transform.Translate(goDirection*0.05f);
			yield return new WaitForSeconds(waitFor);
			step++;
		}
	}
	void Start ()
	{
		Vector3 spawnStar =transform.position;
		
		foreach(GameObject hat in sHats)
		{	
			GameObject newHat = Instantiate(hat);
			newHat.transform.position=spawnStar;
			newHat.transform.parent =transform;
			// Layer 8 is also set on each direct child below; deeper children keep their layer.
			newHat.layer=8;
			
			foreach(Transform part in newHat.transform)
				{
				part.gameObject.layer=8;
				}
			Vector3 scale =newHat.transform.localScale;
			newHat.transform.localScale = scale*0.35f;
			spawnStar.x +=0.4f;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
}
