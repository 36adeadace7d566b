// Stand-in for the engine: plain data components for sprites, camera, animation, particles, sound, UI and lights.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class SpriteRenderer : Behaviour
    {
        public Color color = Color.white;
        public bool flipX, flipY;
    }

    public class Sprite : Object
    {
    }

    public class Camera : Behaviour
    {
        const float screenWidth = 1920, screenHeight = 1080, orthographicSize = 5;

        /// <summary>
        /// This stub uses a fixed 1920 by 1080 screen and an orthographic size of 5, and it ignores
        /// the camera's rotation; Unity uses the camera's real viewport and projection.
        /// </summary>
        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 offset = (position - transform.position) * (screenHeight / (2 * orthographicSize));
            return offset + new Vector3(screenWidth / 2, screenHeight / 2, 0);
        }
    }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();

        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AudioClip : Object
    {
        public float length { get; private set; }

        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name, length = (float)lengthSamples / frequency };
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1, pitch = 1;
        double playedAt = double.NegativeInfinity;

        public bool isPlaying => clip != null && Engine.unscaledTime - playedAt < clip.length / Math.Abs(pitch);
        public void Play() => playedAt = Engine.unscaledTime;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Values are kept in memory only in this stub; Unity's PlayerPrefs writes them to disk.
        /// </summary>
        static readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public static float GetFloat(string key, float defaultValue = 0) => values.TryGetValue(key, out float value) ? value : defaultValue;
        public static void SetFloat(string key, float value) => values[key] = value;
        public static void DeleteKey(string key) => values.Remove(key);
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixer : Object
    {
        readonly Dictionary<string, float> values = new Dictionary<string, float>();

        /// <summary>
        /// This stub accepts any name; Unity returns false for a parameter that the mixer does not
        /// expose.
        /// </summary>
        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.UI
{
    public class Image : Behaviour
    {
        float fill = 1;
        public Sprite sprite;
        public Color color = Color.white;

        public float fillAmount { get => fill; set => fill = Math.Clamp(value, 0, 1); }
    }

    public class Slider : Behaviour
    {
        public float value;
    }
}

namespace TMPro
{
    public class TMP_Text : UnityEngine.Behaviour
    {
        public string text;
    }
}

namespace UnityEngine.Experimental.Rendering.Universal
{
    public class Light2D : Behaviour
    {
        public Color color = Color.white;
    }
}
