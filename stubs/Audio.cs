// Stand-in for the Unity engine's audio: sources that keep their state and count what they were
// asked to play, clips, the listener and a mixer of named float parameters. No sound is made.
using System.Collections.Generic;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public AudioClip(string name) { this.name = name; }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public float pitch = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        /// <summary>Clips played with PlayOneShot, in order.</summary>
        public readonly List<AudioClip> oneShots = new List<AudioClip>();

        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
        public void PlayOneShot(AudioClip shot) { oneShots.Add(shot); }
    }

    public static class AudioListener
    {
        public static bool pause;
        public static float volume = 1f;
    }

    namespace Audio
    {
        public class AudioMixer : Object
        {
            readonly Dictionary<string, float> parameters = new Dictionary<string, float>();
            public bool SetFloat(string name, float value) { parameters[name] = value; return true; }
            public bool GetFloat(string name, out float value) { return parameters.TryGetValue(name, out value); }
        }
    }
}
