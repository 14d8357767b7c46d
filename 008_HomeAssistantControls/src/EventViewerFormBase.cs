/*
 * Abstract window that lists events from an IEventCollection in an EventViewerControl. It turns
 * buttons, context-menu items, shortcuts and double-clicks into edit, delete, dismiss,
 * dismiss-all, select-all and auto-size commands. Construction runs in a fixed order: columns are
 * sized from stored or default widths, the collection is stored, the subclass binds the control,
 * handlers are hooked, and button states are set. Edit, delete and dismiss wrap their work in
 * abstract Before/After hooks. Changes are reported to the application per event manager type, and
 * column widths are saved when the window is closing.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using HomeAssistantLibrary;

namespace HomeAssistantControls
{
	public abstract class EventViewerFormBase : RestorableForm
	{
		protected IEventCollection EventCollection
		{
			get{return m_eventCollection;}
		}

		/// <summary>
		/// Zero means RestorableForm.LoadFormState applies a restored height unchanged.
		/// </summary>
		protected override int HeightAdjustment
		{
			get{return 0;}			
		}

		protected EventViewerControl eventViewerControl;
		protected System.Windows.Forms.Button buttonDismiss;
		protected System.Windows.Forms.Button buttonEdit;
		protected System.Windows.Forms.Button buttonDelete;
		protected System.Windows.Forms.Button buttonUndismiss;
		protected System.Windows.Forms.Button buttonDismissAll;

		/// <summary>
		/// Called from the constructor after m_eventCollection is set and before the control's
		/// event handlers are hooked.
		/// </summary>
		protected abstract void BindEventViewerControl();
		/// <summary>
		/// The list's Count sets how many widths are loaded, and the list itself is the fallback
		/// when none come back.
		/// </summary>
		protected abstract ArrayList GetDefaultColumnWidths();
		protected abstract void BeforeEditCommand(IEvent eventObject);
		protected abstract void AfterEditCommand(IEvent eventObject);
		protected abstract void BeforeDismissCommand(IEvent eventObject);
		protected abstract void AfterDismissCommand(IEvent eventObject);
		protected abstract void BeforeDeleteCommand(EventCollection eventCollection);
		protected abstract void AfterDeleteCommand(EventCollection eventCollection);

		protected IEventCollection m_eventCollection = null;
		private Container components = null;

		/// <summary>
		/// InitializeComponent must run first, because the column and binding steps use
		/// eventViewerControl. UpdateControlStatus comes last because it reads EventCollection.
		/// </summary>
		public EventViewerFormBase(HomeAssistantApplication homeAssistantApplication, IEventCollection eventCollection, string topicHtmlFileName)
			: base(homeAssistantApplication, topicHtmlFileName)
		{
			InitializeComponent();
			InitializeColumnWidths();

			m_eventCollection = eventCollection;

			BindEventViewerControl();
			InitializeEvents();
			UpdateControlStatus();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				// Unhooks the control's handlers before the components are disposed.
				DisposeEvents();

				if (components != null) 
				{
					components.Dispose();
				}
			}

			base.Dispose(disposing);
		}

		/// <summary>
		/// Creates the viewer and the buttons, but neither adds them to Controls nor hooks their
		/// Click events here.
		/// </summary>
		private void InitializeComponent()
		{
			components = new Container();
			eventViewerControl = new EventViewerControl();
			buttonDismiss = new Button();
			buttonUndismiss = new Button();
			buttonEdit = new Button();
			buttonDelete = new Button();
			buttonDismissAll = new Button();

			Size = new System.Drawing.Size(300,300);
			Text = "EventViewerFormBase";

			this.Closing += new System.ComponentModel.CancelEventHandler(this.EventViewerFormBase_Closing);
		}

		protected void buttonEdit_Click(object sender, System.EventArgs e)
		{
			ExecuteEditCommand();
		}

		protected void buttonDelete_Click(object sender, System.EventArgs e)
		{
			ExecuteDeleteCommand(false);
		}

		/// <summary>
		/// Passing true means a non-recurring event first offers to be deleted instead.
		/// </summary>
		protected void buttonDismiss_Click(object sender, System.EventArgs e)
		{
			ExecuteDismissCommand(true);
		}

		protected void buttonDismissAll_Click(object sender, System.EventArgs e)
		{
			ExecuteDismissAllCommand();
		}

		protected void eventViewerControl_ContextMenuEditClick(object sender, System.EventArgs e)
		{
			ExecuteEditCommand();
		}
		
		protected void eventViewerControl_ContextMenuDeleteClick(object sender, System.EventArgs e)
		{
			ExecuteDeleteCommand(false);
		}

		protected void eventViewerControl_ContextMenuDismissClick(object sender, System.EventArgs e)
		{
			ExecuteDismissCommand(true);
		}

		protected void eventViewerControl_ContextMenuDismissAllClick(object sender, System.EventArgs e)
		{
			ExecuteDismissAllCommand();
		}

		protected void eventViewerControl_ContextMenuAutoSizeColumnsClick(object sender, System.EventArgs e)
		{
			ExecuteAutoSizeColumnsCommand();
		}

		protected void eventViewerControl_SelectedEventsChanged(object sender, System.EventArgs e)
		{
			UpdateControlStatus();
		}

		/// <summary>
		/// Runs on Closing, while the control still exists, so the widths the user set can still be
		/// read.
		/// </summary>
		private void EventViewerFormBase_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			HomeAssistantApplication.SaveColumnWidths(StateName,eventViewerControl.GetActualColumnWidths());
		}

		private void eventViewerControl_EditShortCutPressed(object sender, System.EventArgs e)
		{
			ExecuteEditCommand();
		}
		
		private void eventViewerControl_DeleteShortCutPressed(object sender, System.EventArgs e)
		{
			// In read-only mode the Delete key does nothing; the edit and select-all shortcuts
			// have no such check.
			if (!((UserOptions)HomeAssistantApplication.UserOptions).ReadOnlyMode)
				ExecuteDeleteCommand(false);
		}

		private void eventViewerControl_SelectAllShortCutPressed(object sender, System.EventArgs e)
		{
			ExecuteSelectAllCommand();
		}

		protected virtual void InitializeEvents()
		{
			eventViewerControl.EditShortCutPressed += new System.EventHandler(eventViewerControl_EditShortCutPressed);
			eventViewerControl.DeleteShortCutPressed += new System.EventHandler(eventViewerControl_DeleteShortCutPressed);
			eventViewerControl.SelectAllShortCutPressed += new System.EventHandler(eventViewerControl_SelectAllShortCutPressed);
			// A double-click on an event goes through buttonEdit_Click, so it acts like the Edit
			// button.
			eventViewerControl.EventDoubleClick += new System.EventHandler(this.buttonEdit_Click);
			eventViewerControl.ContextMenuEditClick += new System.EventHandler(eventViewerControl_ContextMenuEditClick);
			eventViewerControl.ContextMenuDeleteClick += new System.EventHandler(eventViewerControl_ContextMenuDeleteClick);
			eventViewerControl.ContextMenuDismissClick += new System.EventHandler(eventViewerControl_ContextMenuDismissClick);
			eventViewerControl.ContextMenuDismissAllClick += new System.EventHandler(eventViewerControl_ContextMenuDismissAllClick);
			eventViewerControl.ContextMenuAutoSizeColumnsClick += new System.EventHandler(eventViewerControl_ContextMenuAutoSizeColumnsClick);
			eventViewerControl.SelectedEventsChanged += new System.EventHandler(this.eventViewerControl_SelectedEventsChanged);		
		}

		/// <summary>
		/// Each -= builds a new delegate, which still removes the handler because delegates compare
		/// equal by target and method.
		/// </summary>
		protected virtual void DisposeEvents()
		{
			eventViewerControl.EditShortCutPressed -= new System.EventHandler(eventViewerControl_EditShortCutPressed);
			eventViewerControl.DeleteShortCutPressed -= new System.EventHandler(eventViewerControl_DeleteShortCutPressed);
			eventViewerControl.SelectAllShortCutPressed -= new System.EventHandler(eventViewerControl_SelectAllShortCutPressed);
			eventViewerControl.EventDoubleClick -= new System.EventHandler(this.buttonEdit_Click);
			eventViewerControl.ContextMenuEditClick -= new System.EventHandler(eventViewerControl_ContextMenuEditClick);
			eventViewerControl.ContextMenuDeleteClick -= new System.EventHandler(eventViewerControl_ContextMenuDeleteClick);
			eventViewerControl.ContextMenuDismissClick -= new System.EventHandler(eventViewerControl_ContextMenuDismissClick);
			eventViewerControl.ContextMenuDismissAllClick -= new System.EventHandler(eventViewerControl_ContextMenuDismissAllClick);
			eventViewerControl.ContextMenuAutoSizeColumnsClick -= new System.EventHandler(eventViewerControl_ContextMenuAutoSizeColumnsClick);
			eventViewerControl.SelectedEventsChanged -= new System.EventHandler(eventViewerControl_SelectedEventsChanged);
		}

		protected void PlayClickSound()
		{
			HomeAssistantApplication.PlayClickSound();
		}

		/// <summary>
		/// In read-only mode no button state is changed, so the buttons keep whatever state they
		/// had. Example: with a selected event whose IsDismissed is true, Edit, Delete and
		/// Undismiss are enabled and Dismiss is disabled. Dismiss All depends only on the
		/// collection holding any event.
		/// </summary>
		protected void UpdateControlStatus()
		{
			if (!((UserOptions)HomeAssistantApplication.UserOptions).ReadOnlyMode)
			{
				buttonEdit.Enabled = (eventViewerControl.SelectedEvent != null);
				buttonDelete.Enabled = (eventViewerControl.SelectedEvent != null);
				buttonDismiss.Enabled = (eventViewerControl.SelectedEvent != null && !eventViewerControl.SelectedEvent.IsDismissed);
				buttonUndismiss.Enabled = (eventViewerControl.SelectedEvent != null && eventViewerControl.SelectedEvent.IsDismissed);
				buttonDismissAll.Enabled = (EventCollection.Count > 0);
			}
		}
	
		/// <summary>
		/// The click sound plays even when nothing is selected. BeforeEditCommand always runs
		/// before the editor, but AfterEditCommand runs only when the editor returns OK.
		/// </summary>
		private void ExecuteEditCommand()
		{
			PlayClickSound();

			if (eventViewerControl.SelectedEvent == null)
			{
				return;
			}


			IEvent eventObject = eventViewerControl.SelectedEvent;
			BeforeEditCommand(eventObject);
			// The editor gets the user's setting about private-event messages, the application's
			// help settings, and its own topic page.
			EventEditorForm dialog = new EventEditorForm(eventObject,
				((IUserInterfaceOptions)HomeAssistantApplication.UserOptions).SupressPrivateEventMessages,
				HomeAssistantApplication.ApplicationName,HomeAssistantApplication.HelpFileName,"EventEditorForm.html");
			DialogResult result = dialog.ShowDialog(this);
			if (result == DialogResult.OK)
			{
				AfterEditCommand(eventObject);
			}

			eventViewerControl.FocusControl();
		}

		/// <summary>
		/// silent skips every confirmation dialog; the only caller passing true is the dismiss
		/// command when the user chooses to delete instead.
		/// </summary>
		private void ExecuteDeleteCommand(bool silent)
		{
			PlayClickSound();

			if (eventViewerControl.SelectedEvent == null)
			{
				return;
			}

			// The selected index is captured before removal, so the selection can be moved back
			// near its old place afterwards.
			EventCollection eventCollection = eventViewerControl.SelectedEvents;
			int selectedIndex = eventViewerControl.SelectedIndex;

			BeforeDeleteCommand(eventCollection);

			if (!silent)
			{
				if (eventCollection.Count == 1)
				{
					// An active recurring event gets its own prompt whose default button is No
					// (Button2); other single events default to Yes.
					if (eventViewerControl.SelectedEvent.IsRecurring && !eventViewerControl.SelectedEvent.IsExpired)
					{
						DialogResult dialogResult = MessageBox.Show("Event \"" + eventViewerControl.SelectedEvent.Label + "\" is a recurring event." +
							Environment.NewLine + Environment.NewLine + "Are you sure you want to delete it?",
							 "Delete Recurring Event", MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
						if (dialogResult == DialogResult.No)
						{
							return;
						}
					}
					else
					{
						DialogResult dialogResult = MessageBox.Show("Are you sure you wish to delete event \"" + eventViewerControl.SelectedEvent.Label + "\" ?",
							"Delete Event", MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
						if (dialogResult == DialogResult.No)
						{
							return;
						}
					}
				}
				else
				{
					DialogResult dialogResult = MessageBox.Show("Are you sure you wish to delete event all selected events?",
						"Delete Events", MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
					if (dialogResult == DialogResult.No)
					{
						return;
					}
				}
			}

			IEventManager eventManager = null;
			// Each event is removed from its own manager and from this window's collection, and
			// that manager's owner is notified once per event. Deleting three events from one
			// manager therefore sends three notifications.
			foreach (IEvent eventObject in eventCollection)
			{
				eventManager = eventObject.Manager;
				eventManager.Remove(eventObject);
				EventCollection.Remove(eventObject);

				eventManager.Owner.NotifyEventsChanged(eventManager.EventManagerType);
			}

			eventViewerControl.RefreshControl();
			UpdateControlStatus();

			// Example: deleting the row at index 3 selects index 2 if at least 3 items remain, and
			// deleting at index 0 reselects index 0 if any item remains. In other cases the
			// selection is left as RefreshControl leaves it.
			if (selectedIndex == 0 && eventViewerControl.ItemCount > 0)
			{
				eventViewerControl.SelectedIndex = 0;
			}
			else if (selectedIndex > 0 && eventViewerControl.ItemCount >= selectedIndex)
			{
				eventViewerControl.SelectedIndex = --selectedIndex;
			}

			eventViewerControl.FocusControl();
			// Gets the same collection that BeforeDeleteCommand got; a No answer returns before
			// this point, so it runs only when the deletion went ahead.
			AfterDeleteCommand(eventCollection);
		}

		/// <summary>
		/// isRecurringCheck decides whether a non-recurring event first gets the offer to delete it
		/// instead.
		/// </summary>
		private void ExecuteDismissCommand(bool isRecurringCheck)
		{
			PlayClickSound();

			if (eventViewerControl.SelectedEvent == null)
			{
				return;
			}

			IEvent eventObject = eventViewerControl.SelectedEvent;
			int selectedIndex = eventViewerControl.SelectedIndex;

			BeforeDismissCommand(eventObject);

			// Yes deletes silently. No re-enters with the check off, which plays the click again,
			// calls BeforeDismissCommand again and then shows the normal dismiss confirmation.
			if (!eventObject.IsRecurring && isRecurringCheck == true)
			{
				DialogResult result = MessageBox.Show("Event \"" + eventObject.Label + "\" is a non-recurring event." +
					Environment.NewLine + Environment.NewLine + "Dismissing a non-recurring event will " + 
					"simply disable the one time reminder; " +
					"do you want to delete it instead?","Dismiss Non-Recurring Event",MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button2);
				if (result == DialogResult.Yes)
				{
					ExecuteDeleteCommand(true);
					return;
				}
				else
				{
					ExecuteDismissCommand(false);
					return;
				}
			}
			else
			{
				DialogResult dialogResult = MessageBox.Show("Are you sure you wish to dismiss event \"" + eventObject.Label + "\"?",
					"Dismiss Event", MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
				if (dialogResult == DialogResult.No)
				{
					return;
				}

				// An overdue recurring event is set to not dismissed; every other event becomes
				// dismissed.
				if (eventObject.IsOverdue && eventObject.IsRecurring)
				{
					eventObject.IsDismissed = false;
				}
				else
				{
					eventObject.IsDismissed = true;
				}
			}

			// Delete notifies each event's own manager, but dismissal notifies every supported
			// manager type.
			NotifyAllEventsChanged();
			UpdateControlStatus();

			AfterDismissCommand(eventObject);

			// Same selection restore as in delete: index 3 becomes 2 when at least 3 items remain.
			// It runs after AfterDismissCommand, so the item count checked is the one left by that
			// hook.
			if (selectedIndex == 0 && eventViewerControl.ItemCount > 0)
			{
				eventViewerControl.SelectedIndex = 0;
			}
			else if (selectedIndex > 0 && eventViewerControl.ItemCount >= selectedIndex)
			{
				eventViewerControl.SelectedIndex = --selectedIndex;
			}

			eventViewerControl.FocusControl();
		}

		private void ExecuteDismissAllCommand()
		{
			PlayClickSound();

			// An empty list has nothing to dismiss.
			if (EventCollection.Count == 0)
			{
				return;
			}
			
			DialogResult dialogResult = MessageBox.Show("Are you sure you wish to dismiss all events?",
				"Dismiss All Events", MessageBoxButtons.YesNo,MessageBoxIcon.Question,MessageBoxDefaultButton.Button1);
			if (dialogResult == DialogResult.No)
			{
				return;
			}

			// Same rule as single dismiss: overdue recurring events end up not dismissed, and all
			// others become dismissed.
			foreach (IEvent eventObject in EventCollection)
			{
				if (eventObject.IsOverdue && eventObject.IsRecurring)
				{
					eventObject.IsDismissed = false;
				}
				else
				{
					eventObject.IsDismissed = true;
				}
			}

			// Every supported manager type is notified because the events may belong to more than
			// one manager; this happens before Clear.
			NotifyAllEventsChanged();
			// Emptying the collection leaves the viewer nothing to show, and the next
			// UpdateControlStatus then disables Dismiss All unless read-only mode skips it.
			EventCollection.Clear();
			eventViewerControl.RefreshControl();
			UpdateControlStatus();
		}

		private void NotifyAllEventsChanged()
		{
			EventManagerType[] managerTypes = HomeAssistantApplication.SupportedEventManagerTypes;
			// GetLength(0) is the array's length, so one notification goes out per supported
			// manager type.
			for (int index=0; index<managerTypes.GetLength(0); index++)
			{
				HomeAssistantApplication.NotifyEventsChanged(managerTypes[index]);
			}
		}

		/// <summary>
		/// Unlike the other commands, select-all plays no click sound.
		/// </summary>
		private void ExecuteSelectAllCommand()
		{
			eventViewerControl.SelectAll();
		}

		private void ExecuteAutoSizeColumnsCommand()
		{
			PlayClickSound();
			eventViewerControl.AutoSizeColumns();
		}

		private void InitializeColumnWidths()
		{
			// Asks for as many widths as there are defaults; a null first entry makes the defaults
			// replace the whole list.
			ArrayList columnWidths = HomeAssistantApplication.LoadColumnWidths(StateName,GetDefaultColumnWidths().Count);
			if (columnWidths[0] == null)
			{
				columnWidths = GetDefaultColumnWidths();
			}
			eventViewerControl.InitializeColumnWidths(columnWidths);
		}
	}
}
