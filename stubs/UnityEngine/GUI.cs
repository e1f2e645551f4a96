// Stand-in for the Unity engine: the immediate-mode GUI and Gizmos. Nothing is drawn. A GUI.Button
// reports a click when the mouse button went down this frame inside its rectangle (GUI space has y
// from the top of the Screen); labels only hold nothing. Gizmos keep their colour.
namespace UnityEngine
{
    public class GUIStyleState
    {
        public Texture2D background;
    }

    public class GUIStyle
    {
        public GUIStyleState normal = new GUIStyleState();
    }

    public class GUI
    {
        public static int depth;
        public static Color color = Color.white;

        public static bool Button(Rect position, string text)
        {
            if (!Input.GetMouseButtonDown(0)) return false;
            Vector3 m = Input.mousePosition;
            return position.Contains(new Vector2(m.x, Screen.height - m.y));
        }

        public static void Label(Rect position, string text) { }

        public static void Label(Rect position, Texture image, GUIStyle style) { }
    }

    public class GUILayout
    {
        public static void Label(string text) { }
    }

    public sealed class Gizmos
    {
        public static Color color = Color.white;

        public static void DrawLine(Vector3 from, Vector3 to) { }
    }
}
