/*
 * Shows a PrintDocument in a print preview form with a toolbar of print, page setup, previous,
 * next and close buttons, a zoom combo box and a "Page X of Y" label. The constructor loads
 * toolbar icons sized from the user interface options and then builds the toolbar on top of them.
 * The Load handler attaches Document to the preview control and only then wires the control and
 * combo events. Zoom text flows from typing or shortcuts into ApplyZoom, and SettingTextManually
 * lets code change the combo text without the TextChanged check reacting. Document must be
 * assigned before the form loads and must implement IPrintDocument, because the page count and
 * preview flag are read through that cast.
 */
using System;
using System.Drawing;
using System.Drawing.Printing;
using System.Globalization;
using System.Windows.Forms;

using WELBELIX.CommonLibrary.Enumerations;
using WELBELIX.CommonLibrary.Icons;
using WELBELIX.CommonLibrary.Interfaces;
using WELBELIX.CommonLibrary.Support.Log;
using WELBELIX.CommonLibrary.Windows.Forms.Libraries;
using WELBELIX.CommonLibrary;

using WELBELIX.MenuFacade;

using HomeAssistantLibrary;

namespace HomeAssistantControls
{
    public partial class PrintPreviewForm : RestorableForm
    {
        /// <summary>
        /// The order here matters: the options field must be set before LoadImages and
        /// InitializeToolBar read UserInterfaceOptions, and the image list must be filled before
        /// the toolbar is given it.
        /// </summary>
        public PrintPreviewForm(HomeAssistantApplication homeAssistantApplication, IUserInterfaceOptions userInterfaceOptions, string topicHtmlFileName) :
            base(homeAssistantApplication, topicHtmlFileName)
        {
            InitializeComponent();
            m_userInterfaceOptions = userInterfaceOptions;
            LoadFormState();
            LoadImages();
            InitializeToolBar();
            InitializeText();
            if (EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
                Icon = IconFactory.Instance.PrintIcon;
            else
                Icon = IconFactory.Instance.PrintIcon_256;
        }

        #region  Private Event Procedures

        /// <summary>
        /// Document is attached here rather than in the constructor, so the caller can set the
        /// Document property after construction but before showing the form.
        /// </summary>
        private void PrintPreviewForm_Load(object sender, EventArgs e)
        {
            printPreviewControl.Document = Document;
            // Events are wired only after the control has a document, since InitializeEvents
            // subscribes to printPreviewControl.Document.PrintPage; this also means SelectedIndex
            // = 0 during toolbar setup did not trigger ApplyZoom.
            InitializeEvents();
            UpdatePageLabel();
        }

        /// <summary>
        /// Fires as the preview renders each page, so the label's page count is refreshed while
        /// pages are produced.
        /// </summary>
        private void Document_PrintPage(object sender, PrintPageEventArgs e)
        {
            UpdatePageLabel();
        }

        private void printPreviewControl_StartPageChanged(object sender, EventArgs e)
        {
            UpdatePageLabel();
        }

        private void toolBarActions_ButtonClick(object sender, EventArgs e)
        {
            // The tag is the action string given to AddNewToolBarItem in CreateToolBarButtons; a
            // tag that matches no case is ignored.
            string action = ((IToolBarItem)sender).Tag.ToString();
            switch (action)
            {
                case "print":
                    {
                        ExecutePrintCommand();
                        break;
                    }
                case "page":
                    {
                        ExecutePageSettingsCommand();
                        break;
                    }
                case "previous":
                    {
                        ExecutePreviousCommand();
                        break;
                    }
                case "next":
                    {
                        ExecuteNextCommand();
                        break;
                    }
                case "close":
                    {
                        ExecuteCloseCommand();
                        break;
                    }
            }
        }

        private void ZoomComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            ApplyZoom();
        }

