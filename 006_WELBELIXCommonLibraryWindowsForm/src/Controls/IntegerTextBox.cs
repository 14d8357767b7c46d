#region Using directives

using System.Windows.Forms;

#endregion

// **************************************
// Namespace Declarations
// **************************************

namespace WELBELIX.CommonLibrary.Windows.Forms.Controls
{
	/// <summary>
	/// <para>A TextBoxEx class that only accepts 0-9 and backspace characters.</para>
	/// </summary>
	/// <history>
	/// 	<revision number="1.0.0.0" date="2005-08-16">Creation.</revision>
	/// 	<revision number="1.2.0.0" date="2005-08-16">Change base from TextBox
	/// to TextBoxEx.</revision>
	/// </history>
	public class IntegerTextBox : TextBoxEx
	{
		/// <summary>
		/// The Win32 WM_CHAR message number.
		/// </summary>
		private const int WM_CHAR = 258;

		#region Construction & Initialization

		/// <summary>
		/// <para>Constructor.</para>
		/// </summary>
		/// <history>
		/// 	<revision number="1.0.0.0" date="2005-08-16">Creation.</revision>
		/// </history>
		public IntegerTextBox()
		{
		}
		
		#endregion

		#region Overridden Methods & Properties

		/// <summary>
		/// <para>Overidden WndProc that only allows characters 0-9 and
		/// backspace.</para>
		/// </summary>
		/// <param name="m">The windows message.</param>
		/// <history>
		/// 	<revision number="1.0.0.0" date="2005-08-16">Creation.</revision>
		/// </history>
		protected override void WndProc(ref Message m)
		{
			// Filtering WM_CHAR still lets control keys, arrows and Delete through, since they
			// arrive as other messages.
			if (m.Msg == WM_CHAR)
			{
				int	key;

				key = m.WParam.ToInt32();
				// Keeps digits 0 to 9 and backspace; anything else, including minus and the
				// decimal point, is dropped.
				if (
					((key < (int)'0') && (key != (int)Keys.Back))
					||
					(key > (int)'9'))
				{
					// Returning without calling base.WndProc discards the character.
					return;
				}        
			}

			base.WndProc(ref m);
		}
		#endregion
	}
}
