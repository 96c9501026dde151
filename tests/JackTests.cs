/*
 * Checks how jack switches among its six state objects and their materials. Constants.JackState
 * picks the state, Constants.isGameOn and Constants.PlayerDirection affect the result, and
 * animateJack applies them. Engine.Run advances time so the timed frame changes show.
 */
using UnityEngine;
using Xunit;

public class JackTests : SceneTest
{
	/// <summary>
	/// Gives null when the state's UITexture has no material, which the second test relies on.
	/// </summary>
	string material(int state)
	{
		return s.jack.jackStates[state].GetComponent<UITexture>().material?.name;
	}

	[Fact]
	public void jackIdlesOnTheMenuThenClimbsAndFalls()
	{
		Assert.Equal(new[] { true, false, false, false, false, false }, active(s.jack.jackStates));
		Assert.Equal("LeftIdle1", material(0));
		Engine.Run(0.5f);
		Assert.Equal("LeftIdle2", material(0));

		Constants.isGameOn = true;
		Constants.JackState = 2;
		s.jack.animateJack();
		Assert.Equal(new[] { false, false, true, false, false, false }, active(s.jack.jackStates));
		Assert.Equal("LeftClimb1", material(2));
		Engine.Run(1);
		Assert.Equal("LeftIdle1", material(0));

		// Moving to state 4 also advances the climb material to its second frame before the fall
		// frames run.
		Constants.JackState = 4;
		s.jack.animateJack();
		Assert.Equal("LeftClimb2", material(2));
		Assert.Equal("LeftFall1", material(4));
		Engine.Run(2);
		Assert.Equal("LeftFall2", material(4));
	}

	[Fact]
	public void climbShowsItsMaterialOnlyInAGameWithPoseAndSideMatching()
	{
		Constants.JackState = 2;
		s.jack.animateJack();
		// Outside a game the climb state gets no material at all.
		Assert.Null(material(2));
		Constants.isGameOn = true;
		Constants.PlayerDirection = 1;
		Constants.JackState = 3;
		s.jack.animateJack();
		Assert.Equal("RightClimb1", material(3));
		Constants.JackState = 2;
		s.jack.animateJack();
		Assert.Equal("LeftClimb2", material(2));
	}
}
