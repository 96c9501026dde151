/*
 * Scrolls a cloud object rightward by cloudX every cloudRate seconds and wraps it to startX after
 * it passes endX.
 */
using UnityEngine;

public class Clouds : MonoBehaviour 
{
	public GameObject cloud;	
	private float startX;
	private float endX;
	public float cloudNext = 0.02f;
	public float cloudRate = 0.05f;
	public float cloudX = 0.4f;

	// Use this for initialization
	void Start () 
	{
		// For example, width 320 and scale 60 give startX -190 and endX 190, so the cloud wraps
		// fully off screen.
		startX = -(Mathf.Floor(Screen.width/2) + Mathf.Floor(transform.localScale.x/2));
		endX = startX * -1;
		InvokeRepeating("moveAlongX", cloudNext, cloudRate);
	}
	
	
	public void moveAlongX()
	{
		if(transform.localPosition.x + cloudX <= endX)
		{
			transform.localPosition = new Vector3(transform.localPosition.x+ cloudX, transform.localPosition.y, transform.localPosition.z);
		}
		
		else if (transform.localPosition.x + cloudX > endX)
		{
			gameObject.transform.localPosition = new Vector3(startX, transform.localPosition.y, transform.localPosition.z);
		}
	}
}
