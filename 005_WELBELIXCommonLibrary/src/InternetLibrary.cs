/*
 * Checks a web location for a newer four-part version of an application. Text files are downloaded
 * and decoded as ASCII, with any failure turned into an empty string, and the version text is
 * compared field by field against the running version. CheckForNewVersion shows a progress window
 * and message boxes and can open a download link. NewVersionExistsSilent reports the same outcome
 * through out parameters without any UI.
 */
using System;

namespace WELBELIX.CommonLibrary
{
	#region InternetLibrary
	public class InternetLibrary
	{
		public InternetLibrary()
		{
		}

		/// <summary>
		/// Reads a text file from the product's web site.
		/// </summary>
		public static string ReadTextFromFileFromWeb(string productURL, string textFileName) 
		{
			try
			{
				System.Net.WebClient Client = new System.Net.WebClient();
				// The file name is appended after a backslash, and the bytes are decoded as ASCII,
				// so bytes above 127 come back as question marks.
				byte[] bytes = Client.DownloadData(productURL +"\\" + textFileName);
				return System.Text.Encoding.ASCII.GetString(bytes);
			}
			catch
			{
				// Every download or decode error collapses to an empty string, which callers treat
				// as failure.
				return string.Empty;
			}
		}

		public static void CheckForNewVersion(string productURL, string versionFileName, string updateInfoFileName, 
			string currentVersion, string applicationName, string downloadURL, System.Windows.Forms.Form ownerForm)
		{
			System.Drawing.Icon progressIcon = null;
			if (WELBELIX.CommonLibrary.EnvironmentLibrary.GetIsWindowsXP()) 
			{
				progressIcon = WELBELIX.CommonLibrary.Icons.IconFactory.Instance.InternetUpdateIcon_16;
			}
			else 
			{
				progressIcon = WELBELIX.CommonLibrary.Icons.IconFactory.Instance.InternetUpdateIcon_16_256;
			}
			
			ModelessProgressForm connectProgress = new ModelessProgressForm(progressIcon, "Connecting to the internet...");
			connectProgress.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
			// Centres the progress window over the owner: an owner at X 100 and 600 wide with a
			// 250-wide window gives X 100 + 175 = 275.
			connectProgress.Location = new System.Drawing.Point(ownerForm.Location.X + (ownerForm.Width - connectProgress.Width)/2,
				ownerForm.Location.Y + (ownerForm.Height - connectProgress.Height)/2);

			// Need to wait until progress form appears and initiates basic drawing
			connectProgress.Show();
			System.Windows.Forms.Application.DoEvents();
			System.Threading.Thread.Sleep(1000);

			// Both downloads are synchronous on the calling UI thread, so the progress window gets
			// no further repaints until they finish or fail.
			string newVersion = ReadTextFromFileFromWeb(productURL, versionFileName);
			string newVersionInfo = ReadTextFromFileFromWeb(productURL, updateInfoFileName);

			connectProgress.Close();

			System.Windows.Forms.DialogResult result;

			bool isNewer = false;
			try
			{
				// A malformed version text makes the comparison throw, and the catch then blanks
				// newVersion so the failure message is shown.
				if (newVersion != string.Empty)
					isNewer = IsNewerVersion(newVersion, currentVersion);
			}
			catch
			{
				newVersion = string.Empty;
			}

			// An empty version text means the download failed or could not be parsed, not that no version exists.
			if (newVersion != string.Empty)
			{
				if (isNewer)
				{
					result = System.Windows.Forms.MessageBox.Show("A newer version of " + applicationName + " is available. Would you like to download it now?" +
						System.Environment.NewLine + System.Environment.NewLine + "Your version: " + currentVersion + ". New version: " + newVersion + "." +
						System.Environment.NewLine + System.Environment.NewLine + "Update description: " + newVersionInfo, "Check for updates", 
						System.Windows.Forms.MessageBoxButtons.YesNo, System.Windows.Forms.MessageBoxIcon.Warning);
					
					if (result == System.Windows.Forms.DialogResult.No)
						return;
					else
					{
						try
						{
							// Any failure to open the download link is ignored silently.
							System.Diagnostics.Process.Start(downloadURL);
						}
						catch{}
					}
				}
				else
				{
					System.Windows.Forms.MessageBox.Show("You have the latest version of " + applicationName + ". Please check again soon.", 
						"Check for updates", System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Information);
					return;
				}
			}
			else
			{
				System.Windows.Forms.MessageBox.Show("Check for updates failed. Please check your internet connection and try again.", "Check for updates",
					System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Warning);
			}		
		}

		public static void NewVersionExistsSilent(string productURL, string versionFileName, string updateInfoFileName, 
			string currentVersion, out bool newVersionExists, out string newVersion, out string newVersionInfo)
		{
			try
			{
				newVersion = ReadTextFromFileFromWeb(productURL, versionFileName);
				newVersionInfo = ReadTextFromFileFromWeb(productURL, updateInfoFileName);

				// Any exception from the comparison, such as one raised by malformed version text,
				// is handled by the catch, which clears all three outputs.
				if (IsNewerVersion(newVersion, currentVersion))
				{
					newVersionExists = true;
				}
				else
				{
					newVersionExists = false;
				}

			}
			catch
			{
				newVersionExists = false;
				newVersion = string.Empty;
				newVersionInfo = string.Empty;
			}
		}

		/// <summary>
		/// Format of version numbers 2.0.2.4
		/// </summary>
		private static bool IsNewerVersion(string latestVersion, string currentVersion)
		{
			System.Collections.ArrayList currTokens = StringLibrary.GetTokens(currentVersion, '.');
			// Expects four dot-separated integers; fewer parts or a non-numeric part throws, and
			// parts beyond the fourth are ignored.
			int currMajor = Int32.Parse((string)currTokens[0]);
			int currMinor = Int32.Parse((string)currTokens[1]);
			int currBuild = Int32.Parse((string)currTokens[2]);
			int currRevision = Int32.Parse((string)currTokens[3]);

			System.Collections.ArrayList newTokens = StringLibrary.GetTokens(latestVersion, '.');			
			int newMajor = Int32.Parse((string)newTokens[0]);
			int newMinor = Int32.Parse((string)newTokens[1]);
			int newBuild = Int32.Parse((string)newTokens[2]);
			int newRevision = Int32.Parse((string)newTokens[3]);

			if (newMajor > currMajor)
				return true;
			else
				if (newMajor == currMajor && newMinor > currMinor)
					return true;
				else
					if (newMajor == currMajor && newMinor == currMinor && newBuild > currBuild)
						return true;
					else
						if (newMajor == currMajor && newMinor == currMinor && newBuild == currBuild && newRevision > currRevision)
							return true;

			return false;
		}

	}
	#endregion
}
