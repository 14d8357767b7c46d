#region Using directives
using System;
using System.Windows.Forms;
using WELBELIX.CommonLibrary.Windows.Forms.Libraries;

#endregion

// **************************************
// Namespace Declarations
// **************************************

namespace WELBELIX.CommonLibrary.Windows.Forms.Controls
{
	/// <summary>
	/// <para>An extended class that implements select-all behavior when a textbox
	/// gets or loses focus.</para>
	/// </summary>
	/// <history>
	/// 	<revision number="1.2.0.0" date="2005-08-16">Creation.</revision>
	/// </history>
	public class TextBoxEx : System.Windows.Forms.TextBox
	{
		#region Instance Variables

		/// <summary>
		/// <para>Indicates whether we are in a MouseDown event.</para>
		/// </summary>
		private bool m_appliedMouseDownSelection;
		private IButtonControl m_parentAcceptButton;
		/// <summary>
		/// <para>Indicates whether the Accept button is to be set.</para>
		/// </summary>
		private bool m_requireCtrlEnterForMultiLineEntry;

		#endregion

		#region Construction & Destruction

		/// <summary>
		/// <para>Constructor.</para>
		/// </summary>
		/// <history>
		/// 	<revision number="1.2.0.0" date="2005-08-16">Creation.</revision>
		/// </history>
		public TextBoxEx() : base()
		{
			// Handlers are attached to this control's own events so the behavior works without any
			// setup by the form.
			InitializeEvents();
			RequireCtrlEnterForMultiLineEntry = false;
		}
	
		/// <summary>
		/// <para>Destructor.</para>
		/// </summary>
		/// <history>
		/// 	<revision number="1.2.0.0" date="2005-08-16">Creation.</revision>
		/// </history>
		~TextBoxEx()
		{
			// Detaching the handlers here removes only handlers held by this object itself.
			DisposeEvents();
		}

		#endregion

		#region Private Methods/Event Handlers

		private void TextBoxEx_GotFocus(object sender, System.EventArgs e)
		{
			this.SelectContents();

            // Skipped at design time so the designer's form keeps its AcceptButton.
            if (this.DesignMode == false)
            {
                this.SetAcceptButton (false);
            }
		}

		private void TextBoxEx_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			//
			// The MouseDown event seems to happen before the GotFocus and LostFocus events,
			// so we need to flag this to prevent that event from causing a selection
			//
			if (AppliedMouseDownSelection == false)
			{
                SelectContents();

				AppliedMouseDownSelection = true;
			}
		}

		private void TextBoxEx_LostFocus(object sender, System.EventArgs e)
		{
			// Reset so that the next focus gained by mouse selects all again.
			AppliedMouseDownSelection = false;

            if (this.DesignMode == false)
            {
                this.SetAcceptButton (true);
            }
		}

		private void TextBoxEx_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			// Ctrl+A is handled here; SuppressKeyPress stops the key from reaching the control as
			// a character.
			if ((e.Modifiers == System.Windows.Forms.Keys.Control) && (e.KeyCode == System.Windows.Forms.Keys.A))
			{
                SelectContents();

				e.SuppressKeyPress = true;
			}
		}
		
		#endregion

		#region Private Methods
		
		private void InitializeEvents()
		{
			this.GotFocus += new System.EventHandler (TextBoxEx_GotFocus);
			this.LostFocus += new System.EventHandler (TextBoxEx_LostFocus);
			this.MouseDown += new System.Windows.Forms.MouseEventHandler (TextBoxEx_MouseDown);
			this.KeyDown += new System.Windows.Forms.KeyEventHandler (TextBoxEx_KeyDown);
		}

		private void DisposeEvents()
		{
			this.GotFocus -= new System.EventHandler (TextBoxEx_GotFocus);
			this.LostFocus -= new System.EventHandler (TextBoxEx_LostFocus);
			this.MouseDown -= new System.Windows.Forms.MouseEventHandler (TextBoxEx_MouseDown);
			this.KeyDown -= new System.Windows.Forms.KeyEventHandler (TextBoxEx_KeyDown);
		}

		private void SelectContents()
		{
			// Read-only boxes keep the caret where it is and are not selected.
			if (!this.ReadOnly)
			{
				this.SelectAll();
            }
		}

		private void SetAcceptButton(bool enable)
		{
			// Only multiline boxes without Ctrl+Enter change the AcceptButton, so Enter adds a new
			// line instead of pressing the default button.
			if ((this.Multiline == false) || (RequireCtrlEnterForMultiLineEntry == true))
			{
				return;
			}

			Form	parentForm;

			parentForm = ControlLibrary.GetParentForm (this);

			if (enable)
			{
				parentForm.AcceptButton = this.ParentAcceptButton;
			}
			else
			{
				// Saves the form's button on focus and restores it on leaving, so the two calls
				// must come in pairs.
				this.ParentAcceptButton = parentForm.AcceptButton;
				parentForm.AcceptButton = null;
			}
		}
				
		#endregion

		#region Accessors & Mutators

		/// <summary>
		/// <para>Gets or sets whether Ctrl+Enter must be used to enter text into a multiline
		/// textbox.</para>
		/// </summary>
		/// <history>
		/// 	<revision number="1.2.0.0" date="2005-08-16">Creation.</revision>
		/// </history>
        public bool RequireCtrlEnterForMultiLineEntry
        {
            get { return m_requireCtrlEnterForMultiLineEntry; }
            set { m_requireCtrlEnterForMultiLineEntry = value; }
        }

		private bool AppliedMouseDownSelection
		{
			get { return m_appliedMouseDownSelection; }
			set { m_appliedMouseDownSelection = value; }
		}

		private IButtonControl ParentAcceptButton
		{
			get { return m_parentAcceptButton; }
			set { m_parentAcceptButton = value; }
		}

		#endregion
	}
}
