/*
 * A text box that drops any typed character other than a digit or backspace by filtering WM_CHAR
 * messages before the base control handles them.
 */
using System.Windows.Forms;

namespace HomeAssistantControls
{
	public class IntegerTextBox : System.Windows.Forms.TextBox
	{
		#region Private constants
		const int WM_CHAR = 0x0102;
		#endregion

		#region Constructors
		public IntegerTextBox()
		{
		}
		#endregion

		#region Message processing
		protected override void WndProc(ref System.Windows.Forms.Message m) 
		{
			if (m.Msg == WM_CHAR) 
			{
                int key = (int)m.WParam;
				// Only codes 48–57 ('0'–'9') and 8 pass; any other character code, including
				// control codes below 48, is discarded.
				if ((key < 48 && key != 8 /*Backspace*/) || key > 57) //Ten keys only
				{
					return;
				}
			}
			base.WndProc(ref m);
		}
		#endregion
	}
}
