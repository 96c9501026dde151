using UnityEngine;

public class BeanRespawn : MonoBehaviour {
  
    private BeanFall beanFallScript;
    public int beanId;
	// Use this for initialization
	void Start () 
	{
		beanFallScript = this.transform.parent.GetComponent<BeanFall>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	
	/// <summary>
	/// Records which bean reached the wall; BeanFall respawns it once the current move finishes.
	/// </summary>
	void OnTriggerEnter( Collider wall)
	{
		if(wall.name == "BeanWall")
		{
			beanFallScript.gap = beanId;
		}
	}
}
