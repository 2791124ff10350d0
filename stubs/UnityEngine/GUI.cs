// Stand-in for Unity's engine (UnityEngine): immediate-mode GUI, styles, textures and GUITexture. Nothing is rendered: each pass keeps what it drew.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUI
	{
		public delegate void WindowFunction(int id);

		public static Color color = Color.white;

		// One control or texture of an OnGUI pass; the rect is in screen pixels from the top left.
		public class Drawn
		{
			public string kind, style, text;
			public Rect rect;
			public bool on;
			public Texture texture;
			public Color color;

			public override string ToString()
			{
				return kind + (style != null ? " " + style : "") + " " + rect + (text != null ? " \"" + text + "\"" : "") + (kind == "Toggle" ? " " + (on ? "on" : "off") : "")
					+ (texture != null ? " " + texture.name : "") + (kind == "Label" || kind == "Texture" ? " " + color : "");
			}
		}

		internal static List<Drawn> drawn = new List<Drawn>();
		internal static Vector2? click;
		static Vector2 offset;

		static Rect Add(string kind, Rect r, string text, GUIStyle style, Texture texture)
		{
			r.x += offset.x;
			r.y += offset.y;
			drawn.Add(new Drawn { kind = kind, rect = r, text = text, style = style?.name, texture = texture, color = style != null ? style.normal.textColor : color });
			return r;
		}

		// The click of this frame lands on the first control drawn under it.
		static bool Hit(Rect r)
		{
			if (click == null || !r.Contains(click.Value))
				return false;
			click = null;
			return true;
		}

		public static bool Button(Rect position, string text, GUIStyle style) { return Hit(Add("Button", position, text, style, null)); }

		public static bool Toggle(Rect position, bool value, string text, GUIStyle style)
		{
			if (Hit(Add("Toggle", position, text, style, null)))
				value = !value;
			drawn[drawn.Count - 1].on = value;
			return value;
		}

		public static void Label(Rect position, string text, GUIStyle style) { Add("Label", position, text, style, null); }
		public static void DrawTexture(Rect position, Texture image) { Add("Texture", position, null, null, image); }

		// Controls drawn by func are placed relative to the window.
		public static Rect Window(int id, Rect clientRect, WindowFunction func, Texture image, GUIStyle style)
		{
			Rect r = Add("Window", clientRect, null, style, image);
			offset = new Vector2(r.x, r.y);
			func(id);
			offset = new Vector2();
			return clientRect;
		}
	}

	public class GUIStyle
	{
		public string name;
		public int fontSize;
		public Vector2 contentOffset { get; set; }
		public GUIStyleState normal = new GUIStyleState();
	}

	public class GUIStyleState
	{
		public Color textColor = new Color(0, 0, 0, 1);
	}

	// Blank placeholders with a name.
	public class Texture : Object { }

	public class Texture2D : Texture
	{
		public static readonly Texture2D whiteTexture = new Texture2D { name = "whiteTexture" };
	}

	// pixelInset is in screen pixels, y up, the space of Input.mousePosition.
	public class GUITexture : Behaviour
	{
		public Texture texture;
		public Rect pixelInset;
		public bool HitTest(Vector3 screenPosition) { return pixelInset.Contains(new Vector2(screenPosition.x, screenPosition.y)); }
	}
}
