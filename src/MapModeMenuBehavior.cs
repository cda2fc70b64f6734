using UnityEngine;

public class MapModeMenuBehavior : MonoBehaviour {

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	public void moveMenu()
	{
		// Steps right until x reaches -112, all within this one call.
		while(gameObject.transform.position.x < -112) 
		{
			gameObject.transform.Translate (new Vector3 (5*Time.deltaTime, 0, 0));
		}
	}
}
