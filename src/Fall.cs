using UnityEngine;

public class Fall : MonoBehaviour 
{
	private int count = 0;
	public Material[] mat;
	
	public float animationTime = 0.4f;

	/// <summary>
	/// Shows mat[0], mat[1], … one every animationTime and stays on the last; AnimateJack never
	/// stops it.
	/// </summary>
	public void play() 
	{
		CancelInvoke("animate");
		count = 0;
		animate();
	}
	private void animate()
	{
		gameObject.GetComponent<UITexture>().material = mat[count];
		count ++;
		if(count < mat.Length)
		{
			Invoke("animate", animationTime);
		}
	}
}
