using System;
using System.Windows.Forms;
using WELBELIX.CommonLibrary;

namespace WELBELIX.CommonLibrary.Windows.Forms.Controls
{
    /// <summary>
	/// Summary description for DateTimePickerEx.
	/// </summary>
	public class DateTimePickerEx : DateTimePicker
	{
		public DateTimePickerEx()
		{
		}

		/// <summary>
		/// Opens the calendar from code by posting a left-button-down message at the position of
		/// the drop-down button.
		/// </summary>
		public void DropDownCalendar()
		{
			// Calculate a pseudo X,Y as setup for the constant's LPARAM.
			// LPARAM low 16 bits (LOWORD) is X. High 16 bits (HIWORD) is Y.
			// Y will be 1/2 the height of the combobox part of this control, in other words, just the middle of the visible edit portion of the DateTimePicker.
			int x = Width - 10;
			// Because of integer division, an odd height rounds down. For example, a height of 21
			// gives 10.
			int y = Height / 2;
			// Multiplying by 2^16 (65536) shifts y into the high word. For example, a width of 120
			// and a height of 20 give x = 110 and y = 10, so lParam is 10 * 65536 + 110 = 655470.
			int lParam = x + (y * (int)(Math.Pow(2, 16))); // Adding x to this assures that all of x's low 16 bits are preserved, but puts y into the high 16 bits
		
			// Send the click message to the DateTimePicker as if the user just clicked the dropdown.
			// This method handily makes the dropdown appear and work.
			Win32Api.PostMessage(this.Handle, Win32Api.WM_LBUTTONDOWN, Win32Api.MK_LBUTTON, lParam);
		}
	}
}
