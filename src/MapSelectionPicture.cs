/*
 * Each frame shows a preview for the map chosen in the MapSelect-tagged object's MapSelectMenu,
 * using mapPics[0] to [2] for maps 1 to 3.
 */
using UnityEngine;

public class MapSelectionPicture : MonoBehaviour {
	public Material[] mapPics;
	private GameObject mapSelectObject;
	private MapSelectMenu mapSelectScript;
	// Use this for initialization
	void Start () {
		// The first picture is shown before Update runs; mapPics needs at least three materials.
		renderer.material = mapPics[0];
		mapSelectObject = GameObject.FindGameObjectWithTag ("MapSelect");
		mapSelectScript = (MapSelectMenu)mapSelectObject.GetComponent (typeof(MapSelectMenu));
	}
	
	// Update is called once per frame
	void Update () {
		// Any other map number keeps the current material.
		if(mapSelectScript.mapNumber == 1) 
		{
			renderer.material = mapPics[0];
		}
		else if (mapSelectScript.mapNumber == 2)
		{
			renderer.material = mapPics[1];
		}
		
		else if (mapSelectScript.mapNumber == 3)
		{
			renderer.material = mapPics[2];
		}
	}
}
