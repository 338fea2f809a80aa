// Stand-in for the Unity engine, not the engine: immediate-mode GUI calls, recorded for the host instead of drawn.
using UnityEngine.StandIn;

namespace UnityEngine {
	public static class GUI {
		public static bool Button(Rect position, Texture image, GUIStyle style) => Host.Button(position, image);
		public static void Label(Rect position, Texture image, GUIStyle style) => Host.Draw("label", image?.name, position);
		public static void Label(Rect position, string text, GUIStyle style) => Host.Draw("text", text, position);
		public static void DrawTexture(Rect position, Texture image) => Host.Draw("picture", image?.name, position);
	}

	public enum FontStyle { Normal, Bold }

	public enum EventType { MouseUp, Repaint, Layout }

	// the GUI event that OnGUI is called for: the host sends a layout and a repaint each frame, and a click between them
	public class Event {
		public static Event current { get; } = new Event();
		public EventType type { get; internal set; }
	}

	public class GUIStyle {
		public bool richText;
		public int fontSize;
		public FontStyle fontStyle;
		public GUIStyleState normal = new GUIStyleState();

		// half the font size a character wide, one line high
		public Vector2 CalcSize(GUIContent content) => new Vector2((content.text?.Length ?? 0) * fontSize * 0.5f, fontSize * 1.2f);
	}

	public class GUIStyleState {
		public Color textColor;
	}

	public class GUIContent {
		public string text;

		public GUIContent(string text) {
			this.text = text;
		}
	}
}
