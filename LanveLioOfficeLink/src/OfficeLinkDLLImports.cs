using System.Runtime.InteropServices;               // For the implementation of the DLLImport


namespace LanveLio.OfficeLink
{
    static public class OfficeLinkDLLImports
    {
        // Needed to switch to correct application (as needed)
        [DllImport("user32.dll")]
        public static extern int FindWindow(
            string className, string windowName);


        /// <summary>
        /// Takes a window handle from FindWindow to bring that application to the front.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern void SetForegroundWindow(int handle);
    }
}
