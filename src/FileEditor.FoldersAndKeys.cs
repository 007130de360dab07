/*
 * Holds the editor form's shared data and icon folder paths under the startup directory, plus
 * keyboard modifier flags.
 */
using System.IO;
using System.Windows.Forms;

using Ookii.Dialogs;

namespace Notes_Keeper
{
    public partial class FileEditor : Form
    {
        public static string Data_Folder = new DirectoryInfo(Application.StartupPath + @"\Data\").FullName;
        public static string Icons_Folder = Path.Combine(Data_Folder, "Icons");

        /// <summary>
        /// Each value is a distinct power of two, so modifiers combine bitwise: Control plus Shift
        /// gives 6.
        /// </summary>
        enum KeyModifier
        {
            None = 0,
            Alt = 1,
            Control = 2,
            Shift = 4,
            WinKey = 8
        }
    }
}
