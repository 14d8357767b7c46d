using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using HomeAssistantLibrary;
using HomeAssistant;
using WELBELIX.CommonLibrary.Enumerations;
using Xunit;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// Drives the program's windows as a person would: menus, toolbars, context menus, and the
	/// windows and dialogs they open (each new one answered in order from a timer while its loop
	/// runs).
	/// </summary>
	internal sealed class Dialogs : IDisposable
	{
		private readonly Queue<Action<Form>> m_steps;
		private readonly HashSet<Form> m_answered = new HashSet<Form>(Application.OpenForms.Cast<Form>());
		private readonly Timer m_timer = new Timer();
		private readonly DateTime m_started = DateTime.Now;
		private string m_timedOut;

		public Dialogs(params Action<Form>[] steps)
		{
			m_steps = new Queue<Action<Form>>(steps);
			m_timer.Interval = 50;
			m_timer.Tick += delegate
			{
				// A dialog the steps did not expect, or one that never closes, ends the wait.
				if ((DateTime.Now - m_started).TotalSeconds > 20)
				{
					foreach (Form open in Application.OpenForms.Cast<Form>().Where(form => !m_answered.Contains(form) || form.Modal).ToArray())
					{
						m_timedOut += "'" + open.Text + "' ";
						open.Close();
					}
				}
				// A progress window closes by itself and is no dialog to answer.
				Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(form => form.Visible && !m_answered.Contains(form) && !(form is WELBELIX.CommonLibrary.Windows.Forms.Forms.ModelessProgressForm));
				if (dialog != null && m_steps.Count > 0)
				{
					m_answered.Add(dialog);
					Action<Form> step = m_steps.Dequeue();
					dialog.BeginInvoke(new MethodInvoker(delegate { step(dialog); }));
				}
			};
			m_timer.Start();
		}

		/// <summary>
		/// Presses the dialog's button with this text (mnemonic left out).
		/// </summary>
		public static Action<Form> Press(string button)
		{
			return delegate(Form dialog) { Ui.Button(dialog, button).PerformClick(); };
		}

		/// <summary>
		/// Types the file name into a file dialog and presses its Open or Save button.
		/// </summary>
		public static Action<Form> ChooseFile(string fileName, string button)
		{
			return delegate(Form dialog)
			{
				BehindTheChecks.All<ComboBox>(dialog).First(box => box.GetType() == typeof(ComboBox) && box.DropDownStyle == ComboBoxStyle.DropDown).Text = fileName;
				Ui.Button(dialog, button).PerformClick();
			};
		}

		/// <summary>
		/// Keeps a message box's title and text, and answers with its last button (No or OK).
		/// </summary>
		public static Action<Form> Remember(List<string> texts)
		{
			return delegate(Form dialog)
			{
				texts.Add(dialog.Text + ": " + BehindTheChecks.Field<string>(dialog, "msgbox_text"));
				BehindTheChecks.All<Button>(dialog).Last().PerformClick();
			};
		}

		public void Dispose()
		{
			m_timer.Dispose();
			Assert.True(m_timedOut == null, m_timedOut + "still open after 20 seconds");
			Assert.True(m_steps.Count == 0, m_steps.Count + " expected dialog(s) did not open");
		}
	}

	internal static class Ui
	{
		private const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

		/// <summary>
		/// The main window in the Standard look, as RunApplication opens it.
		/// </summary>
		public static HomeAssistantMainForm MainForm(HomeAssistantApplication application)
		{
			((UserOptions)application.UserOptions).ApplicationAppearance = ApplicationAppearance.Standard;
			HomeAssistantMainForm form = new HomeAssistantMainForm(null, BehindTheChecks.NewModel(application), "MainForm.html");
			form.Show();
			Application.DoEvents();
			return form;
		}

		public static Button Button(Control parent, string text)
		{
			return BehindTheChecks.All<Button>(parent).First(button => button.Text.Replace("&", "") == text);
		}

		public static void Menu(Form form, params string[] path)
		{
			Find(form.Menu.MenuItems, path).PerformClick();
		}

		/// <summary>
		/// Pops up the control's context menu, as a right click does, and clicks the item.
		/// </summary>
		public static void Context(Control control, params string[] path)
		{
			typeof(Menu).Assembly.GetType("System.Windows.Forms.ContextMenu").GetMethod("OnPopup", Any).Invoke(control.ContextMenu, new object[] { EventArgs.Empty });
			Find(control.ContextMenu.MenuItems, path).PerformClick();
		}

		/// <summary>
		/// Clicks the button with this tag on the toolbar that sits directly on the parent.
		/// </summary>
		public static void ToolBar(Control parent, string tag)
		{
			ToolBar toolBar = parent.Controls.OfType<ToolBar>().First();
			ToolBarButton button = toolBar.Buttons.Cast<ToolBarButton>().First(b => tag.Equals(b.Tag));
			typeof(ToolBar).GetMethod("OnButtonClick", Any).Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(button) });
		}

		public static void Select(ListView list, int index)
		{
			list.SelectedItems.Clear();
			list.Items[index].Selected = true;
		}

		public static string[] Column(ListView list, int column)
		{
			return list.Items.Cast<ListViewItem>().Select(item => item.SubItems[column].Text).ToArray();
		}

		private static MenuItem Find(Menu.MenuItemCollection items, string[] path)
		{
			MenuItem item = items.Cast<MenuItem>().First(menuItem => menuItem.Text.Replace("&", "").Trim() == path[0]);
			return path.Length == 1 ? item : Find(item.MenuItems, path.Skip(1).ToArray());
		}
	}
}
