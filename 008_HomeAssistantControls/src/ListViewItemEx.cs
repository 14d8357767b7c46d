/*
 * A list view item that adds a settable ShouldDisplay flag, which starts as true, for other code
 * to check.
 */
using System.Windows.Forms;

namespace HomeAssistantControls
{
	public class ListViewItemEx : System.Windows.Forms.ListViewItem
	{
		#region Private variables
		bool m_shouldDisplay = true;
		#endregion

		public ListViewItemEx()
		{
		}

		#region Properties
		public bool ShouldDisplay
		{
			get {return m_shouldDisplay;}
			set {m_shouldDisplay = value;}
		}
		#endregion
	}
}
