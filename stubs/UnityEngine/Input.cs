// Plain stand-in of the Unity engine: input fed by the host, time, screen and level loading.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode
	{
		Space, Escape, P, LeftControl, Mouse0, Mouse1, JoystickButton7,
		Joystick1Button0, Joystick1Button1, Joystick1Button2, Joystick1Button4,
		Joystick2Button0, Joystick2Button1, Joystick2Button2, Joystick2Button4,
		Joystick3Button0, Joystick3Button1, Joystick3Button2, Joystick3Button4,
		Joystick4Button0, Joystick4Button1, Joystick4Button2, Joystick4Button4
	}

	public static class Input
	{
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();
		internal static readonly HashSet<KeyCode> released = new HashSet<KeyCode>();
		internal static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		internal static string[] joysticks = new string[0];

		public static Vector3 mousePosition = Vector3.zero;

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return pressed.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return released.Contains(key); }
		public static bool GetMouseButtonDown(int button) { return pressed.Contains(KeyCode.Mouse0 + button); }
		public static string[] GetJoystickNames() { return joysticks; }

		/// <summary>
		/// An axis the host never set gives 0 here, where Unity throws an ArgumentException for an
		/// axis not set up in its input settings.
		/// </summary>
		public static float GetAxis(string axisName)
		{
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0f;
		}
	}

	public static class Time
	{
		public static float time;
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Screen
	{
		/// <summary>
		/// Fixed here; Unity reports the real size of the game window.
		/// </summary>
		public static int width = 1920;
		public static int height = 1080;
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		public static void LoadLevel(string name) { Engine.nextScene = name; }

		public static void Quit()
		{
			foreach (GameObject go in Engine.live())
				foreach (Component component in go.components.ToArray())
					Engine.send(component, "OnApplicationQuit");
			Engine.quit = true;
		}
	}
}
