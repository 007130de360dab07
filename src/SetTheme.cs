/*
 * Applies the Explorer visual style to a native window through the uxtheme SetWindowTheme call.
 */
using System;
using System.Runtime.InteropServices;

namespace Notes_Keeper
{
	public class
	SetTheme
	{
		[DllImport("uxtheme.dll", CharSet=CharSet.Unicode)]
		private static extern
		int
		SetWindowTheme(
		IntPtr
		hWnd,
		string
		pszSubAppName,
		string
		pszSubIdList
		);
		
		public
		SetTheme(
		)
		{
		}

		/// <summary>
		/// Callers pass a window handle; the result code from the native call is discarded.
		/// </summary>
		public
		static
		void
		setTheme(
		IntPtr
		handle
		)
		{
			SetWindowTheme(handle, "explorer", null);
		}
	}
}
