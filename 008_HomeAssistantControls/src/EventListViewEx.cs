/*
 * Declares a callback that receives an owner window, the events to print and a category title.
 */
using System.Windows.Forms;

using WELBELIX.CommonLibrary.Windows.Forms.Controls;
using HomeAssistantLibrary;

namespace HomeAssistantControls
{
	public delegate void PrintPreviewSearchEvents(IWin32Window owner, IEventCollection eventsToPrint, string categoryTitle);
}
