// Stand-in for Unity's Java bridge (AndroidJavaClass/AndroidJavaObject) and Android runtime
// permissions. Java classes map to C# stand-ins: the game's activity is AndroidActivity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class AndroidJavaObject : IDisposable
    {
        internal object target; internal Type type;
        internal AndroidJavaObject() { }
        internal static Type ClassFor(string className) => className switch
        {
            "com.unity3d.player.UnityPlayer" => typeof(UnityPlayer),
            "com.privirix.xjaxc.UnityPlayerActivity" => typeof(AndroidActivity),
            _ => throw new Exception("java.lang.ClassNotFoundException: " + className),
        };
        object Invoke(string name, bool statics, object[] args)
        {
            var flags = BindingFlags.Public | BindingFlags.Static | (statics ? 0 : BindingFlags.Instance);
            // The method is chosen by its name and argument count only, and the first match wins,
            // whereas Unity builds a JNI signature from the argument types, so overloads with the
            // same number of parameters cannot be told apart here.
            var m = type.GetMethods(flags).FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length)
                ?? throw new Exception("java.lang.NoSuchMethodError: no method with name='" + name + "'");
            // A Java object passed on arrives as the object itself.
            return m.Invoke(m.IsStatic ? null : target, args.Select(a => a is AndroidJavaObject j ? j.target : a).ToArray());
        }
        public void Call(string methodName, params object[] args) => Invoke(methodName, false, args);
        public T Call<T>(string methodName, params object[] args) { var r = Invoke(methodName, false, args); return r is T t ? t : default; }
        public void CallStatic(string methodName, params object[] args) => Invoke(methodName, true, args);
        public T GetStatic<T>(string fieldName)
        {
            var v = type.GetProperty(fieldName, BindingFlags.Public | BindingFlags.Static)?.GetValue(null);
            return v is T t ? t : v == null ? default : (T)(object)new AndroidJavaObject { target = v, type = v.GetType() };
        }
        /// <summary>
        /// Dispose does nothing in this stub, whereas Unity's AndroidJavaObject.Dispose releases
        /// the Java reference it holds.
        /// </summary>
        public void Dispose() { }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { type = ClassFor(className); }
    }

    /// <summary>com.unity3d.player.UnityPlayer: holds the current activity and UnitySendMessage.</summary>
    public static class UnityPlayer
    {
        public static AndroidActivity currentActivity { get; } = new AndroidActivity();
        /// <summary>Delivers a message from native code to a named object on the main thread, next frame.</summary>
        public static void UnitySendMessage(string objectName, string methodName, string message)
        {
            lock (Engine.mainThread) Engine.mainThread.Add(() =>
            {
                var go = Engine.AllObjects().FirstOrDefault(g => g.name == objectName && g.activeInHierarchy);
                if (go == null) Debug.Log("UnitySendMessage: object " + objectName + " not found");
                else Engine.SendMessage(go, methodName, message);
            });
        }
    }
}

namespace UnityEngine.Android
{
    public static class Permission
    {
        public const string CoarseLocation = "android.permission.ACCESS_COARSE_LOCATION";
        public const string ExternalStorageRead = "android.permission.READ_EXTERNAL_STORAGE";
        public const string ExternalStorageWrite = "android.permission.WRITE_EXTERNAL_STORAGE";
        static readonly HashSet<string> granted = new HashSet<string>();
        /// <summary>Host: whether the player answers a permission dialog with "allow".</summary>
        public static bool Allow = true;
        public static bool HasUserAuthorizedPermission(string permission) => granted.Contains(permission);
        /// <summary>
        /// The answer is known at once, and HasUserAuthorizedPermission sees it straight after the
        /// call, whereas on a device Unity returns before the player answers the dialog.
        /// </summary>
        public static void RequestUserPermission(string permission)
        {
            Debug.Log("[android] permission dialog: " + permission + (Allow ? " allowed" : " denied"));
            if (Allow) granted.Add(permission);
        }
        public static void Revoke() => granted.Clear();
    }
}
