/*
 * Checks screen fitting, the viewport camera, the high-score banner, the popup, the loader and the
 * splash on the 768x1024 screen. Engine.Run drives the timed frames, and SendMessage raises the
 * events the popup and splash handle. The popup and the loader both dim scoreLabel and bestLabel
 * by alpha, and several tests check how the two interact.
 */
using System;
using UnityEngine;
using Xunit;

public class ScreenTests : SceneTest
{
	[Fact]
	public void screenFitStretchesXByTheAspectOverTheDesignAspect()
	{
		// 768/1024 is 0.75, and 0.75 over a design aspect of 2/3 gives 1.125.
		Assert.Equal(1.125f, s.adjustScreen.transform.localScale.x, 5);
	}

	[Fact]
	public void viewportCameraFollowsTheTwoCorners()
	{
		// The main camera shows 512 pixels a unit on 1024 rows, so the corners at ±0.5 span 512.
		Camera cam = s.viewport.camera;
		// A 512-pixel square centred on 768x1024 leaves (768-512)/2 = 128 pixels at each side and
		// (1024-512)/2 = 256 rows, which is 0.25, above and below.
		Assert.True(cam.rect == new Rect(128f / 768, 0.25f, 512f / 768, 0.5f));
		Assert.Equal(0.5f, cam.orthographicSize);
		s.viewport.bottomRight.localPosition = new Vector3(0.5f, 0, 0);
		Engine.Run(0);
		// Moving one corner and running a frame refits the camera, which halves the size to 0.25.
		Assert.Equal(0.25f, cam.orthographicSize);
	}

	[Fact]
	public void highScoreBannerTypesAFrameEachTenthThenHidesAndStartsOver()
	{
		s.highScore.showHighScoreMsg();
		Assert.True(s.highScore.gameObject.activeSelf);
		Assert.Equal("H_", s.highScore.highScore.text);
		Engine.Run(0.35f);
		// One character every tenth of a second: HI_ at 0.1 s, HIG_ at 0.2 s and HIGH_ at 0.3 s.
		Assert.Equal("HIGH_", s.highScore.highScore.text);
		Engine.Run(0.7f);
		Assert.Equal("HIGH SCORE", s.highScore.highScore.text);
		Assert.True(s.highScore.gameObject.activeSelf);
		Engine.Run(0.1f);
		// One tenth after the full text appears the banner hides, and a new call starts again from
		// H_.
		Assert.False(s.highScore.gameObject.activeSelf);
		s.highScore.showHighScoreMsg();
		Assert.Equal("H_", s.highScore.highScore.text);
	}

	[Fact]
	public void warningHidesButtonsOneAndTwoAndDimsShownLabelsUntilClosed()
	{
		s.bestLabel.gameObject.SetActive(false);
		s.popup.changeWarningMsg(1);
		Assert.True(s.popup.gameObject.activeSelf);
		Assert.Equal("Posting Failed", s.popup.warningLbl.text);
		// Warning 1 leaves only button 0 shown and does not pause. Only shown labels are dimmed,
		// so the hidden bestLabel keeps an alpha of 1.
		Assert.Equal(new[] { true, false, false }, active(s.popup.btns));
		Assert.Equal(0.25f, s.scoreLabel.color.a);
		Assert.Equal(1f, s.bestLabel.color.a);
		Assert.False(Constants.PauseState);
		s.popup.slideOutPopup();
		Assert.Equal(1f, s.scoreLabel.color.a);
		s.popup.gameObject.SendMessage("disableDailog", null);
		// slideOutPopup restores the label alpha, but the buttons come back only on disableDailog.
		Assert.Equal(new[] { true, true, true }, active(s.popup.btns));
		Assert.False(s.popup.gameObject.activeSelf);
	}

	[Fact]
	public void exitQuestionHidesButtonZeroPausesAndQuitsWhenClosed()
	{
		int quits = 0;
		Action quit = () => quits ++;
		Application.quitting += quit;
		s.popup.changeWarningMsg(4);
		// Message 4 hides button 0 instead of buttons 1 and 2, and it pauses.
		Assert.Equal(new[] { false, true, true }, active(s.popup.btns));
		Assert.True(Constants.PauseState);
		s.popup.exitGame();
		Assert.Equal(0, quits);
		s.popup.gameObject.SendMessage("disableDailog", null);
		s.popup.changeWarningMsg(0);
		s.popup.gameObject.SendMessage("disableDailog", null);
		Application.quitting -= quit;
		// Across exitGame and the two closes, quitting is raised exactly once, and the pause is
		// cleared.
		Assert.Equal(1, quits);
		Assert.False(Constants.PauseState);
	}

	[Fact]
	public void labelsStayDimmedBehindTheLoaderWhenThePopUpCloses()
	{
		s.spinner.startLoader();
		s.popup.changeWarningMsg(0);
		s.popup.slideOutPopup();
		// While the loader runs, closing the popup leaves the labels at 0.25 instead of restoring
		// them.
		Assert.Equal(0.25f, s.scoreLabel.color.a);
	}

	[Fact]
	public void loaderRunsOneFrameChainHoweverOftenStartedAndStopsAtLoad0()
	{
		s.spinner.startLoader();
		s.spinner.startLoader();
		Assert.True(Constants.Loader);
		Assert.True(s.spinner.transparent.activeSelf);
		// Starting twice still dims the labels to 0.5.
		Assert.Equal(0.5f, s.scoreLabel.color.a);
		Assert.Equal(0.5f, s.bestLabel.color.a);
		Assert.Equal("Load1", s.spinner.mySpriteScript.spriteName);
		Engine.Run(0.3f);
		Assert.Equal("Load3", s.spinner.mySpriteScript.spriteName);
		Engine.Run(0.6f);
		Assert.Equal("Load8", s.spinner.mySpriteScript.spriteName);
		Engine.Run(0.1f);
		// After two starts the frames reach Load8 at 0.9 s and wrap to Load1 at 1 s.
		Assert.Equal("Load1", s.spinner.mySpriteScript.spriteName);

		s.spinner.stopLoader();
		Engine.Run(1);
		// A second after stopLoader the sprite rests on Load0 and is disabled, the overlay hides,
		// the flag clears and the labels return to full alpha.
		Assert.Equal("Load0", s.spinner.mySpriteScript.spriteName);
		Assert.False(s.spinner.mySpriteScript.enabled);
		Assert.False(s.spinner.transparent.activeSelf);
		Assert.False(Constants.Loader);
		Assert.Equal(1f, s.scoreLabel.color.a);
	}

	[Fact]
	public void loaderLeavesTheScoreLabelsWhileTheBestScoreLabelIsHidden()
	{
		s.bestLabel.gameObject.SetActive(false);
		s.spinner.startLoader();
		// With bestLabel hidden, startLoader does not dim scoreLabel.
		Assert.Equal(1f, s.scoreLabel.color.a);
	}

	[Fact]
	public void disableHidesItsObjectOnTheEvent()
	{
		// The splash hides itself when the disable_self message is sent.
		s.splash.gameObject.SendMessage("disable_self", null);
		Assert.False(s.splash.gameObject.activeSelf);
	}
}
