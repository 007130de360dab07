using System.Windows.Forms;

namespace Notes_Keeper
{
	class
	MySR
	:
	ToolStripSystemRenderer
	{
		public
		MySR(
		)
		{
		}
		
		/// <summary>
		/// Empty on purpose: the system renderer draws no toolstrip border, and all other drawing
		/// is inherited.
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
