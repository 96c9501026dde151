/*
 * Scrolls the active branches down in step with the bean: ten steps of 9.042 units, 0.005 seconds
 * apart. Branches that drop to Constants.BranchLimitY are handed back to BranchSpawn's pool.
 * BranchSpawn feeds branches in through addToLast, which stacks each one a multiple of
 * Constants.BranchDistance above the previous branch. The class also swaps branch and
 * broken-branch sprite names for the current scene and maps branch names to break objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class BranchFall : MonoBehaviour 
{
	private BranchSpawn branchSpawnScript;
	private float moveTotal = 0;
	private int count = 0;
    private bool isMotion = false;
    private GameObject last;
	public UISprite[] branchSprites;
	public UISprite[] brokenSprites;
	private float offsetY = 9.042f;
	private int frames = 10;
	
	/// <summary>
	/// Rows are scenes indexed by Constants.CurrentScene; columns are Left1, Left2, Right1, Right2.
	/// </summary>
	private string[,] mySprites = new string[,] { {"BranchLeft1", "BranchLeft2","BranchRight1", "BranchRight2"},
											  {"SunsetBranchLeft1", "SunsetBranchLeft2","SunsetBranchRight1", "SunsetBranchRight2"},
											  {"NightBranchLeft1", "NightBranchLeft2","NightBranchRight1", "NightBranchRight2"}};
	/// <summary>
	/// Same scene rows; columns are the Head and Tail halves of each of the four branch kinds, in
	/// the same order.
	/// </summary>
	private string[,] breakSprites = new string[,] { {"BranchLeft1Head", "BranchLeft1Tail", "BranchLeft2Head","BranchLeft2Tail",
	                                                "BranchRight1Head", "BranchRight1Tail",  "BranchRight2Head", "BranchRight2Tail"},
											  {"SunsetBranchLeft1Head", "SunsetBranchLeft1Tail", "SunsetBranchLeft2Head","SunsetBranchLeft2Tail",
											  "SunsetBranchRight1Head", "SunsetBranchRight1Tail", "SunsetBranchRight2Head", "SunsetBranchRight2Tail"},
											  {"NightBranchLeft1Head", "NightBranchLeft1Tail", "NightBranchLeft2Head","NightBranchLeft2Tail",
											  "NightBranchRight1Head", "NightBranchRight1Tail", "NightBranchRight2Head", "NightBranchRight2Tail"}};
	
	private List<GameObject> activeBranches = new List<GameObject>();
	
	public Dictionary<string, GameObject> breakBranches = new Dictionary<string, GameObject>();
	// Use this for initialization
	void Start () 
	{
		branchSpawnScript = this.transform.parent.parent.GetComponent<BranchSpawn>();
		emptyBranchLast();
		
		// Branches 3 and 4 on each side reuse the break objects of branches 1 and 2, so two keys
		// point at the same object.
		breakBranches.Add("LeftBranch1", this.transform.FindChild("LeftBranch1Break").gameObject);
		breakBranches.Add("LeftBranch2", this.transform.FindChild("LeftBranch2Break").gameObject);
		breakBranches.Add("LeftBranch3", this.transform.FindChild("LeftBranch1Break").gameObject);
		breakBranches.Add("LeftBranch4", this.transform.FindChild("LeftBranch2Break").gameObject);
		breakBranches.Add("RightBranch1", this.transform.FindChild("RightBranch1Break").gameObject);
		breakBranches.Add("RightBranch2", this.transform.FindChild("RightBranch2Break").gameObject);
		breakBranches.Add("RightBranch3", this.transform.FindChild("RightBranch1Break").gameObject);
		breakBranches.Add("RightBranch4", this.transform.FindChild("RightBranch2Break").gameObject);
	}
	
	// Update is called once per frame
	void Update () 
	{	
	}
	public void setBranchSprites()
	{
		// Sprites are set in pairs, so i and i + 1 share column i/2; with eight sprites, 0–1 get
		// Left1 and 6–7 get Right2. The array length must be even and at most 8.
		for(int i = 0; i < branchSprites.Length; i += 2)
		{
			branchSprites[i].spriteName = mySprites[Constants.CurrentScene, i/2];
			branchSprites[i+1].spriteName = mySprites[Constants.CurrentScene, i/2];
		}
		
		for(int i =0 ; i < brokenSprites.Length; i ++)
		{
		   brokenSprites[i].spriteName = breakSprites[Constants.CurrentScene, i];
		}
	}
	
	/// <summary>
	/// Started from BeanFall's first step with the same timing, so branches move the same 90.42
	/// units as the bean children.
	/// </summary>
	public void animateBranches()
	{
		if(Constants.isGameOn)
		{
			if(count < frames)
			{
			
				moveTotal += offsetY;
				List<int> list = new List<int>();
				for(int i =0; i < activeBranches.Count; i ++)
				{
				  if(activeBranches[i].activeSelf) // if not deactivated and above the killing line
				  {
				      // A branch at or below the limit goes back to the pool through
				      // disableBranch, which deactivates it and resets its y.
				      if(activeBranches[i].transform.localPosition.y > Constants.BranchLimitY)
				      {
					    activeBranches[i].transform.localPosition = new Vector3(activeBranches[i].transform.localPosition.x, activeBranches[i].transform.localPosition.y - offsetY, Constants.BranchDepth);
				       }
				       else
				       {
					    list.Add(i);
					    branchSpawnScript.disableBranch(activeBranches[i]);
				        }
				  }
				  else
				  {
				   	  // Already inactive entries are also dropped from the list, so only visible
				   	  // branches keep scrolling.
				   	  list.Add(i);
					  Debug.LogError("BUG BUGGY BUGGEST");
				  }
				}
				if(list.Count != 0)
				{
					// remove from the back so the remaining indices stay valid
					list.Reverse();
					foreach(int i in list)
					{
						activeBranches.RemoveAt(i);
					}
				}
				
				count ++;	
		 		Invoke("animateBranches", 0.005f);
			}	
			else
			{
				CancelInvoke("animateBranches");
				count = 0;
				moveTotal = 0;
			}
		}
		else if(!Constants.isGameOn && count != 0)
		{
			// Stopping the game mid-scroll cancels the pending step and clears the counter, so the
			// next call starts from step zero.
			CancelInvoke("animateBranches");
			count = 0;
		}
	}
	public void addToLast(GameObject branch, int gapFactor)
	{
		// Stacks the branch gapFactor distances above the previous one; for example, last at y 100
		// with gapFactor 2 gives 100 + 2 * BranchDistance. The first branch after emptyBranchLast
		// keeps its own position.
		if(last != null)
		{
			branch.transform.localPosition = new Vector3(branch.transform.localPosition.x, last.transform.localPosition.y + gapFactor*Constants.BranchDistance, Constants.BranchDepth);
		}
		last = branch;
		activeBranches.Add(last);
	}		
	public void emptyBranchLast()
	{
		 last = null;
	}
	public void emptyActiveBranches()
	{
		activeBranches.Clear();
	}
	/// <summary>
	/// The Dictionary indexer throws KeyNotFoundException for any name other than the eight keys
	/// added in Start.
	/// </summary>
	public GameObject switchtoBreak(string branchName)
	{
		return breakBranches[branchName];
	}				
}
