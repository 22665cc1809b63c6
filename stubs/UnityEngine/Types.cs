// Stand-in for Unity's value types, sprites and UI types that the scripts call. Only the members
// in use are here. A canvas without a camera is a screen-space overlay: screen and world points
// share x and y.
using System;

namespace UnityEngine
{
    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Acos(float f) => (float)Math.Acos(f);
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r; this.g = g; this.b = b; this.a = a;
        }

        public static Color black => new Color(0, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color red => new Color(1, 0, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color gray => new Color(0.5f, 0.5f, 0.5f);
    }

    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public float magnitude => (float)Math.Sqrt(x * x + y * y);
        public static float Dot(Vector2 a, Vector2 b) => a.x * b.x + a.y * b.y;
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 zero => new Vector3(0, 0, 0);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x; this.y = y; this.width = width; this.height = height;
        }
    }

    public struct Bounds
    {
        public Vector3 size;
    }

    public class Sprite : Object
    {
        public Rect rect;
        public float pixelsPerUnit;

        public Sprite(Rect rect, float pixelsPerUnit) { this.rect = rect; this.pixelsPerUnit = pixelsPerUnit; }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;

        /// <summary>
        /// The size comes from the sprite alone in this stub. Unity's bounds are in world space and
        /// also scale with the object's transform.
        /// </summary>
        public Bounds bounds => new Bounds { size = new Vector3(sprite.rect.width / sprite.pixelsPerUnit, sprite.rect.height / sprite.pixelsPerUnit, 0) };
    }

    public class Transform : Component
    {
        public Vector3 position;
    }

    public class RectTransform : Transform { }

    public class Camera : Component { }

    public class Canvas : Component
    {
        public Camera worldCamera;
    }

    public static class RectTransformUtility
    {
        /// <summary>
        /// This stub always ignores the camera. Unity ignores it only when it is null and otherwise
        /// projects through it.
        /// </summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) => new Vector2(worldPoint.x, worldPoint.y);

        public static bool ScreenPointToWorldPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector3 worldPoint)
        {
            worldPoint = new Vector3(screenPoint.x, screenPoint.y, rect.position.z);
            return true;
        }
    }
}
