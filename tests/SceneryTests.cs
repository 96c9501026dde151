/*
 * Checks the scenery. setUpEnvironment picks materials, sprites and bean scale from
 * Constants.CurrentScene and Constants.ScaleFactorWRTWidth. The live bird and cloud move one tick
 * per moveAlongX call inside fixed bands and hide after their end calls. The menu bird and cloud
 * drift right under Engine.Run and wrap at the screen edge.
 */
using System;
using UnityEngine;
using Xunit;

public class SceneryTests : SceneTest
{
	/// <summary>
	/// Positions built from many 0.4 steps are not exact in float, so ticks are compared within
	/// 0.001.
	/// </summary>
	static bool near(float a, float b)
	{
		return Math.Abs(a - b) < 0.001f;
	}

	[Fact]
	public void sceneSetUpTakesTheSceneMaterialsAndSpritesAndResetsLiveAssets()
	{
		Constants.CurrentScene = 2;
		Constants.ScaleFactorWRTWidth = 1.5f;
		// The bird is hidden first so the check near the end shows that setup shows it again.
		s.bird.gameObject.SetActive(false);
		s.environment.setUpEnvironment();
		Assert.Equal("NightBean", s.environment.bean1.material.name);
		Assert.Equal("NightBean", s.environment.bean2.material.name);
		// The x scale of 150 is 1.5 times the 100 seen with no width factor in the next test.
		Assert.Equal(150f, s.beans[1].transform.localScale.x);
		Assert.Equal(700f, s.beans[1].transform.localScale.y);
		Assert.Equal("NightBackground", s.environment.bg.material.name);
		Assert.Equal("NightSkyline", s.environment.skyline.material.name);
		// Each branch sprite name appears twice, left before right and pose 1 before pose 2, and
		// the broken sprites add a Head or Tail suffix.
		Assert.Equal(new[] { "NightBranchLeft1", "NightBranchLeft1", "NightBranchLeft2", "NightBranchLeft2", "NightBranchRight1", "NightBranchRight1", "NightBranchRight2", "NightBranchRight2" },
			Array.ConvertAll(s.branchFall.branchSprites, b => b.spriteName));
		Assert.Equal("NightBranchLeft1Head", s.branchFall.brokenSprites[0].spriteName);
		Assert.Equal("NightBranchRight2Tail", s.branchFall.brokenSprites[7].spriteName);
		Assert.True(s.bird.gameObject.activeSelf);
		Assert.Equal("Bird3", s.bird.spriteScript.spriteName);
		Assert.Equal("NightCloud", s.cloud.spriteScript.spriteName);
		Assert.Contains(Constants.CloudDirectionX, new[] { -1, 1 });
	}

	[Fact]
	public void sceneSetUpKeepsThePixelSizeWithoutAWidthFactorAndNeedsAScene()
	{
		Constants.CurrentScene = 0;
		s.environment.setUpEnvironment();
		Assert.Equal(100f, s.beans[0].transform.localScale.x);
		Constants.CurrentScene = -1;
		// CurrentScene is used as an array index, so -1 throws instead of falling back to a scene.
		Assert.Throws<IndexOutOfRangeException>(() => s.environment.setUpEnvironment());
	}

	[Fact]
	public void liveBirdFlapsTheSceneFramesCrossesWithinItsBandAndEnds()
	{
		Constants.CurrentScene = 1;
		s.bird.resetSceneBirds();
		// A second reset still starts scene 1 on Bird2.
		s.bird.resetSceneBirds();
		Assert.Equal("Bird2", s.bird.spriteScript.spriteName);
		Engine.Run(0.25f);
		// The frames alternate over time: Bird4 by 0.25 s, then Bird2 again by 0.45 s.
		Assert.Equal("Bird4", s.bird.spriteScript.spriteName);
		Engine.Run(0.2f);
		Assert.Equal("Bird2", s.bird.spriteScript.spriteName);

		int entries = 0;
		bool reentered = false;
		for(int i = 0; i < 5000; i ++)
		{
			Vector3 from = s.bird.transform.localPosition;
			s.bird.moveAlongX();
			Vector3 p = s.bird.transform.localPosition;
			Assert.InRange(p.y, 0, 100);
			// A tick moves x by 0.4 and y by 0 or 0.4; anything else is a re-entry at an edge,
			// and the next tick flies in from it.
			bool tick = near(Math.Abs(p.x - from.x), 0.4f) && (near(p.y, from.y) || near(Math.Abs(p.y - from.y), 0.4f));
			if(reentered)
				Assert.True(tick && Math.Abs(p.x) < 130);
			// A move that is not a tick must land exactly on ±130, and the following iteration
			// must then be a normal tick strictly inside that edge.
			reentered = !tick;
			if(reentered)
			{
				Assert.Equal(130f, Math.Abs(p.x));
				entries ++;
			}
			// The start position is not checked, but after the first re-entry x stays within ±130.
			if(entries > 0)
				Assert.InRange(p.x, -130, 130);
		}
		// More than one entry shows that the wrap repeats and is not a single placement.
		Assert.True(entries > 1);

		s.bird.endBirdAnim();
		Vector3 end = s.bird.transform.localPosition;
		Engine.Run(1);
		Assert.False(s.bird.gameObject.activeSelf);
		// After endBirdAnim the bird stops where it was, hides within a second and is left on
		// Bird2.
		Assert.Equal(end, s.bird.transform.localPosition);
		Assert.Equal("Bird2", s.bird.spriteScript.spriteName);
	}

