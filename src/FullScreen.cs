using System.Drawing;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// Toggles a window between its normal state and full screen: no border, covering the whole
    /// screen it is on, above the other windows.
    /// </summary>
    class FullScreen
    {
        readonly Form form;
        bool full;
        FormWindowState windowState;
        FormBorderStyle borderStyle;
        Rectangle bounds;
        bool topMost;

        public FullScreen(Form form)
        {
            this.form = form;
        }

        public bool isFullScreen()
        {
            return full;
        }

        public void ShowFullScreen()
        {
            if (full)
            {
                Restore();
                return;
            }
            windowState = form.WindowState;
            borderStyle = form.FormBorderStyle;
            bounds = form.Bounds;
            topMost = form.TopMost;
            form.WindowState = FormWindowState.Normal;
            form.FormBorderStyle = FormBorderStyle.None;
            form.Bounds = Screen.FromControl(form).Bounds;
            form.TopMost = true;
            full = true;
        }

        /// <summary>Puts the window back before the program ends, so its normal size and place are what is saved.</summary>
        public void ExitFullScreen()
        {
            if (full)
                Restore();
        }

        void Restore()
        {
            form.TopMost = topMost;
            form.FormBorderStyle = borderStyle;
            form.Bounds = bounds;
            form.WindowState = windowState;
            full = false;
        }
    }
}
