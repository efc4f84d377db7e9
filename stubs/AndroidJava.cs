// A plain stand-in for Unity's Android bridge and the Android activity behind it, not Android itself: it models
// just the Intent, Uri, File and startActivity calls that sharing makes, and logs each intent it starts.
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public class AndroidJavaObject
    {
        public static AndroidJavaObject lastStarted;
        public string className;
        // An intent's action, type and extras; a Uri's or a File's path.
        public Dictionary<string, object> fields = new Dictionary<string, object>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
            if (args.Length > 0)
            {
                // Keeps only the first constructor argument, as a path. Unity's bridge passes all
                // of them to the Java constructor.
                fields["path"] = args[0];
            }
        }

        // The activity's startActivity, the one call made without a result.
        public void Call(string methodName, params object[] args)
        {
            lastStarted = (AndroidJavaObject)args[0];
            Debug.Log("Android - " + methodName + " " + lastStarted);
        }

        // File's exists; else an intent's setAction, setType or putExtra, which return the intent.
        public T Call<T>(string methodName, params object[] args)
        {
            if (methodName == "exists")
            {
                return (T)(object)File.Exists((string)fields["path"]);
            }
            fields[methodName == "putExtra" ? (string)args[0] : methodName.Substring(3).ToLower()] = args[args.Length - 1];
            return (T)(object)this;
        }

        public override string ToString()
        {
            return className + " " + string.Join(" ", fields);
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        // UnityPlayer's currentActivity, else the name of the Intent constant asked for.
        public T GetStatic<T>(string fieldName)
        {
            return (T)(fieldName == "currentActivity" ? new AndroidJavaObject("android.app.Activity") : (object)fieldName);
        }

        // Uri's parse and fromFile, and Intent's createChooser.
        public T CallStatic<T>(string methodName, params object[] args)
        {
            AndroidJavaObject result;
            if (methodName == "createChooser")
            {
                result = new AndroidJavaObject(className);
                result.fields["action"] = "ACTION_CHOOSER";
                result.fields["EXTRA_INTENT"] = args[0];
                result.fields["EXTRA_TITLE"] = args[1];
            }
            else
            {
                AndroidJavaObject file = args[0] as AndroidJavaObject;
                result = new AndroidJavaObject(className, file == null ? args[0] : file.fields["path"]);
            }
            return (T)(object)result;
        }
    }
}
