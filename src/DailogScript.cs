/*
 * Shows a popup with one of five fixed messages and dims the visible labels while it is up.
 * changeWarningMsg opens it, exitGame or slideOutPopup play the slide-out, and disableDailog
 * restores the buttons and flags, quitting the application first if exitGame began the close.
 */
using UnityEngine;

public class DailogScript : MonoBehaviour {

	public UILabel warningLbl;
	public UILabel[] lbls;
	public GameObject[] btns;
	private string[] msgs ={"No internet connection", "Posting Failed", "Authentication failed", "Score shared!", "Exit Game?"};
	private bool isExit = false;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void changeWarningMsg(int num = 0)
	{
		// num must be 0 to 4, or the msgs lookup throws.
		warningLbl.text = msgs[num];

		// Message 4 is the exit prompt, which pauses and hides the first button; every other
		// message hides the second and third buttons instead.
		if(num == 4)
		{
			Constants.Dailog = false;
			Constants.PauseState = true;
			btns[0].SetActive(false);
		}
		else
		{
			btns[1].SetActive(false);
			btns[2].SetActive(false);
		}

		tintColor(true);
		gameObject.SetActive(true);
		animation.Play();
	}

	public void exitGame()
	{
		isExit = true;
		slideOutPopup();
	}

	public void slideOutPopup()
	{
		animation.Play("SlideOutPopUP");

	    	if(!Constants.Loader)
			tintColor(false);
	}

	public void disableDailog()
	{
		if(isExit)
		{	isExit = false;
			Application.Quit();
		}

		foreach (GameObject obj in btns)
		{
			obj.SetActive(true);
		}

		if(Constants.PauseState)
			Constants.PauseState = false;

		Constants.Dailog = false;
		gameObject.SetActive(false);
	}

	public void tintColor(bool istint = true)
	{
		foreach (UILabel lbl in lbls) 
		{			
			if(lbl.gameObject.activeSelf){
			Color color = lbl.color;
			// Alpha 0.25 dims each active label while the popup shows; 1 restores full opacity.
			color.a = (istint)?0.25f:1f;
			lbl.color = color;}
		}
	}
}
