// Stand-in for the Unity engine's immediate GUI (GUI, GUIStyle, GUISkin), the attributes the scripts
// use, and the Android plug-in bridge. Each frame's GUI calls are recorded in StandIn.Drawn; a button
// is pressed when the player's touch of that frame lies in its rect, and the touch is then used up.
// The phone's ad plug-in is not rebuilt: each AndroidJavaClass call is printed with its arguments.
using System;
using System.Linq;

namespace UnityEngine
{
	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Color color = Color.white;

		static void Draw(string kind, Rect position, string content) => StandIn.Drawn.Add(kind + " " + position + " " + content);
		static string Name(Texture image) => image ? "[" + image.name + "]" : "[none]";

		static bool Press(string kind, Rect position, string content, bool held)
		{
			Draw(kind, position, content);
			if (StandIn.touch is Vector2 p && !StandIn.touchUsed && (held || StandIn.touchBegan) && position.Contains(p))
				return StandIn.touchUsed = true;
			return false;
		}

		public static void Label(Rect position, string text) => Draw("label", position, text);
		public static void Label(Rect position, string text, GUIStyle style) => Draw("label", position, text);
		public static void Label(Rect position, Texture image) => Draw("label", position, Name(image));
		public static void DrawTexture(Rect position, Texture image) => Draw("texture", position, Name(image));
		public static bool Button(Rect position, string text) => Press("button", position, text, false);
		public static bool Button(Rect position, string text, GUIStyle style) => Press("button", position, text, false);
		public static bool Button(Rect position, Texture image) => Press("button", position, Name(image), false);
		public static bool RepeatButton(Rect position, Texture image) => Press("button", position, Name(image), true);

		public static float HorizontalScrollbar(Rect position, float value, float size, float leftValue, float rightValue)
		{
			Draw("bar", position, size + " of " + (rightValue - leftValue));
			return value;
		}
	}

	public class GUIStyleState
	{
		public Color textColor;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState();
		public int fontSize;
		public FontStyle fontStyle;
		public TextClipping clipping;
		public TextAnchor alignment;
	}

	public class GUISkin : Object
	{
		public GUIStyle button = new GUIStyle();
	}

	public enum TextAnchor { UpperLeft, MiddleCenter }
	public enum TextAlignment { Left, Center, Right }
	public enum FontStyle { Normal, Bold }
	public enum TextClipping { Overflow, Clip }

	[AttributeUsage(AttributeTargets.Field)]
	public class MultilineAttribute : Attribute { }

	[AttributeUsage(AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute { }

	public class AndroidJavaObject
	{
		internal readonly string className;
		public AndroidJavaObject(string className) { this.className = className; }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public void CallStatic(string methodName, params object[] args) =>
			StandIn.Print("Android " + className + "." + methodName + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject o ? o.className : a)) + ")");

		public T GetStatic<T>(string fieldName) where T : AndroidJavaObject
		{
			StandIn.Print("Android " + className + "." + fieldName);
			return (T)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}
