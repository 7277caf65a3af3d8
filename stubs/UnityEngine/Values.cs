// A plain stand-in of the Unity engine, not the engine itself: values, maths, time, logging and
// the keyboard, with only the members that the game's scripts and its host call.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public struct Color32
    {
        public byte r, g, b, a;

        public Color32(byte r, byte g, byte b, byte a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
    }

    public static class Mathf
    {
        public static float Abs(float f) => Math.Abs(f);

        // 1 for 0, as in Unity.
        public static float Sign(float f) => f >= 0 ? 1 : -1;
    }

    public static class Random
    {
        static readonly System.Random source = new System.Random();

        // Draws min to max - 1.
        public static int Range(int min, int max) => source.Next(min, max);
    }

    public static class Time
    {
        // A frame of the stand-in's loop lasts one physics step.
        public static float deltaTime => 0.02f;
    }

    public static class Debug
    {
        public static void Log(object message) => Console.Error.WriteLine(message);
    }

    public enum KeyCode { Space, E, G, H, LeftArrow, RightArrow, UpArrow, DownArrow }

    public static class Input
    {
        static HashSet<KeyCode> held = new HashSet<KeyCode>(), heldBefore = new HashSet<KeyCode>();

        // For the host: the keys held in the coming frame.
        public static void Hold(IEnumerable<KeyCode> keys)
        {
            heldBefore = held;
            held = new HashSet<KeyCode>(keys);
        }

        public static bool GetKeyDown(KeyCode key) => held.Contains(key) && !heldBefore.Contains(key);

        public static bool GetButton(string buttonName) => buttonName == "Jump" && held.Contains(KeyCode.Space);

        public static float GetAxis(string axisName)
        {
            if (axisName == "Horizontal")
                return Key(KeyCode.RightArrow) - Key(KeyCode.LeftArrow);
            if (axisName == "Vertical")
                return Key(KeyCode.UpArrow) - Key(KeyCode.DownArrow);
            return 0;
        }

        static float Key(KeyCode key) => held.Contains(key) ? 1 : 0;
    }
}
