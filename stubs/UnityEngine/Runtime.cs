// Stand-in for the engine's static services: time, input, saved settings, logging, the application and
// the device. The device calls are only reported (Engine.reports), so the host can show what was asked.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
    public static class Time
    {
        internal static double now;

        public static float deltaTime { get; internal set; }
        public static float timeScale { get; set; } = 1;
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static int frameCount { get; internal set; }

        /// <summary>Scaled seconds since the start.</summary>
        public static float time
        {
            get { return (float)now; }
        }

        internal static void Reset()
        {
            now = 0;
            deltaTime = 0;
            timeScale = 1;
            frameCount = 0;
        }
    }

    public enum KeyCode
    {
        None,
        Escape
    }

    public static class Input
    {
        private static KeyCode down;

        public static bool GetKeyDown(KeyCode key)
        {
            return down == key;
        }

        /// <summary>Holds the key down during the next frame only: the host's press.</summary>
        public static void Press(KeyCode key)
        {
            down = key;
        }

        internal static void Reset()
        {
            down = KeyCode.None;
        }
    }

    /// <summary>Kept in a text file, one "key=value" a line, written at every change.</summary>
    public static class PlayerPrefs
    {
        private static Dictionary<string, string> values;
        private static string file;

        /// <summary>The file the settings live in; by default one per application id in the user's data folder.</summary>
        public static string path
        {
            get { return file ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData, Environment.SpecialFolderOption.DoNotVerify), "unity3d", Application.identifier, "PlayerPrefs.txt"); }
            set
            {
                file = value;
                values = null;
            }
        }

        public static int GetInt(string key, int defaultValue = 0)
        {
            string value;
            return Values.TryGetValue(key, out value) ? int.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetInt(string key, int value)
        {
            Set(key, value.ToString(CultureInfo.InvariantCulture));
        }

        public static float GetFloat(string key, float defaultValue = 0)
        {
            string value;
            return Values.TryGetValue(key, out value) ? float.Parse(value, CultureInfo.InvariantCulture) : defaultValue;
        }

        public static void SetFloat(string key, float value)
        {
            Set(key, value.ToString("R", CultureInfo.InvariantCulture));
        }

        internal static void Reload()
        {
            values = null;
        }

        private static Dictionary<string, string> Values
        {
            get
            {
                if (values == null)
                {
                    values = new Dictionary<string, string>();
                    if (File.Exists(path))
                        foreach (string line in File.ReadAllLines(path).Where(l => l.Contains("=")))
                            values[line.Substring(0, line.IndexOf('='))] = line.Substring(line.IndexOf('=') + 1);
                }
                return values;
            }
        }

        private static void Set(string key, string value)
        {
            Values[key] = value;
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(path)));
            File.WriteAllLines(path, values.Select(v => v.Key + "=" + v.Value));
        }
    }

    /// <summary>Writes to standard error, so the host's screen on standard output stays readable.</summary>
    public static class Debug
    {
        public static void Log(object message)
        {
            Console.Error.WriteLine(message);
        }
    }

    public static class Application
    {
        /// <summary>The package id; the host sets a placeholder.</summary>
        public static string identifier { get; set; } = "com.example.braingames";

        public static void OpenURL(string url)
        {
            Engine.Report("open URL " + url);
        }

        public static void Quit()
        {
            Engine.Report("quit");
        }
    }

    public static class Handheld
    {
        public static void Vibrate()
        {
            Engine.Report("vibrate");
        }
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    /// <summary>A Java class as the device would hand it over: a static string field reads as its own
    /// qualified name, and a static object field is a new Java object of that name.</summary>
    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        public T GetStatic<T>(string fieldName)
        {
            string qualified = className + "." + fieldName;
            return typeof(T) == typeof(string) ? (T)(object)qualified : (T)(object)new AndroidJavaObject(qualified);
        }
    }

    /// <summary>A Java object that remembers the calls made on it; starting an activity reports the intent
    /// with its action, type and extras.</summary>
    public class AndroidJavaObject
    {
        protected readonly string className;
        private readonly List<string> calls = new List<string>();

        public AndroidJavaObject(string className, params object[] args)
        {
            this.className = className;
        }

        public void Call(string methodName, params object[] args)
        {
            if (methodName == "startActivity")
                Engine.Report("start activity " + args[0]);
            calls.Add(methodName + "(" + string.Join(", ", args.Select(a => "\"" + a + "\"")) + ")");
        }

        public T Call<T>(string methodName, params object[] args)
        {
            Call(methodName, args);
            return (T)(object)this;
        }

        public override string ToString()
        {
            return className + (calls.Count == 0 ? "" : " " + string.Join(" ", calls));
        }
    }

    /// <summary>A real web request. A coroutine that yields it resumes in the frame after the request was
    /// made, which waits for the answer (at most ten seconds); error is null on success.</summary>
    public class WWW : CustomYieldInstruction
    {
        private static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };
        private readonly System.Threading.Tasks.Task<HttpResponseMessage> request;

        public WWW(string url)
        {
            request = client.GetAsync(url);
        }

        public override bool keepWaiting
        {
            get
            {
                try
                {
                    request.Wait();
                }
                catch (AggregateException)
                {
                }
                return false;
            }
        }

        public string error
        {
            get
            {
                if (!request.IsCompleted)
                    return null;
                if (request.IsFaulted)
                    return request.Exception.GetBaseException().Message;
                if (request.IsCanceled)
                    return "timed out";
                return request.Result.IsSuccessStatusCode ? null : ((int)request.Result.StatusCode).ToString();
            }
        }
    }
}
