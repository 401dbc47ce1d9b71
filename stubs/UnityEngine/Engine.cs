// A plain stand-in for the Unity engine: its clocks, maths, saved settings, screen, GUI, input,
// resources and collisions, as far as the game's scripts call them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Mathf
    {
        public static float Sin(float f) => (float)Math.Sin(f);

        public static float Ceil(float f) => (float)Math.Ceiling(f);

        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
    }

    // Kept in memory for the process; a missing key reads 0.
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();

        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;

        public static void SetInt(string key, int value) => values[key] = value;

        public static void DeleteAll() => values.Clear();
    }

    public static class Screen
    {
        // The host sets it.
        public static int width = 1280;
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    // Draws are recorded, not shown: the host reads this frame's list.
    public static class GUI
    {
        public static readonly List<(Rect position, Texture image, Rect texCoords)> draws = new List<(Rect, Texture, Rect)>();

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) =>
            draws.Add((position, image, new Rect(0, 0, 1, 1)));

        public static void DrawTextureWithTexCoords(Rect position, Texture image, Rect texCoords, bool alphaBlend) =>
            draws.Add((position, image, texCoords));
    }

    public static class Input
    {
        private static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

        public static float GetAxis(string axisName) => axes.TryGetValue(axisName, out float v) ? v : 0;

        // For the host, which a player's stick would be.
        public static void SetAxis(string axisName, float value) => axes[axisName] = value;
    }

    // The art is missing: each load is a blank placeholder object outside the scene, as an asset is.
    public static class Resources
    {
        public static Object Load(string path, Type systemTypeInstance) => new GameObject(path, false);
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    // There is no physics: a host makes the collision and delivers it with SendMessage.
    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;

        public Collision(GameObject other, Vector3 point)
        {
            gameObject = other;
            contacts = new[] { new ContactPoint { point = point } };
        }
    }
}
