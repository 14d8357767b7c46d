using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Printing;

using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Icons;

namespace WELBELIX.CommonLibrary.Windows.Forms.Libraries
{
	/// <summary>
	/// Summary description for FormLibrary.
	/// </summary>
	public class FormLibrary
	{
		/// <summary>
		/// The private constructor prevents instances, so every member of this class is called
		/// statically.
		/// </summary>
		private FormLibrary()
		{
		}

		#region Radio Button and Combo Box handling

		/// <summary>
		/// Gets a list of enumerations from the specified ApplicationAppearance specified as the parameter.
		/// </summary>
		/// <param name="supportedApplicationAppearances">The array of ApplicationAppearance from which to get list items.</param>
		/// <returns>
		/// An IList instance containing a list of DictionaryEntry instances.
		/// Each DictionaryEntry instance has a key and a value within it.
		/// The Key is an entry from the ApplicationAppearance enumeration.
		/// The Value is a string that is for end-user display.
		/// It should equal ApplicationAppearanceToString(key).
		/// </returns>
		public static IList GetApplicationAppearanceChoiceList(WELBELIX.CommonLibrary.Enumerations.ApplicationAppearance[] supportedApplicationAppearances)
		{
			// Each entry pairs the enumeration value (Key) with its display text (Value), so a
			// list control can bind to the Key as its value member and the Value as its display
			// member.
			ArrayList entries = new ArrayList();

			// GetUpperBound(0) is Length - 1, so this visits every element. An empty array gives
			// an empty list, and a null array throws before any entry is added.
			for (int i = 0; i <= supportedApplicationAppearances.GetUpperBound(0); i++)
			{
				// Entries keep the caller's order and duplicates, so the array decides both the
				// order and the contents of the choice list.
				entries.Add(new DictionaryEntry(supportedApplicationAppearances[i], WELBELIX.CommonLibrary.Enumerations.EnumerationText.ApplicationAppearanceToString(supportedApplicationAppearances[i])));
			}

			return entries;
		}

		/// <summary>
		/// Gets a list of enumerations from the specified ColorScheme2003 specified as the parameter.
		/// </summary>
		/// <param name="supportedColorSchemes2003">The array of ColorScheme2003 from which to get list items.</param>
		/// <returns>
		/// An IList instance containing a list of DictionaryEntry instances.
		/// Each DictionaryEntry instance has a key and a value within it.
		/// The Key is an entry from the ColorScheme2003 enumeration.
		/// The Value is a string that is for end-user display.
		/// It should equal ColorScheme2003ToString(key).
		/// </returns>
		public static IList GetColorSchemeChoiceList2003(WELBELIX.CommonLibrary.Enumerations.ColorScheme2003[] supportedColorSchemes2003)
		{
			// This builds the same Key/Value shape as the appearance list so all choice lists bind
			// the same way.
			ArrayList entries = new ArrayList();

			for (int i = 0; i <= supportedColorSchemes2003.GetUpperBound(0); i++)
			{
				entries.Add(new DictionaryEntry(supportedColorSchemes2003[i], WELBELIX.CommonLibrary.Enumerations.EnumerationText.ColorScheme2003ToString(supportedColorSchemes2003[i])));
			}

			return entries;
		}

		/// <summary>
		/// Gets a list of enumerations from the specified ColorScheme2007 specified as the parameter.
		/// </summary>
		/// <param name="supportedColorSchemes2007">The array of ColorScheme2007 from which to get list items.</param>
		/// <returns>
		/// An IList instance containing a list of DictionaryEntry instances.
		/// Each DictionaryEntry instance has a key and a value within it.
		/// The Key is an entry from the ColorScheme2007 enumeration.
		/// The Value is a string that is for end-user display.
		/// It should equal ColorScheme2007ToString(key).
		/// </returns>
		public static IList GetColorSchemeChoiceList2007(WELBELIX.CommonLibrary.Enumerations.ColorScheme2007[] supportedColorSchemes2007)
		{
			// This builds the same Key/Value shape as the appearance list, using the 2007 color
			// scheme text.
			ArrayList entries = new ArrayList();

			for (int i = 0; i <= supportedColorSchemes2007.GetUpperBound(0); i++)
			{
				entries.Add(new DictionaryEntry(supportedColorSchemes2007[i], WELBELIX.CommonLibrary.Enumerations.EnumerationText.ColorScheme2007ToString(supportedColorSchemes2007[i])));
			}

			return entries;
		}

