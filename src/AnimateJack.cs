/*
 * Shows one of six character poses chosen by Constants.JackState: 0–1 idle, 2–3 climb and 4–5
 * fall, each pair being left then right. animateJack deactivates the object of the previous pose
 * and stops its animation, then activates the object for the new state and plays the matching
 * Idle, Climb or Fall component. previousState remembers the shown pose, and -1 means nothing has
 * been shown yet.
 */
using UnityEngine;

public class AnimateJack : MonoBehaviour {
  public Idle[] jackIdle;
  public Climb[] jackClimb;
  public Fall[] jackFall;

  public GameObject[] jackStates;	
  private int previousState = -1;
  private string[] logMessage = new string[] {" left idle", " right idle", " left climb ", " right climb ",
   " left fall ", " right fall "};
	// Use this for initialization
	void Start () 
	{
		animateIdleOnMenu();
	}
	
	private void animateIdleOnMenu()
	{
		if(Constants.isMenuOn)
		{
		  Constants.JackState = 0;
		  animateJack();
		}
	}
	public void animateJack()
	{
		// Asking for the pose already shown does nothing, so repeated calls don't restart its
		// animation.
		if(previousState != -1 && previousState == Constants.JackState)
			return;
			
		if(previousState!=-1)
		{
		 stopJack();
		 if(jackStates[previousState].activeSelf)
		 {
		   jackStates[previousState].SetActive(false);
		 }
		}
		previousState = Constants.JackState;
		
		if(!jackStates[previousState].activeSelf)
		{
		  jackStates[previousState].SetActive(true);
		}
		if(previousState == 0 || previousState == 1)
		{
			jackIdle[previousState].play();
		}
		else if(previousState == 2 || previousState == 3)
		{
			jackClimb[previousState-2].play();
		}
		else if(previousState == 4 || previousState == 5)
		{
			jackFall[previousState-4].play();
		}
	}
	public void stopJack()
	{
		// Only idle and climb poses have a stop call; fall poses (4–5) are just hidden by the
		// caller.
		if(previousState == 0 || previousState == 1)
		{
			jackIdle[previousState].stop();
		}
		else if(previousState == 2 || previousState == 3)
		{
			jackClimb[previousState-2].stop();
		}
	}
}
