using UnityEngine;

public class Idle : MonoBehaviour 
{
	private bool isOther = false;
	public Material[] mat;
	
	public float animationTime = 0.4f;

	/// <summary>
	/// Shows mat[0], then alternates mat[1] and mat[0] every animationTime until stop.
	/// </summary>
	public void play() 
	{
		isOther = false;
		gameObject.GetComponent<UITexture>().material = mat[0];
		InvokeRepeating("animate", animationTime, animationTime);
	}
	private void animate()
	{
		isOther = !isOther;
		gameObject.GetComponent<UITexture>().material = mat[isOther ? 1 : 0];
	}
	public void stop()
	{
		CancelInvoke("animate");
		gameObject.GetComponent<UITexture>().material = mat[0];
	}
}
