using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Notes_Keeper
{
class Win32 {
    public const int GWL_STYLE = -16;
    /// <summary>
    /// Style bits tested against the GetWindowLong result. A style holding 0x00300000 has both bits
    /// and maps to Both.
    /// </summary>
    public const int WS_VSCROLL = 0x00200000;
    public const int WS_HSCROLL = 0x00100000;

    /// <summary>Returns a bit mask with the visible scroll bar flags for a Win32 Control object.</summary>
    protected static ScrollBars GetVisibleScrollbars(Control ctl) {
        // Get Window Style flags
        int wndStyle = GetWindowLong(ctl.Handle, GWL_STYLE);

        // decode to ScrollBars values
        bool bHScroll = (wndStyle & WS_HSCROLL) != 0;
        bool bVScroll = (wndStyle & WS_VSCROLL) != 0;

        // Each of the four bit combinations maps to exactly one ScrollBars value, so reaching the
        // last return means both bits are set.
        if (!bHScroll && !bVScroll)
            return ScrollBars.None;
        if (!bHScroll && bVScroll)
            return ScrollBars.Vertical;
        if (bHScroll && !bVScroll)
            return ScrollBars.Horizontal;
        return ScrollBars.Both;
    }

    /// <summary>Returns the Win32 Windows Style flags for a window handle.</summary>
    [DllImport("user32.dll", SetLastError = true)]
    public static extern int GetWindowLong(IntPtr hWnd, int nIndex);
}
}
