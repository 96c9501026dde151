/*
 * Moves a bird sprite within a box from x -130 to 130 and y 0 to 100, one birdX step per
 * moveAlongX tick. resetSceneBirds places it at a random point, picks the two sprite frames for
 * the current scene and starts both repeating invokes. When the next step would leave the box
 * horizontally, the bird respawns on the edge it flies away from at a random height. endBirdAnim
 * cancels both invokes and hides the object.
 */
using UnityEngine;

public class BirdRandom : MonoBehaviour {

  public UISprite spriteScript;
  
  //Spawn Vars
  private float baseX;
  private float baseY;
  /// <summary>
  /// startPoint holds the left x and the top y; endPoint holds the right x and the bottom y.
  /// </summary>
  private float[] startPoint = new float[] {-130.0f, 100.0f};
  private float[] endPoint = new float[] {130.0f, 0.0f};
  private int direction = 1;
  private int directionY = 1; 
  
  // Animation Vars
  public string[] spriteNames = new string[] {"DarkBird1", "DarkBird2"};
  private string[] sprites = new string[2];
  private int count = 0;
  private int previous = -1;
  
  //BirdNext -->
  public float birdNext = 0.02f;
  public float birdRate = 0.05f;
  public float birdX = 0.4f;
  
  //Animation
  private float animationMinTime = 0.2f;
  public float animationMaxTime = 0.3f;
  private bool isOther = true;
	// Use this for initialization
	void Start () {
	}
	
	
	public void moveAlongX()
	{
		// Moves only if the next step stays inside the x range for the current direction;
		// otherwise the second branch respawns the bird.
		if(direction == -1 && this.transform.localPosition.x - birdX >= startPoint[0]  ||
  		direction == 1 && this.transform.localPosition.x + birdX <= endPoint[0])
		{
				// move slowly
				if(Random.Range(0, 101) > 60)
				{
					// Vertical drift happens on about 40 of 101 rolls (61..100). The y direction
					// flips first when the step would leave the 0..100 band.
					if(directionY == -1 && this.transform.localPosition.y - birdX < endPoint[1] ||
						directionY == 1 && this.transform.localPosition.y + birdX > startPoint[1])
					{
						directionY *= -1;
					}
					this.transform.localPosition = new Vector3(this.transform.localPosition.x+ birdX*direction, 
							this.transform.localPosition.y + birdX*directionY, 40);
				}
				else
				{
					this.transform.localPosition = new Vector3(this.transform.localPosition.x+ birdX*direction, this.transform.localPosition.y, 40);
				}
		}
		
		else if (direction == -1 && this.transform.localPosition.x - birdX < startPoint[0]  ||
  		direction == 1 && this.transform.localPosition.x + birdX > endPoint[0])
		{
			respawnBird();
		}
	}
	private void respawnBird()
	{
		// Each axis flips with a roll of 51..100, about even odds. The bird then starts at x -130
		// when heading right (direction 1) and at 130 when heading left.
		if(Random.Range(0, 101) > 50)
		{
			direction *= -1;
		}
		if(Random.Range(0, 101) > 50)
		{
			directionY *= -1;
		}
			
		if(direction == 1)
		{
			baseX = startPoint[0];
		}
		else
		{
			baseX = endPoint[0];
		}
		baseY = Random.Range(endPoint[1], startPoint[1]);
		gameObject.transform.localPosition = new Vector3(baseX, baseY,40);
	}
	
	//animation
	public void play()
	{
		count = 0;
		spriteScript.spriteName = sprites[count];
		count ++;
		// The first frame is set at once and count starts at 1, so animate then alternates
		// sprites[1], sprites[0] every 0.2 seconds.
		InvokeRepeating("animate", animationMinTime, animationMinTime);
	}
	
	public void animate()
	{
		spriteScript.spriteName = sprites[(count%2)];
		count++;
	}
	
	public void resetSceneBirds()
	{
		// Both invokes are cancelled before being restarted, so repeated resets don't stack extra
		// timers.
		CancelInvoke("moveAlongX");
		CancelInvoke("animate");
		// The float overload of Random.Range gives x in -170..90 and y in 0..100.
		baseX = Random.Range(startPoint[0]-40.0f, endPoint[0]-40.0f);
		baseY = Random.Range(endPoint[1], startPoint[1]);
		this.transform.localPosition = new Vector3(baseX, baseY,40);
		
		if(Random.Range(0, 101) > 50)
		{
			direction *= -1;
		}
		if(Random.Range(0, 101) > 50)
		{
			directionY *= -1;
		}
		if(!gameObject.activeSelf)
		{
			gameObject.SetActive(true);
		} 
		if(previous != Constants.CurrentScene)
		{
		    // For scene s, the frames are spriteNames[s] and spriteNames[s + 2]. They are reloaded
		    // only when the scene differs from the cached one.
		    sprites[0] = spriteNames[Constants.CurrentScene];
		    sprites[1] = spriteNames[Constants.CurrentScene + 2];
		    previous = Constants.CurrentScene;
		}
		InvokeRepeating("moveAlongX", birdNext, birdRate);
		play();
	}
	
	public void endBirdAnim()
	{		
		CancelInvoke("moveAlongX");
		CancelInvoke("animate");
		if(gameObject.activeSelf)
		{
		  gameObject.SetActive(false);
		}
	}
}
