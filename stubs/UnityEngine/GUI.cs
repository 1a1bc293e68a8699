// Stand-in for Unity 4's immediate and element GUI: GUIText, GUITexture, GUISkin, Texture2D and
// GUI. Nothing is drawn; the texts and the enabled flags are kept for the host to read.
namespace UnityEngine
{
	public class GUIText : Behaviour
	{
		public string text = "";
	}

	public class GUITexture : Behaviour
	{
	}

	public class GUISkin : Object
	{
	}

	public class Texture : Object
	{
	}

	public class Texture2D : Texture
	{
	}

	public static class GUI
	{
		public static Color color;
		public static GUISkin skin;
		public static bool Button(Rect position, string text) { return false; }
		public static void Label(Rect position, string text) { }
		public static void Label(Rect position, Texture image) { }
	}
}
