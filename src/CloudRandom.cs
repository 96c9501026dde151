/*
 * Drifts a cloud sprite across a box from x -150 to 150 and y 10 to 70, one cloudX step per
 * moveAlongX tick. resetSceneClouds places it at a random point, takes its horizontal direction
 * from Constants.CloudDirectionX, sets the scene's sprite and starts the repeating move. When the
 * next step would leave the x range, the cloud respawns on the edge it moves away from.
 */
using UnityEngine;

public class CloudRandom : MonoBehaviour 
{
	public UISprite spriteScript;
	public string[] spriteNames;
	private float baseX;
	private float baseY;
	public float cloudNext = 0.02f;
	public float cloudRate = 0.05f;
	public float cloudX = 0.4f;
	private float[] startPoint = new float[] {-150.0f, 70.0f};
	private float[] endPoint = new float[] {150.0f, 10.0f};
	
	private int direction = 1;
	private int directionY = 1;
	private int previous = -1;
	// Use this for initialization
	void Start () 
	{
		// Replaces any inspector value with the UISprite on this same object.
		spriteScript = this.gameObject.GetComponent<UISprite>();
	}
	
	
	public void moveAlongX()
	{
		
		if(direction == -1 && this.transform.localPosition.x - cloudX >= startPoint[0]  ||
  		direction == 1 && this.transform.localPosition.x + cloudX <= endPoint[0])
		{
				// move slowly
				if(Random.Range(0, 101) > 20)
				{
					// Vertical drift happens on about 80 of 101 rolls (21..100). The y direction
					// flips when the step would leave the 10..70 band.
					if(directionY == -1 && this.transform.localPosition.y - cloudX < endPoint[1] ||
						directionY == 1 && this.transform.localPosition.y + cloudX > startPoint[1])
					{
						directionY *= -1;
					}
					this.transform.localPosition = new Vector3(this.transform.localPosition.x+ cloudX*direction, 
							this.transform.localPosition.y + cloudX*directionY, 50);
				}
				else
				{
					this.transform.localPosition = new Vector3(this.transform.localPosition.x+ cloudX*direction, this.transform.localPosition.y, 50);
				}
		}
		
		else if (direction == -1 && this.transform.localPosition.x - cloudX < startPoint[0]  ||
  		direction == 1 && this.transform.localPosition.x + cloudX > endPoint[0])
		{
			respawnCloud();
		}
	}
	private void respawnCloud()
	{
		// Respawn keeps the horizontal direction and picks the y direction afresh with about even
		// odds.
		if(Random.Range(0, 101) > 50)
		{
			directionY = -1;
		}
		else
		{
			directionY = 1;
		}
			
		// A cloud heading right (direction 1) restarts at x -150; a cloud heading left restarts at
		// 150.
		if(direction == 1)
		{
			baseX = startPoint[0];
		}
		else
		{
			baseX = endPoint[0];
		}
		baseY = Random.Range(endPoint[1], startPoint[1]);
		
		transform.localPosition = new Vector3(baseX, baseY,50);
	}
	public void resetSceneClouds()
	{
		CancelInvoke("moveAlongX");
		// Random x falls in -200..100 and y in 10..70.
		baseX = Random.Range(startPoint[0] - 50.0f, endPoint[0] - 50.0f);
		baseY = Random.Range(endPoint[1], startPoint[1]);
		this.transform.localPosition = new Vector3(baseX, baseY,50);
		direction = Constants.CloudDirectionX;
		
		if(Random.Range(0, 101) > 50)
		{
			directionY = -1;
		}
		else
		{
			directionY = 1;
		}
		if(!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		} 
		if(previous != Constants.CurrentScene)
		{
		  // The sprite is reloaded only when the scene differs from the cached one.
		  spriteScript.spriteName = spriteNames[Constants.CurrentScene];
		  previous = Constants.CurrentScene;
		}
		InvokeRepeating("moveAlongX", cloudNext, cloudRate);
	}
	public void setCloudSprites(string spriteName)
	{
		spriteScript.spriteName = spriteName;
	}
	public void endCloudAnim()
	{
		if(gameObject.activeSelf)
		{
		  gameObject.SetActive(false);
		}
		CancelInvoke("moveAlongX");
	}
}
