// Stand-in for Unity's engine: camera, sound, particles, resources and the small types the scripts use.
// Nothing is drawn or heard: a sound source keeps the clip it played last instead.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5;
        /// <summary>
        /// Fixed at 1920 by 1080 here, whereas Unity gives the camera's real screen area.
        /// </summary>
        public Rect pixelRect => new Rect(0, 0, 1920, 1080);
        public static Camera main => Engine.Live<Camera>().FirstOrDefault(camera => camera.tag == "MainCamera");
    }

    public static class Gizmos
    {
        public static Color color { get; set; }
        public static void DrawLine(Vector3 from, Vector3 to) { }
        public static void DrawWireCube(Vector3 center, Vector3 size) { }
        public static void DrawWireSphere(Vector3 center, float radius) { }
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Behaviour
    {
        public AudioClip lastClip;
        public bool isPlaying { get; private set; }

        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;

        public void PlayOneShot(AudioClip clip)
        {
            isPlaying = true;
            lastClip = clip;
        }
    }

    // The game's Resources folder is copied beside the build.
    public static class Resources
    {
        public static T Load<T>(string path) where T : Object, new()
        {
            string folder = Path.Combine(AppContext.BaseDirectory, "Resources");
            // Gives an empty object named after the path, not the loaded asset as in Unity; no
            // matching file gives null, as there.
            return Directory.Exists(folder) && Directory.EnumerateFiles(folder, path + ".*").Any() ? new T { name = path } : null;
        }
    }

    public class Grid : Behaviour
    {
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds) => this.seconds = seconds;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
