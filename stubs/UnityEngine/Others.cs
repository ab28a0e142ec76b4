// Stand-ins for outside plug-ins the scripts call: DOTween (DOMove), UniWebView (an in-app web
// page), Loom (a main-thread dispatcher) and ZXing's Unity BarcodeWriter (Color32[] output over
// the real ZXing.Net package).
using System;
using System.Collections.Generic;
using System.Threading;
using UnityEngine;

namespace DG.Tweening.Core
{
    public class TweenerCore<T1, T2, TPlugOptions> : Tween { }
}
namespace DG.Tweening.Plugins.Options { public struct VectorOptions { } }
namespace DG.Tweening
{
    public class Tween { }

    public static class ShortcutExtensions
    {
        /// <summary>Moves the transform to endValue over duration seconds of game time.</summary>
        public static Core.TweenerCore<Vector3, Vector3, Plugins.Options.VectorOptions> DOMove(this Transform target, Vector3 endValue, float duration)
        {
            var runner = target.gameObject.GetComponent<TweenRunner>() ?? target.gameObject.AddComponent<TweenRunner>();
            runner.moves.Add((target.position, endValue, duration, 0f));
            return new Core.TweenerCore<Vector3, Vector3, Plugins.Options.VectorOptions>();
        }
    }

    public class TweenRunner : MonoBehaviour
    {
        internal readonly List<(Vector3 from, Vector3 to, float duration, float t)> moves = new List<(Vector3, Vector3, float, float)>();
        void Update()
        {
            for (int i = moves.Count - 1; i >= 0; i--)
            {
                var m = moves[i]; m.t += Time.deltaTime;
                transform.position = Vector3.Lerp(m.from, m.to, m.duration <= 0 ? 1 : m.t / m.duration);
                if (m.t >= m.duration) moves.RemoveAt(i); else moves[i] = m;
            }
        }
    }
}

/// <summary>UniWebView: keeps the page it loads and whether it is shown (nothing is rendered).</summary>
public class UniWebView : MonoBehaviour
{
    public RectTransform ReferenceRectTransform;
    public string Url { get; private set; }
    public bool Shown { get; private set; }
    public void Load(string url, bool skipEncoding = false, string readAccessURL = null) { Url = url; Debug.Log("[webview] load " + url); }
    public bool Show(bool fade = false, int edge = 0, float duration = 0.4f, Action completionHandler = null) { Shown = true; Debug.Log("[webview] show " + Url); return true; }
}

/// <summary>Runs work on a worker thread and hands results back to the main thread's next frame.</summary>
public class Loom : MonoBehaviour
{
    public static Thread RunAsync(Action a)
    {
        Interlocked.Increment(ref Engine.pendingRequests);
        var t = new Thread(() => { try { a(); } finally { Interlocked.Decrement(ref Engine.pendingRequests); } }) { IsBackground = true };
        t.Start();
        return t;
    }
    public static void QueueOnMainThread(Action a) { lock (Engine.mainThread) Engine.mainThread.Add(a); }
}

namespace ZXing
{
    public class Color32Renderer : Rendering.IBarcodeRenderer<Color32[]>
    {
        public Color32[] Render(Common.BitMatrix matrix, BarcodeFormat format, string content) => Render(matrix, format, content, null);
        public Color32[] Render(Common.BitMatrix matrix, BarcodeFormat format, string content, Common.EncodingOptions options)
        {
            var px = new Color32[matrix.Width * matrix.Height];
            for (int y = 0; y < matrix.Height; y++)
                for (int x = 0; x < matrix.Width; x++)
                    px[y * matrix.Width + x] = matrix[x, y] ? new Color32(0, 0, 0, 255) : new Color32(255, 255, 255, 255);
            return px;
        }
    }
    public class BarcodeWriter : BarcodeWriter<Color32[]> { public BarcodeWriter() { Renderer = new Color32Renderer(); } }
}
