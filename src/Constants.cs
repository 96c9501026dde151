/*
 * Holds game-wide mutable state as public static fields that any script reads and writes directly.
 * For example, the dialog script toggles Dailog and PauseState and checks Loader, and the
 * environment script reads CurrentScene and ScaleFactorWRTWidth.
 */
using UnityEngine;
using System.Collections.Generic;

public static class Constants {

	public static bool isGameOn = false;
	public static bool isMenuOn = true;
	public static bool isTutorial = false;
	public static int tutorialTapCount = 0;
	public static int JackState = 0;
	public static bool MoveBean = false;
	public static int PlayerDirection = 0;
	public static float BranchPivotY = 338f;
	public static float BranchPosY = -24f;
	public static float BranchDepth = 20f;
	public static float BranchLimitY = -180f;
	public static float BranchDistance = 90.5f;
	public static string LeftBranchTag = "leftBranch";
	public static string RightBranchTag = "rightBranch";
	public static int Score = 0;
	public static int HighScore = 0;
	public static int ScorePoints = 1;
	public static int SpawnPercentage = 70;
	public static int ClimbLimit = 15;
	public static bool hasBegun = false;
	public static bool TapEnabled = false;
	public static int LevelTaps = 0;
	public static int LevelTapsLimit = 10;
	public static int LevelCount = 0;
	/// <summary>
	/// Zero acts as unset: Environment applies width scaling to the bean textures only when this is
	/// nonzero.
	/// </summary>
	public static float ScaleFactorWRTWidth = 0f;
	public static float HealthLapseRate = 0.0028f;
	public static float AddHealthValue = 0.04f;
	public static bool HealthLapse = false;
	public static int CloudDirectionX = 0;
	/// <summary>
	/// Starts at -1, which is not a valid array index, so it must hold a scene number before
	/// Environment.setUpEnvironment indexes its materials with it.
	/// </summary>
	public static int CurrentScene = -1;
	public static int EndGameType = -1;
	public static List<int> ClimbStates = new List<int>();
	public static int NextAd = 10;
	public static int GamesCount = 0;
	public static bool GamesSound = true;
	public static bool PauseState = false;
	public static bool Loader = false;
	public static bool Dailog = false;
}