        /// <summary>
        /// Leaving the combo commits typed text: a bare number gets a "%" appended, so "80" becomes
        /// "80%", which ApplyZoom turns into a zoom of 0.8.
        /// </summary>
        private void ZoomComboBox_Leave(object sender, EventArgs e)
        {
            if (ZoomComboBox.Text.IsWholeNumber())
                ZoomComboBox.Text += "%";
            ApplyZoom();
        }

        /// <summary>
        /// Rejects free text as it is typed: blank text and list entries are accepted, and text
        /// that is not a whole number once "%" is removed is replaced by "Auto", so typing "abc"
        /// resets the combo to "Auto".
        /// </summary>
        private void ZoomComboBox_TextChanged(object sender, EventArgs e)
        {
            // Skipped while SetZoomComboText is changing the text, which also stops its own
            // SetZoomComboText("Auto") from re-entering this check.
            if (!SettingTextManually)
            {
                string currentText = ZoomComboBox.Text;
                if (currentText.IsBlank())
                    return;
                if (ZoomComboBox.Items.Contains(currentText))
                    return;
                if (!currentText.Replace("%", string.Empty).IsWholeNumber())
                    SetZoomComboText("Auto");
            }
        }

        private void ZoomComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            // Return moves focus to the preview control and back, which raises the combo's Leave
            // event and so commits the typed zoom through ZoomComboBox_Leave; suppressing the key
            // press keeps Return from reaching the combo itself.
            if (e.KeyCode == Keys.Return)
            {
                printPreviewControl.Focus();
                e.SuppressKeyPress = true;
                ZoomComboBox.Focus();
            }

            // With Control alone held, the key press is suppressed so the shortcut letters handled
            // in KeyUp are not typed into the zoom text.
            if (e.Modifiers == Keys.Control)
            {
                e.SuppressKeyPress = true;
            }
        }

        private void ZoomComboBox_KeyUp(object sender, KeyEventArgs e)
        {
            // The shortcuts act only when Control is the sole modifier, so Ctrl+Shift+P, for
            // example, does nothing here.
            if (e.Modifiers == Keys.Control)
            {
                switch (e.KeyCode)
                {
                    case Keys.Q:
                        {
                            break;
                        }
                    case Keys.A:
                        {
                            ZoomComboBox.SelectAll();
                            e.SuppressKeyPress = true;
                            break;
                        }
                    case Keys.P:
                        {
                            ExecutePrintCommand();
                            break;
                        }
                    case Keys.S:
                        {
                            ExecutePageSettingsCommand();
                            break;
                        }
                    case Keys.R:
                        {
                            ExecutePreviousCommand();
                            break;
                        }
                    case Keys.N:
                        {
                            ExecuteNextCommand();
                            break;
                        }
                    // These presets are list items, so setting Text passes the TextChanged check
                    // unchanged and ApplyZoom selects the matching case.
                    case Keys.U:
                        {
                            ZoomComboBox.Text = "Auto";
                            ApplyZoom();
                            break;
                        }
                    case Keys.O:
                        {
                            ZoomComboBox.Text = "One Page";
                            ApplyZoom();
                            break;
                        }
                    case Keys.T:
                        {
                            ZoomComboBox.Text = "Two Pages";
                            ApplyZoom();
                            break;
                        }
                    case Keys.E:
                        {
                            ZoomComboBox.Text = "Three Pages";
                            ApplyZoom();
                            break;
                        }
                }
            }
        }

        #endregion


        #region  Private Procedures

        /// <summary>
        /// Every subscription here has a matching removal in DisposeEvents; any handler added in
        /// one method must be added to the other.
        /// </summary>
        private void InitializeEvents()
        {
            printPreviewControl.Document.PrintPage += new PrintPageEventHandler(Document_PrintPage);
            printPreviewControl.StartPageChanged += new EventHandler(printPreviewControl_StartPageChanged);
            ZoomComboBox.SelectedIndexChanged += new EventHandler(ZoomComboBox_SelectedIndexChanged);
            ZoomComboBox.TextChanged += new EventHandler(ZoomComboBox_TextChanged);
            ZoomComboBox.KeyDown += new KeyEventHandler(ZoomComboBox_KeyDown);
            ZoomComboBox.KeyUp += new KeyEventHandler(ZoomComboBox_KeyUp);
            ZoomComboBox.Leave += new EventHandler(ZoomComboBox_Leave);
        }

