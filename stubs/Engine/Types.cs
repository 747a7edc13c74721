// Stand-in for the Unity engine (UnityEngine): value types, the player's services (time, screen, prefs, resources,
// sound, web requests) and the plain assets, with only what the game and its host call. Art and fonts are blank
// placeholders; the speaker and the browser print what they are given.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;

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

        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x:F1}, {y:F1})";
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z = 0)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 one => new Vector3(1, 1, 1);
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public override string ToString() => $"({x:F1}, {y:F1}, {z:F1})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1f)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color white => new Color(1, 1, 1);
        public static Color black => new Color(0, 0, 0);
        public static Color red => new Color(1, 0, 0);
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public Vector2 size => new Vector2(width, height);
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute
    {
    }

    public enum RuntimePlatform { Android, IPhonePlayer }

    public enum TextureFormat { RGB24, RGBA32 }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

    public enum SystemLanguage
    {
        Arabic, Chinese, ChineseSimplified, ChineseTraditional, English, French, German, Indonesian, Italian, Japanese,
        Korean, Portuguese, Russian, Spanish, Thai, Turkish, Vietnamese
    }

    public static class Time
    {
        /// <summary>
        /// Only code in this assembly moves these, while Unity advances them every frame.
        /// </summary>
        public static float time { get; internal set; }
        public static float deltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
    }

    public static class Screen
    {
        public static int width => 1080;
        public static int height => 1920;
        public static float dpi => 480;
    }

    public static class Physics
    {
        public static Vector3 gravity { get; set; } = new Vector3(0, -9.81f, 0);
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
        public static void LogError(object message) => Console.WriteLine("Error: " + message);
    }

    public static class Mathf
    {
        public static int Min(int a, int b) => Math.Min(a, b);
        public static int Max(int a, int b) => Math.Max(a, b);
        public static float Max(float a, float b) => Math.Max(a, b);
    }

    public static class Random
    {
        private static System.Random random = new System.Random();

        public static void InitState(int seed) => random = new System.Random(seed);
        public static int Range(int min, int max) => max > min ? min + random.Next(max - min) : min;
        /// <summary>
        /// NextDouble stays below 1, so max itself never comes out, while Unity's float Range can
        /// return max.
        /// </summary>
        public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
    }

    public static class Application
    {
        private static readonly Dictionary<string, SystemLanguage> languages = new Dictionary<string, SystemLanguage>
        {
            ["ar"] = SystemLanguage.Arabic, ["zh"] = SystemLanguage.Chinese, ["fr"] = SystemLanguage.French,
            ["de"] = SystemLanguage.German, ["id"] = SystemLanguage.Indonesian, ["it"] = SystemLanguage.Italian,
            ["ja"] = SystemLanguage.Japanese, ["ko"] = SystemLanguage.Korean, ["pt"] = SystemLanguage.Portuguese,
            ["ru"] = SystemLanguage.Russian, ["es"] = SystemLanguage.Spanish, ["th"] = SystemLanguage.Thai,
            ["tr"] = SystemLanguage.Turkish, ["vi"] = SystemLanguage.Vietnamese,
        };

        public static RuntimePlatform platform => RuntimePlatform.Android;
        public static int targetFrameRate { get; set; }
        public static string persistentDataPath => Folder("data");
        public static string temporaryCachePath => Folder("cache");

        public static SystemLanguage systemLanguage
        {
            get
            {
                string lang = Environment.GetEnvironmentVariable("LANG") ?? "";
                // Only the first two letters of LANG count, so fr_FR.UTF-8 gives French and an
                // unset or unlisted LANG gives English, while Unity reports the device language.
                return languages.TryGetValue(lang.Length >= 2 ? lang.Substring(0, 2) : lang, out SystemLanguage found) ? found : SystemLanguage.English;
            }
        }

        public static void OpenURL(string url) => Console.WriteLine("[open] " + url);

        private static string Folder(string name)
        {
            string home = Environment.GetEnvironmentVariable("HOME") ?? Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
            return Directory.CreateDirectory(Path.Combine(home, ".unity3d", name)).FullName;
        }
    }

    // Kept in a file under Application.persistentDataPath, written on each change, so a later start sees it.
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string loadedFrom;

        private static string FilePath => Path.Combine(Application.persistentDataPath, "playerprefs.txt");

        private static Dictionary<string, string> Values
        {
            get
            {
                // FilePath follows HOME on each access, so a new HOME loads that home's file
                // instead of the one read before; lines without exactly one tab are dropped.
                if (loadedFrom != FilePath)
                {
                    loadedFrom = FilePath;
                    values = File.Exists(loadedFrom)
                        ? File.ReadAllLines(loadedFrom).Select(l => l.Split('\t')).Where(p => p.Length == 2).ToDictionary(p => p[0], p => p[1])
                        : new Dictionary<string, string>();
                }
                return values;
            }
        }

        public static string GetString(string key, string defaultValue = "") => Values.TryGetValue(key, out string value) ? value : defaultValue;
        public static bool HasKey(string key) => Values.ContainsKey(key);

        public static void SetString(string key, string value)
        {
            Values[key] = value;
            Save();
        }

        public static void Save() => File.WriteAllLines(FilePath, Values.Select(p => p.Key + "\t" + p.Value));
    }

    public static class Resources
    {
        private static readonly Dictionary<string, Object> loaded = new Dictionary<string, Object>();

        /// <summary>
        /// This never gives null: an unknown path makes a blank asset named after the path, cached
        /// per type and path, while Unity returns null when nothing is found.
        /// </summary>
        public static T Load<T>(string path) where T : Object, new()
        {
            if (!loaded.TryGetValue(typeof(T).Name + ":" + path, out Object asset))
            {
                asset = new T { name = path };
                loaded[typeof(T).Name + ":" + path] = asset;
            }
            return (T)asset;
        }
    }

    public class Font : Object
    {
    }

    public class Texture2D : Object
    {
        private byte[] data = new byte[0];

        public Texture2D()
        {
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width;
            this.height = height;
        }

        public int width { get; private set; }
        public int height { get; private set; }

        // Width and height come from the PNG header or the JPEG frame; the pixels stay as they are given.
        public bool LoadImage(byte[] bytes)
        {
            if (bytes.Length > 24 && bytes[0] == 0x89 && bytes[1] == 'P')
            {
                width = Big(bytes, 16, 4);
                height = Big(bytes, 20, 4);
            }
            else if (bytes.Length > 4 && bytes[0] == 0xFF && bytes[1] == 0xD8)
            {
                int i = 2;
                // Walks from marker to marker by each segment's length until it reaches a frame
                // marker C0 to C3; for example, an APP0 segment at 2 with length 16 moves i to 20.
                while (i + 9 < bytes.Length && !(bytes[i + 1] >= 0xC0 && bytes[i + 1] <= 0xC3))
                {
                    i += 2 + Big(bytes, i + 2, 2);
                }
                if (i + 9 >= bytes.Length)
                {
                    return false;
                }
                height = Big(bytes, i + 5, 2);
                width = Big(bytes, i + 7, 2);
            }
            else
            {
                return false;
            }
            data = bytes;
            return true;
        }

        /// <summary>
        /// Returns the loaded bytes as they are, so a loaded JPEG comes back from EncodeToPNG still
        /// as JPEG, while Unity encodes the pixels.
        /// </summary>
        public byte[] EncodeToPNG() => data;
        public byte[] EncodeToJPG() => data;

        /// <summary>
        /// Reads big-endian, so 00 00 01 2C gives 300.
        /// </summary>
        private static int Big(byte[] bytes, int at, int count) => bytes.Skip(at).Take(count).Aggregate(0, (n, b) => n << 8 | b);
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; } = new Rect(0, 0, 100, 100);

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return new Sprite { texture = texture, rect = rect, name = texture.name };
        }
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name };
        }
    }

    // The stand-in speaker prints each sound it plays.
    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public float volume { get; set; } = 1f;
        public bool loop { get; set; }
        public bool playOnAwake { get; set; } = true;

        public void Play() => PlayOneShot(clip);
        /// <summary>
        /// The delay is ignored and the clip is printed at once; volume and loop have no effect
        /// here.
        /// </summary>
        public void PlayDelayed(float delay) => PlayOneShot(clip);
        public void PlayOneShot(AudioClip sound) => Console.WriteLine("[sound] " + sound?.name);

        public void Stop()
        {
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Returns the first Camera found, whatever its tag, while Unity's main is the first
        /// enabled camera tagged MainCamera.
        /// </summary>
        public static Camera main => Object.FindObjectsOfType<Camera>().FirstOrDefault();
        public float orthographicSize { get; set; } = 5f;
    }

    // An HTTP GET with HttpClient, which follows the http_proxy setting; a coroutine waits on it.
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient client = new HttpClient();
        private readonly string url;
        private readonly Task<byte[]> request;

        public WWW(string url)
        {
            this.url = url;
            request = client.GetByteArrayAsync(url);
        }

        public override bool keepWaiting => !isDone;
        public bool isDone => request.IsCompleted;
        public byte[] bytes => request.IsCompletedSuccessfully ? request.Result : new byte[0];
        public string text => System.Text.Encoding.UTF8.GetString(bytes);
        public string error => request.Exception?.GetBaseException().Message;

        public Texture2D texture
        {
            get
            {
                Texture2D texture = new Texture2D(2, 2, TextureFormat.RGBA32, false) { name = url.Split('/').Last() };
                texture.LoadImage(bytes);
                return texture;
            }
        }
    }
}
