/*
 * Scrolls a control one line up or down while the mouse pointer is near its top or bottom edge.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Notes_Keeper
{
	public
	static
	class
	AutoScroll
	{
		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		internal
		static
		extern
		IntPtr
		SendMessage(
		IntPtr
		hWnd,
		uint
		Msg,
		IntPtr
		wParam,
		IntPtr
		lParam
		);
		
		public
		static
		void
		Scroll(
		this
		Control
		control
		)
		{
			var mousePos = control.PointToClient(Cursor.Position);
			// Bottom zone is 30 px and top zone 20 px; e.g. with height 200 and pointer Y 175, 205
			// > 200, so it scrolls down (wParam 1).
			if (mousePos.Y + 30 > control.Height)
				SendMessage(control.Handle, 0x115, (IntPtr)1, (IntPtr)0);
			else
			if (mousePos.Y < 20)
				SendMessage(control.Handle, 0x115, (IntPtr)0, (IntPtr)0);
		}
	}
}
