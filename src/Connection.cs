/*
 * Network lobby screen built on Unity's legacy Network and MasterServer API. OnGUI always offers a
 * return to the main menu. While disconnected, it shows a draggable server-list window drawn by
 * windowFunc, plus fields and buttons to join an address or to host and register a game. Once
 * connected, it shows the role with a logout button.
 */
using UnityEngine;

public class Connection : MonoBehaviour
{

		public string IP = "203.0.113.149";
		public string serverName = "Default";
		public string maxPlayers = "4";
		public string port = "23456";
		Rect windowRect = new Rect (0, 0, 400, 400);

		void OnGUI ()
		{
				if (GUI.Button (new Rect (Screen.width / 2 - 100, Screen.height / 2 + 190, 200, 50), "Main Menu")) {
						Application.LoadLevel ("MainMenu");
				}
				if (Network.peerType == NetworkPeerType.Disconnected) {
						// GUI.Window returns the dragged rectangle, so storing it keeps the window
						// where the user left it.
						windowRect = GUI.Window (0, windowRect, windowFunc, "Servers");

						GUILayout.Label ("Server Name");
						serverName = GUILayout.TextField (serverName);
						GUILayout.Label ("IP Address");
						IP = GUILayout.TextField (IP);
						GUILayout.Label ("Port");
						port = GUILayout.TextField (port);

						if (GUI.Button (new Rect (100, 100, 100, 25), "Start Client")) {
								int portNumber;
								// A non-numeric port is ignored here without any message.
								if (int.TryParse (port, out portNumber)) {
										Network.Connect (IP, portNumber);
								}
						}
						if (GUI.Button (new Rect (100, 125, 100, 25), "Start Server")) {
								// int.Parse throws on a bad port; that skips the registration and
								// prints the hint.
								try {
										Network.InitializeServer (32, int.Parse (port), !Network.HavePublicAddress ());
										MasterServer.RegisterHost ("SmashBlasters", serverName, "CSE5592");
								} catch (System.Exception) {
										print ("Please enter in valid numbers for port and player");
								}
						}


				} else if (Network.peerType == NetworkPeerType.Client) {
						GUI.Label (new Rect (100, 100, 100, 25), "Client");
						if (GUI.Button (new Rect (100, 125, 100, 25), "Logout")) {
								Network.Disconnect (250);
						}

				} else if (Network.peerType == NetworkPeerType.Server) {
						GUI.Label (new Rect (100, 100, 100, 25), "Server");
						GUI.Label (new Rect (100, 125, 100, 25), "Connections: " + Network.connections.Length);
						if (GUI.Button (new Rect (100, 150, 100, 25), "Logout")) {
								Network.Disconnect (250);
						}
				}

		}

		void windowFunc (int id)
		{
				if (GUILayout.Button ("Refresh")) {
						MasterServer.RequestHostList ("SmashBlasters");
				}

				GUILayout.BeginHorizontal ();
				GUILayout.Box ("Server Name");
				GUILayout.EndHorizontal ();
				// PollHostList returns the last list received, which is empty until a Refresh
				// request has been answered.
				if (MasterServer.PollHostList ().Length != 0) {
						HostData[] data = MasterServer.PollHostList ();
						foreach (HostData element in data) {
								GUILayout.BeginHorizontal ();
								GUILayout.Box (element.gameName);
								if (GUILayout.Button ("Connect")) {
										print (element.ip[0]);
										print (element.port);
										// Only the first address the host reported is used.
										Network.Connect (element.ip [0], element.port);
								}
								GUILayout.EndHorizontal ();
						}
				}

				GUI.DragWindow (new Rect (0, 0, Screen.width, Screen.height));
		}

		void OnApplicationQuit ()
		{
				Network.Disconnect (250);
		}
}
