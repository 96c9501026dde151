/*
 * At start, stretches the object's x scale by the screen's aspect against width:height; for
 * example, 640x960 gives 640/(320*2) = 1.
 */
using UnityEngine;

public class AdjustScreen : MonoBehaviour {
	public float width = 320;
	public float height = 480;
	
	
	// Use this for initialization
	void Start () {
		float sw = Screen.width;
		float sh = Screen.height;
		gameObject.transform.localScale = new Vector3( sw / ( width * ( sh / height ) ), 1, 1);
		print ("screen width" + Screen.width);
		print ("screen height" + Screen.height);
	}
	
}
