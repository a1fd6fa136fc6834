// Stands in for Unity's immediate GUI, GUITexture and Gizmos: each drawing call adds one line to
// the frame's screen (Host.lines), which the Player prints. Coordinates are GUI space, y down.
using System;

namespace UnityEngine
{
    public static class GUI
    {
        public static GUISkin skin;
        public static Matrix4x4 matrix = Matrix4x4.Scale(Vector3.one);
        // Set once a Button has taken this frame's click.
        internal static bool used;

        static void Draw(string kind, Rect position, string text, string style) =>
            Host.lines.Add(kind + " \"" + text + "\" " + style + " at " + position);

        public static bool Button(Rect position, string text, string style)
        {
            Draw("Button", position, text, style);
            if (used || !Input.GetMouseButtonUp(0) || !position.Contains(Event.current.mousePosition)) return false;
            return used = true;
        }

        public static bool Button(Rect position, Texture image, string style) => Button(position, image?.name, style);
        public static void Label(Rect position, string text) => Draw("Label", position, text, "");
        public static void Label(Rect position, string text, string style) => Draw("Label", position, text, style);
        public static void DrawTexture(Rect position, Texture image) => Host.lines.Add("DrawTexture " + image?.name + " at " + position);
    }

    public class Event
    {
        public static Event current => new Event();
        // The mouse in GUI space: the screen position mapped back through GUI.matrix.
        public Vector2 mousePosition => new Vector2(
            (Input.mouse.x - GUI.matrix.translation.x) / GUI.matrix.scale.x,
            (Input.mouse.y - GUI.matrix.translation.y) / GUI.matrix.scale.y);
    }

    public static class Gizmos
    {
        public static Color color = Color.white;
        public static void DrawLine(Vector3 from, Vector3 to) => Host.lines.Add("Gizmos.DrawLine " + from + " " + to + " " + color);
        public static void DrawSphere(Vector3 center, float radius) => Host.lines.Add("Gizmos.DrawSphere " + center + " " + radius + " " + color);
        public static void DrawIcon(Vector3 center, string name) => Host.lines.Add("Gizmos.DrawIcon " + center + " " + name);
    }

    // A GUI element: pixelInset is in screen pixels, y up from the bottom.
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;
        internal bool mouseOver;
        public bool HitTest(Vector2 screenPosition) => enabled && gameObject.activeSelf && pixelInset.Contains(screenPosition);

        internal void Draw() => Host.lines.Add("GUITexture " + name + " at " +
            new Rect(pixelInset.x, Screen.height - pixelInset.y - pixelInset.height, pixelInset.width, pixelInset.height));
    }

    public static class Screen
    {
        public static int width = 1024, height = 768;
        public static bool lockCursor, showCursor = true;
    }
}
