/*
 * Flies a bird object rightward by birdX every birdRate seconds and wraps it back to startX once
 * it would pass endX. In parallel, it flaps by showing one of two child objects at a time,
 * swapping them every animationMinTime seconds.
 */
using UnityEngine;

public class Birds : MonoBehaviour 
{
	public GameObject[] child;
	public GameObject bird;
	private float startX;
	private float endX;
	public float birdNext = 0.02f;
	public float birdRate = 0.05f;
	public float birdX = 0.4f;
	public float animationMinTime = 0.1f;
	public float animationMaxTime = 0.3f; 
	private bool isOther = true;
	private float[] startPoint = new float[] {-120.0f, 70.0f};
	private float[] endPoint = new float[] {-120.0f, 70.0f};
	
	// Use this for initialization
	void Start () 
	{
		// Edges lie half a screen plus half the object's x scale from the centre; for example,
		// width 320 and scale 40 give startX -180 and endX 180.
		startX = -(Mathf.Floor(Screen.width/2) + Mathf.Floor(transform.localScale.x/2));
		endX = startX * -1;
		
		InvokeRepeating("moveAlongX", birdNext, birdRate);
		play();
	}
	public void moveAlongX()
	{
		if(transform.localPosition.x + birdX <= endX)
		{
			transform.localPosition = new Vector3(transform.localPosition.x+ birdX, transform.localPosition.y, transform.localPosition.z);
		}
		
		else if (transform.localPosition.x + birdX > endX)
		{
			gameObject.transform.localPosition = new Vector3(startX, transform.localPosition.y, transform.localPosition.z);
		}
	}
	public void play()
	{
		child[0].SetActive(true);
		child[1].SetActive(false);
		InvokeRepeating("animate", 0, animationMinTime);
	}
	private void animate()
	{
		child[0].SetActive(!isOther);
		child[1].SetActive(isOther);
		isOther = !isOther;
	}
}
