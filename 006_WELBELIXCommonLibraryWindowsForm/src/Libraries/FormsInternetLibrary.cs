using System;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using System.Net;
using System.Web.Mail;

using WELBELIX.CommonLibrary;

using WELBELIX.CommonLibrary.Windows.Forms.Forms;

namespace WELBELIX.CommonLibrary.Windows.Forms.Libraries
{
	/// <summary>
	/// Static helpers that show Windows Forms feedback around update checks and sending e-mail.
	/// </summary>
	public sealed class FormsInternetLibrary
	{
		#region Overloaded methods for checking if a new version is available.

		/// <summary>
		/// Runs entirely on the calling UI thread, so the owner form is blocked while the two web
		/// reads run.
		/// </summary>
		public static void CheckForNewVersion(string productURL, string versionFileName, string updateInfoFileName, string currentVersion, string applicationName, string downloadURL, Form ownerForm)
		{
			
			Icon globeIcon = null;
			
			if(true==EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
			{
				globeIcon = CommonLibrary.Icons.IconFactory.Instance.InternetUpdateIcon_16;
			}
			else
			{
			    globeIcon = CommonLibrary.Icons.IconFactory.Instance.InternetUpdateIcon_16_256;
			}	
			
			ModelessProgressForm connectingToInternetForm = new ModelessProgressForm(globeIcon, @"Connecting to the internet...");
			connectingToInternetForm.StartPosition = FormStartPosition.Manual;
			// This centres the progress form over ownerForm using screen coordinates. ownerForm
			// must not be null.
			connectingToInternetForm.Location = new Point(ownerForm.Location.X+(ownerForm.Width-connectingToInternetForm.Width)/2, ownerForm.Location.Y+(ownerForm.Height-connectingToInternetForm.Height)/2);
			connectingToInternetForm.Show();
			// DoEvents lets the progress form paint before the blocking sleep and web reads start.
			Application.DoEvents();
			System.Threading.Thread.Sleep(1000);
		
			// The silent check gives an empty serverVersion when the download fails or its text is
			// no version, which is treated below as a failed check. updateInfo is shown as it is,
			// even when empty.
			bool isNewer;
			string serverVersion, updateInfo;
			InternetLibrary.NewVersionExistsSilent(productURL, versionFileName, updateInfoFileName, currentVersion, out isNewer, out serverVersion, out updateInfo);

			// The progress form is closed before any message box is shown, so the two never appear
			// together.
			connectingToInternetForm.Close();
			connectingToInternetForm = null;

			DialogResult mbResult;
		
			if (serverVersion!="")
			{
				if (isNewer==true)
				{
					string updateDownload = "A newer version of "+applicationName+" is available. Would you like to download it now?";
					mbResult = MessageBox.Show(updateDownload+"\r\n\r\nYour version: "+currentVersion+". New version: "+serverVersion+".\r\n\r\nUpdate description: "+updateInfo, "Check for updates", 
						MessageBoxButtons.YesNo, MessageBoxIcon.Warning);

					if (mbResult==DialogResult.No)
					{
						return;
					}
					else
					{
						//Web page open
						try
						{
							// downloadURL is passed to the shell, which opens it in the default
							// handler, usually the web browser. Any failure to launch only shows a
							// warning.
							Process.Start(downloadURL);
						}
						catch
						{
							MessageBox.Show("Failed to launch default web browser. Please try again.", "Check for updates", 
								MessageBoxButtons.OK, MessageBoxIcon.Warning);
						}
					}
				}
				else
				{
					MessageBox.Show("You have the latest version of "+applicationName+". Please check again soon.", "Check for updates", 
						MessageBoxButtons.OK, MessageBoxIcon.Information);
					return;
				}
			}
			else
			{
				MessageBox.Show("Check for updates failed. Please check your internet connection and try again.", "Check for updates", 
					MessageBoxButtons.OK, MessageBoxIcon.Warning);
			}
		}
		#endregion

		#region Methods for sending e-mail

		#region Private sendEmailWeb method
 
		/// <summary>
		/// Uses the older System.Web.Mail API, driven by the CDO settings that the caller has
		/// already placed in message.Fields.
		/// </summary>
		private static void SendEmailWeb(MailMessage message,
				string fromEmailAddressList, // do not confuse this with the 'From' field, this is a direct setting of the authenticated user
				string toEmailAddressList,
				string ccEmailAddressList,
				string bccEmailAddressList,
				string subject,
				MailFormat mailFormat,
				string body,
				string smtpServerName,
				bool showProgress, Form ownerForm)
		{
			// Fill out the properties of the design-time declared MailMessage instance.
			message.From    = fromEmailAddressList;
			message.To      = toEmailAddressList;
			message.Cc      = ccEmailAddressList;
			message.Bcc     = bccEmailAddressList;
			message.Subject = subject;
			message.BodyFormat = mailFormat;
			message.Body = body;

			ModelessProgressForm formSendingEmail = null;

			try
			{

				// Put up an informational message to the user, and make the call to send.
				if (true==showProgress)
				{
					Icon mailIcon = null;

					if(true==EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
					{
						mailIcon = CommonLibrary.Icons.IconFactory.Instance.MailIcon_16;
					}
					else
					{
					    mailIcon = CommonLibrary.Icons.IconFactory.Instance.MailIcon_16_256;
					}

					formSendingEmail = new ModelessProgressForm(mailIcon, @"Attempting to send e-mail...");
					formSendingEmail.StartPosition = FormStartPosition.Manual;
					formSendingEmail.Location = new Point(ownerForm.Location.X+(ownerForm.Width-formSendingEmail.Width)/2, ownerForm.Location.Y+(ownerForm.Height-formSendingEmail.Height)/2);
					formSendingEmail.Show();
					Application.DoEvents();
				}

				// Make the call to send the email using system.web and CDO.
				System.Web.Mail.SmtpMail.SmtpServer = smtpServerName;
				// Send errors are not caught here. They reach the caller after the finally block
				// closes the progress form.
				System.Web.Mail.SmtpMail.Send(message);
			}
			finally
			{
				// The form is closed in finally so the progress window never stays open after a
				// failed send.
				if (true==showProgress)
				{
					formSendingEmail.Close();
					formSendingEmail = null;
				}
			}
		} // SendEmailWeb
		#endregion

		#region Private sendEmailNet method
 
		private static void SendEmailNet(System.Net.Mail.SmtpClient smtpClient,
				string fromEmailAddress, // the e-mail address becomes the 'From:' address since only one can exist; this parameter was plural because the web version was plural
				string toEmailAddressList,
				string ccEmailAddressList,
				string bccEmailAddressList,
				string subject,
				bool isBodyHtml,
				string body,
				bool showProgress, Form ownerForm)
		{
			//Net method
			System.Net.Mail.MailMessage message = new System.Net.Mail.MailMessage();
			// MailAddress throws on a malformed address before any progress form is shown.
			message.From = new System.Net.Mail.MailAddress(fromEmailAddress);

			// Blank lists are skipped, so To, CC and Bcc can each be left out.
			if (false == StringLibrary.IsBlank(toEmailAddressList))
			{
				// MailAddressCollection.Add takes a comma-separated list, so semicolon-separated
				// input is converted. For example, "a@x;b@y" becomes "a@x,b@y".
				string formattedToEmailAddressess = toEmailAddressList.Replace(';', ',');
				message.To.Add(formattedToEmailAddressess);
			}

			if (false == StringLibrary.IsBlank(ccEmailAddressList))
			{
				string formattedCcEmailAddresses = ccEmailAddressList.Replace(';', ',');
				message.CC.Add(formattedCcEmailAddresses);
			}

			if (false == StringLibrary.IsBlank(bccEmailAddressList))
			{
				string formattedBccEmailAddresses = bccEmailAddressList.Replace(';', ',');
				message.Bcc.Add(formattedBccEmailAddresses);
			}

			message.Subject = subject;
			// UTF-8 is set for both the subject and the body so non-ASCII text is encoded
			// consistently.
			message.SubjectEncoding = System.Text.Encoding.UTF8;

			message.IsBodyHtml = isBodyHtml;
			message.Body = body;
			message.BodyEncoding = System.Text.Encoding.UTF8;
			
			ModelessProgressForm formSendingEmail = null;

			try
			{
				// Put up an informational message to the user, and make the call to send.
				if (true==showProgress)
				{
					Icon mailIcon = null;

					if(true==EnvironmentLibrary.GetIsWindowsXPOrSuccessor())
					{
						mailIcon = CommonLibrary.Icons.IconFactory.Instance.MailIcon_16;
					}
					else
					{
					    mailIcon = CommonLibrary.Icons.IconFactory.Instance.MailIcon_16_256;
					}

					formSendingEmail = new ModelessProgressForm(mailIcon, @"Attempting to send e-mail...");
					formSendingEmail.StartPosition = FormStartPosition.Manual;
					formSendingEmail.Location = new Point(ownerForm.Location.X+(ownerForm.Width-formSendingEmail.Width)/2, ownerForm.Location.Y+(ownerForm.Height-formSendingEmail.Height)/2);
					formSendingEmail.Show();
					Application.DoEvents();
				}

				// Make the call to send the email.
				smtpClient.Send(message);
			}
			finally
			{
				// As in the web version, the form closes whether or not Send throws, and the
				// exception still reaches the caller.
				if (true==showProgress)
				{
					formSendingEmail.Close();
					formSendingEmail = null;
				}
			}
		} // SendEmailNet
		#endregion

		public static void SendEmail_Web(
			// Authentication Method 1
			string fromEmailAddressList, // do not confuse this with the 'From' field, this is a direct setting of the authenticated user
			string toEmailAddressList,
			string ccEmailAddressList,
			string bccEmailAddressList,
			string subject,
			MailFormat mailFormat,
			string body,
			string smtpServerName,
			int smtpServerPort,
			bool requiresSecureSocketsLayer,
			bool showProgress, Form ownerForm)
		{
			// Setup our Message class.
			MailMessage message = new MailMessage();
			// In these CDO fields, sendusing 2 means sending over the network to the given server
			// and port.
			message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver", smtpServerName); 
			message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", smtpServerPort);
			message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpusessl", requiresSecureSocketsLayer);
			// The server is set both in these fields and later through SmtpMail.SmtpServer.
			message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusing", 2);
			message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", 0); // Supposedly used for no Authentication, but the enum does not define this member.

			SendEmailWeb(message,
				fromEmailAddressList,
				toEmailAddressList,
				ccEmailAddressList,
				bccEmailAddressList,
				subject,
				mailFormat,
				body,
				smtpServerName,
				showProgress, ownerForm);
		}

		/// <summary>
		/// Sends with System.Net.Mail and no credentials.
		/// </summary>
		public static void SendEmail_Net(
			// Authentication Method 1
			string fromEmailAddress, // the e-mail address becomes the 'From:' address since only one can exist; this parameter was plural because the web version was plural
			string toEmailAddressList,
			string ccEmailAddressList,
			string bccEmailAddressList,
			string subject,
			bool isBodyHtml,
			string body,
			string smtpServerName,
			int smtpServerPort,
			bool requiresSecureSocketsLayer,
			bool showProgress, Form ownerForm)
		{
			//Net method
			System.Net.Mail.SmtpClient smtpClient = new System.Net.Mail.SmtpClient(smtpServerName, smtpServerPort);
			smtpClient.EnableSsl = requiresSecureSocketsLayer;
			smtpClient.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
			// UseDefaultCredentials is false and no Credentials are set, so nothing is sent for
			// authentication.
			smtpClient.UseDefaultCredentials = false;
			
			SendEmailNet(smtpClient,
				fromEmailAddress,
				toEmailAddressList,
				ccEmailAddressList,
				bccEmailAddressList,
				subject,
				isBodyHtml,
				body,
				showProgress, ownerForm);
		} //SendEmail_Net

		public static void SendEmailWithAuthentication_Web(
			// Authentication Method 2
			string fromEmailAddressList, // do not confuse this with the 'From' field, this is a direct setting of the authenticated user
			string toEmailAddressList,
			string ccEmailAddressList,
			string bccEmailAddressList,
			string subject,
			MailFormat mailFormat,
			string body,
			string smtpServerName,
			int smtpServerPort,
			bool requiresSecureSocketsLayer,
			string userName,
			string password,
			bool showProgress, Form ownerForm)
		{
			// Setup our Message class.
			MailMessage message = new MailMessage();
			message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserver", smtpServerName); 
			message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpserverport", smtpServerPort);
			message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpusessl", requiresSecureSocketsLayer);
			message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusing", 2);
			// smtpauthenticate 1 selects basic authentication with the sendusername and
			// sendpassword values below.
			message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/smtpauthenticate", 1);
			message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendusername", userName);
			message.Fields.Add("http://schemas.microsoft.com/cdo/configuration/sendpassword", password);

			SendEmailWeb(message,
				fromEmailAddressList,
				toEmailAddressList,
				ccEmailAddressList,
				bccEmailAddressList,
				subject,
				mailFormat,
				body,
				smtpServerName,
				showProgress, ownerForm);
		}

		public static void SendEmailWithAuthentication_Net(
			// Authentication Method 2
			string fromEmailAddress, // the e-mail address becomes the 'From:' address since only one can exist
			string toEmailAddressList,
			string ccEmailAddressList,
			string bccEmailAddressList,
			string subject,
			bool isBodyHtml,
			string body,
			string smtpServerName,
			int smtpServerPort,
			bool requiresSecureSocketsLayer,
			string userName,
			string password,
			bool showProgress, Form ownerForm)
		{
			System.Net.Mail.SmtpClient smtpClient = new System.Net.Mail.SmtpClient(smtpServerName, smtpServerPort);
			smtpClient.EnableSsl = requiresSecureSocketsLayer;
			smtpClient.DeliveryMethod = System.Net.Mail.SmtpDeliveryMethod.Network;
			smtpClient.UseDefaultCredentials = false;
			// These credentials are used only because UseDefaultCredentials is false.
			smtpClient.Credentials = new NetworkCredential(userName, password);
			SendEmailNet(smtpClient,
				fromEmailAddress,
				toEmailAddressList,
				ccEmailAddressList,
				bccEmailAddressList,
				subject,
				isBodyHtml,
				body,
				showProgress, ownerForm);
		}
		#endregion
	} // Class
} // NameSpace
