/*
 * Scrolls the two bean children down in ten steps of 9.042 units, 0.005 seconds apart, and starts
 * the branch scroll on the first step. Once finished, a child that has reached the wall (its index
 * + 1 is stored in gap) is moved above the other one. Then the sprite animation for the player's
 * side is told the move is done.
 */
using UnityEngine;

public class BeanFall : MonoBehaviour { 
	private int count = 0;
	public SpriteAnimation leftSpriteAnimScript;
	public SpriteAnimation rightSpriteAnimScript;
	public BranchFall branchfallScript;
	public Transform[] child;
	public int gap;
	private float offsetY = 9.042f;
	private int frames = 10;
	private float real;
	private float pos1;
	private float pos2;
	// Use this for initialization
	void Start () 
	{
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
    public void moveBean()
	{
		if(Constants.isGameOn)
		{
			if(count < frames)
			{
		  	 if(count == 0)
			 {     
				animateBranches();		   
				pos1 = child[0].localPosition.y;
				pos2 = child[1].localPosition.y; 	 
			}
			child[0].localPosition = new Vector3(1, child[0].localPosition.y- offsetY,10);
			child[1].localPosition = new Vector3(1, child[1].localPosition.y- offsetY,10);
			
		  	count ++;	
		 	Invoke("moveBean", 0.005f);
			}
			else
			{
				CancelInvoke("moveBean");
				
				count = 0;

				if(gap != 0)
				{
					gap --; // respawn the one which has gone to end
					// Example: gap 1 gives index 0, so child[0] is placed 640 units above
					// child[1], keeping the two children stacked.
					child[gap].localPosition = new Vector3(1, child[(gap+1)%2].localPosition.y + 640 , 10);
					gap = 0;
				}

				// PlayerDirection 0 selects the left animation; any other value selects the right
				// one.
				if(Constants.PlayerDirection == 0)
				{
					leftSpriteAnimScript.moveBeanDone();
				}
				else
				{
					rightSpriteAnimScript.moveBeanDone();
				}
  			}
		}
		else if(!Constants.isGameOn && count != 0)
			count = 0;
	}
	private void animateBranches()
	{
		branchfallScript.animateBranches();
	}
}
