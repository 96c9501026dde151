/*
 * Applies the look of the scene in Constants.CurrentScene. setUpEnvironment sets the bean,
 * background and skyline materials from arrays indexed by that scene, then has the branch and
 * live-asset scripts set up their own parts.
 */
using UnityEngine;

public class Environment : MonoBehaviour {

	public Material[] beanMats;
	public Material[] skylineMats;
	public Material[] bgMats;
	public UITexture bean1;
	public UITexture bean2;
	public UITexture bg;
	public UITexture skyline;
	public BranchFall branchFallScript;
	public LiveAsset liveAssetsScript;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void setUpEnvironment()
	{
		setCommonTextures(Constants.CurrentScene);
		branchFallScript.setBranchSprites();
		liveAssetsScript.setLiveAssets();
	}

	void setCommonTextures(int num)
	{
		bean1.material = beanMats[num];
		bean1.MakePixelPerfect();
		bean2.material = beanMats[num];
		bean2.MakePixelPerfect();	

		// Only the x scale is multiplied, so a factor of 1.5 turns an x scale of 2 into 3; the
		// step is skipped while the factor is still zero.
		if(Constants.ScaleFactorWRTWidth != 0)
		{
			bean1.transform.localScale = new Vector3(bean1.transform.localScale.x * Constants.ScaleFactorWRTWidth, bean1.transform.localScale.y, 1);
			bean2.transform.localScale = new Vector3(bean2.transform.localScale.x * Constants.ScaleFactorWRTWidth, bean2.transform.localScale.y, 1);
		}

		bg.material = bgMats[num];
		skyline.material = skylineMats[num];

	}
}
