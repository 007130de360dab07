/*
 * Toolstrip renderer that keeps the system look but drops the border.
 */
using System.Windows.Forms;

namespace Notes_Keeper
{
	class
	BorderlessToolStripRenderer
	:
	ToolStripSystemRenderer
	{
		public
		BorderlessToolStripRenderer(
		)
		{
		}
		
		/// <summary>
		/// Left empty so no border gets painted.
		/// </summary>
		protected
		override
		void
		OnRenderToolStripBorder(
		ToolStripRenderEventArgs
		e
		)
		{
		}
	}
}
