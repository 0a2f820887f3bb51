// Stand-in for the Unity engine's value types, storage, resources and device parts (sound,
// animation, renderer, application). Only the members the game's scripts call. Device and renderer
// parts draw and play nothing: each prints one line, so a console run shows what happened.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x;
        public float y;

        public Vector2(float _x, float _y)
        {
            x = _x;
            y = _y;
        }

        public static implicit operator Vector2(Vector3 _vector)
        {
            return new Vector2(_vector.x, _vector.y);
        }

        public static implicit operator Vector3(Vector2 _vector)
        {
            return new Vector3(_vector.x, _vector.y, 0f);
        }
    }

    public struct Vector3
    {
        public float x;
        public float y;
        public float z;

        public Vector3(float _x, float _y, float _z)
        {
            x = _x;
            y = _y;
            z = _z;
        }

        public static Vector3 zero
        {
            get { return new Vector3(0f, 0f, 0f); }
        }
    }

    public struct Color
    {
        public float r;
        public float g;
        public float b;
        public float a;

        public Color(float _r, float _g, float _b, float _a)
        {
            r = _r;
            g = _g;
            b = _b;
            a = _a;
        }
    }

    public static class Random
    {
        private static readonly System.Random random = new System.Random();

        /// <summary>
        /// A whole number from _min up to, but not including, _max.
        /// </summary>
        public static int Range(int _min, int _max)
        {
            return random.Next(_min, _max);
        }
    }

    /// <summary>
    /// Keeps its keys in a file in the user's local application-data folder, one folder a program,
    /// so progress, coins and settings last between runs as on a device.
    /// </summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> strings;
        private static Dictionary<string, int> ints;

        private static string FilePath
        {
            get { return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), AppDomain.CurrentDomain.FriendlyName, "PlayerPrefs.txt"); }
        }

        public static string GetString(string _key, string _defaultValue)
        {
            Load();
            return strings.TryGetValue(_key, out string _value) ? _value : _defaultValue;
        }

        public static void SetString(string _key, string _value)
        {
            Load();
            strings[_key] = _value;
            Save();
        }

        public static int GetInt(string _key, int _defaultValue)
        {
            Load();
            return ints.TryGetValue(_key, out int _value) ? _value : _defaultValue;
        }

        public static void SetInt(string _key, int _value)
        {
            Load();
            ints[_key] = _value;
            Save();
        }

        public static void DeleteAll()
        {
            strings = new Dictionary<string, string>();
            ints = new Dictionary<string, int>();
            Save();
        }

        /// <summary>
        /// One key a line: "s" or "i", the key and the value, separated by tabs.
        /// </summary>
        private static void Load()
        {
            if (strings != null)
            {
                return;
            }
            strings = new Dictionary<string, string>();
            ints = new Dictionary<string, int>();
            if (!File.Exists(FilePath))
            {
                return;
            }
            foreach (string _line in File.ReadAllLines(FilePath))
            {
                string[] _parts = _line.Split('\t');
                if (_parts[0] == "i")
                {
                    ints[_parts[1]] = int.Parse(_parts[2], CultureInfo.InvariantCulture);
                }
                else
                {
                    strings[_parts[1]] = _parts[2];
                }
            }
        }

        private static void Save()
        {
            List<string> _lines = new List<string>();
            foreach (KeyValuePair<string, string> _pair in strings)
            {
                _lines.Add("s\t" + _pair.Key + "\t" + _pair.Value);
            }
            foreach (KeyValuePair<string, int> _pair in ints)
            {
                _lines.Add("i\t" + _pair.Key + "\t" + _pair.Value.ToString(CultureInfo.InvariantCulture));
            }
            Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
            File.WriteAllLines(FilePath, _lines);
        }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// The path it was loaded from, so a dump shows which theme an image shows.
        /// </summary>
        public string path { get; internal set; }
    }

    /// <summary>
    /// Loads sprites from the Resources folder beside the program: one Sprite a path, named after
    /// its file, or null where there is no such file.
    /// </summary>
    public static class Resources
    {
        private static readonly Dictionary<string, Sprite> sprites = new Dictionary<string, Sprite>();

        public static T Load<T>(string _path) where T : Object
        {
            if (!sprites.TryGetValue(_path, out Sprite _sprite))
            {
                string _file = Path.Combine(AppContext.BaseDirectory, "Resources", _path + ".png");
                _sprite = File.Exists(_file) ? new Sprite { name = Path.GetFileName(_path), path = _path } : null;
                sprites[_path] = _sprite;
            }
            return _sprite as T;
        }
    }

    public static class Application
    {
        /// <summary>
        /// Raised by Quit, so the host can stop.
        /// </summary>
        public static event Action quitting;

        public static void Quit()
        {
            Console.WriteLine("[quit]");
            if (quitting != null)
            {
                quitting();
            }
        }

        public static void OpenURL(string _url)
        {
            Console.WriteLine("[url] " + _url);
        }
    }

    public class AudioClip : Object
    {
    }

    public class AudioSource : Component
    {
        public AudioClip clip { get; set; }

        public bool isPlaying { get; private set; }

        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("[music] on");
        }

        public void Stop()
        {
            isPlaying = false;
            Console.WriteLine("[music] off");
        }

        public void PlayOneShot(AudioClip _clip)
        {
            Console.WriteLine("[sound] " + _clip.name);
        }
    }

    /// <summary>
    /// Moves nothing; it records the clip it plays: "" for the default clip, null once stopped.
    /// </summary>
    public class Animation : Component
    {
        public string playing { get; private set; }

        public void Play()
        {
            playing = "";
        }

        public void Play(string _animation)
        {
            playing = _animation;
        }

        public void Stop()
        {
            playing = null;
        }
    }

    public class CanvasRenderer
    {
        private float alpha = 1f;

        public void SetAlpha(float _alpha)
        {
            alpha = _alpha;
        }
    }
}
