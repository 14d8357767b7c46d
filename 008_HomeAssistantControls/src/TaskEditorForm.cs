/*
 * Shows a fixed-size modal dialog that edits one task through an embedded TaskEditorControl, which
 * the constructor binds to the task. OK clamps the task's percent complete and tells the task
 * manager's owner that tasks changed. Cancel asks the control to restore the original state before
 * closing.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace HomeAssistantControls
{
	public class TaskEditorForm : BaseForm
	{
		private System.Windows.Forms.Button buttonOK;
		private System.Windows.Forms.Button buttonCancel;
		private HomeAssistantControls.TaskEditorControl taskEditorControl;
		private System.Windows.Forms.Button buttonHelp;

		private System.ComponentModel.Container components = null;
		private HomeAssistantLibrary.ITask m_taskObject = null;

		/// <summary>
		/// The binding must come after InitializeComponent, because taskEditorControl is created
		/// there. The help button is wired last.
		/// </summary>
		public TaskEditorForm(HomeAssistantLibrary.ITask taskObject, string applicationName, string helpFileName, string topicHtmlFileName):base(applicationName, helpFileName, topicHtmlFileName)
		{
			InitializeComponent();
			m_taskObject = taskObject;
			taskEditorControl.BindTo(taskObject);
            if (WELBELIX.CommonLibrary.EnvironmentLibrary.GetIsWindowsXPOrSibling())
            {
                this.Icon = WELBELIX.CommonLibrary.Icons.IconFactory.Instance.EditIcon_16;
            }
            else
            {
                this.Icon = WELBELIX.CommonLibrary.Icons.IconFactory.Instance.EditIcon_16_256;
            }
			InitializeHelp(buttonHelp);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
            this.buttonOK = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.taskEditorControl = new HomeAssistantControls.TaskEditorControl();
            this.SuspendLayout();
            // 
            // buttonOK
            // 
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonOK.Location = new System.Drawing.Point(192, 336);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(64, 24);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.CausesValidation = false;
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonCancel.Location = new System.Drawing.Point(264, 336);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(64, 24);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // buttonHelp
            // 
            this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonHelp.Location = new System.Drawing.Point(336, 336);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(64, 24);
            this.buttonHelp.TabIndex = 3;
            this.buttonHelp.Text = "&Help";
            // 
            // taskEditorControl
            // 
            this.taskEditorControl.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.taskEditorControl.Location = new System.Drawing.Point(0, 0);
            this.taskEditorControl.Name = "taskEditorControl";
            this.taskEditorControl.Size = new System.Drawing.Size(408, 336);
            this.taskEditorControl.TabIndex = 4;
            // 
            // TaskEditorForm
            // 
            this.AcceptButton = this.buttonOK;
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(410, 368);
            this.Controls.Add(this.buttonHelp);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.taskEditorControl);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "TaskEditorForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Task Editor";
            this.Activated += new System.EventHandler(this.TaskEditorForm_Activated);
            this.ResumeLayout(false);
        }

		#region Event Handling
		private void buttonOK_Click(object sender, System.EventArgs e)
		{
			// Keeps the value within 0..100 before the owner is notified. For example, 120 becomes
			// 100 and -5 becomes 0.
			if(TaskObject.PercentComplete<0)
				TaskObject.PercentComplete = 0;
			if(TaskObject.PercentComplete>100)
				TaskObject.PercentComplete = 100;

			TaskObject.Manager.Owner.NotifyTasksChanged();
			// Setting DialogResult closes the dialog when it is shown modally.
			DialogResult = DialogResult.OK;
		}
		
		private void buttonCancel_Click(object sender, System.EventArgs e)
		{
			taskEditorControl.RestoreOriginalState();
			DialogResult = DialogResult.Cancel;
		}
		#endregion
		
		/// <summary>
		/// Runs on every activation of the form, not only the first.
		/// </summary>
		private void TaskEditorForm_Activated(object sender, System.EventArgs e)
		{
			taskEditorControl.InitializeSelection();
		}

		#region Properties
		private HomeAssistantLibrary.ITask TaskObject
		{
			get { return m_taskObject; }
		}
		#endregion
    }
}
