// Stand-in for user32.dll's FindWindow and SetForegroundWindow (Mono's user32 lacks them).
// LanveLio.OfficeLink's project compiles this file in place of src/OfficeLinkDLLImports.cs, with
// the same class and signatures; the calls go to the stand-in windows of WindowsHost.Desktop.
namespace LanveLio.OfficeLink
{
    static public class OfficeLinkDLLImports
    {
        public static int FindWindow(string className, string windowName)
        {
            return global::WindowsHost.Desktop.FindWindow(className, windowName);
        }

        public static void SetForegroundWindow(int handle)
        {
            global::WindowsHost.Desktop.SetForegroundWindow(handle);
        }
    }
}
