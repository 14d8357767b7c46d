using System.Windows.Forms;

namespace WELBELIX.CommonLibrary.Windows.Forms.Libraries
{
	/// <summary>
	/// Static helpers for controls and their data bindings.
	/// </summary>
	public sealed class ControlLibrary
	{
		private ControlLibrary()
		{
		}

		/// <summary>
		/// The form that holds the control, or null when it is on none.
		/// </summary>
		public static Form GetParentForm(Control control)
		{
			return control.FindForm();
		}

		/// <summary>
		/// Removes the data bindings of the control and of every control inside it.
		/// </summary>
		public static void DisposeAllBindingsRecursively(Control control)
		{
			control.DataBindings.Clear();
			foreach (Control child in control.Controls)
			{
				DisposeAllBindingsRecursively(child);
			}
		}

		/// <summary>
		/// Fills the combo box from the choice list (DictionaryEntry items: Key the value, Value
		/// the text) that choiceListOwner.choiceListProperty holds, then binds its SelectedValue to
		/// target.targetProperty.
		/// </summary>
		public static void BindComboBox(ComboBox comboBox, object choiceListOwner, string choiceListProperty, object target, string targetProperty)
		{
			comboBox.DisplayMember = "Value";
			comboBox.ValueMember = "Key";
			comboBox.DataBindings.Add(new Binding("DataSource", choiceListOwner, choiceListProperty));
			comboBox.DataBindings.Add(new Binding("SelectedValue", target, targetProperty));
		}
	}
}
