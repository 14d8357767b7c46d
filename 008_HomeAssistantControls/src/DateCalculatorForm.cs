using System.Windows.Forms;

using HomeAssistantLibrary;

namespace HomeAssistantControls
{
	/// <summary>
	/// Window that hosts the date calculator; the control reads this form's scale factors to place
	/// its result.
	/// </summary>
	public class DateCalculatorForm : RestorableForm
	{
		private DateCalculatorControl dateCalculatorControl;
		private Button buttonClose;
		private Button buttonHelp;

		public DateCalculatorForm(HomeAssistantApplication homeAssistantApplication, string topicHtmlFileName)
			: base(homeAssistantApplication, topicHtmlFileName)
		{
			InitializeComponent();
			// Only after InitializeComponent has created the control; it reads ScaleFactorX and
			// ScaleFactorY from this form.
			dateCalculatorControl.Initialize(this);
			Icon = FormLibrary.DateCalculatorIcon_16();
			InitializeHelp(buttonHelp);
			// Last, so the saved state is applied to the fully built form.
			LoadFormState();
		}

		public float ScaleFactorX
		{
			get { return AutoScaleFactorX; }
		}

		public float ScaleFactorY
		{
			get { return AutoScaleFactorY; }
		}

		protected override string StateName
		{
			get { return "DateCalculatorForm"; }
		}

		protected override int HeightAdjustment
		{
			get { return 0; }
		}

		private void InitializeComponent()
		{
			this.dateCalculatorControl = new DateCalculatorControl();
			this.buttonClose = new Button();
			this.buttonHelp = new Button();
			this.SuspendLayout();
			// 
			// dateCalculatorControl
			// 
			this.dateCalculatorControl.Location = new System.Drawing.Point(0, 0);
			this.dateCalculatorControl.Name = "dateCalculatorControl";
			this.dateCalculatorControl.Size = new System.Drawing.Size(456, 224);
			this.dateCalculatorControl.TabIndex = 0;
			// 
			// buttonClose
			// 
			this.buttonClose.DialogResult = DialogResult.Cancel;
			this.buttonClose.FlatStyle = FlatStyle.System;
			this.buttonClose.Location = new System.Drawing.Point(296, 232);
			this.buttonClose.Name = "buttonClose";
			this.buttonClose.Size = new System.Drawing.Size(72, 24);
			this.buttonClose.TabIndex = 1;
			this.buttonClose.Text = "Close";
			// 
			// buttonHelp
			// 
			this.buttonHelp.FlatStyle = FlatStyle.System;
			this.buttonHelp.Location = new System.Drawing.Point(376, 232);
			this.buttonHelp.Name = "buttonHelp";
			this.buttonHelp.Size = new System.Drawing.Size(72, 24);
			this.buttonHelp.TabIndex = 2;
			this.buttonHelp.Text = "&Help";
			// 
			// DateCalculatorForm
			// 
			this.CancelButton = this.buttonClose;
			this.ClientSize = new System.Drawing.Size(456, 264);
			this.Controls.Add(this.dateCalculatorControl);
			this.Controls.Add(this.buttonClose);
			this.Controls.Add(this.buttonHelp);
			this.FormBorderStyle = FormBorderStyle.FixedDialog;
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "DateCalculatorForm";
			this.ShowInTaskbar = false;
			this.Text = "Date Calculator";
			this.ResumeLayout(false);
		}
	}
}
