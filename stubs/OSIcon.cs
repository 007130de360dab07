// Stand-in for the OSIcon library (no package is served here; it wraps shell32 and user32): the
// IconReader and SHFILEINFO that Helper.GetIcon calls, and the WinAPI types its "using static"
// lines name.
using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;

namespace OSIcon
{
    public static class WinAPI
    {
        public static class FileNameW { }
        public static class Gdi32_ { }
        public static class User32_ { }

        public static class Shell32_
        {
            [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Auto)]
            public struct SHFILEINFO
            {
                public IntPtr hIcon;
                public int iIcon;
                public uint dwAttributes;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
                public string szDisplayName;
                [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
                public string szTypeName;
            }
        }
    }

    public static class IconReader
    {
        public enum IconSize { Large = 0, Small = 1 }

        /// <summary>
        /// The icon of a file, as "path" or "path,index": an .ico file's own icon, else the icon the
        /// system gives the file, at 16 (Small) or 32 (Large) pixels.
        /// </summary>
        public static Icon ExtractIconFromFileEx(string path, IconSize size, ref WinAPI.Shell32_.SHFILEINFO shfi)
        {
            int index = 0, comma = path.LastIndexOf(',');
            if (comma > 0 && int.TryParse(path.Substring(comma + 1), out index))
                path = path.Substring(0, comma);
            int px = size == IconSize.Small ? 16 : 32;
            using (Icon icon = path.EndsWith(".ico", StringComparison.OrdinalIgnoreCase) ? new Icon(path) : Icon.ExtractAssociatedIcon(path))
            {
                Icon sized = new Icon(icon, px, px);
                if (sized.Width != px)   // no image of that size in the file: scale the nearest
                    using (var bitmap = new Bitmap(sized.ToBitmap(), px, px))
                        sized = Icon.FromHandle(bitmap.GetHicon());
                shfi.hIcon = sized.Handle;
                shfi.iIcon = index;
                shfi.szDisplayName = Path.GetFileName(path);
                return sized;
            }
        }
    }
}
