// Stand-in of the Unity engine (UnityEngine): only what SteamDWDLL calls.
// The Android device and its SDKs are not here: calls do nothing and return default values (a
// static object field gives an object whose calls do nothing), so no sign-in or payment is ever
// confirmed through them.
namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public void Call(string methodName, params object[] args) { }
        public T GetStatic<T>(string fieldName)
        {
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject() : default(T);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) { }
    }
}
