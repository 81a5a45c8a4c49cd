// Stands in for the Unity engine's immediate-mode GUI. Nothing is drawn: each texture, label and
// control adds a line to the frame's screen list, and a tap is taken by the first enabled button
// under it.
using System.Collections.Generic;

namespace UnityEngine
{
	public static class GUI
	{
		public delegate void WindowFunction(int id);

		public static GUISkin skin;
		public static bool enabled;
		public static Color color;
		public static int depth;

		internal static List<string> screen = new List<string>();
		internal static bool clickTaken;
		static readonly Stack<Vector2> groups = new Stack<Vector2>();
		static readonly List<System.Action> windows = new List<System.Action>();
		static Vector2 offset;

		// Each OnGUI call starts from the same state.
		internal static void Reset()
		{
			skin = null;
			enabled = true;
			color = new Color(1, 1, 1, 1);
			groups.Clear();
			offset = new Vector2();
		}

		public static void DrawTexture(Rect position, Texture image) { Add("DrawTexture", Name(image), position, false); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode) { DrawTexture(position, image); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) { DrawTexture(position, image); }

		public static void Label(Rect position, Texture image) { Add("Label", Name(image), position, false); }

		public static bool Button(Rect position, Texture image)
		{
			Add("Button", Name(image), position, true);
			return Taken(position);
		}

		public static bool Button(Rect position, string text) { return Button(position, text, null); }

		public static bool Button(Rect position, string text, string style)
		{
			Add("Button", Name(text, style), position, true);
			return Taken(position);
		}

		public static bool RepeatButton(Rect position, string text, string style)
		{
			Add("RepeatButton", Name(text, style), position, true);
			return Taken(position);
		}

		// The value at the tapped x when the tap falls on the slider, else the value given.
		public static float HorizontalSlider(Rect position, float value, float leftValue, float rightValue)
		{
			Add("HorizontalSlider", value.ToString(System.Globalization.CultureInfo.InvariantCulture), position, true);
			if (Taken(position))
				value = leftValue + (Engine.click.Value.x - offset.x - position.x) / position.width * (rightValue - leftValue);
			return value;
		}

		// The window's function runs after the OnGUI that calls this returns, with the skin of this call.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, string text)
		{
			GUISkin windowSkin = skin;
			windows.Add(() =>
			{
				skin = windowSkin;
				Add("Window", Name(text, null), clientRect, false);
				BeginGroup(clientRect);
				func(id);
				EndGroup();
			});
			return clientRect;
		}

		// Calls the windows the last OnGUI drew, each inside its rect.
		internal static void DrawWindows()
		{
			foreach (System.Action window in windows)
			{
				Reset();
				try
				{
					window();
				}
				catch (System.Exception e)
				{
					// Unity logs a script's exception and plays on.
					Debug.Log(e);
				}
			}
			windows.Clear();
		}

		public static void BeginGroup(Rect position)
		{
			groups.Push(offset);
			offset = new Vector2(offset.x + position.x, offset.y + position.y);
		}

		public static void EndGroup() { offset = groups.Pop(); }

		static string Name(Texture image) { return image ? image.name : "null"; }

		// The text, else the style, else the skin the control is drawn with.
		static string Name(string text, string style)
		{
			return text != "" ? text : style ?? (skin ? skin.name : "-");
		}

		static void Add(string kind, string name, Rect r, bool control)
		{
			screen.Add(kind + " " + name + " " + Mathf.RoundToInt(r.x + offset.x) + "," + Mathf.RoundToInt(r.y + offset.y) + ","
				+ Mathf.RoundToInt(r.width) + "," + Mathf.RoundToInt(r.height) + (control && !enabled ? " (off)" : ""));
		}

		static bool Taken(Rect r)
		{
			if (clickTaken || !enabled || Engine.click == null)
				return false;
			float x = Engine.click.Value.x - offset.x, y = Engine.click.Value.y - offset.y;
			clickTaken = x >= r.x && x <= r.x + r.width && y >= r.y && y <= r.y + r.height;
			return clickTaken;
		}
	}
}
