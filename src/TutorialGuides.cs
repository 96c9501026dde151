using UnityEngine;

public class TutorialGuides : MonoBehaviour 
{
	public GameObject[] guides;

	/// <summary>
	/// Shows the guide at Constants.tutorialTapCount and hides the others.
	/// </summary>
	public void setUpNextGuides()
	{
		for(int i = 0; i < guides.Length; i ++)
		{
			guides[i].SetActive(i == Constants.tutorialTapCount);
		}
	}
}
