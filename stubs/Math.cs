// Stand-in for the Unity engine (not Unity's code): the value types the game uses.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v)
        {
            return new Vector3(v.x, v.y, 0);
        }

        public static implicit operator Vector2(Vector3 v)
        {
            return new Vector2(v.x, v.y);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 one
        {
            get { return new Vector3(1, 1, 1); }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float r, float g, float b)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            a = 1;
        }

        public static Color white
        {
            get { return new Color(1, 1, 1); }
        }

        public static Color red
        {
            get { return new Color(1, 0, 0); }
        }

        public override string ToString()
        {
            return string.Format("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
        }
    }

    public struct Mathf
    {
        public static float Clamp01(float value)
        {
            return Math.Min(1f, Math.Max(0f, value));
        }
    }

    public static class RectTransformUtility
    {
        /// <summary>The rect is centred on the sum of the anchored positions up the tree, sized by sizeDelta.</summary>
        public static bool RectangleContainsScreenPoint(RectTransform rect, Vector2 screenPoint, Camera cam)
        {
            // The cam argument is never read, whereas Unity uses it to map the point for camera
            // and world-space canvases. Pivot, anchors and scale are also ignored here.
            Vector2 centre = new Vector2();
            for (Transform t = rect; t != null; t = t.parent)
            {
                if (t is RectTransform r)
                {
                    centre.x += r.anchoredPosition.x;
                    centre.y += r.anchoredPosition.y;
                }
            }
            return Math.Abs(screenPoint.x - centre.x) <= rect.sizeDelta.x / 2
                && Math.Abs(screenPoint.y - centre.y) <= rect.sizeDelta.y / 2;
        }
    }
}
