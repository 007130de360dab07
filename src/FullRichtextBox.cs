/*
 * RichTextBox that creates its native window from the RichEdit50W class in msftedit.dll, loading
 * that library once for all instances. CreateParams swaps in that class name and sets scroll and
 * border style bits from the control's properties. OnHandleCreated sends an extended-style message
 * once the window exists.
 */
using System;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Notes_Keeper
{
    public class FullRichtextBox : RichTextBox
    {
        /// <summary>
        /// Load the Msftedit.dll dynamically, so the window class RichEdit50W is available.
        /// </summary>
        private static IntPtr moduleHandle;
        private const int TVM_SETEXTENDEDSTYLE = 0x1100 + 44;   //TreeView Message - Set the extended style
        private const int TVM_GETEXTENDEDSTYLE = TVM_SETEXTENDEDSTYLE + 1;
        private const int TVS_EX_DOUBLEBUFFER = 0x0004;

        [DllImport("kernel32.dll", SetLastError = true, CharSet = CharSet.Auto)]
        static extern IntPtr LoadLibrary(string path);

        [DllImport("user32.dll")]
        private static extern IntPtr SendMessage(IntPtr hWnd, int msg, IntPtr wp, IntPtr lp);

        // Mono's Control constructor already reads CreateParams, before RichTextBox has set itself
        // up; until this constructor has run, the base parameters are given.
        private bool constructed;

        public FullRichtextBox()
        {
            // From here on, CreateParams returns the RichEdit50W parameters; any window parameters
            // requested before this line are the base ones.
            constructed = true;
        }

        protected override CreateParams CreateParams
        {
            get
            {
                if (!constructed)
                    return base.CreateParams;
                // The handle is static: the first instance loads the library, and later instances
                // reuse the handle without loading it again.
                if (moduleHandle == IntPtr.Zero)
                {
                    moduleHandle = LoadLibrary("msftedit.dll");
                    // LoadLibrary returns zero on failure, which this check catches; the Win32
                    // error code recorded through SetLastError goes into the exception.
                    if ((long)moduleHandle < 32)
                        throw new Win32Exception(Marshal.GetLastWin32Error(), "Could not load Msftedit.dll");
                }

                CreateParams createParams = base.CreateParams;
                createParams.ClassName = "RichEdit50W";
                // Scroll styles apply only to multiline boxes. Horizontal auto-scroll is added
                // only when word wrap is off, since wrapped text does not scroll sideways.
                if (Multiline)
                {
                    if ((this.ScrollBars & RichTextBoxScrollBars.Horizontal) != 0 && !WordWrap)
                    {
                        createParams.Style |= 0x00100000;  // ES_AUTOHSCROLL
                        if ((this.ScrollBars & RichTextBoxScrollBars.ForcedHorizontal & RichTextBoxScrollBars.ForcedVertical) != 0)
                            createParams.Style |= 0x00002000;  // ES_DISABLENOSCROLL
                    }

                    if ((this.ScrollBars & RichTextBoxScrollBars.Vertical) != 0)
                    {
                        createParams.Style |= 0x00200000;  // ES_AUTOVSCROLL
                        if ((this.ScrollBars & RichTextBoxScrollBars.ForcedHorizontal & RichTextBoxScrollBars.ForcedVertical) != 0)
                            createParams.Style |= 0x00002000;  // ES_DISABLENOSCROLL
                    }
                }

                // With a single fixed border, the WS_BORDER style is replaced by a client-edge
                // frame.
                if (BorderStyle.FixedSingle == this.BorderStyle && (createParams.Style & 0x00800000) != 0)
                {
                    createParams.Style &= ~0x00800000;  // Unset WS_BORDER
                    createParams.ExStyle |= 0x00000200; // Set WS_EX_CLIENTEDGE
                }

                return createParams;
            }
        }
        protected override void OnHandleCreated(EventArgs e)
        {
            // Sent as soon as the handle exists, before the base handler runs.
            SendMessage(this.Handle, TVM_SETEXTENDEDSTYLE, (IntPtr)TVS_EX_DOUBLEBUFFER, (IntPtr)TVS_EX_DOUBLEBUFFER);
            base.OnHandleCreated(e);
        }

    }
}
