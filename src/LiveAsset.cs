using UnityEngine;

/// <summary>
/// The scene's live birds and clouds.
/// </summary>
public class LiveAsset : MonoBehaviour 
{
	public BirdRandom[] birds;
	public CloudRandom[] clouds;

	/// <summary>
	/// Picks the clouds' shared direction with even odds, then resets every cloud and bird for
	/// Constants.CurrentScene.
	/// </summary>
	public void setLiveAssets()
	{
		if(Random.Range(0, 101) > 50)
		{
			Constants.CloudDirectionX = 1;
		}
		else
		{
			Constants.CloudDirectionX = -1;
		}
		foreach(CloudRandom cloud in clouds)
		{
			cloud.resetSceneClouds();
		}
		foreach(BirdRandom bird in birds)
		{
			bird.resetSceneBirds();
		}
	}
}
