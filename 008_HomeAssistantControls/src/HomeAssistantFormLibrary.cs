/*
 * Static helpers for the forms. They list the appearance options on offer (application
 * appearances, 2003 and 2007 color schemes, toolbar button sizes) and show a message box for a
 * load or save result. Each Supported getter builds a new array on every call. In the message
 * methods, failures always show an error box. Success and no-edit messages are hidden when
 * suppressLoadAndSaveMessages is true. Shared-location problems are only reported when
 * warnAboutNetworkProblems is true.
 */
using System;
using System.Windows.Forms;

using WELBELIX.CommonLibrary.Enumerations;
using HomeAssistantLibrary;

namespace HomeAssistantControls
{
	public class HomeAssistantFormLibrary
	{
		/// <summary>
		/// Holds no state; every other member is static.
		/// </summary>
		public HomeAssistantFormLibrary()
		{
		}

		/// <summary>
		/// A fresh array per call, so a caller changing its copy affects no other caller.
		/// </summary>
		public static ApplicationAppearance[] SupportedApplicationAppearances
		{
			get 
			{
				return new ApplicationAppearance[] 
					{
						ApplicationAppearance.Default, 
						ApplicationAppearance.Office2003,
						ApplicationAppearance.Office2007
					};
			}
		}

		public static ColorScheme2003[] SupportedColorSchemes2003
		{
			get 
			{
				return new ColorScheme2003[] 
					{
						ColorScheme2003.Default, 
						ColorScheme2003.LunaBlue, 
						ColorScheme2003.LunaOlive, 
						ColorScheme2003.LunaSilver,
						ColorScheme2003.Royale
					};
			}
		}

		public static ColorScheme2007[] SupportedColorSchemes2007
		{
			get 
			{
				return new ColorScheme2007[] 
					{
						ColorScheme2007.Default, 
						ColorScheme2007.Vienna, 
						ColorScheme2007.Onyx
					};
			}
		}

		public static ToolbarButtonSize[] SupportedToolbarButtonSizes
		{
			get 
			{
				return new ToolbarButtonSize[] 
					{
						ToolbarButtonSize.Button16, 
						ToolbarButtonSize.Button20,
						ToolbarButtonSize.Button24
					};
			}
		}

		/// <summary>
		/// Aborted, DidNotLoad and LoadedButNeedsUpgrade always show an error. Any LoadResult not
		/// listed in the switch shows nothing.
		/// </summary>
		public static void DisplayLoadMessage(Form owner, LoadResult result, string applicationName, bool suppressLoadAndSaveMessages,  bool warnAboutNetworkProblems)
		{
			switch (result)
			{
				case LoadResult.Aborted:
					MessageBox.Show(owner, "Load operation aborted.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;

				case LoadResult.DidNotLoad:
					MessageBox.Show(owner, "Load operation failed.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;

				case LoadResult.LoadedButNeedsUpgrade:
					MessageBox.Show(owner, "Newer file format encountered.\n\nPlease update WinReminders to the latest version and try again.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;

				case LoadResult.NoSharedFilesFound:
					// Only the shared location failed and local data loaded, so this is a warning,
					// not an error.
					if (warnAboutNetworkProblems)
						MessageBox.Show(owner, "Load operation failed for specified shared location.\n\nLocal data was loaded successfully.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;

				case LoadResult.Succeeded:
					if (!suppressLoadAndSaveMessages)
						MessageBox.Show(owner, "Load operation succeeded.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
			}
		}

		/// <summary>
		/// Follows the same pattern as DisplayLoadMessage. The message strings build paragraph
		/// breaks with Environment.NewLine pairs instead of "\n".
		/// </summary>
		public static void DisplaySaveMessage(Form owner, SaveCloseResult result, string applicationName, bool suppressLoadAndSaveMessages,  bool warnAboutNetworkProblems)
		{
			switch (result)
			{
				case SaveCloseResult.Aborted:
					MessageBox.Show(owner, "Save operation aborted.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;

				case SaveCloseResult.DidNotSave:
					MessageBox.Show(owner, "Save operation failed.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;

				// The text tells the user that a temporary file could not be created and points to
				// Disk Cleanup.
				case SaveCloseResult.FailedDueToLowDiskSpace:
					MessageBox.Show(owner, "Save operation failed due to not being able to create a temporary file. " +
															   "It seems that your %temp% directory is full!" +
						                                       Environment.NewLine + Environment.NewLine +
														       "There's a good chance you can fix this problem by using the Windows 'Disk Cleanup' tool under 'Start/Accessories/System Tools'.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Error);
					break;

				case SaveCloseResult.Succeeded:
					if (!suppressLoadAndSaveMessages)
						MessageBox.Show(owner, "Save operation succeeded.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;

				case SaveCloseResult.SavedButDidNotSaveToNetworkFiles:
					if (warnAboutNetworkProblems)
						MessageBox.Show(owner, "Save operation failed for specified shared location." + 
															   Environment.NewLine + Environment.NewLine +
														       "Local data was saved successfully.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					break;

				case SaveCloseResult.NoEditsToSave:
					// Having nothing to save counts as a success-style notice, hidden by the same
					// suppress flag.
					if (!suppressLoadAndSaveMessages)
						MessageBox.Show(owner, "No edits to save.", applicationName, MessageBoxButtons.OK, MessageBoxIcon.Information);
					break;
			}
		}
	}
}
