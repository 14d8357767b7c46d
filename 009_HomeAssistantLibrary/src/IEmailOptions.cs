/*
 * Settings for sending e-mail through an SMTP server: whether sending is allowed, sender, default
 * To, Cc and Bcc lists, server name and port, SSL and authentication flags, and credentials.
 */
namespace HomeAssistantLibrary {
	public interface IEmailOptions {
		bool AllowEmailToBeSent { get; set; }
		string FromEmailAddress { get; set; }
		string DefaultToEmailAddressList { get; set; }
		string DefaultCcEmailAddressList { get; set; }
		string DefaultBccEmailAddressList { get; set; }
		string SmtpServerName { get; set; }
		int SmtpServerPort { get; set; }
		bool ServerRequiresSSL { get; set; }
		bool ServerRequiresAuthentication { get; set; }
		string SmtpUserName { get; set; }
		string SmtpPassword { get; set; }
	}
}