	[Fact]
	public void liveCloudDriftsAlongTheSharedDirectionWithinItsBandAndEnds()
	{
		Constants.CurrentScene = 0;
		Constants.CloudDirectionX = -1;
		s.cloud.resetSceneClouds();
		Assert.Equal("DayCloud", s.cloud.spriteScript.spriteName);
		float x = s.cloud.transform.localPosition.x;
		bool entered = false;
		for(int i = 0; i < 2000; i ++)
		{
			s.cloud.moveAlongX();
			Vector3 p = s.cloud.transform.localPosition;
			// With direction -1, x only decreases, except when the cloud re-enters at exactly 150.
			Assert.True(p.x < x || p.x == 150);
			entered |= p.x == 150;
			x = p.x;
			Assert.InRange(p.y, 10, 70);
			if(entered)
				Assert.InRange(p.x, -150, 150);
		}
		Assert.True(entered);

		// After setCloudSprites("Cloud2"), a reset in scene 0 shows Cloud2, while a reset in scene
		// 1 still shows SunsetCloud.
		s.cloud.setCloudSprites("Cloud2");
		s.cloud.resetSceneClouds();
		Assert.Equal("Cloud2", s.cloud.spriteScript.spriteName);
		Constants.CurrentScene = 1;
		s.cloud.resetSceneClouds();
		Assert.Equal("SunsetCloud", s.cloud.spriteScript.spriteName);

		s.cloud.endCloudAnim();
		Vector3 end = s.cloud.transform.localPosition;
		Engine.Run(1);
		Assert.False(s.cloud.gameObject.activeSelf);
		Assert.Equal(end, s.cloud.transform.localPosition);
	}

	[Fact]
	public void menuBirdMovesRightWrapsPastTheScreenEdgeAndFlaps()
	{
		Engine.Run(0.5f);
		Assert.Equal(4f, s.menuBird.transform.localPosition.x, 3);
		bool[] frames = active(s.menuBird.child);
		// The menu bird has two child frames with exactly one active, and they swap after a
		// further 0.1 s.
		Assert.NotEqual(frames[0], frames[1]);
		Engine.Run(0.1f);
		Assert.Equal(new[] { frames[1], frames[0] }, active(s.menuBird.child));
		// 768 wide and 40 across: it wraps from past 404 back to -404.
		s.menuBird.transform.localPosition = new Vector3(403.8f, 0, 0);
		Engine.Run(0.05f);
		// From 403.8, one 0.05 s step passes 404, and the bird is placed at exactly -404 with no
		// carry-over.
		Assert.Equal(-404f, s.menuBird.transform.localPosition.x);
	}

	[Fact]
	public void menuCloudMovesRightAndWrapsPastTheScreenEdge()
	{
		Engine.Run(0.5f);
		Assert.Equal(4f, s.menuCloud.transform.localPosition.x, 3);
		// 768 wide and 100 across: it wraps from past 434 back to -434.
		s.menuCloud.transform.localPosition = new Vector3(433.8f, 0, 0);
		// The cloud is likewise placed at exactly -434 after passing 434.
		Engine.Run(0.05f);
		Assert.Equal(-434f, s.menuCloud.transform.localPosition.x);
	}
}
