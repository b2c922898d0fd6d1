// Stand-in for the Windows host services the office programs run under: COM's class registry
// and running object table (what Type.GetTypeFromProgID and Marshal.GetActiveObject read) and
// user32's top-level windows (FindWindow, SetForegroundWindow). A started stand-in Word or Excel
// registers itself here and is revoked when it quits.
using System.Collections.Generic;
using System.Runtime.InteropServices;

namespace WindowsHost
{
    public static class ComHost
    {
        static readonly Dictionary<string, System.Type> classes = new Dictionary<string, System.Type>
        {
            { "Word.Application", typeof(Microsoft.Office.Interop.Word.ApplicationClass) },
            { "Excel.Application", typeof(Microsoft.Office.Interop.Excel.ApplicationClass) },
        };

        // Running objects in the order they registered; GetActiveObject returns the first.
        static readonly List<KeyValuePair<string, object>> running = new List<KeyValuePair<string, object>>();

        // MK_E_UNAVAILABLE: "Operation unavailable", what GetActiveObject throws when none runs.
        const int MK_E_UNAVAILABLE = unchecked((int)0x800401E3);

        public static System.Type GetTypeFromProgID(string progID)
        {
            System.Type type;
            return classes.TryGetValue(progID, out type) ? type : null;
        }

        public static object GetActiveObject(string progID)
        {
            lock (running)
            {
                foreach (KeyValuePair<string, object> entry in running)
                {
                    if (entry.Key == progID)
                        return entry.Value;
                }
            }
            throw new COMException("Operation unavailable", MK_E_UNAVAILABLE);
        }

        internal static void Register(string progID, object application)
        {
            lock (running)
                running.Add(new KeyValuePair<string, object>(progID, application));
        }

        internal static void Revoke(object application)
        {
            lock (running)
                running.RemoveAll(entry => entry.Value == application);
        }
    }

    public static class Desktop
    {
        class Window
        {
            public int Handle;
            public string ClassName;
            public object Owner;
        }

        // Top-level windows, topmost first.
        static readonly List<Window> windows = new List<Window>();
        static int nextHandle = 0x10010;

        /// <summary>The program whose window is in the foreground, or null.</summary>
        public static object Foreground { get; private set; }

        public static int FindWindow(string className, string windowName)
        {
            lock (windows)
            {
                Window w = windows.Find(x => x.ClassName == className);
                return w == null ? 0 : w.Handle;
            }
        }

        public static bool SetForegroundWindow(int handle)
        {
            lock (windows)
            {
                Window w = windows.Find(x => x.Handle == handle);
                if (w == null)
                    return false;
                windows.Remove(w);
                windows.Insert(0, w);
                Foreground = w.Owner;
                return true;
            }
        }

        internal static void CreateWindow(string className, object owner)
        {
            lock (windows)
                windows.Insert(0, new Window { Handle = nextHandle++, ClassName = className, Owner = owner });
        }

        internal static void DestroyWindow(object owner)
        {
            lock (windows)
            {
                windows.RemoveAll(x => x.Owner == owner);
                if (Foreground == owner)
                    Foreground = null;
            }
        }
    }
}
