/*
 * Switches the climb texture's material to mat[0] when the game is on and the climb pose matches
 * the player's side. stop restores mat[1].
 */
using UnityEngine;

public class Climb : MonoBehaviour 
{
	private bool isOther = false;
	public Material[] mat;
	public GameObject body;
	public TapMotion leftTap;
	public TapMotion rightTap;
	
	public float animationTime = 0.4f;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}

    public void play() 
	{
	    if(Constants.isGameOn)	
		{
			// State 2 pairs with direction 0 and state 3 with direction 1; any other combination
			// leaves the material unchanged.
			if((Constants.JackState == 2 && Constants.PlayerDirection == 0) ||
				(Constants.JackState == 3 && Constants.PlayerDirection == 1))
			{
				gameObject.GetComponent<UITexture>().material = mat[0];
				Invoke("animate", animationTime);
			}
		}
	}
    private void animate()
	{
	}
	public void stop()
	{
		gameObject.GetComponent<UITexture>().material = mat[1];
	}
}
