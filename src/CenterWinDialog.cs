using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Notes_Keeper
{
    /// <summary>
    /// While it lives, the next window that opens (such as a folder dialog shown inside its using
    /// block) is centred on the owner form.
    /// </summary>
    class CenterWinDialog : IDisposable
    {
        readonly Form owner;
        readonly HashSet<Form> before;
        readonly Timer timer = new Timer { Interval = 10 };

        public CenterWinDialog(Form owner)
        {
            this.owner = owner;
            before = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            timer.Tick += (s, e) => Center();
            timer.Start();
        }

        void Center()
        {
            Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => !before.Contains(f) && f.Visible);
            if (dialog == null)
                return;
            timer.Stop();
            dialog.Location = new System.Drawing.Point(
                owner.Left + (owner.Width - dialog.Width) / 2,
                owner.Top + (owner.Height - dialog.Height) / 2);
        }

        public void Dispose()
        {
            timer.Dispose();
        }
    }
}
