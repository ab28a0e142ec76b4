// Stand-in for Unity's rendering, audio, physics and animation components. Nothing is drawn or
// played: renderers keep their state, textures keep real pixels (PNG through the Stb packages),
// Physics2D tests points against box colliders, legacy Animation evaluates its curves and events.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled = true;
        public int sortingOrder;
    }
    public class SpriteRenderer : Renderer { public Sprite sprite; public Color color = Color.white; }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        public Rect rect { get; private set; }
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, name = texture?.name ?? "" };
    }

    public class Texture : Object
    {
        public virtual int width { get; protected set; }
        public virtual int height { get; protected set; }
    }

    public enum TextureFormat { RGBA32 = 4 }

    public class Texture2D : Texture
    {
        internal Color32[] pixels;
        public Texture2D(int width, int height) : this(width, height, TextureFormat.RGBA32, true) { }
        /// <summary>
        /// Format and mipChain are ignored in this stub: pixels are always kept as Color32 with no
        /// mip levels, where Unity honours both.
        /// </summary>
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
            this.width = width; this.height = height;
            pixels = new Color32[width * height];
            for (int i = 0; i < pixels.Length; i++) pixels[i] = new Color32(205, 205, 205, 255);
        }
        /// <summary>
        /// Out-of-range coordinates are always clamped to the edge here, while Unity clamps or
        /// repeats them by the texture's wrap mode, which is Repeat by default.
        /// </summary>
        public Color GetPixel(int x, int y) => pixels[Mathf.Clamp(y, 0, height - 1) * width + Mathf.Clamp(x, 0, width - 1)];
        public void SetPixel(int x, int y, Color c) { if (x >= 0 && y >= 0 && x < width && y < height) pixels[y * width + x] = c; }
        public void SetPixels32(Color32[] colors)
        {
            if (colors.Length != pixels.Length) throw new ArgumentException("Texture2D.SetPixels32: size of data to be filled was larger than the size of data available in the source array.");
            Array.Copy(colors, pixels, pixels.Length);
        }
        public void ReadPixels(Rect source, int destX, int destY)
        {
            // With no active RenderTexture this stub throws, where Unity reads from the screen
            // instead.
            var rt = RenderTexture.active ?? throw new InvalidOperationException("ReadPixels needs an active RenderTexture");
            for (int y = 0; y < (int)source.height; y++)
                for (int x = 0; x < (int)source.width; x++)
                    SetPixel(destX + x, destY + y, rt.GetPixel((int)source.x + x, (int)source.y + y));
        }
        /// <summary>
        /// Apply does nothing here because the pixel array is the texture itself; in Unity it
        /// uploads pixel changes to the GPU.
        /// </summary>
        public void Apply() { }
        internal Texture2D Copy() { var t = new Texture2D(width, height) { name = name + "(Clone)" }; Array.Copy(pixels, t.pixels, pixels.Length); return t; }

        // Unity keeps row 0 at the bottom; image files start at the top.
        public byte[] EncodeToPNG()
        {
            var rgba = new byte[width * height * 4];
            for (int y = 0; y < height; y++)
                for (int x = 0; x < width; x++)
                {
                    var c = pixels[(height - 1 - y) * width + x]; int o = (y * width + x) * 4;
                    rgba[o] = c.r; rgba[o + 1] = c.g; rgba[o + 2] = c.b; rgba[o + 3] = c.a;
                }
            using var ms = new MemoryStream();
            new StbImageWriteSharp.ImageWriter().WritePng(rgba, width, height, StbImageWriteSharp.ColorComponents.RedGreenBlueAlpha, ms);
            return ms.ToArray();
        }
        /// <summary>Decodes PNG or JPEG bytes, or returns null when they are not an image.</summary>
        internal static Texture2D Decode(byte[] bytes)
        {
            try
            {
                var img = StbImageSharp.ImageResult.FromMemory(bytes, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
                var t = new Texture2D(img.Width, img.Height);
                for (int y = 0; y < img.Height; y++)
                    for (int x = 0; x < img.Width; x++)
                    {
                        int o = (y * img.Width + x) * 4;
                        t.pixels[(img.Height - 1 - y) * img.Width + x] = new Color32(img.Data[o], img.Data[o + 1], img.Data[o + 2], img.Data[o + 3]);
                    }
                return t;
            }
            catch (Exception) { return null; }
        }
    }

    public class RenderTexture : Texture2D
    {
        public static RenderTexture active { get; set; }
        RenderTexture(int w, int h) : base(w, h) { }
        public static RenderTexture GetTemporary(int width, int height, int depthBuffer) => new RenderTexture(width, height);
        /// <summary>
        /// Nothing is pooled in this stub, so releasing does nothing, and GetTemporary ignores
        /// depthBuffer and always makes a new texture.
        /// </summary>
        public static void ReleaseTemporary(RenderTexture temp) { }
    }

    public static class Graphics
    {
        /// <summary>
        /// Blit here copies on the CPU by nearest pixel and skips any source that is not a
        /// Texture2D, where Unity draws the source through a shader on the GPU.
        /// </summary>
        public static void Blit(Texture source, RenderTexture dest)
        {
            if (!(source is Texture2D s)) return;
            for (int y = 0; y < dest.height; y++)
                for (int x = 0; x < dest.width; x++)
                    dest.SetPixel(x, y, s.GetPixel(x * s.width / dest.width, y * s.height / dest.height));
        }
    }

    public class Camera : Behaviour
    {
        public bool orthographic = true;
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;
        public static Camera main => Engine.AllObjects().Where(g => g.tag == "MainCamera" && g.activeInHierarchy)
            .Select(g => g.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled);
        /// <summary>
        /// Screen mapping always uses orthographic size, so orthographic and fieldOfView are
        /// ignored, where Unity projects in perspective when orthographic is false.
        /// </summary>
        float Unit => 2 * orthographicSize / Screen.height;
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var c = transform.position;
            return new Vector3(c.x + (p.x - Screen.width / 2f) * Unit, c.y + (p.y - Screen.height / 2f) * Unit, c.z + p.z);
        }
        public Vector3 WorldToScreenPoint(Vector3 w)
        {
            var c = transform.position;
            return new Vector3((w.x - c.x) / Unit + Screen.width / 2f, (w.y - c.y) / Unit + Screen.height / 2f, w.z - c.z);
        }
    }

    public class Collider2D : Behaviour
    {
        public Vector2 offset;
        internal virtual bool Contains(Vector2 p) => false;
    }
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = Vector2.one;
        internal override bool Contains(Vector2 p)
        {
            var c = transform.TransformPoint(offset); var s = transform.lossyScale;
            return Math.Abs(p.x - c.x) <= Math.Abs(size.x * s.x) / 2 && Math.Abs(p.y - c.y) <= Math.Abs(size.y * s.y) / 2;
        }
    }
    public static class Physics2D
    {
        public static Collider2D OverlapPoint(Vector2 point) => Engine.AllObjects().Where(g => g.activeInHierarchy)
            .SelectMany(g => g.GetComponents<Collider2D>()).FirstOrDefault(c => c.enabled && c.Contains(point));
    }
    public class Rigidbody : Component { public Vector3 velocity; }

    public class AudioClip : Object { }
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public float volume = 1f;
        public bool loop;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Pause() => isPlaying = false;
        public void Stop() => isPlaying = false;
    }

    public struct Keyframe
    {
        public float time, value;
        public Keyframe(float time, float value) { this.time = time; this.value = value; }
    }
    public class AnimationCurve
    {
        public Keyframe[] keys;
        public AnimationCurve(params Keyframe[] keys) { this.keys = keys; }
        // Linear between keys; Unity's default tangents give the same end points.
        public float Evaluate(float t)
        {
            if (keys.Length == 0) return 0;
            if (t <= keys[0].time) return keys[0].value;
            for (int i = 1; i < keys.Length; i++)
                if (t <= keys[i].time)
                    return Mathf.Lerp(keys[i - 1].value, keys[i].value, (t - keys[i - 1].time) / (keys[i].time - keys[i - 1].time));
            return keys[keys.Length - 1].value;
        }
    }
    public class AnimationEvent { public float time; public string functionName; }
    public enum WrapMode { Once = 1, Loop = 2 }
    public class AnimationClip : Object
    {
        public bool legacy;
        public WrapMode wrapMode = WrapMode.Once;
        internal readonly List<(string path, string property, AnimationCurve curve)> curves = new List<(string, string, AnimationCurve)>();
        internal readonly List<AnimationEvent> events = new List<AnimationEvent>();
        public float length => Math.Max(curves.Count == 0 ? 0 : curves.Max(c => c.curve.keys.LastOrDefault().time), events.Count == 0 ? 0 : events.Max(e => e.time));
        public void SetCurve(string relativePath, Type type, string propertyName, AnimationCurve curve) => curves.Add((relativePath, propertyName, curve));
        public void AddEvent(AnimationEvent evt) => events.Add(evt);
    }

    /// <summary>Legacy animation: Play runs a clip's curves on local position and sends its events.</summary>
    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationClip> clips = new Dictionary<string, AnimationClip>();
        AnimationClip playing; float time; bool wasActive;
        /// <summary>Played each time the object becomes active (Play Automatically).</summary>
        public AnimationClip clip;
        public bool isPlaying => playing != null;
        public void AddClip(AnimationClip clip, string newName) => clips[newName] = clip;
        public bool Play(string animation)
        {
            if (!clips.TryGetValue(animation, out playing)) return false;
            time = 0; Apply(0, -1);
            return true;
        }
        internal void Tick(float dt)
        {
            bool active = !destroyed && enabled && gameObject.activeInHierarchy;
            if (active && !wasActive && clip != null) { playing = clip; time = 0; }
            wasActive = active;
            if (playing == null || !active) return;
            float before = time; time += dt;
            var current = playing;
            Apply(time, before);
            if (time >= current.length && playing == current)
            {
                if (current.wrapMode == WrapMode.Loop) time -= current.length; else playing = null;
            }
        }
        void Apply(float t, float before)
        {
            var clip = playing;
            foreach (var (path, prop, curve) in clip.curves)
            {
                var tr = path == "" ? transform : transform.Find(path);
                if (tr == null) continue;
                var p = tr.localPosition; var v = curve.Evaluate(t);
                if (prop == "localPosition.x") p.x = v; else if (prop == "localPosition.y") p.y = v; else if (prop == "localPosition.z") p.z = v;
                tr.localPosition = p;
            }
            foreach (var e in clip.events) if (e.time > before && e.time <= t) Engine.SendMessage(gameObject, e.functionName, null);
        }
    }

    /// <summary>Keeps the parameters the scripts set; no state machine runs.</summary>
    public class Animator : Behaviour
    {
        public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
        public void SetTrigger(string name) => parameters[name] = true;
        public void SetBool(string name, bool value) => parameters[name] = value;
    }
}
