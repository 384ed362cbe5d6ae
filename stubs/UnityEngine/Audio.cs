// A stand-in for the Unity engine: clips loaded from .wav files, and a source that plays them on the console.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AudioClip : Object
    {
        public float length;

        public AudioClip(string name, float length)
        {
            this.name = name;
            this.length = length;
        }
    }

    public static class Resources
    {
        /// <summary>
        /// The game's Resources folder; a host may point it elsewhere.
        /// </summary>
        public static string folder = "Resources";

        /// <summary>
        /// One clip for each .wav file in the folder, its length read from the WAV header.
        /// </summary>
        public static Object[] LoadAll(string path, Type systemTypeInstance)
        {
            List<Object> clips = new List<Object>();
            string directory = Path.Combine(folder, path);
            if (Directory.Exists(directory))
            {
                string[] files = Directory.GetFiles(directory, "*.wav");
                Array.Sort(files, StringComparer.Ordinal);
                foreach (string file in files)
                {
                    clips.Add(new AudioClip(Path.GetFileNameWithoutExtension(file), WavLength(File.ReadAllBytes(file))));
                }
            }
            return clips.ToArray();
        }

        static float WavLength(byte[] wav)
        {
            int byteRate = 0;
            for (int chunk = 12; chunk + 8 <= wav.Length; chunk += 8 + BitConverter.ToInt32(wav, chunk + 4))
            {
                string id = System.Text.Encoding.ASCII.GetString(wav, chunk, 4);
                if (id == "fmt ")
                {
                    byteRate = BitConverter.ToInt32(wav, chunk + 16);
                }
                else if (id == "data")
                {
                    return (float)BitConverter.ToInt32(wav, chunk + 4) / byteRate;
                }
            }
            return 0f;
        }
    }

    /// <summary>
    /// The speaker: each play writes one line naming the clip and its volume.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;
        public float volume = 1f;
        float playedAt = -1f;

        public bool isPlaying
        {
            get { return clip && playedAt >= 0f && Engine.time - playedAt < clip.length; }
        }

        public void Play()
        {
            playedAt = Engine.time;
            Speak(clip, volume);
        }

        public void PlayOneShot(AudioClip clip, float volumeScale)
        {
            Speak(clip, volumeScale);
        }

        public static void PlayClipAtPoint(AudioClip clip, Vector3 position, float volume)
        {
            Speak(clip, volume);
        }

        static void Speak(AudioClip clip, float volume)
        {
            Console.WriteLine("Playing " + clip.name + " at volume " + volume);
        }
    }
}
