using UnityEngine;

public class MainMenuGUI : MonoBehaviour {

	public GUISkin mySkin;
	public GUIStyle myStyle;
	public Texture2D background;
	//Button sound
	public AudioSource buttonSound;
	public Texture2D logo;
	
	/// <summary>
	/// OnGUI runs for every GUI event, so each button is redrawn and tested each time; GUI.Button
	/// returns true only on the event of the click.
	/// </summary>
	void OnGUI() {
		//Draw the background image
		if (background != null)
			GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height),background);
		// Horizontally centered: a 200-wide rect at Screen.width/2 - 100, e.g. x = 300 on an
		// 800-wide screen.
		if (logo != null)
			GUI.DrawTexture(new Rect(Screen.width/2 - 100,30,200,200),logo);
		
		// Set Skin as Default Skin
		GUI.skin = mySkin;
		//Title
		GUI.Label(new Rect((Screen.width/2) - 450,(Screen.height/2) - 50,Screen.width,100),"SmashBlasters","mainMenuTitle");
		
		// Play Game Button
		if(GUI.Button(new Rect((Screen.width/2) - 100, (Screen.height/2) + 100, 200, 50), "Play Game"))
		{
			// Play the click once rather than repeating it.
			buttonSound.loop = false;
			buttonSound.Play();
			//go to player number selection
			Application.LoadLevel("PlayerNumberSelect");
		}	
		
		// Options Button
		if (GUI.Button (new Rect ((Screen.width/2)-(200/2),(Screen.height/2)+150, 200,50), "Options")) {
			buttonSound.loop = false;	
			buttonSound.Play();
		}
		
		// Network Button
		if (GUI.Button (new Rect ((Screen.width/2)-(200/2),(Screen.height/2)+200, 200,50), "Network")) {
			buttonSound.loop = false;
			buttonSound.Play();
			Application.LoadLevel("NetworkingMenu");
		}
		
		// Exit Game Button
		if (GUI.Button (new Rect ((Screen.width/2)-100,(Screen.height/2)+250, 200,50), "Exit Game")) {
			buttonSound.loop = false;
			buttonSound.Play();
			Application.Quit();
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
