/*
 * Holds the form's static data paths, which sit beneath the application's startup folder, plus a
 * flag enum of key modifiers.
 */
using System.Resources;
using System.Runtime.CompilerServices;
using System.IO;
using System.Drawing.Text;
using System.Drawing.Drawing2D;
using System.Data.SQLite;
using System.Linq.Expressions;
using System.Net.Mail;
using System.Security.Principal;
using Ookii.Dialogs;
using System.Windows.Forms;
using RtfPipe;

namespace Notes_Keeper
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// Both paths are computed once, when the class is first initialised.
		/// </summary>
		public static string Data_Folder = Path.Combine(Application.StartupPath, "Data");
		public static string Icons_Folder = Path.Combine(Data_Folder, "Icons");
		/// <summary>
		/// Values are powers of two so they combine bitwise, e.g. Control | Shift = 6.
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
