#region Using directives

using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using WELBELIX.CommonLibrary;

#endregion

// **************************************
// Namespace Declarations
// **************************************

namespace WELBELIX.CommonLibrary.Windows.Forms.Libraries
{
	/// <summary>
	/// This class is designed to assist in dealing with issues relating to displaying 
	/// child forms (known as security dialog boxes) while running a VSTO app under
	/// Microsoft Vista, which performs special security operations. To raise privileges,
	/// a dialog box is often used to prompt the user for confirmation. Or, a particular 
	/// link or button may be decorated with a shield, which Vista uses to indicate to the 
	/// user that privileges will need to be raised. 
	/// </summary>
	/// <history>
	/// 	<revision number="2.0.1.0" date="2007-03-10">Creation.</revision>
	/// </history>
	public sealed class FormsSecurityLibrary
	{
		#region Constructore

        FormsSecurityLibrary()
		{
		}

		#endregion 

		#region Public Methods

		/// <summary>
        /// <para>Shows the user privileges-needed shield and sets the flatstyle property to system on a button.</para>
		/// </summary>
		/// <param name="button">The button.</param>
		/// <param name="showShield">True to show, false otherwise.</param>
		/// <history>
		/// 	<revision number="2.0.1.0" date="2007-03-10">Creation.</revision>
		/// </history>
		public static void SetButtonUACShield( Button button, bool showShield )
		{
            // The shield is drawn only by the native button, so FlatStyle must be System before
            // the message is sent.
            button.FlatStyle = FlatStyle.System;

			// BCM_SETSHIELD takes 1 in lParam to show the shield and 0 to hide it; reading Handle
			// creates the button's window if it does not exist yet.
			Win32Api.SendMessage(
				new HandleRef(button, button.Handle),
				Win32Api.BCM_SETSHIELD,
				IntPtr.Zero,
				new IntPtr( showShield ? 1 : 0 ));
		}
  
		#endregion Public Methods
	}
}
