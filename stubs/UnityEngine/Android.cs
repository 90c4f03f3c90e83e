// Stand-in for the Unity engine's Java bridge on an Android device: no Java runs behind it. Each call is
// written to the log; Java's answers come back as on the device, by GameObject.Find(receiver).SendMessage.
using System.Linq;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        protected string className;
        object[] args;

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            this.args = args;
        }

        public override string ToString()
        {
            return className + "(" + string.Join(", ", args) + ")";
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public void CallStatic(string methodName, params object[] args)
        {
            Debug.Log("[Android] " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
        }

        // Nothing is installed on the stand-in device, so every answer is the type's default.
        public T CallStatic<T>(string methodName, params object[] args)
        {
            CallStatic(methodName, args);
            return default(T);
        }

        public T GetStatic<T>(string fieldName)
        {
            Debug.Log("[Android] " + className + "." + fieldName);
            return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + fieldName) : default(T);
        }
    }
}
