/*
 * Keeps a pool of inactive branch objects in branchesAvailable and spawns them onto BranchFall's
 * chain. Each spawn roll either takes a random pooled branch or adds to gapFactor, so missed rolls
 * leave larger vertical gaps. disableBranch returns branches to the pool, and disableBranches
 * resets every branch and empties BranchFall's chain for a new run. setUpTutorial places a fixed
 * three-branch layout before asking the guides for their next step.
 */
using UnityEngine;
using System.Collections.Generic;

public class BranchSpawn : MonoBehaviour 
{
	public GameObject[] branchesAll;
	public List<GameObject> branchesAvailable;
	public BranchFall branchFallScript;
	public TutorialGuides guidesScript;
	private Vector3 defaultLeftBranchPos;
	private Vector3 defaultRightBranchPos;
	private int gapFactor = 0;
	
	/// <summary>
	/// Used only by initial spawns, and reset to BranchPosY by disableBranches.
	/// </summary>
	private float nextSpawnY = Constants.BranchPosY;
	// Use this for initialization
	void Start () 
	{
	}	
	/// <summary>
	/// Makes n rolls, so fewer than n branches can appear when rolls miss or the pool runs out.
	/// </summary>
	public void initialSpawn(int n = 4)
	{
		for(int i = 0; i < n; i ++)
		{
			branchSpawn(true);
		}
	}
	public void setUpTutorial()
	{
		Constants.isTutorial = true;
		if(branchesAvailable.Count > 0)
		{
			// Places pooled branches 0, 3 and 2 at BranchPosY plus 2, 4 and 5 branch distances, in
			// that order.
			float next = Constants.BranchPosY + Constants.BranchDistance*2;
			branchesAvailable[0].transform.localPosition = new Vector3(branchesAvailable[0].transform.localPosition.x, next , Constants.BranchDepth);
			next += Constants.BranchDistance*2;
			branchesAvailable[3].transform.localPosition = new Vector3(branchesAvailable[3].transform.localPosition.x, next , Constants.BranchDepth);
			next += Constants.BranchDistance;
			branchesAvailable[2].transform.localPosition = new Vector3(branchesAvailable[2].transform.localPosition.x, next , Constants.BranchDepth);
			
			branchesAvailable[0].SetActive(true);
			branchesAvailable[3].SetActive(true);
			branchesAvailable[2].SetActive(true);
			
			
			// The gap factors 2, 2, 1 reproduce the same spacing when BranchFall stacks them on
			// its chain.
			branchFallScript.addToLast(branchesAvailable[0], 2);
			branchFallScript.addToLast(branchesAvailable[3], 2);
			branchFallScript.addToLast(branchesAvailable[2], 1);

	
            // Indices shift after each removal: after removing 0, original 3 sits at index 2 and
            // original 2 at index 1.
            branchesAvailable.RemoveAt(0);
			branchesAvailable.RemoveAt(2); // 4th branch pushed up
			branchesAvailable.RemoveAt(1); // last branch pushed up
		}
		guidesScript.setUpNextGuides();
	}
	public void branchSpawn(bool isInitial = false)
	{
		if(Constants.isGameOn || Constants.isMenuOn)
		{
			// Integer Random.Range excludes the max, so the roll is 1..100 and SpawnPercentage
			// reads as a percent.
			if(Random.Range(1,101) <= Constants.SpawnPercentage)
			{
				if(branchesAvailable.Count > 0)
				{
					int branchNow = Random.Range(0, branchesAvailable.Count);
				
					// every branch should spawn one by one
					if(isInitial)
					{
						branchesAvailable[branchNow].transform.localPosition = new Vector3(branchesAvailable[branchNow].transform.localPosition.x, nextSpawnY , Constants.BranchDepth);
						nextSpawnY += Constants.BranchDistance;
					}
					branchesAvailable[branchNow].SetActive(true);
				
					// After a spawn gapFactor becomes 1, and each miss adds one; two misses then a
					// spawn place the branch 3 distances above the last.
					branchFallScript.addToLast(branchesAvailable[branchNow], gapFactor);
					gapFactor = 1;
					
					branchesAvailable.RemoveAt(branchNow);
				}
				else
				{
					gapFactor ++;
				}
				
			}
			else
			{
				gapFactor ++;
			}
		}
	}
	public void disableBranches()
	{
		foreach(GameObject b in branchesAll)
		{
			disableBranch(b);
		}
		nextSpawnY = Constants.BranchPosY;
		branchFallScript.emptyBranchLast();
		branchFallScript.emptyActiveBranches();
	}
	/// <summary>
	/// Only active branches are reset and pooled, so a branch already inactive is never added to
	/// the pool twice.
	/// </summary>
	public void disableBranch(GameObject disableBranch)
	{
		if(disableBranch.activeSelf)
		{
			disableBranch.SetActive(false);
			disableBranch.transform.localPosition = new Vector3(disableBranch.transform.localPosition.x, Constants.BranchPivotY, Constants.BranchDepth);
			branchesAvailable.Add(disableBranch);
		}
	}
}
