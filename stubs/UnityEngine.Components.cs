// Stand-in for the Unity engine's built-in components and assets (not Unity's code): audio,
// camera, collider, renderer, sprite, the Header attribute, and the UI's Text, Image and Slider.
using System;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        /// <summary>Seconds; the host sets it for its placeholder clips.</summary>
        public float length { get; set; }
    }

    /// <summary>Play prints the clip's name; a disabled source is silent and Play does nothing.</summary>
    public class AudioSource : Behaviour
    {
        private bool playing;
        private double startedAt;

        public AudioClip clip;

        public bool isPlaying => playing && enabled && Engine.realTime - startedAt < clip.length;

        public override bool enabled
        {
            get => base.enabled;
            set
            {
                base.enabled = value;
                playing = playing && value;
            }
        }

        public void Play()
        {
            if (!enabled || !gameObject.activeInHierarchy || clip == null) return;
            playing = true;
            startedAt = Engine.realTime;
            Console.WriteLine("[sound] " + clip.name);
        }

        public void Stop() => playing = false;
    }

    public class Camera : Behaviour { }

    public class Collider : Component { }

    public class MeshRenderer : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class Sprite : Object { }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class HeaderAttribute : Attribute
    {
        public readonly string header;
        public HeaderAttribute(string header) => this.header = header;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text { get; set; } = "";
    }

    public class Image : Behaviour
    {
        public Sprite sprite { get; set; }
    }

    public class Slider : Behaviour
    {
        public float value { get; set; }
    }
}
