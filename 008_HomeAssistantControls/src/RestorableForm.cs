/*
 * Form that restores its saved position, size and window state under a per-subclass StateName, and
 * saves them again when closing. LoadFormState applies the saved values and records a start size.
 * The Load or a later Resize event records the size the form actually shows at in normal state.
 * The ratio of the two sizes divides the current size back before it is saved.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using HomeAssistantLibrary;

namespace HomeAssistantControls
{
	public abstract class RestorableForm : BaseForm
	{
		protected abstract string StateName{get;}
		protected abstract int HeightAdjustment{get;}

		protected HomeAssistantApplication HomeAssistantApplication
		{
			get{return m_homeAssistantApplication;}
		}

		/// <summary>
		/// Example: a form started 300 wide that shows at 375 gives 1.25, so a width of 375 is
		/// saved as 300. A start of zero yields 1, which avoids dividing by zero.
		/// </summary>
		protected float AutoScaleFactorX
		{
			get
			{
				if (StartX == 0)
				{
					return 1;
				}
				else
				{
					return ScaledX/StartX;
				}
			}
		}

		protected float AutoScaleFactorY
		{
			get
			{
				if (StartY == 0)
				{
					return 1;
				}
				else
				{
					return ScaledY/StartY;
				}
			}
		}

		private float StartX
		{
			get{return m_startX;}
			set{m_startX = value;}
		}

		private float StartY
		{
			get{return m_startY;}
			set{m_startY = value;}
		}

		private float ScaledX
		{
			get{return m_scaledX;}
			set{m_scaledX = value;}
		}

		private float ScaledY
		{
			get{return m_scaledY;}
			set{m_scaledY = value;}
		}

		private bool NeedScaledValues
		{
			get{return m_needScaledValues;}
			set{m_needScaledValues = value;}
		}

		private Container components = null;
		private HomeAssistantApplication m_homeAssistantApplication = null;
		private float m_startX = 0;
		private float m_startY = 0;
		private float m_scaledX = 0;
		private float m_scaledY = 0;
		private bool m_needScaledValues = false;

		public RestorableForm(HomeAssistantApplication homeAssistantApplication, string topicHtmlFileName) 
			: base(homeAssistantApplication.ApplicationName,homeAssistantApplication.HelpFileName,topicHtmlFileName)
		{
			InitializeComponent();

			m_homeAssistantApplication = homeAssistantApplication;
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing )
			{
				if (components != null) 
				{
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			AutoScale = true;
			AutoScaleBaseSize = new System.Drawing.Size(5, 13);
			ClientSize = new System.Drawing.Size(292, 266);
			Name = "RestorableForm";
			ShowInTaskbar = true;
			StartPosition = FormStartPosition.Manual;
			Text = "RestorableForm";

			this.Closing += new System.ComponentModel.CancelEventHandler(RestorableForm_Closing);
			this.Load += new System.EventHandler(RestorableForm_Load);
			this.Resize += new System.EventHandler(RestorableForm_Resize);
		}

		private void RestorableForm_Closing(object sender, System.ComponentModel.CancelEventArgs e)
		{
			SaveFormState();
		}

		/// <summary>
		/// A form that loads minimized or maximized does not show its normal size, so recording
		/// waits for the first Resize that finds it in normal state.
		/// </summary>
		private void RestorableForm_Load(object sender, System.EventArgs e)
		{
			if (WindowState == FormWindowState.Normal)
			{
				ScaledX = Width;
				ScaledY = Height;
				NeedScaledValues = false;
			}
			else
			{
				NeedScaledValues = true;
			}
		}

		private void RestorableForm_Resize(object sender, EventArgs e)
		{
			if (NeedScaledValues && WindowState == FormWindowState.Normal)
			{
				ScaledX = Width;
				ScaledY = Height;
				NeedScaledValues = false;
			}
		}

		/// <summary>
		/// The current width and height become the start size, and stay so when no position was
		/// saved.
		/// </summary>
		protected void LoadFormState()
		{
			StartX = Width;
			StartY = Height;

			HomeAssistantApplication.FormState state;
			HomeAssistantApplication.LoadFormState(StateName, out state);

			// A null Top means no position was stored; in that case only a saved window state, if
			// any, is applied.
			if (state.Top == null)
			{
				if (state.WindowState != null)
				{
					// There might be a previous session file without top, width, etc. set
					this.WindowState = (FormWindowState)state.WindowState;
				}
				return;
			}

			StartX = (int)state.Width;
			StartY = (int)state.Height;
			Top = (int)state.Top;
			Left = (int)state.Left;
			Width = (int)state.Width;
			// HeightAdjustment is subtracted from the saved height, so a subclass returning 0
			// restores the height as it was saved.
			Height = (int)state.Height - HeightAdjustment;
			WindowState = (FormWindowState)state.WindowState;

			Screen[] allscreens = Screen.AllScreens;
			bool visible=false;
			// If the restored bounds meet no screen at all, the form is moved to the top-left
			// corner and keeps its size.
			for (int i = 0 ; i <= allscreens.GetUpperBound(0) ; i++)
			{
				if (allscreens[i].Bounds.IntersectsWith(Bounds))
					visible=true;
			}
			if (!visible)
			{
				// the loaded location does not appear on any screen, move it to the upper left corner
				Top = 0;
				Left = 0;
			}
		}
		
		private void SaveFormState()
		{
			HomeAssistantApplication.FormState state = new HomeAssistantApplication.FormState();

			state.Top = Top;
			state.Left = Left;
			// Width and height are divided by the scale factors; Top and Left are stored as they
			// are.
			state.Width = (int)(Width/AutoScaleFactorX);
			state.Height = (int)(Height/AutoScaleFactorY);
			state.WindowState = WindowState;

			// The last argument passes whether the window is in normal state.
			HomeAssistantApplication.SaveFormState(StateName, state, WindowState == FormWindowState.Normal);
		}
	}
}
