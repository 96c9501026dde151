using UnityEngine;

public class SpriteAnimation : MonoBehaviour 
{
	public AnimateJack animateJackScript;

	/// <summary>
	/// Ends the climb step on this side: Jack goes back to the idle pose of PlayerDirection.
	/// </summary>
	public void moveBeanDone()
	{
		Constants.MoveBean = false;
		Constants.JackState = Constants.PlayerDirection;
		animateJackScript.animateJack();
	}
}
