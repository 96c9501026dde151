/*
 * Builds the whole object tree the game's scripts expect, as a scene file would: objects named as
 * the scripts use them, their components, and the public fields that link one script to another.
 * Engine.Clear runs first, so a new Scene drops every behaviour, pending invoke and Camera.main of
 * the previous one. AddComponent registers each MonoBehaviour with Engine, but nothing starts
 * until Engine.Run. The add helper creates and parents each object; state and mats fill Jack's six
 * pose objects. material gives each Material a texture whose size MakePixelPerfect copies into a
 * widget's scale.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The game's scene built in code, as the scene file would: every object the scripts look up by
/// name, their components and the public fields that the jobs use. Building one drops the last.
/// </summary>
public class Scene
{
	public AdjustScreen adjustScreen;
	public AnimateHighScore highScore;
	public AnimateJack jack;
	public BeanFall beanFall;
	public BeanRespawn[] beans = new BeanRespawn[2];
	public Collider beanWall;
	public BranchSpawn branchSpawn;
	public BranchFall branchFall;
	public TutorialGuides tutorial;
	public Environment environment;
	public LiveAsset liveAsset;
	public BirdRandom bird;
	public CloudRandom cloud;
	public Birds menuBird;
	public Clouds menuCloud;
	public DailogScript popup;
	public Spinner spinner;
	public Disable splash;
	public UIViewport viewport;
	public UILabel scoreLabel;
	public UILabel bestLabel;

	static readonly string[] sides = { "Left", "Right" };
	static readonly string[] scenes = { "Day", "Sunset", "Night" };

	public Scene()
	{
		Engine.Clear();
		// Created first so the Camera constructor makes it Camera.main; the viewport camera added
		// later does not replace it.
		add<Camera>("Main Camera", null);
		adjustScreen = add<AdjustScreen>("UI Root", null);
		Transform root = adjustScreen.transform;

		highScore = add<AnimateHighScore>("HighScore", root);
		highScore.highScore = highScore.gameObject.AddComponent<UILabel>();
		// Hidden from the start, so Engine.Run does not call its Start until it has been shown.
		highScore.gameObject.SetActive(false);

		jack = add<AnimateJack>("Jack", root);
		jack.jackIdle = new Idle[2];
		jack.jackClimb = new Climb[2];
		jack.jackFall = new Fall[2];
		// Layout: 0 and 1 idle, 2 and 3 climb, 4 and 5 fall, left before right;
		// Constants.JackState uses the same numbering.
		jack.jackStates = new GameObject[6];
		for(int side = 0; side < 2; side ++)
		{
			jack.jackIdle[side] = state<Idle>(side, "Idle");
			jack.jackClimb[side] = state<Climb>(side + 2, "Climb");
			jack.jackFall[side] = state<Fall>(side + 4, "Fall");
		}
		jack.jackIdle[0].mat = mats("LeftIdle");
		jack.jackIdle[1].mat = mats("RightIdle");
		jack.jackClimb[0].mat = mats("LeftClimb");
		jack.jackClimb[1].mat = mats("RightClimb");
		jack.jackFall[0].mat = mats("LeftFall");
		jack.jackFall[1].mat = mats("RightFall");

		beanFall = add<BeanFall>("Beans", root);
		beanFall.child = new Transform[2];
		for(int i = 0; i < 2; i ++)
		{
			beans[i] = add<BeanRespawn>("Bean" + (i + 1), beanFall.transform);
			beans[i].beanId = i + 1;
			beans[i].gameObject.AddComponent<UITexture>();
			// The beans start one 640 step apart, at y 0 and 640; ClimbTests measures every move
			// from these values.
			beans[i].transform.localPosition = new Vector3(1, 640 * i, 10);
			beanFall.child[i] = beans[i].transform;
		}
		beanFall.leftSpriteAnimScript = add<SpriteAnimation>("LeftSpriteAnimation", root);
		beanFall.rightSpriteAnimScript = add<SpriteAnimation>("RightSpriteAnimation", root);
		beanFall.leftSpriteAnimScript.animateJackScript = jack;
		beanFall.rightSpriteAnimScript.animateJackScript = jack;
		beanWall = add<Collider>("BeanWall", root);

		branchSpawn = add<BranchSpawn>("Branches", root);
		// BranchFall hangs under an otherwise empty Scroll object, which is then put under
		// Branches: Branches, Scroll, BranchFall.
		branchFall = add<BranchFall>("BranchFall", new GameObject("Scroll").transform);
		branchFall.transform.parent.parent = branchSpawn.transform;
		beanFall.branchfallScript = branchFall;
		branchSpawn.branchFallScript = branchFall;
		branchSpawn.branchesAll = new GameObject[8];
		branchFall.branchSprites = new UISprite[8];
		branchFall.brokenSprites = new UISprite[8];
		for(int i = 0; i < 8; i ++)
		{
			// Branches 3 and 4 share the sprites of 1 and 2, as they share their break objects.
			string name = sides[i / 4] + "Branch" + (i % 4 + 1);
			UISprite branch = add<UISprite>(name, branchFall.transform);
			branch.transform.localPosition = new Vector3(i < 4 ? -60 : 60, Constants.BranchPivotY, Constants.BranchDepth);
			branch.gameObject.SetActive(false);
			branchSpawn.branchesAll[i] = branch.gameObject;
			// Reorders each side's sprites as Branch1, Branch3, Branch2, Branch4: LeftBranch2 (i =
			// 1) gives 0 + 2 + 0 = slot 2, and RightBranch3 (i = 6) gives 4 + 0 + 1 = slot 5.
			branchFall.branchSprites[i / 4 * 4 + i % 2 * 2 + i % 4 / 2] = branch;
			// Only Branch1 and Branch2 of each side get a Break object; at puts its Head and Tail
			// at 0 and 1, 2 and 3, 4 and 5 or 6 and 7, so LeftBranch2 (i = 1) fills slots 2 and 3.
			if(i % 4 < 2)
			{
				GameObject broken = add<Transform>(name + "Break", branchFall.transform).gameObject;
				broken.SetActive(false);
				int at = i / 4 * 4 + i % 4 * 2;
				branchFall.brokenSprites[at] = add<UISprite>("Head", broken.transform);
				branchFall.brokenSprites[at + 1] = add<UISprite>("Tail", broken.transform);
			}
		}
		// The pool starts with all eight branches in branchesAll order, Left 1 to 4 then Right 1
		// to 4; the tests pick pool entries by this order.
		branchSpawn.branchesAvailable = new List<GameObject>(branchSpawn.branchesAll);

		tutorial = add<TutorialGuides>("Tutorial", root);
		tutorial.guides = new GameObject[3];
		for(int i = 0; i < 3; i ++)
		{
			tutorial.guides[i] = add<Transform>("Guide" + (i + 1), tutorial.transform).gameObject;
			tutorial.guides[i].SetActive(false);
		}
		branchSpawn.guidesScript = tutorial;

		liveAsset = add<LiveAsset>("LiveAssets", root);
		bird = add<BirdRandom>("Bird", liveAsset.transform);
		bird.spriteScript = bird.gameObject.AddComponent<UISprite>();
		bird.spriteNames = new string[] { "Bird1", "Bird2", "Bird3", "Bird4", "Bird5" };
		cloud = add<CloudRandom>("Cloud", liveAsset.transform);
		cloud.spriteScript = cloud.gameObject.AddComponent<UISprite>();
		cloud.spriteNames = new string[] { "DayCloud", "SunsetCloud", "NightCloud" };
		liveAsset.birds = new BirdRandom[] { bird };
		// LiveAsset.setLiveAssets loops over these arrays, so it resets exactly this one bird and
		// this one cloud.
		liveAsset.clouds = new CloudRandom[] { cloud };

		environment = add<Environment>("Environment", root);
		environment.beanMats = new Material[3];
		environment.bgMats = new Material[3];
		environment.skylineMats = new Material[3];
		for(int i = 0; i < 3; i ++)
		{
			// Texture sizes matter only through UITexture.MakePixelPerfect, which copies width and
			// height into the widget's scale; a bean sized that way gets scale (100, 700, 1).
			environment.beanMats[i] = material(scenes[i] + "Bean", 100, 700);
			environment.bgMats[i] = material(scenes[i] + "Background", 320, 480);
			environment.skylineMats[i] = material(scenes[i] + "Skyline", 320, 120);
		}
		// The beans' own UITextures serve as the environment's bean widgets, so a material set
		// through bean1 or bean2 lands on the objects BeanFall moves.
		environment.bean1 = beans[0].GetComponent<UITexture>();
		environment.bean2 = beans[1].GetComponent<UITexture>();
		environment.bg = add<UITexture>("Background", root);
		environment.skyline = add<UITexture>("Skyline", root);
		environment.branchFallScript = branchFall;
		environment.liveAssetsScript = liveAsset;

		menuBird = add<Birds>("MenuBird", root);
		menuBird.transform.localScale = new Vector3(40, 40, 1);
		menuBird.bird = menuBird.gameObject;
		menuBird.child = new GameObject[] { add<Transform>("Frame1", menuBird.transform).gameObject, add<Transform>("Frame2", menuBird.transform).gameObject };
		menuCloud = add<Clouds>("MenuCloud", root);
		menuCloud.transform.localScale = new Vector3(100, 50, 1);
		menuCloud.cloud = menuCloud.gameObject;

		scoreLabel = add<UILabel>("ScorePoints", root);
		bestLabel = add<UILabel>("BestPoints", root);
		popup = add<DailogScript>("Popup", root);
		// Component.animation looks the Animation up on the same object, so without this the
		// pop-up's animation property is null.
		popup.gameObject.AddComponent<Animation>();
		popup.warningLbl = add<UILabel>("Warning", popup.transform);
		popup.lbls = new UILabel[] { scoreLabel, bestLabel };
		popup.btns = new GameObject[3];
		for(int i = 0; i < 3; i ++)
		{
			// The buttons are not parented to the pop-up; each one's activeSelf changes only when
			// it is set on that button.
			popup.btns[i] = new GameObject("Button" + i);
		}
		popup.gameObject.SetActive(false);

		spinner = add<Spinner>("Spinner", root);
		spinner.mySpriteScript = spinner.gameObject.AddComponent<UISprite>();
		spinner.mySpriteScript.enabled = false;
		spinner.transparent = new GameObject("Transparent");
		spinner.transparent.SetActive(false);
		spinner.scorepoints = scoreLabel;
		spinner.bestpoints = bestLabel;

		splash = add<Disable>("Splash", root);

		viewport = add<UIViewport>("ViewportCamera", null);
		viewport.gameObject.AddComponent<Camera>();
		viewport.topLeft = add<Transform>("TopLeft", null);
		// With orthographicSize 1 and the camera at the origin, a 768×1024 screen gives 512 pixels
		// per unit, so TopLeft maps to (128, 768) and BottomRight to (640, 256).
		viewport.topLeft.localPosition = new Vector3(-0.5f, 0.5f, 0);
		viewport.bottomRight = add<Transform>("BottomRight", null);
		viewport.bottomRight.localPosition = new Vector3(0.5f, -0.5f, 0);
	}

	static T add<T>(string name, Transform parent) where T : Component, new()
	{
		GameObject obj = new GameObject(name);
		obj.transform.parent = parent;
		// The GameObject constructor already adds a Transform, so asking for one returns that
		// Transform instead of adding a second.
		return typeof(T) == typeof(Transform) ? obj.transform as T : obj.AddComponent<T>();
	}

	/// <summary>
	/// One of Jack's six state objects, with a UITexture and its pose script, hidden at first.
	/// </summary>
	T state<T>(int index, string pose) where T : MonoBehaviour, new()
	{
		// index % 2 gives Left for even indexes and Right for odd ones, so index 3 becomes
		// RightClimb.
		T script = add<T>(sides[index % 2] + pose, jack.transform);
		script.gameObject.AddComponent<UITexture>();
		script.gameObject.SetActive(false);
		jack.jackStates[index] = script.gameObject;
		return script;
	}

	static Material[] mats(string name)
	{
		// Two 64×64 frames named name1 and name2: Idle alternates them, and Fall shows them in
		// turn and stays on the second.
		return new Material[] { material(name + "1", 64, 64), material(name + "2", 64, 64) };
	}

	static Material material(string name, int width, int height)
	{
		return new Material { name = name, mainTexture = new Texture2D(width, height) };
	}
}
