/*
 * A user control for editing an event schedule's duration, either as a day count typed into an
 * integer text box or as an end date chosen in a drop-down date picker. Both are kept in step
 * around ReferenceDate: a duration of N days maps to the date ReferenceDate + (N − 1). AddBinding
 * must run first. It binds the text box to the schedule's Duration and stores the schedule;
 * without it, a date change throws. Hovering the "..." button hands mouse capture to the picker,
 * and a 25 ms timer polls the cursor until it leaves the button.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;

using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Support;
using WELBELIX.CommonLibrary.Windows.Forms;
using WELBELIX.CommonLibrary.Windows.Forms.Controls;
using HomeAssistantLibrary;
using HomeAssistantControls.Properties;

namespace HomeAssistantControls
{
	public class DurationPicker : System.Windows.Forms.UserControl
	{
		private IntegerTextBox integerTextBox;
		private DateTimePickerEx dateTimePicker;
		private Button buttonPickDate;
		private Container components = null;
		/// <summary>
		/// Stays DateTime.MinValue until ReferenceDate is set; while it is MinValue, typed
		/// durations are not mirrored into the picker.
		/// </summary>
		private DateTime m_referenceDate;
		private IEventSchedule m_eventSchedule;
		/// <summary>
		/// Created lazily by the Timer property, so Dispose only stops and disposes it if hovering
		/// ever started it.
		/// </summary>
		private Timer m_timer;

		public DurationPicker()
		{
			InitializeComponent();
			InitializeEvents();
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Handlers are detached before the timer and child components are disposed.
				DisposeEvents();
				if (m_timer != null)
				{
					StopTimer();
					m_timer.Dispose();
				}
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.integerTextBox = new IntegerTextBox();
			this.dateTimePicker = new WELBELIX.CommonLibrary.Windows.Forms.Controls.DateTimePickerEx();
			this.buttonPickDate = new System.Windows.Forms.Button();
			this.SuspendLayout();
			// 
			// integerTextBox
			// 
			this.integerTextBox.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.integerTextBox.Location = new System.Drawing.Point(0, 0);
			this.integerTextBox.Name = "integerTextBox";
			this.integerTextBox.RequireCtrlEnterForMultiLineEntry = false;
			this.integerTextBox.Size = new System.Drawing.Size(100, 20);
			this.integerTextBox.TabIndex = 0;
			// 
			// dateTimePicker
			// 
			this.dateTimePicker.Anchor = ((System.Windows.Forms.AnchorStyles) (((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
				| System.Windows.Forms.AnchorStyles.Left) 
				| System.Windows.Forms.AnchorStyles.Right));
			this.dateTimePicker.Location = new System.Drawing.Point(0, 0);
			this.dateTimePicker.Name = "dateTimePicker";
			this.dateTimePicker.Size = new System.Drawing.Size(120, 20);
			this.dateTimePicker.TabIndex = 1;
			this.dateTimePicker.TabStop = false;
			// 
			// buttonPickDate
			// 
			this.buttonPickDate.Anchor = ((System.Windows.Forms.AnchorStyles) ((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
			this.buttonPickDate.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.buttonPickDate.Location = new System.Drawing.Point(100, 0);
			this.buttonPickDate.Name = "buttonPickDate";
			this.buttonPickDate.Size = new System.Drawing.Size(20, 22);
			this.buttonPickDate.TabIndex = 2;
			this.buttonPickDate.Text = "...";
			// 
			// DurationPicker
			// 
			this.Controls.Add(this.buttonPickDate);
			this.Controls.Add(this.integerTextBox);
			this.Controls.Add(this.dateTimePicker);
			this.Name = "DurationPicker";
			this.Size = new System.Drawing.Size(120, 20);
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		private void buttonPickDate_MouseEnter(object sender, EventArgs e)
		{
			// While the pointer is over the button, mouse input is routed to the picker;
			// Timer_Tick releases capture once the pointer leaves.
			dateTimePicker.Capture = true;
			StartTimer();
		}

		private void buttonPickDate_KeyUp(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Space)
				dateTimePicker.DropDownCalendar();
		}

		private void dateTimePicker_MouseUp(object sender, MouseEventArgs e)
		{
			// Only before Vista, the mouse-up is replayed as a simulated left click at the same
			// coordinates on the picker's window handle.
			if (!EnvironmentLibrary.GetIsWindowsVistaOrSuccessor())
				WindowLibrary.SimulateMouseClick(dateTimePicker.Handle, e.X, e.Y, WindowLibrary.eMouseButton.Left, false, 000);
		}

		private void dateTimePicker_ValueChanged(object sender, EventArgs e)
		{
			int duration = DateCalculator.DateDifferenceInDays(ReferenceDate, dateTimePicker.Value);
			// An end date giving fewer than one day is clamped to a one-day duration, and the
			// picker snaps back to ReferenceDate.
			if (duration < 1)
			{
				duration = 1;
				dateTimePicker.Value = ReferenceDate;
			}

			if (EventSchedule != null)
				EventSchedule.Duration = duration;
			else
				throw new Exception("EventSchedule not set in DurationPicker.");

			// Resumes the binding manager this control's BindingContext holds for the schedule,
			// after Duration was written directly.
			BindingContext[EventSchedule].ResumeBinding();
		}

		private void integerTextBox_TextChanged(object sender, EventArgs e)
		{
			if (ReferenceDate != DateTime.MinValue)
			{
				// The handler is detached so this programmatic date change is not written back
				// into the schedule. Example: ReferenceDate Jan 10 and text "3" put the picker on
				// Jan 12.
				dateTimePicker.ValueChanged -= new EventHandler(dateTimePicker_ValueChanged);
				try
				{
					if (integerTextBox.Text.Length > 0)
						dateTimePicker.Value = ReferenceDate.AddDays(Convert.ToInt32(integerTextBox.Text) - 1);
				}
				finally
				{
					// Reattached in finally, so a failed conversion still leaves the picker wired.
					dateTimePicker.ValueChanged += new EventHandler(dateTimePicker_ValueChanged);
				}
			}
		}

		private void Timer_Tick(object sender, EventArgs e)
		{
			// Capture stays with the picker while the cursor remains over the button.
			if (GetIsMouseOverPickDateButton())
				return;

			StopTimer();
			dateTimePicker.Capture = false;
		}

		public void AddBinding(IEventSchedule eventSchedule)
		{
			// Text is bound to Duration, so the schedule's value reaches the text box and its
			// TextChanged handler.
			integerTextBox.DataBindings.Add("Text", eventSchedule, "Duration");
			m_eventSchedule = eventSchedule;
		}

		private void StartTimer()
		{
			Timer.Tick += new EventHandler(Timer_Tick);
			Timer.Interval = 25;
			Timer.Start();
		}

		private void StopTimer()
		{
			Timer.Tick -= new EventHandler(Timer_Tick);
			Timer.Stop();
		}

		private bool GetIsMouseOverPickDateButton()
		{
			Win32Api.POINT pos = new Win32Api.POINT();
			Win32Api.GetCursorPos(ref pos);
			// Converts the screen cursor position into this control's client coordinates, the
			// space the button's Left and Top use; both edges count as inside.
			Win32Api.ScreenToClient(Handle, ref pos);

			if (buttonPickDate.Left <= pos.X && pos.X <= (buttonPickDate.Left + buttonPickDate.Width) &&
				buttonPickDate.Top <= pos.Y && pos.Y <= buttonPickDate.Top + buttonPickDate.Height)
				return true;

			return false;
		}

		private void InitializeEvents()
		{
			buttonPickDate.MouseEnter += new EventHandler(buttonPickDate_MouseEnter);
			buttonPickDate.KeyUp += new KeyEventHandler(buttonPickDate_KeyUp);
			dateTimePicker.MouseUp += new MouseEventHandler(dateTimePicker_MouseUp);
			dateTimePicker.ValueChanged += new EventHandler(dateTimePicker_ValueChanged);
			integerTextBox.TextChanged += new EventHandler(integerTextBox_TextChanged);
		}

		private void DisposeEvents()
		{
			buttonPickDate.MouseEnter -= new EventHandler(buttonPickDate_MouseEnter);
			buttonPickDate.KeyUp -= new KeyEventHandler(buttonPickDate_KeyUp);
			dateTimePicker.MouseUp -= new MouseEventHandler(dateTimePicker_MouseUp);
			dateTimePicker.ValueChanged -= new EventHandler(dateTimePicker_ValueChanged);
			integerTextBox.TextChanged -= new EventHandler(integerTextBox_TextChanged);
		}

		public DateTime ReferenceDate
		{
			get { return m_referenceDate; }
			set 
			{ 
				m_referenceDate = value;
				if (m_eventSchedule != null)
				{
					dateTimePicker.ValueChanged -= new EventHandler(dateTimePicker_ValueChanged);
					// Shows the stored duration as an end date with the handler detached; Duration
					// 1 shows ReferenceDate itself.
					dateTimePicker.Value = m_referenceDate.AddDays(m_eventSchedule.Duration - 1);
					dateTimePicker.ValueChanged += new EventHandler(dateTimePicker_ValueChanged);
				}
			}
		}

		private IEventSchedule EventSchedule
		{
			get { return m_eventSchedule; }
		}

		private Timer Timer
		{
			get 
			{
				if (m_timer == null)
					m_timer = new Timer();
				return m_timer; 
			}
		}
	}
}
