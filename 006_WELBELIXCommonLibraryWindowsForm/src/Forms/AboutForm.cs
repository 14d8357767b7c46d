/*
 * Builds a fixed-size "About" dialog whose text comes from an IApplicationDescription supplied by
 * the caller. The constructor runs the designer layout, stores its arguments and then fills in the
 * text and hides buttons. The order matters because the later steps read the stored fields through
 * the private properties. Each button or link hands off to a library helper: a help topic, an
 * update check, a welcome dialog or the default web browser. A browser that fails to launch is
 * reported in a message box.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using WELBELIX.CommonLibrary.Interfaces;
using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Windows.Forms.Libraries;

namespace WELBELIX.CommonLibrary.Windows.Forms.Forms
{
    public class AboutForm : System.Windows.Forms.Form
    {
        private System.Windows.Forms.Label labelAppName;
        private System.Windows.Forms.Button buttonOK;
        private System.Windows.Forms.Label labelBuild;
        private System.Windows.Forms.Label labelCopyright;
        private System.Windows.Forms.LinkLabel linkLabelCompanyWebsite;
        private System.Windows.Forms.PictureBox pictureBoxGraphic;
        private System.Windows.Forms.Button buttonWelcomeMessage;
        private System.ComponentModel.Container components = null;

        private IApplicationDescription m_applicationDescription = null;
        private System.Windows.Forms.Button buttonLicenseAgreement;
        private System.Windows.Forms.Label labelIcons;
        private System.Windows.Forms.LinkLabel linkLabelFOOODWebSite;
        private System.Windows.Forms.Button buttonCheckForUpdates;
        private System.Windows.Forms.LinkLabel linkLabelDivElementsWebSite;
        private System.Windows.Forms.Label labelToolbarsAndMenus;
        private string m_helpFileName = string.Empty;
        private IRegistrationInfo m_registrationInfo = null;
        private System.Windows.Forms.Label labelIconGalore;

        /// <summary>
        /// A null applicationDescription makes InitializeText throw, because it reads the
        /// description at once.
        /// </summary>
        public AboutForm(IApplicationDescription applicationDescription, IRegistrationInfo registrationInfo,
            string helpFileName)
        {
            // Required designer call.
            InitializeComponent();

            // Store parameters.
            m_applicationDescription = applicationDescription;
            m_registrationInfo = registrationInfo;
            m_helpFileName = helpFileName;

            // Initialize form fields.
            InitializeText();

            // Initialize form buttons.
            InitializeButtons();
        }

        /// <summary>
        /// The designer container is disposed only when disposing is true, that is, from Dispose()
        /// and not from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Dispose of required objects.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            // Call base class.
            base.Dispose(disposing);
        }

        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AboutForm));
            this.labelAppName = new System.Windows.Forms.Label();
            this.buttonOK = new System.Windows.Forms.Button();
            this.labelBuild = new System.Windows.Forms.Label();
            this.labelCopyright = new System.Windows.Forms.Label();
            this.linkLabelCompanyWebsite = new System.Windows.Forms.LinkLabel();
            this.pictureBoxGraphic = new System.Windows.Forms.PictureBox();
            this.buttonWelcomeMessage = new System.Windows.Forms.Button();
            this.buttonCheckForUpdates = new System.Windows.Forms.Button();
            this.buttonLicenseAgreement = new System.Windows.Forms.Button();
            this.labelIcons = new System.Windows.Forms.Label();
            this.linkLabelFOOODWebSite = new System.Windows.Forms.LinkLabel();
            this.linkLabelDivElementsWebSite = new System.Windows.Forms.LinkLabel();
            this.labelToolbarsAndMenus = new System.Windows.Forms.Label();
            this.labelIconGalore = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraphic)).BeginInit();
            this.SuspendLayout();
            // 
            // labelAppName
            // 
            this.labelAppName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelAppName.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelAppName.Location = new System.Drawing.Point(103, 16);
            this.labelAppName.Name = "labelAppName";
            this.labelAppName.Size = new System.Drawing.Size(400, 32);
            this.labelAppName.TabIndex = 0;
            this.labelAppName.Text = "labelAppName";
            this.labelAppName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // buttonOK
            // 
            this.buttonOK.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonOK.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonOK.Location = new System.Drawing.Point(486, 240);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(51, 24);
            this.buttonOK.TabIndex = 12;
            this.buttonOK.Text = "OK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelBuild
            // 
            this.labelBuild.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelBuild.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelBuild.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelBuild.Location = new System.Drawing.Point(104, 46);
            this.labelBuild.Name = "labelBuild";
            this.labelBuild.Size = new System.Drawing.Size(104, 16);
            this.labelBuild.TabIndex = 1;
            this.labelBuild.Text = "labelBuild";
            this.labelBuild.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelCopyright
            // 
            this.labelCopyright.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelCopyright.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelCopyright.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelCopyright.Location = new System.Drawing.Point(104, 64);
            this.labelCopyright.Name = "labelCopyright";
            this.labelCopyright.Size = new System.Drawing.Size(392, 16);
            this.labelCopyright.TabIndex = 2;
            this.labelCopyright.Text = "labelCopyright";
            this.labelCopyright.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabelCompanyWebsite
            // 
            this.linkLabelCompanyWebsite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.linkLabelCompanyWebsite.Location = new System.Drawing.Point(102, 80);
            this.linkLabelCompanyWebsite.Name = "linkLabelCompanyWebsite";
            this.linkLabelCompanyWebsite.Size = new System.Drawing.Size(392, 16);
            this.linkLabelCompanyWebsite.TabIndex = 3;
            this.linkLabelCompanyWebsite.TabStop = true;
            this.linkLabelCompanyWebsite.Text = "linkLabelCompanyWebsite";
            this.linkLabelCompanyWebsite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelCompanyWebsite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCompanyWebsite_LinkClicked);
            // 
            // pictureBoxGraphic
            // 
            this.pictureBoxGraphic.BackColor = System.Drawing.SystemColors.Control;
            this.pictureBoxGraphic.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxGraphic.Image")));
            this.pictureBoxGraphic.Location = new System.Drawing.Point(8, 4);
            this.pictureBoxGraphic.Name = "pictureBoxGraphic";
            this.pictureBoxGraphic.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxGraphic.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.pictureBoxGraphic.TabIndex = 9;
            this.pictureBoxGraphic.TabStop = false;
            // 
            // buttonWelcomeMessage
            // 
            this.buttonWelcomeMessage.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonWelcomeMessage.Location = new System.Drawing.Point(232, 240);
            this.buttonWelcomeMessage.Name = "buttonWelcomeMessage";
            this.buttonWelcomeMessage.Size = new System.Drawing.Size(121, 24);
            this.buttonWelcomeMessage.TabIndex = 10;
            this.buttonWelcomeMessage.Text = "&Welcome Message";
            this.buttonWelcomeMessage.Click += new System.EventHandler(this.buttonWelcomeMessage_Click);
            // 
            // buttonCheckForUpdates
            // 
            this.buttonCheckForUpdates.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonCheckForUpdates.Location = new System.Drawing.Point(359, 240);
            this.buttonCheckForUpdates.Name = "buttonCheckForUpdates";
            this.buttonCheckForUpdates.Size = new System.Drawing.Size(121, 24);
            this.buttonCheckForUpdates.TabIndex = 11;
            this.buttonCheckForUpdates.Text = "Check for &Updates";
            this.buttonCheckForUpdates.Click += new System.EventHandler(this.buttonCheckForUpdates_Click);
            // 
            // buttonLicenseAgreement
            // 
            this.buttonLicenseAgreement.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonLicenseAgreement.Location = new System.Drawing.Point(105, 240);
            this.buttonLicenseAgreement.Name = "buttonLicenseAgreement";
            this.buttonLicenseAgreement.Size = new System.Drawing.Size(121, 24);
            this.buttonLicenseAgreement.TabIndex = 9;
            this.buttonLicenseAgreement.Text = "&License Agreement";
            this.buttonLicenseAgreement.Click += new System.EventHandler(this.buttonLicenseAgreement_Click);
            // 
            // labelIcons
            // 
            this.labelIcons.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelIcons.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelIcons.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelIcons.Location = new System.Drawing.Point(104, 112);
            this.labelIcons.Name = "labelIcons";
            this.labelIcons.Size = new System.Drawing.Size(392, 16);
            this.labelIcons.TabIndex = 4;
            this.labelIcons.Text = "Program icons used under agreement from iconartist.example.";
            this.labelIcons.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // linkLabelFOOODWebSite
            // 
            this.linkLabelFOOODWebSite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.linkLabelFOOODWebSite.Location = new System.Drawing.Point(102, 128);
            this.linkLabelFOOODWebSite.Name = "linkLabelFOOODWebSite";
            this.linkLabelFOOODWebSite.Size = new System.Drawing.Size(392, 16);
            this.linkLabelFOOODWebSite.TabIndex = 5;
            this.linkLabelFOOODWebSite.TabStop = true;
            this.linkLabelFOOODWebSite.Text = "http://iconartist.example/";
            this.linkLabelFOOODWebSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelFOOODWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelFOOODWebSite_LinkClicked);
            //
            // linkLabelDivElementsWebSite
            // 
            this.linkLabelDivElementsWebSite.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.linkLabelDivElementsWebSite.Location = new System.Drawing.Point(102, 176);
            this.linkLabelDivElementsWebSite.Name = "linkLabelDivElementsWebSite";
            this.linkLabelDivElementsWebSite.Size = new System.Drawing.Size(392, 16);
            this.linkLabelDivElementsWebSite.TabIndex = 7;
            this.linkLabelDivElementsWebSite.TabStop = true;
            this.linkLabelDivElementsWebSite.Text = "http://www.divil.co.uk/net/";
            this.linkLabelDivElementsWebSite.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelDivElementsWebSite.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelDivElementsWebSite_LinkClicked);
            // 
            // labelToolbarsAndMenus
            // 
            this.labelToolbarsAndMenus.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelToolbarsAndMenus.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelToolbarsAndMenus.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelToolbarsAndMenus.Location = new System.Drawing.Point(104, 160);
            this.labelToolbarsAndMenus.Name = "labelToolbarsAndMenus";
            this.labelToolbarsAndMenus.Size = new System.Drawing.Size(392, 16);
            this.labelToolbarsAndMenus.TabIndex = 6;
            this.labelToolbarsAndMenus.Text = "SandBar Copyright © 2005 by Divelements Limited";
            this.labelToolbarsAndMenus.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // labelIconGalore
            // 
            this.labelIconGalore.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelIconGalore.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.labelIconGalore.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.labelIconGalore.Location = new System.Drawing.Point(104, 208);
            this.labelIconGalore.Name = "labelIconGalore";
            this.labelIconGalore.Size = new System.Drawing.Size(396, 16);
            this.labelIconGalore.TabIndex = 8;
            this.labelIconGalore.Text = "This program also uses freeware icons obtained from IconGalore.";
            this.labelIconGalore.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // AboutForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.ClientSize = new System.Drawing.Size(553, 279);
            this.Controls.Add(this.labelIconGalore);
            this.Controls.Add(this.labelBuild);
            this.Controls.Add(this.buttonLicenseAgreement);
            this.Controls.Add(this.buttonCheckForUpdates);
            this.Controls.Add(this.buttonWelcomeMessage);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.labelAppName);
            this.Controls.Add(this.pictureBoxGraphic);
            this.Controls.Add(this.linkLabelDivElementsWebSite);
            this.Controls.Add(this.linkLabelCompanyWebsite);
            this.Controls.Add(this.labelCopyright);
            this.Controls.Add(this.labelToolbarsAndMenus);
            this.Controls.Add(this.labelIcons);
            this.Controls.Add(this.linkLabelFOOODWebSite);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "AboutForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxGraphic)).EndInit();
            this.ResumeLayout(false);

        }
		#endregion

        private void buttonCheckForUpdates_Click(object sender, System.EventArgs e)
        {
            // Passes the description's site, version file, update info file, build, name and
            // download URL, together with this form, to the shared update check.
            FormsInternetLibrary.CheckForNewVersion(ApplicationDescription.ProductWebSite,
                ApplicationDescription.LatestVersionFile, ApplicationDescription.UpdateInfoFile,
                ApplicationDescription.ApplicationBuild, ApplicationDescription.ApplicationName,
                ApplicationDescription.DownloadURL, this);
        }

        private void buttonLicenseAgreement_Click(object sender, System.EventArgs e)
        {
            // This opens the LicenseAgreement.html topic inside the help file. InitializeButtons
            // hides this button when the help file name is blank, so the click is only reachable
            // when a name was given.
            FormLibrary.DisplayHelpTopic(this.Handle, ApplicationDescription.ApplicationName, HelpFileName,
                @"LicenseAgreement.html");
        }

        private void buttonWelcomeMessage_Click(object sender, System.EventArgs e)
        {
            // The welcome file is looked up in the directory that FileLibrary reports for the
            // assembly containing this form, which is not necessarily the host executable.
            string appPath 
                = FileLibrary.GetExecutionDirectory(System.Reflection.Assembly.GetExecutingAssembly());
            string welcomeFile = Path.Combine(appPath, ApplicationDescription.WelcomeFileNameRichText);

            WelcomeForm welcomeForm = new WelcomeForm(welcomeFile);
            // ShowDialog blocks until the welcome form closes, and it passes this dialog as the
            // owner.
            welcomeForm.ShowDialog(this);
        }

        private void linkLabelCompanyWebsite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            // LaunchWebBrowser reports failure by returning false instead of throwing, so each
            // link handler checks the result and shows the shared message.
            if (!InternetLibrary.LaunchWebBrowser(ApplicationDescription.ProductWebSite))
                FailedWebBrowserMessage();
        }

        private void linkLabelFOOODWebSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (!InternetLibrary.LaunchWebBrowser(@"http://www.iconaholic.com/"))
                FailedWebBrowserMessage();
        }

        private void linkLabelDivElementsWebSite_LinkClicked(object sender, System.Windows.Forms.LinkLabelLinkClickedEventArgs e)
        {
            if (!InternetLibrary.LaunchWebBrowser(@"http://www.divil.co.uk/net/"))
                FailedWebBrowserMessage();
        }

        private void buttonOK_Click(object sender, System.EventArgs e)
        {
            Close();
        }

        private void FailedWebBrowserMessage()
        {
            // The message box uses the application name as its caption, so it matches the dialog
            // title set in InitializeText.
            MessageBox.Show(this, "Failed to launch default web browser. Please try again.",
                ApplicationDescription.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        /// <summary>
        /// The values are joined as shown. For example, the name "App", version "1.2" and a beta
        /// build give the title "About App" and the label "App  1.2 (Beta)", with two spaces. Build
        /// "345" gives "[Build 345]".
        /// </summary>
        private void InitializeText()
        {
            this.Text = @"About " + ApplicationDescription.ApplicationName;
            labelAppName.Text = ApplicationDescription.ApplicationName + @"  " +
                ApplicationDescription.ApplicationVersion;
            if (ApplicationDescription.IsBetaBuild)
                labelAppName.Text += @" (Beta)";
            labelCopyright.Text = ApplicationDescription.ApplicationCopyright + @". " +
                ApplicationDescription.CompanyName;
            linkLabelCompanyWebsite.Text = ApplicationDescription.ProductWebSite;
            labelBuild.Text = @"[Build " + ApplicationDescription.ApplicationBuild + @"]";
        }

        private void InitializeButtons()
        {
            // With no help file the license topic cannot be shown, so its button is removed from
            // view. The other buttons stay.
            if (StringLibrary.IsBlank(HelpFileName))
                buttonLicenseAgreement.Visible = false;
        }

        /// <summary>
        /// A read-only access point for the description stored by the constructor. Every text and
        /// handler in the form reads through it.
        /// </summary>
        private IApplicationDescription ApplicationDescription
        {
            get
            {
                return m_applicationDescription;
            }
        }

        private string HelpFileName
        {
            get
            {
                return m_helpFileName;
            }
        }

        private IRegistrationInfo RegistrationInfo
        {
            get
            {
                return m_registrationInfo;
            }
        }
    }
}
