// Stand-in for Unity's engine (UnityEngine): materials, textures, sounds and physics parts. They
// keep their values; nothing is drawn, heard or simulated, and a played sound is logged.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Texture : Object
    {
    }

    public class AudioClip : Object
    {
    }

    /// <summary>
    /// Unity's Material is built from a shader or another material; this one has only a
    /// parameterless constructor.
    /// </summary>
    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Texture mainTexture
        {
            get { return GetTexture("_MainTex"); }
            set { SetTexture("_MainTex", value); }
        }

        public Color color
        {
            get { return GetColor("_Color"); }
            set { SetColor("_Color", value); }
        }

        public void SetColor(string propertyName, Color value)
        {
            properties[propertyName] = value;
        }

        public void SetTexture(string propertyName, Texture value)
        {
            properties[propertyName] = value;
        }

        // For the host and tests.
        public Color GetColor(string propertyName)
        {
            return properties.TryGetValue(propertyName, out object value) ? (Color)value : default(Color);
        }

        // For the host and tests.
        public Texture GetTexture(string propertyName)
        {
            return properties.TryGetValue(propertyName, out object value) ? (Texture)value : null;
        }
    }

    public class AudioSource : Behaviour
    {
        public bool mute { get; set; }

        public void Play()
        {
            Debug.Log("Sound: " + gameObject.name + " plays" + (mute ? " (muted)" : ""));
        }

        /// <summary>
        /// A null clip throws here when its name is read, whereas Unity only logs an error.
        /// </summary>
        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Debug.Log("Sound: " + gameObject.name + " plays " + clip.name + (mute ? " (muted)" : ""));
        }
    }

    public class Rigidbody : Component
    {
        public RigidbodyConstraints constraints { get; set; }
    }

    public class Collider : Component
    {
    }
}