		/// <summary>
		/// Gets a list of enumerations from the specified ToolbarButtonSize specified as the parameter.
		/// </summary>
		/// <param name="supportedToolbarButtonSizes">The array of ToolbarButtonSize from which to get list items.</param>
		/// <returns>
		/// An IList instance containing a list of DictionaryEntry instances.
		/// Each DictionaryEntry instance has a key and a value within it.
		/// The Key is an entry from the ToolbarButtonSize enumeration.
		/// The Value is a string that is for end-user display.
		/// It should equal ToolbarButtonSizeToString(key).
		/// </returns>
		public static IList GetToolbarButtonSizeChoiceList(WELBELIX.CommonLibrary.Enumerations.ToolbarButtonSize[] supportedToolbarButtonSizes)
		{
			// This builds the same Key/Value shape as the appearance list, using the toolbar
			// button size text.
			ArrayList entries = new ArrayList();

			for (int i = 0; i <= supportedToolbarButtonSizes.GetUpperBound(0); i++)
			{
				entries.Add(new DictionaryEntry(supportedToolbarButtonSizes[i], WELBELIX.CommonLibrary.Enumerations.EnumerationText.ToolbarButtonSizeToString(supportedToolbarButtonSizes[i])));
			}

			return entries;
		}
		#endregion

		#region Printing

		/// <summary>
		/// Shortens a label until it fits in the space right of the left columns on the printed
		/// page. The result is always a prefix of the label, with non-printable characters removed.
		/// </summary>
		public static string MakeLabelPrintableWithinAvailableWidth(string originalLabel, PrintPageEventArgs e, Font bodyFont, float leftColumnCombinedWidth)
		{
			// The room left for this column, in the page units of MarginBounds. For example, a
			// margin width of 650 with left columns of 200.7 gives 650 - 200 = 450, because the
			// cast drops the fraction.
			int maximumColumnWidth = e.MarginBounds.Width - (int)leftColumnCombinedWidth;
			string label = StringLibrary.ReplaceNonPrintableCharacters(originalLabel, String.Empty);
			SizeF labelSize = e.Graphics.MeasureString(label, bodyFont);
			if (0 == label.Length)
			{
				return label;
			}
			// This estimates the fit from the average width per character. For example, a
			// 40-character label measuring 600 wide gives 15 per character, and 450 / 15 = 30
			// characters.
			int estimatedMaxCharactersThatCanFitInAvailableSpace = Convert.ToInt32(Math.Floor(maximumColumnWidth / (labelSize.Width / label.Length)));
			// This first cut uses the estimate, so the loop below usually needs only a few
			// single-character steps.
			label = StringLibrary.TruncateString(label, estimatedMaxCharactersThatCanFitInAvailableSpace, true);
			// Wide letters can make the average too optimistic, so this keeps removing one
			// character until the measured width really fits.
			while (e.Graphics.MeasureString(label, bodyFont).Width > maximumColumnWidth)
			{
				label = StringLibrary.TruncateString(label, label.Length - 1, true);
			}
			return label;
		}

		/// <summary>
		/// Creates and displays a MessageBox that tells the user that printing isn't possible and why.
		/// The parameters are:
		/// <para/> - owner: IWin32Window. A wrapper class for a window handle. Typically, pass 'this' into this parameter.
		/// <para/> - e: Exception. This is the error that Windows sent back and is used to display in the message box.
		/// <para/> - unableToDoThis: String. This parameter should hold the verb that is being attempted to be done, such as "print" or "print preview".
		/// <para/> - caption: String. This parameter should be the title of the message box, such as "Print Preview" or "Print".
		/// </summary>
		/// <param name="owner"></param>
		/// <param name="e"></param>
		/// <param name="unableToDoThis"></param>
		/// <param name="caption"></param>
		public static void DisplayCantPrintMessage(IWin32Window owner, Exception e, string unableToDoThis, string caption)
		{
			// When caption is null, "Print Preview" is used as the title.
			MessageBox.Show(owner, unableToDoThis + Environment.NewLine + Environment.NewLine + "This is typically caused by no printers being installed, or the default printer not being available, or no default printer being set. Sometimes the error message from Windows is inaccurate, but here it is anyway." + Environment.NewLine + Environment.NewLine + "Windows claims this is the problem: " + e.Message, caption ?? "Print Preview", MessageBoxButtons.OK, MessageBoxIcon.Error);
		}

