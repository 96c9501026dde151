using UnityEngine;

public class Disable : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Deactivating the object also stops this script's own updates.
	/// </summary>
	public void disable_self()
	{
		gameObject.SetActive(false);
	}
}
