/*
 * Drives one scripted round on the engine's own clock. It fixes the screen size, builds a fresh
 * Scene, and then alternates direct calls on the scene's scripts with Engine.Run, which plays
 * Start, due invokes and LateUpdate. The clock moves only through those Run calls. Shared state
 * lives in the static Constants, so flags such as isGameOn, JackState and MoveBean are set before
 * each script call that reads them. Physics and animation events arrive through SendMessage, and
 * each step ends with show printing the values it touched, read through the helpers at the bottom.
 */
using System;
using UnityEngine;

/// <summary>
/// Plays the host's part for one short round: builds the scene, starts it with Engine.Run and sends
/// the calls that the scene's buttons, physics and animation events would send, printing what each
/// step changed.
/// </summary>
public static class Program
{
	static Scene s;

	public static void Main()
	{
		bool quit = false;
		// Application.Quit here only raises quitting, so this flag is how the last step sees
		// whether exitGame asked to quit.
		Application.quitting += () => quit = true;
		// Screen.width and Screen.height are what Camera.WorldToScreenPoint reads, so they are set
		// before the scene is built or any script starts.
		Screen.SetResolution(768, 1024, true);
		s = new Scene();
		// A zero-length run calls Start on every active component and then LateUpdate without
		// moving the clock; hidden objects such as the pop-up and the banner are not started yet.
		Engine.Run(0);
		show("Screen fit", "x scale " + s.adjustScreen.transform.localScale.x);
		show("Viewport camera", "rect " + rect(s.viewport.camera.rect) + ", orthographic size " + s.viewport.camera.orthographicSize);
		show("Jack's pose", "menu: " + jack());
		// Half a second lets due invokes fire; Idle swaps its two frames every 0.4 s, so an idle
		// pose begun at start shows its second frame here.
		Engine.Run(0.5f);
		show("Jack's pose", "0.5 s later: " + jack());
		show("Menu birds", "at " + s.menuBird.transform.localPosition + ", " + active(s.menuBird.child));
		show("Menu clouds", "at " + s.menuCloud.transform.localPosition);

		Constants.CurrentScene = 1;
		Constants.ScaleFactorWRTWidth = s.adjustScreen.transform.localScale.x;
		s.environment.setUpEnvironment();
		show("Scene set-up", "beans " + s.environment.bean1.material.name + " scale " + s.beanFall.child[0].localScale
			+ ", " + s.environment.bg.material.name + ", " + s.environment.skyline.material.name
			+ ", branches " + s.branchFall.branchSprites[0].spriteName + " and " + s.branchFall.brokenSprites[0].spriteName);
		show("Live birds", "reset at " + s.bird.transform.localPosition + " as " + s.bird.spriteScript.spriteName);
		show("Live clouds", "reset at " + s.cloud.transform.localPosition + " as " + s.cloud.spriteScript.spriteName + ", direction " + Constants.CloudDirectionX);
		Engine.Run(0.5f);
		show("Live birds", "0.5 s later at " + s.bird.transform.localPosition + " as " + s.bird.spriteScript.spriteName);
		show("Live clouds", "0.5 s later at " + s.cloud.transform.localPosition);
		s.cloud.setCloudSprites("Cloud2");
		show("Live clouds", "sprite set to " + s.cloud.spriteScript.spriteName);

		s.branchSpawn.setUpTutorial();
		show("Tutorial", "branches " + branches() + ", pool " + s.branchSpawn.branchesAvailable.Count + ", guides " + active(s.tutorial.guides));

		s.branchSpawn.disableBranches();
		show("Branch spawn", "all back in the pool: " + s.branchSpawn.branchesAvailable.Count);
		Constants.isTutorial = false;
		Constants.isMenuOn = false;
		Constants.isGameOn = true;
		s.branchSpawn.initialSpawn();
		show("Branch spawn", "branches " + branches() + ", pool " + s.branchSpawn.branchesAvailable.Count);

		// The first tap faces left, then bean 1 meets BeanWall, which ClimbTests shows places it
		// 640 above the other bean, and two right taps follow.
		climb(0);
		s.beans[0].gameObject.SendMessage("OnTriggerEnter", s.beanWall);
		climb(1);
		climb(1);
		show("Branch scroll", "LeftBranch3 breaks as " + s.branchFall.switchtoBreak("LeftBranch3").name);

		// 5 selects the right fall in Scene's jackStates layout; one second lets Fall show both
		// frames, the second at 0.4 s, and stay on it.
		Constants.JackState = 5;
		s.jack.animateJack();
		Engine.Run(1);
		show("Jack's pose", "fall: " + jack());
		// With isGameOn false moveBean leaves the beans where they are, as ClimbTests also checks.
		Constants.isGameOn = false;
		s.beanFall.moveBean();
		show("Climb step", "outside a game: beans at " + beans());
		s.bird.endBirdAnim();
		s.cloud.endCloudAnim();
		show("Live birds", "ended: active " + s.bird.gameObject.activeSelf);
		show("Live clouds", "ended: active " + s.cloud.gameObject.activeSelf);

		s.highScore.showHighScoreMsg();
		Engine.Run(0.35f);
		show("High-score banner", "\"" + s.highScore.highScore.text + "\"");
		Engine.Run(1);
		show("High-score banner", "\"" + s.highScore.highScore.text + "\", active " + s.highScore.gameObject.activeSelf);

		s.spinner.startLoader();
		s.spinner.startLoader();
		Engine.Run(0.3f);
		show("Loader", s.spinner.mySpriteScript.spriteName + ", score label alpha " + s.scoreLabel.color.a);
		s.spinner.stopLoader();
		show("Loader", "stopped: " + s.spinner.mySpriteScript.spriteName + ", transparent " + s.spinner.transparent.activeSelf + ", alpha " + s.scoreLabel.color.a);

		s.popup.changeWarningMsg(0);
		show("Pop-up", "\"" + s.popup.warningLbl.text + "\", buttons " + active(s.popup.btns) + ", label alpha " + s.scoreLabel.color.a);
		s.popup.slideOutPopup();
		// No clip plays here, so the event that the slide-out animation would raise at its end is
		// sent by hand.
		s.popup.gameObject.SendMessage("disableDailog", null);
		show("Pop-up", "closed: buttons " + active(s.popup.btns) + ", label alpha " + s.scoreLabel.color.a + ", active " + s.popup.gameObject.activeSelf);

		s.splash.gameObject.SendMessage("disable_self", null);
		show("Hide on event", "splash active " + s.splash.gameObject.activeSelf);

		s.popup.changeWarningMsg(4);
		show("Pop-up", "\"" + s.popup.warningLbl.text + "\", buttons " + active(s.popup.btns) + ", paused " + Constants.PauseState);
		s.popup.exitGame();
		s.popup.gameObject.SendMessage("disableDailog", null);
		show("Pop-up", "Application.Quit " + (quit ? "called" : "not called"));
	}