		/// <summary>
		/// Creates a new print dialog with default settings and applies the provided document.
		/// This is used to ensure consistent behavior for all print dialogs.
		/// </summary>
		/// <param name="document">The PrintDocument in which the printed pages are sent as spools for printing.</param>
		/// <returns>A PrintDialog instance.</returns>
		public static PrintDialog NewConfiguredPrintDialog(PrintDocument document)
		{
			// These settings hide current-page, print-to-file, selection and page-range choices,
			// so callers always print the whole document to a real printer.
			PrintDialog printDialog = new PrintDialog();

			printDialog.AllowCurrentPage = false;
			printDialog.AllowPrintToFile = false;
			printDialog.AllowSelection = false;
			printDialog.AllowSomePages = false;
			// With UseEXDialog false, the older style of print dialog is shown.
			printDialog.UseEXDialog = false;
			printDialog.Document = document;

			return printDialog;
		}

		/// <summary>
		/// Creates a new PageSetupDialog with defaults set passed in as a parameter.
		/// This is used to ensure consistent behavior for all page setup dialogs.
		/// </summary>
		/// <param name="masterPageSettings">The PageSettings within which to apply to the new PageSetupDialog.</param>
		/// <returns>A PageSetupDialog instance.</returns>
		public static PageSetupDialog NewConfiguredPageSetupDialog(PageSettings masterPageSettings)
		{
			PageSetupDialog pageSetupDialog = new PageSetupDialog();
			// The dialog edits the clone, so the master settings stay unchanged until the caller
			// copies them back, for example with CopyPageSettingsFrom.
			PageSettings tempPageSettings = (PageSettings)masterPageSettings.Clone(); // Clone settings so changes will succeed; read-only property returned the settings, write-only can set the settings.
			// Each margin is multiplied by 2.54 and truncated. For example, 100 becomes 254 and 75
			// becomes 190 (190.5 truncated).
			tempPageSettings.Margins.Right = (int)(tempPageSettings.Margins.Right * 2.54f); // Make margins reflect centimeters.
			tempPageSettings.Margins.Left = (int)(tempPageSettings.Margins.Left * 2.54f); // Make margins reflect centimeters.
			tempPageSettings.Margins.Top = (int)(tempPageSettings.Margins.Top * 2.54f); // Make margins reflect centimeters.
			tempPageSettings.Margins.Bottom = (int)(tempPageSettings.Margins.Bottom * 2.54f); // Make margins reflect centimeters.
			pageSetupDialog.PageSettings = tempPageSettings;
			return pageSetupDialog;
		}

		/// <summary>
		/// Copies the few portable page settings between a source and destination PageSettings instance.
		/// This is used to copy the PageSettings of a PageSetupDialog to a PrintDocument.
		/// </summary>
		/// <param name="pageSettingsSource">The PageSettings instance from which page settings should be copied into a destination PageSettings instance.</param>
		/// <param name="pageSettingsDestination">The PageSettings instance into which page settings should be copied into from the source PageSettings instance.</param>
		public static void CopyPageSettingsFrom(PageSettings pageSettingsSource, PageSettings pageSettingsDestination)
		{
			// Only the margins, orientation and paper size are copied. Printer-specific settings
			// on the destination stay as they were.
			pageSettingsDestination.Margins.Right = pageSettingsSource.Margins.Right;
			pageSettingsDestination.Margins.Left = pageSettingsSource.Margins.Left;
			pageSettingsDestination.Margins.Top = pageSettingsSource.Margins.Top;
			pageSettingsDestination.Margins.Bottom = pageSettingsSource.Margins.Bottom;
			pageSettingsDestination.Landscape = pageSettingsSource.Landscape;
			pageSettingsDestination.PaperSize = pageSettingsSource.PaperSize;
		}
		#endregion

		#region Fonts

		/// <summary>
		/// Never throws for a bad font request. Any failure in the Font constructor is logged, and
		/// Tahoma 8pt regular is returned instead.
		/// </summary>
		public static Font GetFontSafe(string fontName, float fontSize, FontStyle fontStyle)
		{
			Font returnFont = null;

			try
			{
				returnFont = new Font(fontName, fontSize, fontStyle);
			}
			catch (Exception e)
			{
				WELBELIX.CommonLibrary.Support.Log.Current.LogFile.WriteHandledException("FormLibrary", "GetFontSafe", e, "Failed to apply font. Defaulting to Tahoma 8pt.");
				returnFont = new Font("Tahoma", 8, FontStyle.Regular);
			}

			return returnFont;
		}
		#endregion

