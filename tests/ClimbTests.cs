/*
 * Checks the climb step and the branch pool against a freshly built scene. Each fact sets the
 * Constants flags the scripts read, calls the methods the host would call, and runs the clock. It
 * then asserts on bean and branch heights, pool contents and Jack's pose. The numbers come from
 * bean moves of 9.042, ten to a 0.1 s run, and from branch heights that start at -24 and stack
 * 90.5 apart.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class ClimbTests : SceneTest
{
	List<GameObject> activeBranches()
	{
		// Sorted lowest first, so index 0 is the active branch nearest the bottom.
		return s.branchSpawn.branchesAll.Where(b => b.activeSelf).OrderBy(b => b.transform.localPosition.y).ToList();
	}

	[Fact]
	public void climbStepMovesBeansAndBranchesThenReturnsJackToIdle()
	{
		Constants.isMenuOn = false;
		Constants.isGameOn = true;
		Constants.SpawnPercentage = 100;
		s.branchSpawn.initialSpawn(1);
		Constants.PlayerDirection = 1;
		Constants.JackState = 3;
		Constants.MoveBean = true;
		// Only the facing side's SpriteAnimation ends the step.
		s.beanFall.leftSpriteAnimScript = null;
		s.jack.animateJack();
		s.beanFall.moveBean();
		Engine.Run(0.1f);
		// Ten moves of 9.042 take bean 0 from 0 to -90.42 and bean 1 from 640 to 549.58; the
		// branch at -24 drops by the same amount.
		Assert.Equal(-90.42f, y(s.beans[0]), 3);
		Assert.Equal(549.58f, y(s.beans[1]), 3);
		Assert.Equal(-24f - 90.42f, activeBranches()[0].transform.localPosition.y, 3);
		Assert.False(Constants.MoveBean);
		// The right SpriteAnimation ended the step: MoveBean is off, and JackState 1 is the right
		// idle pose, the only active state.
		Assert.Equal(1, Constants.JackState);
		Assert.Equal(new[] { false, true, false, false, false, false }, active(s.jack.jackStates));
	}

	[Fact]
	public void beanThatMetBeanWallGoes640AboveTheOther()
	{
		Constants.isGameOn = true;
		// A collider other than BeanWall leaves the bean on its normal step.
		s.beans[0].gameObject.SendMessage("OnTriggerEnter", new GameObject("Branch").AddComponent<Collider>());
		s.beanFall.moveBean();
		Engine.Run(0.1f);
		Assert.Equal(-90.42f, y(s.beans[0]), 3);
		s.beans[0].gameObject.SendMessage("OnTriggerEnter", s.beanWall);
		s.beanFall.moveBean();
		Engine.Run(0.1f);
		// After touching BeanWall, bean 0 is placed 640 above bean 1 instead of stepping down.
		Assert.Equal(y(s.beans[1]) + 640, y(s.beans[0]), 3);
	}

	[Fact]
	public void nothingMovesOutsideAGameAndAStoppedStepStartsOver()
	{
		Constants.SpawnPercentage = 100;
		s.branchSpawn.initialSpawn(1);
		s.beanFall.moveBean();
		s.branchFall.animateBranches();
		Engine.Run(0.1f);
		Assert.Equal(0f, y(s.beans[0]));
		Assert.Equal(-24f, activeBranches()[0].transform.localPosition.y);

		Constants.isGameOn = true;
		s.beanFall.moveBean();
		Engine.Run(0.0125f);
		Constants.isGameOn = false;
		Engine.Run(0.1f);
		// 0.0125 s fits three moves, 27.126 in all; stopping the game freezes the bean there, and
		// the later run adds ten fresh moves, 13 in total, instead of finishing the old ones.
		Assert.Equal(-3 * 9.042f, y(s.beans[0]), 3);
		Constants.isGameOn = true;
		s.beanFall.moveBean();
		Engine.Run(0.1f);
		Assert.Equal(-13 * 9.042f, y(s.beans[0]), 3);
		Assert.Equal(-24f - 13 * 9.042f, activeBranches()[0].transform.localPosition.y, 3);
	}

	[Fact]
	public void branchAtOrBelowTheLimitGoesBackToThePoolOnce()
	{
		Constants.isGameOn = true;
		Constants.SpawnPercentage = 100;
		s.branchSpawn.initialSpawn(2);
		GameObject low = activeBranches()[0];
		GameObject high = activeBranches()[1];
		low.transform.localPosition = new Vector3(-60, Constants.BranchLimitY, Constants.BranchDepth);
		s.branchFall.animateBranches();
		Assert.False(low.activeSelf);
		// A branch at or below BranchLimitY is hidden and set back to BranchPivotY at once, before
		// any time passes.
		Assert.Equal(Constants.BranchPivotY, y(low.transform));
		Engine.Run(0.1f);
		// Eight minus the one branch still active; low is pooled only once even though the run
		// keeps moving branches.
		Assert.Equal(7, s.branchSpawn.branchesAvailable.Count);
		Assert.Single(s.branchSpawn.branchesAvailable, low);
		Assert.Equal(66.5f - 90.42f, y(high.transform), 3);
	}

	[Fact]
	public void branchNameGivesItsBreakObjectAndAnUnknownOneThrows()
	{
		Assert.Equal("LeftBranch1Break", s.branchFall.switchtoBreak("LeftBranch3").name);
		Assert.Equal("RightBranch2Break", s.branchFall.switchtoBreak("RightBranch2").name);
		Assert.Throws<KeyNotFoundException>(() => s.branchFall.switchtoBreak("Branch"));
	}

	[Fact]
	public void spawnStacksBranchDistanceApartPlusOnePerSkippedTurn()
	{
		Constants.isMenuOn = false;
		Constants.SpawnPercentage = 100;
		// Nothing spawns while isGameOn is false, even with true passed.
		s.branchSpawn.branchSpawn(true);
		Assert.Empty(activeBranches());

		Constants.isGameOn = true;
		s.branchSpawn.initialSpawn(2);
		Constants.SpawnPercentage = 0;
		s.branchSpawn.initialSpawn(2);
		Assert.Equal(2, activeBranches().Count);
		Constants.SpawnPercentage = 100;
		s.branchSpawn.branchSpawn();
		// 66.5 - (-24) = 90.5 for the turn that spawned, and 338 - 66.5 = 271.5, three gaps of
		// 90.5, after two turns that spawned nothing.
		Assert.Equal(new[] { -24f, 66.5f, 338f }, activeBranches().Select(b => b.transform.localPosition.y));
		Assert.Equal(5, s.branchSpawn.branchesAvailable.Count);
	}

	[Fact]
	public void disablingBranchesPoolsEachOnceAndStacksAnewFromBranchPosY()
	{
		Constants.SpawnPercentage = 100;
		s.branchSpawn.initialSpawn(3);
		s.branchSpawn.disableBranches();
		s.branchSpawn.disableBranches();
		// A second disableBranches adds no duplicates: eight distinct entries and a count of
		// eight.
		Assert.Equal(8, s.branchSpawn.branchesAvailable.Distinct().Count());
		Assert.Equal(8, s.branchSpawn.branchesAvailable.Count);
		Assert.All(s.branchSpawn.branchesAll, b => Assert.Equal(Constants.BranchPivotY, b.transform.localPosition.y));
		s.branchSpawn.initialSpawn(1);
		Assert.Equal(Constants.BranchPosY, activeBranches()[0].transform.localPosition.y);
	}

	[Fact]
	public void tutorialPlacesThreePoolBranchesAndShowsTheTapCountGuide()
	{
		List<GameObject> pool = new List<GameObject>(s.branchSpawn.branchesAvailable);
		Constants.tutorialTapCount = 1;
		s.branchSpawn.setUpTutorial();
		Assert.True(Constants.isTutorial);
		// Pool entries 0, 3 and 2 are LeftBranch1, LeftBranch4 and LeftBranch3 in Scene's order,
		// and here they sit at heights 157, 338 and 428.5.
		Assert.Equal(new[] { pool[0], pool[3], pool[2] }, activeBranches());
		Assert.Equal(new[] { 157f, 338f, 428.5f }, activeBranches().Select(b => b.transform.localPosition.y));
		Assert.Equal(5, s.branchSpawn.branchesAvailable.Count);
		Assert.DoesNotContain(pool[0], s.branchSpawn.branchesAvailable);
		Assert.DoesNotContain(pool[2], s.branchSpawn.branchesAvailable);
		Assert.DoesNotContain(pool[3], s.branchSpawn.branchesAvailable);
		// Only the guide at index 1, matching tutorialTapCount, is shown.
		Assert.Equal(new[] { false, true, false }, active(s.tutorial.guides));
	}
}