	/// <summary>
	/// One tap: Jack takes the climb pose of a side and both beans take a step.
	/// </summary>
	static void climb(int direction)
	{
		Constants.PlayerDirection = direction;
		// 2 + direction picks the climb pose of that side, 2 left and 3 right;
		// SpriteAnimation.moveBeanDone later sets JackState back to PlayerDirection, the idle pose
		// of the same side.
		Constants.JackState = 2 + direction;
		Constants.MoveBean = true;
		s.jack.animateJack();
		show("Jack's pose", "climb: " + jack());
		s.beanFall.moveBean();
		// A tenth of a second covers a whole bean step; in ClimbTests the same run lowers each
		// bean by 90.42.
		Engine.Run(0.1f);
		show("Climb step", "beans at " + beans() + ", Jack " + jack());
		show("Branch scroll", "branches " + branches() + ", pool " + s.branchSpawn.branchesAvailable.Count);
	}

	static void show(string job, string what)
	{
		Console.WriteLine("[" + job + "] " + what);
	}

	static string jack()
	{
		// Six is the length of jackStates; the first active state wins, and "none" means every
		// state is hidden.
		for(int i = 0; i < 6; i ++)
		{
			if(s.jack.jackStates[i].activeSelf)
				return s.jack.jackStates[i].name + " " + s.jack.jackStates[i].GetComponent<UITexture>().material.name;
		}
		return "none";
	}

	static string beans()
	{
		return s.beanFall.child[0].localPosition + " " + s.beanFall.child[1].localPosition;
	}

	static string branches()
	{
		string text = "";
		// Active branches are listed in branchesAll order, not by height.
		foreach(GameObject b in s.branchSpawn.branchesAll)
		{
			if(b.activeSelf)
				text += b.name + b.transform.localPosition + " ";
		}
		return text;
	}

	static string active(GameObject[] objects)
	{
		string text = "";
		foreach(GameObject o in objects)
			text += o.name + (o.activeSelf ? " on " : " off ");
		return text;
	}

	static string rect(Rect r)
	{
		// Three decimals keep viewport fractions such as 0.125 exact in the printout.
		return "(" + r.x.ToString("0.###") + ", " + r.y.ToString("0.###") + ", " + r.width.ToString("0.###") + ", " + r.height.ToString("0.###") + ")";
	}
}
