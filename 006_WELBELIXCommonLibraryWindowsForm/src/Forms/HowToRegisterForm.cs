/*
 * Runs a purchase dialog for a registration code. The user enters an e-mail address, picks one of
 * six registration types and a number of computers, and may type a discount code. The form then
 * shows a total price and loads an embedded web page whose query string carries the order. Input
 * changes flow through UpdateDiscount, which sets DiscountRatio from volume tiers and a code list
 * read from the product web site. RefreshTotalPriceAndPayPalLink then recomputes unit and total
 * prices and calls UpdateWebUrl. Editing the address only flags it, and the refresh waits until
 * the pointer or focus leaves.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Windows.Forms;
using WELBELIX.CommonLibrary.Icons;
using WELBELIX.CommonLibrary.Interfaces;
using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Support;
using WELBELIX.CommonLibrary.Windows.Forms.Controls;

namespace WELBELIX.CommonLibrary.Windows.Forms.Forms
{
    /// <summary>
    /// A generic Registration Window.
    /// </summary>
    public class HowToRegisterForm : BaseForm
    {
        #region Constants

        /// <summary>
        /// The currency format.
        /// </summary>
        private const string CURRENCY_FORMAT = "0.00";

        #endregion // Constants

        #region Structures

        /// <summary>
        /// RegistrationPrices.
        /// </summary>
        private struct RegistrationPrices
        {
            #region Constants 

            /// <summary>
            /// The permanent registration with new versions price.
            /// </summary>
            public const double PermanentPlus = 24.90;
            
            /// <summary>
            /// The pernament registration price.
            /// </summary>
            public const double Permanent = 19.90;
            
            /// <summary>
            /// The 3 year registration with new versions price.
            /// </summary>
            public const double _3YearPlus = 11.90;
            
            /// <summary>
            /// The 3 year registration price.
            /// </summary>
            public const double _3Year = 10.90;
            
            /// <summary>
            /// The 2 year registration price.
            /// </summary>
            public const double _2Year = 8.90;
            
            /// <summary>
            /// The 1 year registration price.
            /// </summary>
            public const double _1Year = 5.90;

            #endregion // Constants
        } // RegistrationPrices

        #endregion // Structures

        #region Enumerations

        /// <summary>
        /// RegistrationTypes.
        /// </summary>
        private enum RegistrationTypes
        {
            /// <summary>
            /// Member order must match the order in which InitializeControls adds items to
            /// comboBoxRegistrationType. Every switch in the form casts that combo's SelectedIndex
            /// to this type, so PermanentPlus is index 0 and _1Year is index 5; reordering either
            /// side silently mismatches prices and descriptions.
            /// </summary>
            PermanentPlus,
            Permanent,
            _3YearPlus,
            _3Year,
            _2Year,
            _1Year
        } // RegistrationTypes

        #endregion // Enumerations

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="HowToRegisterForm"/> class.
        /// </summary>
        /// <param name="applicationDescription">The application description.</param>
        /// <param name="helpFileName">Name of the help file.</param>
        /// <param name="topicHtmlFileName">Name of the topic HTML file.</param>
        public HowToRegisterForm(IApplicationDescription applicationDescription, string helpFileName, string topicHtmlFileName)
            : base(applicationDescription.ApplicationName, helpFileName, topicHtmlFileName)
        {
            // Must run first, because every later step reads or writes controls that this call
            // creates.
            InitializeComponent();

            // Stored before InitializeText and InitializeControls. Both read the application name,
            // web site and delay text through the ApplicationDescription property, and
            // InitializeControls already triggers a web page load.
            m_applicationDescription = applicationDescription;

            // Chooses between two icon resources for both the lock picture and the window icon,
            // depending on the operating system check.
            if (EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
            {
                pictureBoxLock.Image = IconFactory.Instance.SecurityIcon.ToBitmap();
                Icon = IconFactory.Instance.SecurityIcon;
            }
            else
            {
                pictureBoxLock.Image = IconFactory.Instance.SecurityIcon_256.ToBitmap();
                Icon = IconFactory.Instance.SecurityIcon_256;
            }

            // Setting the e-mail box's placeholder text inside this call raises its TextChanged
            // handler. NameChanged therefore starts out true, and the first pointer move over the
            // registration group triggers a refresh.
            InitializeText();
            InitializeHelp(buttonHelp);
            // Selecting the first registration type and then the first quantity fires both combo
            // handlers, so the description, discount, prices and web page are all computed during
            // construction. The quantity handler also reads DiscountCodes, which fetches the code
            // list from the product web site at this point.
            InitializeControls();

            // Lets the first Activated event move focus into the e-mail box; later activations
            // leave focus where it is.
            FormActivatedOnce = false;
        }

        #endregion // Constructors

        #region Component Designer generated code

        /// <summary>
        /// Container for designer components such as the tool tip; Dispose releases it together
        /// with everything it holds.
        /// </summary>
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Label labelPayByPayPal;
        private System.Windows.Forms.ToolTip toolTip;
        private System.Windows.Forms.GroupBox groupBoxApplicationRegistration;
        private System.Windows.Forms.Label labelDesiredUserName;
        private System.Windows.Forms.ComboBox comboBoxRegistrationType;
        private System.Windows.Forms.Label labelChooseRegistrationType;
        private System.Windows.Forms.Label labelDesiredUserNameTip;
        private System.Windows.Forms.Label labelRegistrationInformation;
        private System.Windows.Forms.ComboBox comboBoxNumberOfRegistrations;
        private System.Windows.Forms.Label labelLicenseQuantity;
        private WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx textBoxDesiredUserName;
        private System.Windows.Forms.Label labelIsEasyAs123;
        private System.Windows.Forms.PictureBox pictureBoxPayPal;
        private System.Windows.Forms.PictureBox pictureBoxLock;
        private WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx textBoxTotalPrice;
        private System.Windows.Forms.Label labelTotalPrice;
        private System.Windows.Forms.GroupBox groupBoxAboutPayPal;
        private System.Windows.Forms.WebBrowser webBrowser;
        private System.Windows.Forms.Panel panelBrowserContainer;
        private System.Windows.Forms.Label labelPrcoessingDelays;
        private System.Windows.Forms.Label labelProcessingNews;
        private System.Windows.Forms.LinkLabel linkLabelQuestions;
        private System.Windows.Forms.Label labelLoading;
        private WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx textBoxDiscountDetails;
        private System.Windows.Forms.Button buttonRefresh;
        private System.Windows.Forms.Label labelRefreshTip;
        private System.Windows.Forms.Button buttonClose;
        private System.Windows.Forms.Button buttonHelp;
        private System.Windows.Forms.LinkLabel linkLabelNumberOfComputersTip;
        private WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx textBoxDiscountCode;
        private System.Windows.Forms.Label labelDiscountCode;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Owned components are released only on an explicit dispose, not during finalization;
            // the base form is disposed in either case.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // Runs after the components so the base form's own cleanup comes last.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(HowToRegisterForm));
            this.labelPayByPayPal = new System.Windows.Forms.Label();
            this.toolTip = new System.Windows.Forms.ToolTip(this.components);
            this.groupBoxApplicationRegistration = new System.Windows.Forms.GroupBox();
            this.linkLabelNumberOfComputersTip = new System.Windows.Forms.LinkLabel();
            this.buttonRefresh = new System.Windows.Forms.Button();
            this.labelRefreshTip = new System.Windows.Forms.Label();
            this.textBoxDiscountDetails = new WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx();
            this.labelLoading = new System.Windows.Forms.Label();
            this.labelPrcoessingDelays = new System.Windows.Forms.Label();
            this.labelProcessingNews = new System.Windows.Forms.Label();
            this.panelBrowserContainer = new System.Windows.Forms.Panel();
            this.webBrowser = new System.Windows.Forms.WebBrowser();
            this.textBoxTotalPrice = new WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx();
            this.labelTotalPrice = new System.Windows.Forms.Label();
            this.pictureBoxLock = new System.Windows.Forms.PictureBox();
            this.labelIsEasyAs123 = new System.Windows.Forms.Label();
            this.textBoxDesiredUserName = new WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx();
            this.comboBoxNumberOfRegistrations = new System.Windows.Forms.ComboBox();
            this.labelLicenseQuantity = new System.Windows.Forms.Label();
            this.labelRegistrationInformation = new System.Windows.Forms.Label();
            this.comboBoxRegistrationType = new System.Windows.Forms.ComboBox();
            this.labelChooseRegistrationType = new System.Windows.Forms.Label();
            this.labelDesiredUserNameTip = new System.Windows.Forms.Label();
            this.labelDesiredUserName = new System.Windows.Forms.Label();
            this.pictureBoxPayPal = new System.Windows.Forms.PictureBox();
            this.groupBoxAboutPayPal = new System.Windows.Forms.GroupBox();
            this.buttonHelp = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.linkLabelQuestions = new System.Windows.Forms.LinkLabel();
            this.labelDiscountCode = new System.Windows.Forms.Label();
            this.textBoxDiscountCode = new WELBELIX.CommonLibrary.Windows.Forms.Controls.TextBoxEx();
            this.groupBoxApplicationRegistration.SuspendLayout();
            this.panelBrowserContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPayPal)).BeginInit();
            this.groupBoxAboutPayPal.SuspendLayout();
            this.SuspendLayout();
            // 
            // labelPayByPayPal
            // 
            this.labelPayByPayPal.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelPayByPayPal.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelPayByPayPal.Location = new System.Drawing.Point(251, 20);
            this.labelPayByPayPal.Name = "labelPayByPayPal";
            this.labelPayByPayPal.Size = new System.Drawing.Size(425, 71);
            this.labelPayByPayPal.TabIndex = 0;
            // 
            // toolTip
            // 
            this.toolTip.AutoPopDelay = 5000;
            this.toolTip.InitialDelay = 250;
            this.toolTip.ReshowDelay = 100;
            this.toolTip.ShowAlways = true;
            this.toolTip.ToolTipTitle = "PayPal";
            // 
            // groupBoxApplicationRegistration
            // 
            this.groupBoxApplicationRegistration.BackColor = System.Drawing.SystemColors.Control;
            this.groupBoxApplicationRegistration.Controls.Add(this.textBoxDiscountCode);
            this.groupBoxApplicationRegistration.Controls.Add(this.labelDiscountCode);
            this.groupBoxApplicationRegistration.Controls.Add(this.linkLabelNumberOfComputersTip);
            this.groupBoxApplicationRegistration.Controls.Add(this.buttonRefresh);
            this.groupBoxApplicationRegistration.Controls.Add(this.labelRefreshTip);
            this.groupBoxApplicationRegistration.Controls.Add(this.textBoxDiscountDetails);
            this.groupBoxApplicationRegistration.Controls.Add(this.labelLoading);
            this.groupBoxApplicationRegistration.Controls.Add(this.labelPrcoessingDelays);
            this.groupBoxApplicationRegistration.Controls.Add(this.labelProcessingNews);
            this.groupBoxApplicationRegistration.Controls.Add(this.panelBrowserContainer);
            this.groupBoxApplicationRegistration.Controls.Add(this.textBoxTotalPrice);
            this.groupBoxApplicationRegistration.Controls.Add(this.labelTotalPrice);
            this.groupBoxApplicationRegistration.Controls.Add(this.pictureBoxLock);
            this.groupBoxApplicationRegistration.Controls.Add(this.labelIsEasyAs123);
            this.groupBoxApplicationRegistration.Controls.Add(this.textBoxDesiredUserName);
            this.groupBoxApplicationRegistration.Controls.Add(this.comboBoxNumberOfRegistrations);
            this.groupBoxApplicationRegistration.Controls.Add(this.labelLicenseQuantity);
            this.groupBoxApplicationRegistration.Controls.Add(this.labelRegistrationInformation);
            this.groupBoxApplicationRegistration.Controls.Add(this.comboBoxRegistrationType);
            this.groupBoxApplicationRegistration.Controls.Add(this.labelChooseRegistrationType);
            this.groupBoxApplicationRegistration.Controls.Add(this.labelDesiredUserNameTip);
            this.groupBoxApplicationRegistration.Controls.Add(this.labelDesiredUserName);
            this.groupBoxApplicationRegistration.Location = new System.Drawing.Point(6, 120);
            this.groupBoxApplicationRegistration.Name = "groupBoxApplicationRegistration";
            this.groupBoxApplicationRegistration.Size = new System.Drawing.Size(780, 444);
            this.groupBoxApplicationRegistration.TabIndex = 1;
            this.groupBoxApplicationRegistration.TabStop = false;
            this.groupBoxApplicationRegistration.MouseMove += new System.Windows.Forms.MouseEventHandler(this.groupBoxApplicationRegistration_MouseMove);
            // 
            // linkLabelNumberOfComputersTip
            // 
            this.linkLabelNumberOfComputersTip.Location = new System.Drawing.Point(327, 236);
            this.linkLabelNumberOfComputersTip.Name = "linkLabelNumberOfComputersTip";
            this.linkLabelNumberOfComputersTip.Size = new System.Drawing.Size(270, 17);
            this.linkLabelNumberOfComputersTip.TabIndex = 9;
            this.linkLabelNumberOfComputersTip.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.linkLabelNumberOfComputersTip.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelNumberOfComputersTip_LinkClicked);
            // 
            // buttonRefresh
            // 
            this.buttonRefresh.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonRefresh.Location = new System.Drawing.Point(434, 352);
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.Size = new System.Drawing.Size(90, 27);
            this.buttonRefresh.TabIndex = 16;
            this.buttonRefresh.Text = "&Refresh";
            this.buttonRefresh.UseVisualStyleBackColor = true;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // labelRefreshTip
            // 
            this.labelRefreshTip.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelRefreshTip.Location = new System.Drawing.Point(433, 326);
            this.labelRefreshTip.Name = "labelRefreshTip";
            this.labelRefreshTip.Size = new System.Drawing.Size(341, 23);
            this.labelRefreshTip.TabIndex = 15;
            // 
            // textBoxDiscountDetails
            // 
            this.textBoxDiscountDetails.Location = new System.Drawing.Point(330, 286);
            this.textBoxDiscountDetails.Name = "textBoxDiscountDetails";
            this.textBoxDiscountDetails.ReadOnly = true;
            this.textBoxDiscountDetails.RequireCtrlEnterForMultiLineEntry = false;
            this.textBoxDiscountDetails.Size = new System.Drawing.Size(267, 21);
            this.textBoxDiscountDetails.TabIndex = 14;
            // 
            // labelLoading
            // 
            this.labelLoading.BackColor = System.Drawing.Color.White;
            this.labelLoading.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.labelLoading.Location = new System.Drawing.Point(606, 314);
            this.labelLoading.Name = "labelLoading";
            this.labelLoading.Size = new System.Drawing.Size(166, 67);
            this.labelLoading.TabIndex = 17;
            this.labelLoading.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // labelPrcoessingDelays
            // 
            this.labelPrcoessingDelays.BackColor = System.Drawing.SystemColors.Info;
            this.labelPrcoessingDelays.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelPrcoessingDelays.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelPrcoessingDelays.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelPrcoessingDelays.Location = new System.Drawing.Point(251, 402);
            this.labelPrcoessingDelays.Name = "labelPrcoessingDelays";
            this.labelPrcoessingDelays.Size = new System.Drawing.Size(346, 37);
            this.labelPrcoessingDelays.TabIndex = 19;
            // 
            // labelProcessingNews
            // 
            this.labelProcessingNews.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelProcessingNews.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelProcessingNews.Location = new System.Drawing.Point(251, 386);
            this.labelProcessingNews.Name = "labelProcessingNews";
            this.labelProcessingNews.Size = new System.Drawing.Size(508, 13);
            this.labelProcessingNews.TabIndex = 18;
            // 
            // panelBrowserContainer
            // 
            this.panelBrowserContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panelBrowserContainer.Controls.Add(this.webBrowser);
            this.panelBrowserContainer.ForeColor = System.Drawing.SystemColors.ButtonFace;
            this.panelBrowserContainer.Location = new System.Drawing.Point(251, 312);
            this.panelBrowserContainer.Name = "panelBrowserContainer";
            this.panelBrowserContainer.Size = new System.Drawing.Size(174, 67);
            this.panelBrowserContainer.TabIndex = 13;
            // 
            // webBrowser
            // 
            this.webBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
            this.webBrowser.IsWebBrowserContextMenuEnabled = false;
            this.webBrowser.Location = new System.Drawing.Point(0, 0);
            this.webBrowser.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser.Name = "webBrowser";
            this.webBrowser.ScriptErrorsSuppressed = true;
            this.webBrowser.ScrollBarsEnabled = false;
            this.webBrowser.Size = new System.Drawing.Size(172, 65);
            this.webBrowser.TabIndex = 0;
            this.webBrowser.TabStop = false;
            this.webBrowser.Url = new System.Uri("", System.UriKind.Relative);
            this.webBrowser.WebBrowserShortcutsEnabled = false;
            this.webBrowser.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.webBrowser_DocumentCompleted);
            // 
            // textBoxTotalPrice
            // 
            this.textBoxTotalPrice.Location = new System.Drawing.Point(251, 286);
            this.textBoxTotalPrice.Name = "textBoxTotalPrice";
            this.textBoxTotalPrice.ReadOnly = true;
            this.textBoxTotalPrice.RequireCtrlEnterForMultiLineEntry = false;
            this.textBoxTotalPrice.Size = new System.Drawing.Size(70, 21);
            this.textBoxTotalPrice.TabIndex = 13;
            // 
            // labelTotalPrice
            // 
            this.labelTotalPrice.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelTotalPrice.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelTotalPrice.Location = new System.Drawing.Point(11, 286);
            this.labelTotalPrice.Name = "labelTotalPrice";
            this.labelTotalPrice.Size = new System.Drawing.Size(234, 16);
            this.labelTotalPrice.TabIndex = 12;
            this.labelTotalPrice.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBoxLock
            // 
            this.pictureBoxLock.Location = new System.Drawing.Point(11, 28);
            this.pictureBoxLock.Name = "pictureBoxLock";
            this.pictureBoxLock.Size = new System.Drawing.Size(38, 33);
            this.pictureBoxLock.TabIndex = 13;
            this.pictureBoxLock.TabStop = false;
            // 
            // labelIsEasyAs123
            // 
            this.labelIsEasyAs123.Font = new System.Drawing.Font("Tahoma", 14.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelIsEasyAs123.ForeColor = System.Drawing.Color.Peru;
            this.labelIsEasyAs123.Location = new System.Drawing.Point(55, 28);
            this.labelIsEasyAs123.Name = "labelIsEasyAs123";
            this.labelIsEasyAs123.Size = new System.Drawing.Size(542, 23);
            this.labelIsEasyAs123.TabIndex = 0;
            // 
            // textBoxDesiredUserName
            // 
            this.textBoxDesiredUserName.Location = new System.Drawing.Point(251, 64);
            this.textBoxDesiredUserName.Name = "textBoxDesiredUserName";
            this.textBoxDesiredUserName.RequireCtrlEnterForMultiLineEntry = false;
            this.textBoxDesiredUserName.Size = new System.Drawing.Size(346, 21);
            this.textBoxDesiredUserName.TabIndex = 2;
            this.textBoxDesiredUserName.TextChanged += new System.EventHandler(this.textBoxDesiredUserName_TextChanged);
            this.textBoxDesiredUserName.MouseLeave += new System.EventHandler(this.textBoxDesiredUserName_MouseLeave);
            this.textBoxDesiredUserName.Leave += new System.EventHandler(this.textBoxDesiredUserName_Leave);
            // 
            // comboBoxNumberOfRegistrations
            // 
            this.comboBoxNumberOfRegistrations.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.comboBoxNumberOfRegistrations.FormattingEnabled = true;
            this.comboBoxNumberOfRegistrations.Items.AddRange(new object[] {
            "1",
            "2",
            "3",
            "4",
            "5",
            "6",
            "7",
            "8",
            "9",
            "10",
            "15",
            "20",
            "30",
            "50",
            "75",
            "100",
            "150",
            "200",
            "250",
            "300",
            "500",
            "750",
            "1000"});
            this.comboBoxNumberOfRegistrations.Location = new System.Drawing.Point(251, 233);
            this.comboBoxNumberOfRegistrations.MaxLength = 4;
            this.comboBoxNumberOfRegistrations.Name = "comboBoxNumberOfRegistrations";
            this.comboBoxNumberOfRegistrations.Size = new System.Drawing.Size(70, 21);
            this.comboBoxNumberOfRegistrations.TabIndex = 8;
            this.comboBoxNumberOfRegistrations.SelectedIndexChanged += new System.EventHandler(this.comboBoxNumberOfRegistrations_SelectedIndexChanged);
            this.comboBoxNumberOfRegistrations.TextChanged += new System.EventHandler(this.comboBoxNumberOfRegistrations_TextChanged);
            // 
            // labelLicenseQuantity
            // 
            this.labelLicenseQuantity.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelLicenseQuantity.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelLicenseQuantity.Location = new System.Drawing.Point(14, 236);
            this.labelLicenseQuantity.Name = "labelLicenseQuantity";
            this.labelLicenseQuantity.Size = new System.Drawing.Size(231, 13);
            this.labelLicenseQuantity.TabIndex = 7;
            this.labelLicenseQuantity.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelRegistrationInformation
            // 
            this.labelRegistrationInformation.BackColor = System.Drawing.SystemColors.Info;
            this.labelRegistrationInformation.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.labelRegistrationInformation.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelRegistrationInformation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelRegistrationInformation.Location = new System.Drawing.Point(251, 115);
            this.labelRegistrationInformation.Name = "labelRegistrationInformation";
            this.labelRegistrationInformation.Size = new System.Drawing.Size(346, 115);
            this.labelRegistrationInformation.TabIndex = 6;
            // 
            // comboBoxRegistrationType
            // 
            this.comboBoxRegistrationType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxRegistrationType.FormattingEnabled = true;
            this.comboBoxRegistrationType.IntegralHeight = false;
            this.comboBoxRegistrationType.Location = new System.Drawing.Point(251, 91);
            this.comboBoxRegistrationType.Name = "comboBoxRegistrationType";
            this.comboBoxRegistrationType.Size = new System.Drawing.Size(346, 21);
            this.comboBoxRegistrationType.TabIndex = 5;
            this.comboBoxRegistrationType.SelectedIndexChanged += new System.EventHandler(this.comboBoxRegistrationType_SelectedIndexChanged);
            // 
            // labelChooseRegistrationType
            // 
            this.labelChooseRegistrationType.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelChooseRegistrationType.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelChooseRegistrationType.Location = new System.Drawing.Point(11, 94);
            this.labelChooseRegistrationType.Name = "labelChooseRegistrationType";
            this.labelChooseRegistrationType.Size = new System.Drawing.Size(234, 18);
            this.labelChooseRegistrationType.TabIndex = 4;
            this.labelChooseRegistrationType.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // labelDesiredUserNameTip
            // 
            this.labelDesiredUserNameTip.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDesiredUserNameTip.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDesiredUserNameTip.Location = new System.Drawing.Point(603, 67);
            this.labelDesiredUserNameTip.Name = "labelDesiredUserNameTip";
            this.labelDesiredUserNameTip.Size = new System.Drawing.Size(156, 13);
            this.labelDesiredUserNameTip.TabIndex = 3;
            // 
            // labelDesiredUserName
            // 
            this.labelDesiredUserName.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDesiredUserName.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDesiredUserName.Location = new System.Drawing.Point(11, 64);
            this.labelDesiredUserName.Name = "labelDesiredUserName";
            this.labelDesiredUserName.Size = new System.Drawing.Size(234, 16);
            this.labelDesiredUserName.TabIndex = 1;
            this.labelDesiredUserName.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // pictureBoxPayPal
            // 
            this.pictureBoxPayPal.BackColor = System.Drawing.Color.White;
            this.pictureBoxPayPal.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pictureBoxPayPal.Image = ((System.Drawing.Image)(resources.GetObject("pictureBoxPayPal.Image")));
            this.pictureBoxPayPal.Location = new System.Drawing.Point(11, 20);
            this.pictureBoxPayPal.Name = "pictureBoxPayPal";
            this.pictureBoxPayPal.Size = new System.Drawing.Size(212, 84);
            this.pictureBoxPayPal.TabIndex = 12;
            this.pictureBoxPayPal.TabStop = false;
            this.pictureBoxPayPal.Click += new System.EventHandler(this.pictureBoxPayPal_Click);
            // 
            // groupBoxAboutPayPal
            // 
            this.groupBoxAboutPayPal.Controls.Add(this.buttonHelp);
            this.groupBoxAboutPayPal.Controls.Add(this.buttonClose);
            this.groupBoxAboutPayPal.Controls.Add(this.linkLabelQuestions);
            this.groupBoxAboutPayPal.Controls.Add(this.labelPayByPayPal);
            this.groupBoxAboutPayPal.Controls.Add(this.pictureBoxPayPal);
            this.groupBoxAboutPayPal.Location = new System.Drawing.Point(6, 2);
            this.groupBoxAboutPayPal.Name = "groupBoxAboutPayPal";
            this.groupBoxAboutPayPal.Size = new System.Drawing.Size(780, 116);
            this.groupBoxAboutPayPal.TabIndex = 0;
            this.groupBoxAboutPayPal.TabStop = false;
            // 
            // buttonHelp
            // 
            this.buttonHelp.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonHelp.Location = new System.Drawing.Point(682, 53);
            this.buttonHelp.Name = "buttonHelp";
            this.buttonHelp.Size = new System.Drawing.Size(90, 27);
            this.buttonHelp.TabIndex = 2;
            this.buttonHelp.Text = "&Help";
            this.buttonHelp.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            this.buttonClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.buttonClose.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.buttonClose.Location = new System.Drawing.Point(682, 20);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(90, 27);
            this.buttonClose.TabIndex = 1;
            this.buttonClose.Text = "&Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            this.buttonClose.Click += new System.EventHandler(this.buttonClose_Click);
            // 
            // linkLabelQuestions
            // 
            this.linkLabelQuestions.Location = new System.Drawing.Point(449, 91);
            this.linkLabelQuestions.Name = "linkLabelQuestions";
            this.linkLabelQuestions.Size = new System.Drawing.Size(325, 22);
            this.linkLabelQuestions.TabIndex = 3;
            this.linkLabelQuestions.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.linkLabelQuestions.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelQuestions_LinkClicked);
            // 
            // labelDiscountCode
            // 
            this.labelDiscountCode.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.labelDiscountCode.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Italic, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelDiscountCode.Location = new System.Drawing.Point(14, 263);
            this.labelDiscountCode.Name = "labelDiscountCode";
            this.labelDiscountCode.Size = new System.Drawing.Size(231, 13);
            this.labelDiscountCode.TabIndex = 10;
            this.labelDiscountCode.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // textBoxDiscountCode
            // 
            this.textBoxDiscountCode.Location = new System.Drawing.Point(251, 259);
            this.textBoxDiscountCode.Name = "textBoxDiscountCode";
            this.textBoxDiscountCode.RequireCtrlEnterForMultiLineEntry = false;
            this.textBoxDiscountCode.Size = new System.Drawing.Size(70, 21);
            this.textBoxDiscountCode.TabIndex = 11;
            this.textBoxDiscountCode.MaxLength = 4;
            this.textBoxDiscountCode.TextChanged += new System.EventHandler(this.textBoxDiscountCode_TextChanged);
            // 
            // HowToRegisterForm
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 14);
            this.BackColor = System.Drawing.SystemColors.Control;
            this.CancelButton = this.buttonClose;
            this.ClientSize = new System.Drawing.Size(794, 568);
            this.Controls.Add(this.groupBoxAboutPayPal);
            this.Controls.Add(this.groupBoxApplicationRegistration);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HowToRegisterForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "RegisterForm";
            this.Activated += new System.EventHandler(this.HowToRegisterForm_Activated);
            this.groupBoxApplicationRegistration.ResumeLayout(false);
            this.groupBoxApplicationRegistration.PerformLayout();
            this.panelBrowserContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxPayPal)).EndInit();
            this.groupBoxAboutPayPal.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion // Component Designer generated code

        #region Event Handlers
 
        /// <summary>
        /// Handle the Picture Box PayPal Click event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void pictureBoxPayPal_Click(object sender, EventArgs e)
        {
            // Opens the payment provider's information page in the default browser, and warns the
            // user when LaunchWebBrowser reports failure.
            if (!InternetLibrary.LaunchWebBrowser(this.ApplicationDescription.PayPalAboutURL))
            {
                FailedWebBrowserMessage();
            }
        }

        /// <summary>
        /// Handle the Link Label Support LinkClicked event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabelQuestions_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            EmailSupport();
        }

        /// <summary>
        /// Handle the ComboBox Registration Type Selected Index Changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void comboBoxRegistrationType_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The description is built from fixed fragments. Permanent types open with RESTRICTED,
            // limited types open with a years-specific sentence and add an expiry sentence, and
            // every type ends with the home/business usage rule in RESTRICT.
            const string RESTRICTED = "This registration is permanent (never expires) and includes ";
            // Not const because it embeds the application name at run time.
            string ALL_FUTURE = "all future " + ApplicationDescription.ApplicationName + " updates and major versions. ";
            const string MINOR_UPDATES = "minor updates only (i.e., X.Y.Minor; e.g., you could upgrade from version 1.11.22 to 1.11.31, but not to 1.12.12, or to 2.0.15). ";            
            const string RESTRICT = "The registration may be used on up to three (3) computers if you are a home user. (Business/commercial use requires one registration per computer).";            

            // A SelectedIndex of -1 matches no case and leaves the description unchanged; the
            // price refresh below still runs.
            switch ((RegistrationTypes)comboBoxRegistrationType.SelectedIndex)
            {
                case RegistrationTypes.PermanentPlus:
                    {
                        labelRegistrationInformation.Text = RESTRICTED + ALL_FUTURE + RESTRICT;
                        break;
                    }
                case RegistrationTypes.Permanent:
                    {
                        labelRegistrationInformation.Text = RESTRICTED + MINOR_UPDATES + RESTRICT;
                        break;
                    }
                case RegistrationTypes._3YearPlus:
                    {
                        // For example, _3YearPlus yields the 3-year opening sentence, the
                        // all-future-updates clause, the 3-year expiry sentence and the usage
                        // rule, in that order.
                        labelRegistrationInformation.Text = GetLimitedRegistrationString(3) + ALL_FUTURE + GetLimitedLicenseUsageString(3) + RESTRICT;
                        break;
                    }
                case RegistrationTypes._3Year:
                    {
                        labelRegistrationInformation.Text = GetLimitedRegistrationString(3) + MINOR_UPDATES + GetLimitedLicenseUsageString(3) + RESTRICT;
                        break;
                    }
                case RegistrationTypes._2Year:
                    {
                        labelRegistrationInformation.Text = GetLimitedRegistrationString(2) + MINOR_UPDATES + GetLimitedLicenseUsageString(2) + RESTRICT;
                        break;
                    }
                case RegistrationTypes._1Year:
                    {
                        labelRegistrationInformation.Text = GetLimitedRegistrationString(1) + MINOR_UPDATES + GetLimitedLicenseUsageString(1) + RESTRICT;
                        break;
                    }
            } // switch

            // Reuses the DiscountRatio already in place, since the type alone changes neither the
            // volume tier nor the code discount.
            RefreshTotalPriceAndPayPalLink();
        }

        /// <summary>
        /// Handle the ComboBox Number Of Registrations Selected Index Changed event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void comboBoxNumberOfRegistrations_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The discount must be recomputed before the refresh, because the refresh multiplies
            // the unit price by DiscountRatio.
            UpdateDiscount();
            RefreshTotalPriceAndPayPalLink();
        }

        /// <summary>
        /// Handle the ComboBox Number Of Registrations TextChanged event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void comboBoxNumberOfRegistrations_TextChanged(object sender, EventArgs e)
        {
            // The quantity combo is editable with MaxLength 4, so typed values arrive here rather
            // than through SelectedIndexChanged. Each keystroke recomputes the discount and
            // reloads the page.
            UpdateDiscount();
            RefreshTotalPriceAndPayPalLink();
        }

        /// <summary>
        /// Handle the TextBox Discount Code TextChanged event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void textBoxDiscountCode_TextChanged(object sender, EventArgs e)
        {
            // The code box has MaxLength 4, so this flag trips once a full-length code has been
            // typed; until then, partial codes cause no recalculation and no network read.
            if (textBoxDiscountCode.Text.Length == 4)
            {
                DiscountCodeReachedFullLength = true;
            }

            // The flag is never cleared. After the first full-length code, every later edit,
            // including deletions and shorter text, recomputes the discount and refreshes the
            // page.
            if (DiscountCodeReachedFullLength)
            {
                UpdateDiscount();
                RefreshTotalPriceAndPayPalLink();
            }
        }

        /// <summary>
        /// Handle the TextBox Desired User Name TextChanged event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void textBoxDesiredUserName_TextChanged(object sender, EventArgs e)
        {
            // Only marks the address as edited; the reload is deferred to the leave and mouse
            // handlers below, so typing does not navigate the browser on each keystroke.
            NameChanged = true;
        }

        /// <summary>
        /// Handle the TextBox Desired User Name MouseLeave event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void textBoxDesiredUserName_MouseLeave(object sender, EventArgs e)
        {
            // Clears the flag after refreshing, so repeated mouse exits do not reload the page
            // unless the address changed again.
            if (NameChanged)
            {
                RefreshTotalPriceAndPayPalLink();
                NameChanged = false;
            }
        }

        /// <summary>
        /// Handle the TextBox Desired User Name Leave event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void textBoxDesiredUserName_Leave(object sender, EventArgs e)
        {
            // Covers keyboard navigation away from the address box, which raises no mouse event.
            if (NameChanged)
            {
                RefreshTotalPriceAndPayPalLink();
                NameChanged = false;
            }
        }

        /// <summary>
        /// Handle the Group Box Application Registration MouseMove event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.MouseEventArgs"/> instance containing the event data.</param>
        private void groupBoxApplicationRegistration_MouseMove(object sender, MouseEventArgs e)
        {
            // Catches a pending address change whenever the pointer moves over the registration
            // group; this is also what picks up the placeholder text set during construction.
            if (NameChanged)
            {
                RefreshTotalPriceAndPayPalLink();
                NameChanged = false;
            }
        }

        /// <summary>
        /// Handle the web browser DocumentCompleted event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.WebBrowserDocumentCompletedEventArgs"/> instance containing the event data.</param>
        private void webBrowser_DocumentCompleted(object sender, WebBrowserDocumentCompletedEventArgs e)
        {
            // Hides the loading overlay once the embedded page finishes; UpdateWebUrl shows it
            // again on each navigation.
            labelLoading.Visible = false;
        }

        /// <summary>
        /// Handle the Button Refresh Click event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            // Reloads the page from the current inputs and the last computed DiscountedUnitPrice,
            // without recomputing the discount or totals.
            UpdateWebUrl();
        }

        /// <summary>
        /// Handle the Button Close Click event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void buttonClose_Click(object sender, EventArgs e)
        {
            // buttonClose is also the form's CancelButton with DialogResult Cancel, so Escape
            // takes the same path.
            Close();
        }

        /// <summary>
        /// Handle teh form Activated event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void HowToRegisterForm_Activated(object sender, EventArgs e)
        {
            // Activated fires each time the window regains focus; the flag limits the focus move
            // to the first activation.
            if (!FormActivatedOnce)
            {
                textBoxDesiredUserName.Focus();

                FormActivatedOnce = true;
            }
        }

        /// <summary>
        /// Handle the <see cref="E:LinkClicked"/> event.
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.LinkLabelLinkClickedEventArgs"/> instance containing the event data.</param>
        private void linkLabelNumberOfComputersTip_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Passes the quantity combo, its group box, a title and guidance text that embeds the
            // application name to the base form's ShowToolTipFor.
            ShowToolTipFor(
                comboBoxNumberOfRegistrations,
                groupBoxApplicationRegistration,
                "<-- Number of computers",
                "o If you are a Home User (non-commercial), you can install on up to three (3) computers with one registration so in most circumstances you can leave this set to one (1)." + Environment.NewLine + Environment.NewLine + "o If you are a commercial or business user, you must purchase a registration for every computer that " + ApplicationDescription.ApplicationName + " will be installed on. Please specify the maximum number of computers here (discounts apply for multiple registrations).",
                16,
                175);
        }

        #endregion // Event Handlers

        #region Private Methods

        /// <summary>
        /// Gets the limited registration string.
        /// </summary>
        /// <param name="years">The years.</param>
        /// <returns></returns>
        private string GetLimitedRegistrationString(int years)
        {
            // Builds the opening sentence for a limited registration; for example, 2 gives "This
            // registration is for 2 years ...". The number is formatted invariantly so its digits
            // do not depend on the user's culture.
            return "This registration is for " + years.ToString(CultureInfo.InvariantCulture) + " years (from date of fulfillment, plus a short grace period) and includes ";
        }

        /// <summary>
        /// Gets the limited license usage string.
        /// </summary>
        /// <param name="years">The years.</param>
        /// <returns></returns>
        private string GetLimitedLicenseUsageString(int years)
        {
            // Only a count of 1 gets the singular sentence; any other value is spliced into the
            // plural one, so 3 gives "After 3 years the registration will expire ...".
            if (years == 1)
            {
                return "After 1 year the registration will expire and will not able to be used unless a new registration is purchased. ";
            }
            else
            {
                return "After " + years.ToString(CultureInfo.InvariantCulture) + " years the registration will expire and will not able to be used unless a new registration is purchased. ";
            }
        }

        /// <summary>
        /// Initializes the text.
        /// </summary>
        private void InitializeText()
        {
            // The title and several texts embed the application name, so ApplicationDescription
            // must already be set when this runs.
            Text = ApplicationDescription.ApplicationName + " On-line Registration Code Purchase";
            toolTip.SetToolTip(pictureBoxPayPal, "Secure on-line payments using PayPal.");

            groupBoxAboutPayPal.Text = "About the Secure On-line Purchase Process:";
            groupBoxApplicationRegistration.Text = "Steps to Purchase a " + ApplicationDescription.ApplicationName + " Registration Code:";

            labelPayByPayPal.Text = "If you have a credit card, bank account or PayPal account you can purchase a " + ApplicationDescription.ApplicationName + " registration code on-line without sharing any financial information with WELBELIX. Your registration code will be e-mailed back to you, typically within 24 hours." + Environment.NewLine + Environment.NewLine + "Click on the PayPal logo for more information about PayPal.";
            linkLabelQuestions.Text = "Got questions? Click here to e-mail us.";

            labelIsEasyAs123.Text = "It's easy as 1, 2, 3 to purchase a registration code!";

            labelDesiredUserName.Text = "1. Enter your e-mail address:";
            // Assigning this placeholder raises TextChanged, which sets NameChanged before the
            // form is shown.
            textBoxDesiredUserName.Text = "<Enter e-mail address here>";
            labelDesiredUserNameTip.Text = "[Between 5 and 100 characters]";
            labelChooseRegistrationType.Text = "2. Choose your registration type:";
            labelLicenseQuantity.Text = "3. Choose the number of computers:";
            labelDiscountCode.Text = "Optional: Enter discount code:";

            labelTotalPrice.Text = "Total (USD):";
            labelRefreshTip.Text = "[If you can't see the PayPal check out button, try clicking Refresh]";
            linkLabelNumberOfComputersTip.Text = "[What should I enter here?]";

            labelProcessingNews.Text = "Note: Any expected delays in processing (such as office closure on holidays) will be shown here:";
            // The delay notice comes straight from the application description, so the label shows
            // whatever text that object reports.
            labelPrcoessingDelays.Text = ApplicationDescription.ProcessingDelaysInfo;
        }

        /// <summary>
        /// Initializes the controls.
        /// </summary>
        private void InitializeControls()
        {
            // Items are added in enum order so that SelectedIndex casts to the matching
            // RegistrationTypes value. The captions use the same constants as UpdateUnitPrice,
            // formatted with CURRENCY_FORMAT and the current culture; for example, 24.90 shows as
            // 24.90 with a period separator.
            comboBoxRegistrationType.Items.Add("Permanent Registration + New Versions ($" + RegistrationPrices.PermanentPlus.ToString(CURRENCY_FORMAT) + " USD)");
            comboBoxRegistrationType.Items.Add("Permanent Registration ($" + RegistrationPrices.Permanent.ToString(CURRENCY_FORMAT) + " USD)");
            comboBoxRegistrationType.Items.Add("3 Year Registration + New Versions ($" + RegistrationPrices._3YearPlus.ToString(CURRENCY_FORMAT) + " USD)");
            comboBoxRegistrationType.Items.Add("3 Year Registration ($" + RegistrationPrices._3Year.ToString(CURRENCY_FORMAT) + " USD)");
            comboBoxRegistrationType.Items.Add("2 Year Registration ($" + RegistrationPrices._2Year.ToString(CURRENCY_FORMAT) + " USD)");
            comboBoxRegistrationType.Items.Add("1 Year Registration ($" + RegistrationPrices._1Year.ToString(CURRENCY_FORMAT) + " USD)");

            // Setting SelectedIndex raises the type handler, which writes the description and runs
            // a price refresh.
            comboBoxRegistrationType.SelectedIndex = (int)RegistrationTypes.PermanentPlus;
            // Index 0 is the item "1", so the form opens priced for one computer. This raises the
            // quantity handlers, which compute the discount, read the code list and load the page.
            comboBoxNumberOfRegistrations.SelectedIndex = 0;
            
            // The loading label is laid exactly over the browser panel, so it hides the page until
            // DocumentCompleted fires.
            labelLoading.Location = panelBrowserContainer.Location;
            labelLoading.Size = panelBrowserContainer.Size;
            labelLoading.Visible = true;
        }

        /// <summary>
        /// Updates the discount.
        /// </summary>
        private void UpdateDiscount()
        {
            // Text that does not parse yields 1, which falls in the no-discount tier; a parsed
            // zero or negative number lands there as well.
            int quantity = GetQuantitySafe();
            
            // Set discount based on volume
            if (quantity < 3)
            {
                // Below three computers there is no volume discount and the details box is hidden,
                // unless a matching code below shows it again.
                DiscountRatio = 1.00;
                textBoxDiscountDetails.Visible = false;
            }
            else
            {
                textBoxDiscountDetails.Visible = true;

                // Tiers are half-open ranges: 3–4 gives 0.95, 5–9 gives 0.90, 10–19 gives 0.85,
                // 20–34 gives 0.80, 35–49 gives 0.75, 50–99 gives 0.70, 100–199 gives 0.60, and
                // 200 or more gives 0.50. For example, 12 computers gives 0.85.
                if (quantity >= 3 && quantity < 5)
                {
                    DiscountRatio = 0.95;
                }
                else if (quantity >= 5 && quantity < 10)
                {
                    DiscountRatio = 0.90;
                }
                else if (quantity >= 10 && quantity < 20)
                {
                    DiscountRatio = 0.85;
                }
                else if (quantity >= 20 && quantity < 35)
                {
                    DiscountRatio = 0.80;
                }
                else if (quantity >= 35 && quantity < 50)
                {
                    DiscountRatio = 0.75;
                }
                else if (quantity >= 50 && quantity < 100)
                {
                    DiscountRatio = 0.70;
                }
                else if (quantity >= 100 && quantity < 200)
                {
                    DiscountRatio = 0.60;
                }
                else
                {
                    DiscountRatio = 0.50;
                }
            }

            // Additional discount based on discount code (if found in list)
            List<string> identifiers = StringLibrary.GetTokens(this.DiscountCodes, ';');
            // Every branch above assigns DiscountRatio afresh, so the code multiplier is applied
            // once per call and does not compound across repeated calls. The comparison is on the
            // whole list entry, ignoring case.
            foreach (string ident in identifiers)
            {
                // Match the discount code
                if (ident.Equals(textBoxDiscountCode.Text, StringComparison.InvariantCultureIgnoreCase))
                {
                    // Next get the correct discount percentage
                    string disCode = ident.Substring(0, 1);
                    // Only the first letter of the matched list entry decides the multiplier. For
                    // 12 computers and an entry starting with "C", 0.85 × 0.85 gives 0.7225.
                    // Letters outside A–J fall to the default of 0.90.
                    switch (disCode)
                    {
                        case "A": // 5%
                            DiscountRatio *= 0.95;
                            break;
                        case "B": // 10%
                            DiscountRatio *= 0.90;
                            break;
                        case "C": // 15%
                            DiscountRatio *= 0.85;
                            break;
                        case "D": // 20%
                            DiscountRatio *= 0.80;
                            break;
                        case "E": // 25%
                            DiscountRatio *= 0.75;
                            break;
                        case "F": // 30%
                            DiscountRatio *= 0.70;
                            break;
                        case "G": // 35%
                            DiscountRatio *= 0.65;
                            break;
                        case "H": // 40%
                            DiscountRatio *= 0.60;
                            break;
                        case "I": // 45%
                            DiscountRatio *= 0.55;
                            break;
                        case "J": // 50%
                            DiscountRatio *= 0.50;
                            break;
                        default: // 10%
                            DiscountRatio *= 0.90;
                            break;
                    }

                    // A matched code shows the details box even below three computers, and the
                    // break stops at the first matching entry.
                    textBoxDiscountDetails.Visible = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Refresh the Total Price and PayPal Link
        /// </summary>
        private void RefreshTotalPriceAndPayPalLink()
        {
            // Must run first so that DiscountedUnitPrice reflects the current type and the
            // DiscountRatio just computed.
            UpdateUnitPrice();

            // Is a valid quantity chosen?
            if (StringLibrary.IsWholeNumber(comboBoxNumberOfRegistrations.Text))
            {
                double quantity = double.Parse(comboBoxNumberOfRegistrations.Text);
                // Zero or negative counts show the invalid state instead of a price. This also
                // keeps fullPrice non-zero for the division below, since every unit price is
                // positive.
                if (quantity > 0)
                {
                    // Worked example: PermanentPlus at ratio 0.7225 gives a rounded unit price of
                    // 17.99, so 12 computers total 215.88 against a full 298.80. The savings are
                    // 82.92, and 82.92 / 298.80 ≈ 0.2775, which prints as "28%".
                    double totalPrice = DiscountedUnitPrice * quantity;
                    textBoxTotalPrice.Text = totalPrice.ToString(CURRENCY_FORMAT);

                    double fullPrice = UnitPrice * quantity;
                    double savings = fullPrice - totalPrice;
                    // The unit price is rounded to cents first, so the shown percentage can differ
                    // slightly from one minus DiscountRatio.
                    double discount = savings / fullPrice;
                    textBoxDiscountDetails.Text = "Includes discount of " + discount.ToString("0%") + " (Saving of " + savings.ToString(CURRENCY_FORMAT) + ")";

                    // Update the forms website URL
                    UpdateWebUrl();
                }
                else
                {
                    // Shows "N/A" and puts an error message on the overlay. The page is not
                    // reloaded, so it keeps the previous order hidden beneath the overlay.
                    SetInvalidQuantity();
                }
            }
            else
            {
                // Non-numeric text takes the same invalid path as a non-positive count.
                SetInvalidQuantity();
            }
        }

        /// <summary>
        /// Sets the invalid quantity on the page.
        /// </summary>
        private void SetInvalidQuantity()
        {
            // The overlay exactly covers the browser panel, so the error text replaces the visible
            // page.
            textBoxTotalPrice.Text = "N/A";

            labelLoading.Text = "Invalid number of users";
            labelLoading.Visible = true;
        }

        /// <summary>
        /// Update the forms website URL.
        /// </summary>
        private void UpdateWebUrl()
        {
            // Shown over the browser until webBrowser_DocumentCompleted hides it.
            labelLoading.Text = "Loading; just a moment...";
            labelLoading.Visible = true;

            // The query carries the address as os0, the type token from GetWebFormRegistrationType
            // as os1 and the code text as os2. It also carries amount, the discounted per-unit
            // price rather than the total (e.g. 17.99), and quantity from GetQuantitySafe; both
            // numbers are formatted invariantly.
            Uri uri = new Uri(ApplicationDescription.ProductWebSite + "register_in_situ.html?os0=" + textBoxDesiredUserName.Text + "&os1=" + GetWebFormRegistrationType() + "&os2=" + textBoxDiscountCode.Text + "&amount=" + DiscountedUnitPrice.ToString(CURRENCY_FORMAT, CultureInfo.InvariantCulture) + "&quantity=" + GetQuantitySafe().ToString("0", CultureInfo.InvariantCulture));
            // Assigning Url starts the navigation, and DocumentCompleted fires when loading
            // finishes.
            webBrowser.Url = uri;
        }

        /// <summary>
        /// Gets the quantity in a safe way.
        /// </summary>
        /// <returns></returns>
        private int GetQuantitySafe()
        {
            int quantity = 0;
            // Returns the parsed value even when it is zero or negative; only text that is not an
            // integer, such as "" or "abc", falls back to 1.
            if(Int32.TryParse(comboBoxNumberOfRegistrations.Text, out quantity))
            {
                return quantity;
            }

            // Default fallback
            return 1;
        }

        /// <summary>
        /// Updates the unit price.
        /// </summary>
        private void UpdateUnitPrice()
        {
            // Get the properly Unit Price
            switch ((RegistrationTypes)comboBoxRegistrationType.SelectedIndex)
            {
                // An index of -1 matches no case and keeps the previous UnitPrice.
                case RegistrationTypes.PermanentPlus:
                    UnitPrice = RegistrationPrices.PermanentPlus;
                    break;
                case RegistrationTypes.Permanent:
                    UnitPrice = RegistrationPrices.Permanent;
                    break;
                case RegistrationTypes._3YearPlus:
                    UnitPrice = RegistrationPrices._3YearPlus;
                    break;
                case RegistrationTypes._3Year:
                    UnitPrice = RegistrationPrices._3Year;
                    break;
                case RegistrationTypes._2Year:
                    UnitPrice = RegistrationPrices._2Year;
                    break;
                case RegistrationTypes._1Year:
                    UnitPrice = RegistrationPrices._1Year;
                    break;
            } // switch

            // Both the displayed total and the web query use this value rounded to cents; for
            // example, 24.90 × 0.7225 = 17.99025 becomes 17.99. Math.Round without a mode rounds
            // exact halves to the even digit.
            DiscountedUnitPrice = Math.Round(UnitPrice * DiscountRatio, 2);
        }

        /// <summary>
        /// Gets the web form registration type.
        /// </summary>
        /// <returns></returns>
        private string GetWebFormRegistrationType()
        {
            switch ((RegistrationTypes)comboBoxRegistrationType.SelectedIndex)
            {
                // Each token is the enum name without a leading underscore, and UpdateWebUrl sends
                // it as os1.
                case RegistrationTypes.PermanentPlus:
                    return "PermanentPlus";
                case RegistrationTypes.Permanent:
                    return "Permanent";
                case RegistrationTypes._3YearPlus:
                    return "3YearPlus";
                case RegistrationTypes._3Year:
                    return "3Year";
                case RegistrationTypes._2Year:
                    return "2Year";
                case RegistrationTypes._1Year:
                    return "1Year";
                // Reached for index -1 or any index beyond the six types.
                default:
                    return "Unknown";
            } // switch
        }

        /// <summary>
        /// Shows a messag that the default web browser could not be launched.
        /// </summary>
        private void FailedWebBrowserMessage()
        {
            // Passing this form as owner keeps the warning in front of it.
            MessageBox.Show(this, "Failed to launch default web browser. Please try again.", ApplicationDescription.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Emails the support address.
        /// </summary>
        private void EmailSupport()
        {
            try
            {
                // Starts the default mail handler with a mailto URI whose subject names the
                // application and its build.
                System.Diagnostics.Process.Start("mailto:" + ApplicationDescription.SupportEmailAddress + "?subject=" + ApplicationDescription.ApplicationName + " Registration Question [Build " + ApplicationDescription.ApplicationBuild + "]");
            }
            catch (System.Exception Ex)
            {
                // Any failure to start the mail client is logged and reported to the user instead
                // of escaping the link-click handler.
                Log.Current.LogFile.WriteHandledException("HowToRegisterForm", "EmailSupport", Ex, "Failed to open default e-mail client.");
                MessageBox.Show("Failed to launch default e-mail client. Please try again.", ApplicationDescription.ApplicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        #endregion // Private Methods

        #region Private Properties

        /// <summary>
        /// Gets or sets the description of the application.
        /// </summary>
        /// <value>The description of the application.</value>
        private IApplicationDescription ApplicationDescription
        {
            get
            {
                return this.m_applicationDescription;
            }
            set
            {
                this.m_applicationDescription = value;
            }
        }

        /// <summary>
        /// Gets or sets the unit price for the selected registration type.
        /// </summary>
        /// <value>The unit price.</value>
        private double UnitPrice
        {
            get
            {
                // Set only by UpdateUnitPrice from the selected registration type.
                return this.m_unitPrice;
            }
            set
            {
                this.m_unitPrice = value;
            }
        }

        /// <summary>
        /// Gets or sets the discounted unit price for the unit price based on quantity.
        /// </summary>
        /// <value>The discounted unit price.</value>
        private double DiscountedUnitPrice
        {
            get
            {
                // Holds the unit price after DiscountRatio and rounding; totals and the amount
                // parameter both read it.
                return this.m_discountedUnitPrice;
            }
            set
            {
                this.m_discountedUnitPrice = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the name has been changed at least once.
        /// </summary>
        /// <value><c>true</c> if [name changed]; otherwise, <c>false</c>.</value>
        private bool NameChanged
        {
            get
            {
                // True between an address edit and the next refresh triggered by the leave or
                // mouse handlers.
                return this.m_nameChanged;
            }
            set
            {
                this.m_nameChanged = value;
            }
        }

        /// <summary>
        /// Gets or sets the discount ratio. This is 1, 0.95, 0.9, etc. corresponding to 0% (1 whole), 5%, 10% discounts.
        /// </summary>
        /// <value>The discound ratio.</value>
        private double DiscountRatio
        {
            get
            {
                // Only UpdateDiscount changes this value, and UpdateUnitPrice reads it.
                return this.m_discountRatio;
            }
            set
            {
                this.m_discountRatio = value;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [form activated once].
        /// </summary>
        /// <value><c>true</c> if [form activated once]; otherwise, <c>false</c>.</value>
        private bool FormActivatedOnce
        {
            get
            {
                // Cleared by the constructor and set only by the first Activated event.
                return this.m_formActivatedOnce;
            }
            set
            {
                this.m_formActivatedOnce = value;
            }
        }

        /// <summary>
        /// Gets the discount codes.
        /// </summary>
        /// <value>The discount codes.</value>
        private string DiscountCodes
        {
            get
            {
                // Fetched from the product web site on first use and cached. While the stored text
                // is still empty, each read tries the fetch again.
                if (m_discountCodes == string.Empty)
                {
                    // A network read made from UI event handlers, reached through UpdateDiscount
                    // on quantity or code changes until a non-empty list is cached.
                    m_discountCodes = InternetLibrary.ReadTextFromFileFromWeb(ApplicationDescription.ProductWebSite, "mm_codes.txt");
                }
                return m_discountCodes;
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [discount code reached full length].
        /// </summary>
        /// <value>
        /// 	<c>true</c> if [discount code reached full length]; otherwise, <c>false</c>.
        /// </value>
        private bool DiscountCodeReachedFullLength
        {
            get
            {
                // Set by textBoxDiscountCode_TextChanged once the code reaches four characters,
                // and never reset.
                return this.m_discountCodeReachedFullLength;
            }
            set
            {
                this.m_discountCodeReachedFullLength = value;
            }
        }
        #endregion // Private Properties

        #region Private Members

        /// <summary>
        /// The application description.
        /// </summary>
        private IApplicationDescription m_applicationDescription;

        /// <summary>
        /// The unit price.
        /// </summary>
        private double m_unitPrice = 24.95;

        /// <summary>
        /// The discounted unit price.
        /// </summary>
        private double m_discountedUnitPrice = 24.95;

        /// <summary>
        /// Has the name been changed yet?
        /// </summary>
        private bool m_nameChanged = false;

        /// <summary>
        /// Has the form been activated once?
        /// </summary>
        private bool m_formActivatedOnce = false;

        /// <summary>
        /// The discount ratio. This is 1, 0.95, 0.9, etc. corresponding to 0% (1 whole), 5%, 10% discounts.
        /// </summary>
        private double m_discountRatio = 1.00;

        /// <summary>
        /// The discount codes.
        /// </summary>
        private string m_discountCodes = string.Empty;

        /// <summary>
        /// Has the discount code reached full length?
        /// </summary>
        private bool m_discountCodeReachedFullLength = false;
        #endregion // Private Members
    } // HowToRegisterForm
} // WELBELIX.CommonLibrary.Windows.Forms.Forms
