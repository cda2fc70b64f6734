// Plain stand-in of the Unity engine: immediate-mode GUI that records what it draws and answers the
// host's clicks and typing.
namespace UnityEngine
{
	public class Texture2D : Object { }
	public class Font : Object { }
	public class GUISkin : Object { }

	public class GUIStyleState
	{
		public Color textColor = Color.black;
	}

	public class GUIStyle
	{
		public Font font;
		public int fontSize;
		public GUIStyleState normal = new GUIStyleState();
	}

	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;

		public static void Label(Rect position, string text) { Engine.drawn.Add("label: " + text); }
		/// <summary>
		/// The style is ignored here; Unity draws the label with it.
		/// </summary>
		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }
		public static void Label(Rect position, string text, string style) { Label(position, text); }
		public static bool Button(Rect position, string text) { return Engine.button(text); }

		public static void DrawTexture(Rect position, Texture2D image)
		{
			Engine.drawn.Add("picture: " + (image == null ? "none" : image.name));
		}

		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			Engine.drawn.Add("window: " + text);
			func(id);
			return clientRect;
		}

		/// <summary>
		/// Does nothing here; in Unity it lets the window be dragged by that area.
		/// </summary>
		public static void DragWindow(Rect position) { }
	}

	public static class GUILayout
	{
		public static void Label(string text) { Engine.drawn.Add("label: " + text); }
		public static void Box(string text) { Engine.drawn.Add("box: " + text); }
		public static bool Button(string text) { return Engine.button(text); }
		public static void BeginHorizontal() { }
		public static void EndHorizontal() { }

		public static string TextField(string text)
		{
			int rank = ++Engine.fields;
			string typed;
			if (Engine.typed.TryGetValue(rank, out typed))
			{
				Engine.typed.Remove(rank);
				text = typed;
			}
			Engine.drawn.Add("field " + rank + ": " + text);
			return text;
		}
	}
}
