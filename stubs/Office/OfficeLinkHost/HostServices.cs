// Stand-in for the Windows host services LanveLio.OfficeLink calls through the framework: COM's
// Marshal.GetActiveObject and Type.GetTypeFromProgID (Mono has no COM). Compiled into
// LanveLio.OfficeLink (see its project): as classes of the namespace LanveLio.OfficeLink they are
// found by name lookup before System.Runtime.InteropServices.Marshal and System.Type, so the
// first commit's calls reach the stand-in Word and Excel through WindowsHost.ComHost unchanged.
namespace LanveLio.OfficeLink
{
    internal static class Marshal
    {
        public static object GetActiveObject(string progID)
        {
            return global::WindowsHost.ComHost.GetActiveObject(progID);
        }
    }

    internal sealed class Type
    {
        public static readonly object Missing = System.Type.Missing;

        readonly System.Type type;

        Type(System.Type type)
        {
            this.type = type;
        }

        /// <summary>The class registered for the ProgID, or null as on Windows when none is.</summary>
        public static Type GetTypeFromProgID(string progID)
        {
            System.Type type = global::WindowsHost.ComHost.GetTypeFromProgID(progID);
            return type == null ? null : new Type(type);
        }

        public static implicit operator System.Type(Type type)
        {
            return type == null ? null : type.type;
        }
    }
}