		#region DLL

		public static void DisplayHelpTopic(IntPtr handle, string applicationName, string helpFileName, string htmlName)
		{
			// Help pages are looked up under the "html\" folder inside the help file. A false
			// return from ShowHelp is reported to the user, and nothing is thrown.
			if (false == HelpLibrary.ShowHelp(helpFileName, handle, HelpLibrary.HelpWindowStyle.Topic, @"html\" + htmlName))
			{
				MessageBox.Show("Unable to display help.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion

		#region Icons

		/*
		 * We need to return the Icon in Windows Vista Aero format,
		 * and we need to return the Icon in Windows 2000 to Windows XP format.
		 * Research has shown that returning an Icon in a PNG format is not supported
		 * under any version of Windows, even though the Icon portion of Microsoft SDK tutorial
		 * states that PNG format can be embedded within an ICO.
		 * Turns out that Windows X and above have their own Icon format, so this code
		 * checks to see if the OS is an earlier version than Windows XP and returns the correct icon.
		 */

		public static Icon GetNewIcon_16()
		{
			// Every icon getter below follows the same rule: the plain icon on Windows XP or
			// later, and the _256 variant on earlier systems.
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.NewIcon_16;
			}
			else
			{
				return IconFactory.Instance.NewIcon_16_256;
			}
		}

		public static Icon GetEditIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.EditIcon_16;
			}
			else
			{
				return IconFactory.Instance.EditIcon_16_256;
			}
		}

		public static Icon GetDeleteIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.DeleteIcon_16;
			}
			else
			{
				return IconFactory.Instance.DeleteIcon_16_256;
			}
		}

		public static Icon GetCopyIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.CopyIcon_16;
			}
			else
			{
				return IconFactory.Instance.CopyIcon_16_256;
			}
		}

		public static Icon GetForwardIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.ForwardIcon_16;
			}
			else
			{
				return IconFactory.Instance.ForwardIcon_16_256;
			}
		}

		public static Icon GetOpenIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				// The Open command uses the File icon.
				return IconFactory.Instance.FileIcon_16;
			}
			else
			{
				return IconFactory.Instance.FileIcon_16_256;
			}
		}

		public static Icon GetSaveIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.SaveIcon_16;
			}
			else
			{
				return IconFactory.Instance.SaveIcon_16_256;
			}
		}

		public static Icon GetPrintIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.PrintIcon_16;
			}
			else
			{
				return IconFactory.Instance.PrintIcon_16_256;
			}
		}

		public static Icon ExitIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				// The Exit command uses the Close icon.
				return IconFactory.Instance.CloseIcon_16;
			}
			else
			{
				return IconFactory.Instance.CloseIcon_16_256;
			}
		}

		public static Icon ViewIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.ViewIcon_16;
			}
			else
			{
				return IconFactory.Instance.ViewIcon_16_256;
			}
		}

		public static Icon SearchIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.SearchIcon_16;
			}
			else
			{
				return IconFactory.Instance.SearchIcon_16_256;
			}
		}

		public static Icon CalendarIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.CalendarMonthIcon_16;
			}
			else
			{
				return IconFactory.Instance.CalendarMonthIcon_16_256;
			}
		}

		public static Icon DateCalculatorIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.CalendarMultiweekIcon_16;
			}
			else
			{
				return IconFactory.Instance.CalendarMultiweekIcon_16_256;
			}
		}

		public static Icon TaskListIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				// The task list uses the Properties icon.
				return IconFactory.Instance.PropertiesIcon_16;
			}
			else
			{
				return IconFactory.Instance.PropertiesIcon_16_256;
			}
		}

		public static Icon OptionsIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.GeneralOptionsIcon_16;
			}
			else
			{
				return IconFactory.Instance.GeneralOptionsIcon_16_256;
			}
		}

		public static Icon SecurityIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.SecurityIcon_16;
			}
			else
			{
				return IconFactory.Instance.SecurityIcon_16_256;
			}
		}

		public static Icon InternetUpdateIcon_16()
		{
			if (true == EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				return IconFactory.Instance.InternetUpdateIcon_16;
			}
			else
			{
				return IconFactory.Instance.InternetUpdateIcon_16_256;
			}
		}

		#endregion
	} // class
} // namespace
