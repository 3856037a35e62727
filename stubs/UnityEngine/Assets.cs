// Stand-in of the Unity engine (UnityEngine): only what SteamDWDLL calls, enough for its code to run.
// Assets: Texture, Texture2D, Sprite, TextAsset, AudioClip, AudioSource, AssetBundle, Canvas, Camera,
// RectTransformUtility.
// No GPU or audio device here: art and audio are blank placeholders, players hold state only.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
    public class Texture : Object
    {
        internal int width, height;
    }

    public class Texture2D : Texture
    {
        internal Texture2D(int width, int height) { this.width = width; this.height = height; }

        // Blank texture sized from a PNG header; other data gives Unity's 8x8 placeholder.
        internal static Texture2D FromBytes(byte[] data, string name)
        {
            Texture2D t = new Texture2D(8, 8) { name = name ?? "" };
            if (data != null && data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
            {
                t.width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                t.height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            return t;
        }
    }

    public sealed class Sprite : Object
    {
        public Rect rect { get; private set; }
        internal static Sprite Blank(string name) { return new Sprite { name = name, rect = new Rect(0f, 0f, 8f, 8f) }; }
    }

    public class TextAsset : Object
    {
        readonly byte[] data;
        internal TextAsset(byte[] bytes, string name) { data = bytes; this.name = name; }
        public string text
        {
            get
            {
                int start = data.Length >= 3 && data[0] == 0xEF && data[1] == 0xBB && data[2] == 0xBF ? 3 : 0;
                return System.Text.Encoding.UTF8.GetString(data, start, data.Length - start);
            }
        }
    }

    public sealed class AudioClip : Object { }

    // State holder: nothing is heard.
    public sealed class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool playOnAwake = true;
        [NonSerialized] bool playing;
        public bool isPlaying { get { return playing && clip != null; } }
        public void Play() { playing = true; }
        /// <summary>
        /// The delay argument is ignored, so playback counts as started at once; Unity waits that
        /// many samples before it starts playing.
        /// </summary>
        public void Play(ulong delay) { playing = true; }
        public void Stop() { playing = false; }
        public void Pause() { playing = false; }
    }

    public sealed class Camera : Behaviour { }

    // The canvases are screen-space overlays (no camera): screen points are world points.
    public static class RectTransformUtility
    {
        /// <summary>
        /// The camera is ignored here, so the world point's x and y are returned as they are. Unity
        /// projects the point through the camera whenever one is given.
        /// </summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) { return new Vector2(worldPoint.x, worldPoint.y); }
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = new Vector2(0f, 0f);
            if (rect == null) return false;
            Vector3 p = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
            localPoint = new Vector2(p.x, p.y);
            return true;
        }
    }

    public sealed class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    // A bundle is a folder of files (LoadFromFile on a folder) or a zip of such a folder
    // (downloaded bytes, LoadFromMemory, LoadFromFile on a zip file). An asset's name is its file
    // name without extension (case-insensitive). TextAsset gives the file's bytes; art, audio,
    // video and prefabs are blank placeholders of that name.
    public sealed class AssetBundle : Object
    {
        Dictionary<string, Func<byte[]>> files = new Dictionary<string, Func<byte[]>>(StringComparer.OrdinalIgnoreCase);

        AssetBundle() { }

        void Add(string relPath, Func<byte[]> read)
        {
            relPath = relPath.Replace('\\', '/');
            string key = Path.GetFileNameWithoutExtension(relPath);
            if (!files.ContainsKey(key)) files[key] = read;
            if (!files.ContainsKey(relPath)) files[relPath] = read;
            string withExt = Path.GetFileName(relPath);
            if (!files.ContainsKey(withExt)) files[withExt] = read;
        }

        public static AssetBundle LoadFromFile(string path)
        {
            if (Directory.Exists(path))
            {
                AssetBundle b = new AssetBundle { name = Path.GetFileName(path.TrimEnd('/', '\\')) };
                foreach (string f in Directory.GetFiles(path, "*", SearchOption.AllDirectories))
                {
                    string file = f;
                    b.Add(Path.GetRelativePath(path, f), () => File.ReadAllBytes(file));
                }
                return b;
            }
            if (File.Exists(path))
            {
                AssetBundle b = LoadFromMemory(File.ReadAllBytes(path));
                if (b != null) b.name = Path.GetFileName(path);
                return b;
            }
            Debug.LogError("Unable to open archive file: " + path);
            return null;
        }

        public static AssetBundle LoadFromMemory(byte[] binary)
        {
            if (binary == null || binary.Length < 4 || binary[0] != (byte)'P' || binary[1] != (byte)'K')
            {
                Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
                return null;
            }
            AssetBundle b = new AssetBundle();
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(binary), ZipArchiveMode.Read))
                    foreach (ZipArchiveEntry e in zip.Entries)
                    {
                        if (e.FullName.EndsWith("/")) continue;
                        byte[] data;
                        using (Stream s = e.Open())
                        using (MemoryStream ms = new MemoryStream())
                        {
                            s.CopyTo(ms);
                            data = ms.ToArray();
                        }
                        b.Add(e.FullName, () => data);
                    }
            }
            catch (InvalidDataException)
            {
                Debug.LogError("Failed to decompress data for the AssetBundle 'Memory'.");
                return null;
            }
            return b;
        }

        public T LoadAsset<T>(string name) where T : Object { return LoadAsset(name, typeof(T)) as T; }
        internal Object LoadAsset(string name, Type type)
        {
            if (destroyed || name == null) return null;
            string key = name.Replace('\\', '/');
            if (!files.TryGetValue(key, out Func<byte[]> read) && !files.TryGetValue(Path.GetFileNameWithoutExtension(key), out read))
                read = null;
            // A name with no matching file still gives a blank 8x8 Texture2D, Sprite, AudioClip,
            // VideoClip or new GameObject in this stub. Unity returns null for an asset the bundle
            // does not contain.
            return MakeAsset(Path.GetFileNameWithoutExtension(key), type, read);
        }

        static Object MakeAsset(string name, Type type, Func<byte[]> read)
        {
            if (type == typeof(TextAsset)) return read == null ? null : new TextAsset(read(), name);
            if (type == typeof(Texture) || type == typeof(Texture2D)) return Texture2D.FromBytes(read == null ? null : read(), name);
            if (type == typeof(Sprite)) return Sprite.Blank(name);
            if (type == typeof(AudioClip)) return new AudioClip { name = name };
            if (type == typeof(Video.VideoClip)) return new Video.VideoClip { name = name };
            if (type == typeof(GameObject)) return new GameObject(name);
            return null;
        }

        /// <summary>
        /// The argument is ignored, so no asset already loaded from this bundle is destroyed. Unity
        /// destroys them when the argument is true.
        /// </summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            files = new Dictionary<string, Func<byte[]>>(StringComparer.OrdinalIgnoreCase);
            destroyed = true;
        }
    }
}