        /// <summary>
        /// Called from Dispose, which detaches the handlers from the document and the lazily
        /// created combo before the base form is disposed.
        /// </summary>
        private void DisposeEvents()
        {
            printPreviewControl.Document.PrintPage -= Document_PrintPage;
            printPreviewControl.StartPageChanged -= printPreviewControl_StartPageChanged;
            ZoomComboBox.SelectedIndexChanged -= ZoomComboBox_SelectedIndexChanged;
            ZoomComboBox.TextChanged -= ZoomComboBox_TextChanged;
            ZoomComboBox.KeyDown -= ZoomComboBox_KeyDown;
            ZoomComboBox.KeyUp -= ZoomComboBox_KeyUp;
            ZoomComboBox.Leave -= ZoomComboBox_Leave;
        }

        /// <summary>
        /// StartPage is zero-based, so with StartPage 0 and a PageCount of 3 the label reads "Page
        /// 1 of 3"; numbers use the invariant culture so the text does not vary with regional
        /// settings.
        /// </summary>
        private void UpdatePageLabel()
        {
            int pageCount = ((IPrintDocument)Document).PageCount;
            PageLabel.Text = "Page " + (printPreviewControl.StartPage + 1).ToString(CultureInfo.InvariantCulture) + " of " + pageCount.ToString(CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// The flag is raised only around this one assignment, so the TextChanged check skips
        /// exactly the change made here.
        /// </summary>
        private void SetZoomComboText(string text)
        {
            SettingTextManually = true;
            ZoomComboBox.Text = text;
            SettingTextManually = false;
        }

        /// <summary>
        /// Preset names switch the control to automatic zoom with a given number of columns; "Auto"
        /// keeps whatever column count was set last.
        /// </summary>
        private void ApplyZoom()
        {
            switch (ZoomComboBox.Text)
            {
                case "Auto":
                    {
                        printPreviewControl.AutoZoom = true;
                        break;
                    }
                case "One Page":
                    {
                        printPreviewControl.AutoZoom = true;
                        printPreviewControl.Columns = 1;
                        break;
                    }
                case "Two Pages":
                    {
                        printPreviewControl.AutoZoom = true;
                        printPreviewControl.Columns = 2;
                        break;
                    }
                case "Three Pages":
                    {
                        printPreviewControl.AutoZoom = true;
                        printPreviewControl.Columns = 3;
                        break;
                    }
                // Any other text is read as a percentage: "150%" becomes 1.5, while text that is
                // not a whole number after removing "%" leaves the zoom unchanged.
                default:
                    {
                        string trimmedText = ZoomComboBox.Text;
                        trimmedText = trimmedText.Replace("%", string.Empty);
                        if (trimmedText.IsWholeNumber())
                        {
                            double zoom = Convert.ToDouble(trimmedText) / 100;

                            // The zoom is clamped to 0.1 through 10: "5%" gives 0.05, which is
                            // raised to 0.1 with the combo showing "10.0%", and "2000" gives 20,
                            // lowered to 10 with "1000.0%".
                            if (zoom < 0.1)
                            {
                                zoom = 0.1;
                                SetZoomComboText("10.0%");
                            }
                            else if (zoom > 10)
                            {
                                zoom = 10.0;
                                SetZoomComboText("1000.0%");
                            }

                            // AutoZoom is turned off before Zoom is set, so the explicit
                            // percentage takes effect.
                            printPreviewControl.AutoZoom = false;
                            printPreviewControl.Zoom = zoom;
                        }
                        break;
                    }
            }

            // The page label is refreshed after any zoom change, including presets and text left
            // unchanged.
            UpdatePageLabel();
        }

        #endregion

        #region  Private Procedures - InitializeForm

        /// <summary>
        /// The image size follows the toolbar button size, and the matching loader adds icons of
        /// that size; a size value outside the three cases loads no images.
        /// </summary>
        private void LoadImages()
        {
            imageListIcons.ColorDepth = ColorDepth.Depth32Bit;
            switch (UserInterfaceOptions.ToolbarButtonSize)
            {
                case ToolbarButtonSize.Large:
                    {
                        imageListIcons.ImageSize = new Size(32, 32);
                        LoadLargeImages();
                        break;
                    }
                case ToolbarButtonSize.Medium:
                    {
                        imageListIcons.ImageSize = new Size(24, 24);
                        LoadMediumImages();
                        break;
                    }
                case ToolbarButtonSize.Small:
                    {
                        imageListIcons.ImageSize = new Size(16, 16);
                        LoadSmallImages();
                        break;
                    }
            }
        }

        /// <summary>
        /// Images are added in a fixed order, giving indices 0 Next, 1 Previous, 2 Print, 3 Close
        /// and 4 Options; CreateToolBarButtons refers to these indices, so the order here and there
        /// must change together.
        /// </summary>
        private void LoadLargeImages()
        {
            // The environment check picks between two icon sets, the same check the constructor
            // uses for the form icon.
            if (EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
            {
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.NextIcon.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PreviousIcon.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PrintIcon.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.CloseIcon.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.OptionsIcon.Handle));
            }
            else
            {
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.NextIcon_256.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PreviousIcon_256.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PrintIcon_256.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.CloseIcon_256.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.OptionsIcon_256.Handle));
            }
        }

        /// <summary>
        /// Same index order as LoadLargeImages, using the 24 pixel icons.
        /// </summary>
        private void LoadMediumImages()
        {
            if (EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
            {
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.NextIcon_24.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PreviousIcon_24.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PrintIcon_24.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.CloseIcon_24.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.OptionsIcon_24.Handle));
            }
            else
            {
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.NextIcon_24_256.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PreviousIcon_24_256.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PrintIcon_24_256.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.CloseIcon_24_256.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.OptionsIcon_24_256.Handle));
            }
        }

        /// <summary>
        /// Same index order as LoadLargeImages, using the 16 pixel icons.
        /// </summary>
        private void LoadSmallImages()
        {
            if (EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
            {
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.NextIcon_16.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PreviousIcon_16.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PrintIcon_16.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.CloseIcon_16.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.OptionsIcon_16.Handle));
            }
            else
            {
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.NextIcon_16_256.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PreviousIcon_16_256.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.PrintIcon_16_256.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.CloseIcon_16_256.Handle));
                imageListIcons.Images.Add(Icon.FromHandle(IconFactory.Instance.OptionsIcon_16_256.Handle));
            }
        }

        #endregion

        #region  Private Procedures - InitializeToolBar

        /// <summary>
        /// The appearance option chooses the toolbar implementation: Classic uses
        /// WindowsFormsToolBar, and the Office appearances use SandBarToolBar with the appearance
        /// and a color scheme as custom properties.
        /// </summary>
        private void InitializeToolBar()
        {
            switch (UserInterfaceOptions.ApplicationAppearance)
            {
                case ApplicationAppearance.Classic:
                    {
                        toolBarPrintPreview = new WindowsFormsToolBar();
                        break;
                    }
                case ApplicationAppearance.AlwaysOffice2003:
                    {
                        toolBarPrintPreview = new SandBarToolBar();
                        toolBarPrintPreview.SetCustomProperties(new object[] { UserInterfaceOptions.ApplicationAppearance, UserInterfaceOptions.ColorScheme2003 });
                        break;
                    }
                case ApplicationAppearance.Office2007:
                    {
                        toolBarPrintPreview = new SandBarToolBar();
                        toolBarPrintPreview.SetCustomProperties(new object[] { UserInterfaceOptions.ApplicationAppearance, UserInterfaceOptions.ColorScheme2003 });
                        Color colorOffice2007 = (Color)((object[])toolBarPrintPreview.GetCustomProperties())[0];
                        break;
                    }

                // The Office2010 appearance passes ColorScheme2007, whereas the Office2003 and
                // Office2007 cases pass ColorScheme2003.
                case ApplicationAppearance.Office2010:
                    {
                        toolBarPrintPreview = new SandBarToolBar();
                        toolBarPrintPreview.SetCustomProperties(new object[] { UserInterfaceOptions.ApplicationAppearance, UserInterfaceOptions.ColorScheme2007 });
                        Color colorOffice2010 = (Color)((object[])toolBarPrintPreview.GetCustomProperties())[0];
                        break;
                    }
            }

            // Each button size pairs a toolbar height with a slightly smaller panel height (44/42,
            // 36/34, 28/26); the panel is docked to the top, so its width follows the form and
            // only the height set here sticks.
            switch (UserInterfaceOptions.ToolbarButtonSize)
            {
                case ToolbarButtonSize.Large:
                    {
                        toolBarPrintPreview.InitializeToolBar(panelToolbar, imageListIcons, new Point(0, 0), new Size(640, 44), new Size(32, 32));
                        panelToolbar.Size = new Size(440, 42);
                        break;
                    }
                case ToolbarButtonSize.Medium:
                    {
                        toolBarPrintPreview.InitializeToolBar(panelToolbar, imageListIcons, new Point(0, 0), new Size(640, 36), new Size(24, 24));
                        panelToolbar.Size = new Size(440, 34);
                        break;
                    }
                case ToolbarButtonSize.Small:
                    {
                        toolBarPrintPreview.InitializeToolBar(panelToolbar, imageListIcons, new Point(0, 0), new Size(640, 28), new Size(16, 16));
                        panelToolbar.Size = new Size(440, 26);
                        break;
                    }
            }

            CreateToolBarButtons();
        }

        /// <summary>
        /// The first argument is the image index from the LoadImages order, so Page Setup shows the
        /// Options icon (4); the third argument is the tag that toolBarActions_ButtonClick switches
        /// on.
        /// </summary>
        private void CreateToolBarButtons()
        {
            EventHandler clickRoutine = toolBarActions_ButtonClick;

            toolBarPrintPreview.AddNewToolBarItem(2, "Print (CTRL+P)", "print", clickRoutine);
            toolBarPrintPreview.AddNewToolBarItem(4, "Page Setup (CTRL-S)", "page", clickRoutine);
            toolBarPrintPreview.AddNewToolBarItem(1, "Previous Page (CTRL-R)", "previous", clickRoutine);
            toolBarPrintPreview.AddNewToolBarItem(0, "Next Page (CTRL-N)", "next", clickRoutine);
            toolBarPrintPreview.AddNewToolBarItem(3, "Close", "close", clickRoutine);

            int comboWidth = 100;
            int labelWidth = 100;

            // The combo must be set up before the label, because InitializePageLabel copies
            // ZoomComboBox.Height.
            InitializeZoomCombo(comboWidth);
            InitializePageLabel(labelWidth);
        }

        /// <summary>
        /// The combo is placed 4 pixels to the right of the page label: with large buttons the
        /// label starts at 212 and is 100 wide, so the combo's Left is 212 + 100 + 4 = 316.
        /// </summary>
        private ComboBox InitializeZoomCombo(int controlWidth)
        {
            switch (UserInterfaceOptions.ToolbarButtonSize)
            {
                case ToolbarButtonSize.Large:
                    {
                        ZoomComboBox.Left = 212 + controlWidth + 4;
                        // The Top values 9, 5 and 1 place the combo within the three toolbar
                        // heights set in InitializeToolBar.
                        ZoomComboBox.Top = 9;
                        break;
                    }
                case ToolbarButtonSize.Medium:
                    {
                        ZoomComboBox.Left = 172 + controlWidth + 4;
                        ZoomComboBox.Top = 5;
                        break;
                    }
                case ToolbarButtonSize.Small:
                    {
                        ZoomComboBox.Left = 132 + controlWidth + 4;
                        ZoomComboBox.Top = 1;
                        break;
                    }
            }

            ZoomComboBox.Size = new Size(controlWidth, 26);
            ZoomComboBox.DropDownStyle = ComboBoxStyle.DropDown;
            ZoomComboBox.MaxDropDownItems = 12;
            ZoomComboBox.Visible = true;

            ZoomComboBox.Items.Add("Auto");
            ZoomComboBox.Items.Add("500%");
            ZoomComboBox.Items.Add("200%");
            ZoomComboBox.Items.Add("150%");
            ZoomComboBox.Items.Add("100%");
            ZoomComboBox.Items.Add("75%");
            ZoomComboBox.Items.Add("50%");
            ZoomComboBox.Items.Add("25%");
            ZoomComboBox.Items.Add("10%");
            ZoomComboBox.Items.Add("One Page");
            ZoomComboBox.Items.Add("Two Pages");
            ZoomComboBox.Items.Add("Three Pages");
            // Selecting index 0 shows "Auto" at start; the combo events are not wired yet, so this
            // does not run ApplyZoom.
            ZoomComboBox.SelectedIndex = 0;
            panelToolbar.Controls.Add(ZoomComboBox);
            // BringToFront keeps the combo above the toolbar control that InitializeToolBar
            // already placed in the same panel.
            ZoomComboBox.BringToFront();
            return ZoomComboBox;
        }

        /// <summary>
        /// The label uses the same Left and Top per button size that InitializeZoomCombo adds its
        /// offset to, so the two stay side by side.
        /// </summary>
        private void InitializePageLabel(int labelWidth)
        {
            switch (UserInterfaceOptions.ToolbarButtonSize)
            {
                case ToolbarButtonSize.Large:
                    {
                        PageLabel.Left = 212;
                        PageLabel.Top = 9;
                        
                        break;
                    }
                case ToolbarButtonSize.Medium:
                    {
                        PageLabel.Left = 172;
                        PageLabel.Top = 5;
                        break;
                    }
                case ToolbarButtonSize.Small:
                    {
                        PageLabel.Left = 132;
                        PageLabel.Top = 1;
                        break;
                    }
            }

            // Matching the combo height makes the label and combo line up; this depends on
            // InitializeZoomCombo having run first.
            PageLabel.Size = new Size(labelWidth, ZoomComboBox.Height);
            PageLabel.Visible = true;
            PageLabel.FlatStyle = FlatStyle.System;
            PageLabel.BorderStyle = BorderStyle.FixedSingle;
            PageLabel.BackColor = Color.White;
            PageLabel.TextAlign = ContentAlignment.MiddleCenter;
            PageLabel.Font = new Font("Tahoma", 10);
            panelToolbar.Controls.Add(PageLabel);
            PageLabel.BringToFront();
        }

        #endregion

        #region  Private Procedures - InitializeText

        private void InitializeText()
        {
            Text = "Print Preview";
        }

        #endregion

        #region  Private Procedures - ToolBar Events

        /// <summary>
        /// IsPreview is cleared only while the real print dialog and print run, and the finally
        /// block sets it back to true after success, cancel or failure.
        /// </summary>
        private void ExecutePrintCommand()
        {
            try
            {
                ((IPrintDocument)Document).IsPreview = false;
                PrintDialog printDialog = FormLibrary.NewConfiguredPrintDialog(Document);

                if (printDialog.ShowDialog(this) == DialogResult.OK)
                    Document.Print();
            }
            catch (Exception ex)
            {
                // Failures are logged and reported to the user rather than rethrown, so the
                // preview form stays open.
                Current.LogFile.WriteHandledException("PrintPreviewForm", "ExecutePrintCommand", ex, "Exception");

                FormLibrary.DisplayCantPrintMessage(this, ex, "Unable to print the document.", "Print Document");
            }
            finally
            {
                ((IPrintDocument)Document).IsPreview = true;
            }
        }

        /// <summary>
        /// Edits go to a configured dialog built from the document's default page settings and are
        /// copied back only on OK, so Cancel leaves the document untouched.
        /// </summary>
        private void ExecutePageSettingsCommand()
        {
            try
            {
                PageSetupDialog pageSetupDialog = FormLibrary.NewConfiguredPageSetupDialog(Document.DefaultPageSettings);

                // The dialog is owned by this form's Owner, not by the preview form itself.
                if (pageSetupDialog.ShowDialog(Owner) == DialogResult.OK)
                {
                    FormLibrary.CopyPageSettingsFrom(pageSetupDialog.PageSettings, Document.DefaultPageSettings);
                    // InvalidatePreview makes the control render the pages again with the new
                    // settings.
                    printPreviewControl.InvalidatePreview();
                }
            }
            catch (Exception ex)
            {
                Current.LogFile.WriteHandledException("PrintPreviewForm", "ExecutePageSettingsCommand", ex, "Exception");

                FormLibrary.DisplayCantPrintMessage(this, ex, "Unable to display the page setup dialog.", "Page Setup");
            }
        }

        /// <summary>
        /// The guard keeps StartPage from going below the first page at index 0.
        /// </summary>
        private void ExecutePreviousCommand()
        {
            if (printPreviewControl.StartPage > 0)
                printPreviewControl.StartPage = printPreviewControl.StartPage - 1;
        }

        /// <summary>
        /// No upper bound is checked here before StartPage is advanced.
        /// </summary>
        private void ExecuteNextCommand()
        {
            printPreviewControl.StartPage = printPreviewControl.StartPage + 1;
        }

        private void ExecuteCloseCommand()
        {
            Close();
        }

        #endregion


        #region  Properties
        
        /// <summary>
        /// Must be set before the form loads, because the Load handler copies it to the preview
        /// control.
        /// </summary>
        public PrintDocument Document
        {
            get { return m_printDocument; }
            set { m_printDocument = value; }
        }

        protected override int HeightAdjustment
        {
            get { return 0; }
        }

        protected override string StateName
        {
            get { return "PrintPreviewForm"; }
        }

        private IUserInterfaceOptions UserInterfaceOptions
        {
            get { return m_userInterfaceOptions; }
        }

        #endregion

        #region Fields

        #region UserControls

        /// <summary>
        /// The combo is created on first access, so the toolbar setup and event wiring all work on
        /// the same instance.
        /// </summary>
        private ComboBox ZoomComboBox
        {
            get
            {
                if (m_zoomComboBox == null)
                    m_zoomComboBox = new ComboBox();
                return m_zoomComboBox;
            }
        }

        /// <summary>
        /// Created on first access like ZoomComboBox and then added to the toolbar panel by
        /// InitializePageLabel.
        /// </summary>
        private Label PageLabel
        {
            get
            {
                if (m_pageLabel == null)
                    m_pageLabel = new Label();
                return m_pageLabel;
            }
        }

        #endregion

        #region  Private Fields

        private IUserInterfaceOptions m_userInterfaceOptions;
        private IToolBar toolBarPrintPreview;
        private PrintDocument m_printDocument;
        private ComboBox m_zoomComboBox;
        private Label m_pageLabel;
        /// <summary>
        /// True only inside SetZoomComboText, where it tells ZoomComboBox_TextChanged to leave the
        /// new text alone.
        /// </summary>
        bool m_settingTextManually;

        #endregion

        #region  Private Properties
        
        private bool SettingTextManually
        {
            get { return m_settingTextManually; }
            set { m_settingTextManually = value; }
        }

        #endregion
        #endregion
    }
}
