// Stand-in for the Unity engine, which no registry serves: only the members that the game's code calls,
// and Player.Frame, which plays one frame for a behaviour as Unity's player does. Not Unity.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public class Component
    {
        public GameObject gameObject;
        public Transform transform => gameObject.transform;
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Transform parent;
    }

    public class GameObject
    {
        public readonly Transform transform;
        public bool activeSelf = true;
        public GameObject() { transform = new Transform { gameObject = this }; }
        public void SetActive(bool value) { activeSelf = value; }
        public T AddComponent<T>() where T : Component, new() { return new T { gameObject = this }; }
    }

    public class MonoBehaviour : Component
    {
        internal bool started;
        internal float clock;
        internal readonly List<(float due, string methodName)> invokes = new();
        public void Invoke(string methodName, float time) { invokes.Add((clock + time, methodName)); }
    }

    public static class Time
    {
        public static float unscaledDeltaTime;
        public static float timeScale = 1;
    }

    public static class Random
    {
        static readonly System.Random random = new();
        public static int Range(int min, int max) { return random.Next(min, max); }
    }

    public class TextAsset
    {
        public byte[] bytes;
    }

    public static class Resources
    {
        // Reads Resources/PATH.bytes beside the program; null when there is none.
        public static TextAsset Load(string path)
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".bytes");
            return File.Exists(file) ? new TextAsset { bytes = File.ReadAllBytes(file) } : null;
        }
    }

    public class Texture
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }

        // Reads the PNG's width and height from its header; the pixels are the renderer's and are not kept.
        public bool LoadImage(byte[] data)
        {
            width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
            height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
            return true;
        }
    }

    public static class Player
    {
        // One frame: Start once when the behaviour is first active, Update while its GameObject is active,
        // then each Invoke whose time has come.
        public static void Frame(MonoBehaviour behaviour, float deltaTime)
        {
            Time.unscaledDeltaTime = deltaTime;
            behaviour.clock += deltaTime * Time.timeScale;
            if (behaviour.gameObject.activeSelf)
            {
                if (!behaviour.started)
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                Call(behaviour, "Update");
            }
            foreach (var invoke in behaviour.invokes.FindAll(i => i.due <= behaviour.clock))
            {
                behaviour.invokes.Remove(invoke);
                Call(behaviour, invoke.methodName);
            }
        }

        static void Call(MonoBehaviour behaviour, string methodName)
        {
            behaviour.GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(behaviour, null);
        }
    }
}
