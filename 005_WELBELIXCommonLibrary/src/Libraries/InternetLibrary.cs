using System;
using System.Text;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Diagnostics;

namespace WELBELIX.CommonLibrary
{
    /// <summary>
    /// Internet library
    /// </summary>
    public class InternetLibrary
    {
        #region Constructor

        /// <summary>
        /// Constructor.
        /// </summary>
        public InternetLibrary()
            : base()
        {
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Open the default internet browser
        /// </summary>
        /// <param name="webURL"></param>
        public static bool LaunchWebBrowser(string webURL)
        {
            // Process.Start with a URL asks the shell to open it in the default browser. Each
            // named browser below is tried only if that fails.
            try
            {
                System.Diagnostics.Process.Start(webURL);
                return(true);
            }
            catch
            {
                // Attempts to launch the best known browser; returns quietly if all attempts fail

                if (StartBrowser("IExplore.exe", webURL))
                {
                    return (true);
                }

                if (StartBrowser("Firefox.exe", webURL))
                {
                    return (true);
                }

                if(StartBrowser("Chrome.exe", webURL))
                {
                    return (true);
                }

                if (StartBrowser("Netscape.exe", webURL))
                {
                    return (true);
                }

                if (StartBrowser("Opera.exe", webURL))
                {
                    return (true);
                }
            }

            return(false);
        }

        /// <summary>
        /// Read text from a file at the given URL.
        /// </summary>
        /// <param name="productURL">Product URL</param>
        /// <param name="textFileName">File name to read</param>
        /// <returns>Text string result; empty string if cannot find text file.</returns>
        public static string ReadTextFromFileFromWeb(string productURL, string textFileName)
        {
            try
            {
                WebClient webClient = new WebClient();

                // The file name is joined to the URL with a backslash, for example site + "\" +
                // "version.txt". Any failure yields an empty string.
                byte[] data = webClient.DownloadData(productURL + @"\" + textFileName);

                // The bytes are decoded as ASCII, so any non-ASCII characters in the file do not
                // survive.
                return System.Text.Encoding.ASCII.GetString(data);
            }

            catch
            {
                return(string.Empty);
            }
        }

        /// <summary>
        /// Test to see if we are connected to the Internet
        /// </summary>
        /// <returns>Connected to Internet</returns>
        public static bool IsConnectedToInternet()
        {
            // http://support.microsoft.com/default.aspx?scid=kb%3Ben-us%3Bq242710

            try
            {
                // This only tests whether a DNS lookup of this public host name succeeds. The host
                // itself is never contacted.
                IPHostEntry hostEntry = Dns.GetHostEntry("www.google.com");
            }
            
            catch
            {
                return(false);
            }

            return(true);
        }
        
        /// <summary>
        /// Check for a new release.
        /// </summary>
        /// <param name="productURL">Product URL</param>
        /// <param name="versionFileName">Name of file on the product web site that lists the current version</param>
        /// <param name="updateInfoFileName">Name of file on the product web site that lists information about the update</param>
        /// <param name="currentVersion">Current version of this product being run on the user's system</param>
        /// <param name="newVersionExists">out: New version available</param>
        /// <param name="newVersion">out: Version string that is available for download</param>
        /// <param name="newVersionInfo">out: Update information</param>
        public static void NewVersionExistsSilent(
            string productURL,
            string versionFileName,
            string updateInfoFileName,
            string currentVersion,
            out bool newVersionExists,
            out string newVersion,
            out string newVersionInfo)
        {
            // The out values are assigned on every path. A failed download returns empty strings,
            // not an exception.
            try
            {
                // Get version object of web version of product
                newVersion = ReadTextFromFileFromWeb(productURL, versionFileName);
                newVersionInfo = ReadTextFromFileFromWeb(productURL, updateInfoFileName);

                if (RegistrationLibrary.IsNewerVersion(newVersion, currentVersion))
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

        ///  <summary>
        ///  Checks whether the email-address-list parameter contains
        ///  a list of valid email addresses separated by either
        ///  a comma or a semicolon.
        ///  (Wrote this because the Send To field in Outlook
        ///  delimits with semicolon)
        /// 
        ///  </summary>
        ///  <param name="emailAddressList"></param>
        public static bool IsValidEmailAddressList(string emailAddressList)
        {
            // Replace semicolons with commas
            string convertedEmailAddressList = emailAddressList.Replace(';', ',');

            // Break apart the list into tokens
            System.Collections.Generic.List<string> tokens = StringLibrary.GetTokens(convertedEmailAddressList, ',');

            // A list with no tokens counts as invalid. One bad address rejects the whole list.
            if (tokens.Count == 0)
            {
                return (false);
            }
            else
            {
                foreach (string address in tokens)
                {
                    if (!IsValidEmailAddress(address))
                    {
                        return (false);
                    }
                }
            }

            return (true);
        }

        ///  <summary>
        ///  Checks whether the email-address parameter contains
        ///  a valid email address.
        ///
        ///  To pass the test, the email address must meet all of these rules:
        ///   - not empty
        ///   - No spaces or tabs
        ///   - Does not contains an '@' as the first character
        ///   - Contains only one '@'
        ///   - Contains at least one '.'
        ///   - The last '.' is located after the last '@'
        ///   - No '.' at the end of the address
        /// 
        ///  </summary>
        ///  <param name="emailAddress"></param>
        public static bool IsValidEmailAddress(string emailAddress)
        {
            if (StringLibrary.IsBlank(emailAddress))
                return (false);

            if (StringLibrary.ContainsNonPrintableCharacters(emailAddress))
                return (false);

            // The index is below 1 either when there is no '@' (-1) or when '@' is the first
            // character (0).
            if (emailAddress.IndexOf('@') < 1)
                return (false);

            // The first and last '@' must be at the same position, so exactly one '@' is allowed.
            if (emailAddress.LastIndexOf('@') != emailAddress.IndexOf('@'))
                return (false);

            if (emailAddress.IndexOf('.') < 1)
                return (false);

            // This rejects a@bcom and a.b@com. The last dot must come after the '@'.
            if (emailAddress.LastIndexOf('.') < emailAddress.LastIndexOf('@'))
                return (false);

            if (emailAddress.LastIndexOf('.') == emailAddress.Length - 1)
                return (false);

            return (true);
        }
        #endregion

        #region Private Methods

        private static bool StartBrowser(string browser, string webURL)
        {
            try
            {
                System.Diagnostics.Process.Start(browser, webURL);
                return(true);
            }

            catch
            {
                return(false);
            }
        }

        #endregion
    }

    /// <summary>
    /// HelpLibrary - implements some basic help functions
    /// NOTE: The HelpFileName MUST have the apr
    ///       extension or it will not work for
    ///       the functionality being used.
    ///       Also when the CHM content is being created
    ///       title must be the name so the search and
    ///       index will work properly.  The CHM file
    ///       content and the APR files must match.
    /// </summary>
    public class HelpLibrary
    {
        #region HH_FTS_QUERY

        /// <summary>
        /// The field order and types must match the native full-text query structure, because the
        /// struct is passed by reference to HtmlHelp.
        /// </summary>
        private struct HH_FTS_QUERY
        {
            public int cbStruct;
            public int fUniCodeStrings;
            public string pszSearchQuery;
            public int iProximity;
            public int fStemmedSearch;
            public int fTitleOnly;
            public int fExecute;
            public string pszWindow;
        }

        #endregion

        #region Help Constants

        private struct HelpConstants
        {
            /// <summary>
            /// These command codes are passed straight to HtmlHelp as wCommand.
            /// </summary>
            public const Int32 HH_DISPLAY_TOPIC = 0x0000;
            public const Int32 HH_DISPLAY_TOC = 0x0001;
            public const Int32 HH_DISPLAY_INDEX = 0x0002;
            public const Int32 HH_DISPLAY_SEARCH = 0x0003;
            public const Int32 HH_HELP_CONTEXT = 0x000F;
            public const Int32 HH_CLOSE_ALL = 0x0012;
        }

        #endregion

        #region HtmlHelpTopic Entry Points

        /// <summary>
        /// All three imports map to the same native entry point and differ only in the type of
        /// dwData.
        /// </summary>
        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelp")]
        private static extern int HtmlHelpTopic(
            int hWnd,
            string lpHelpFile,
            int wCommand,
            string dwData);

        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelp")]
        private static extern int HtmlHelpTopic(
            int hWnd,
            string lpHelpFile,
            int wCommand,
            int dwData);

        [DllImport("hhctrl.ocx", EntryPoint = "HtmlHelp")]
        private static extern int HtmlHelpSearch(
            int hWnd,
            string lpHelpFile,
            int wCommand,
            ref HH_FTS_QUERY dwData);

        #endregion

        #region ShowHelp

        /// <summary>
        /// The member order is not the same as the native command codes. Close maps to
        /// HH_CLOSE_ALL, not to 4.
        /// </summary>
        public enum HelpWindowStyle { Topic = 0, TableOfContents, Index, Search, Close };

        /// <summary>
        /// Display help information
        /// </summary>
        /// <param name="helpFileName">Name of the help file</param>
        /// <param name="ownerHandle">Handle of the owner of the help dialog</param>
        /// <param name="helpWindowStyle">Type of help tab to show</param>
        /// <param name="topicHtmlFileName">Name of the html file in the compiled help file</param>
        /// <returns>True if the call was successful, else false</returns>
        /// <remarks>
        /// helpWindowStyle
        ///  Topic : Opens the compiled help file with the HTML file specified
        ///      in topicHtmlFileName
        ///  TableOfContents : Opens the compiled help file and puts the focus
        ///      on the TOC Tab
        ///  Index : Opens the compiled help file and puts the focus
        ///      on the Index Tab
        ///  Search : Opens the compiled help file and puts the focus
        ///      on the Search Tab
        /// topicHtmlFileName is only used when the helpWindowStyle is Topic
        ///     and can be any valid HTML file path that is contained
        /// within the compiled help file.
        /// </remarks>
        public static bool ShowHelp(
            string helpFileName,
            IntPtr ownerHandle,
            HelpWindowStyle helpWindowStyle,
            string topicHtmlFileName)
        {
            HH_FTS_QUERY hhFtsQuery = new HH_FTS_QUERY();

            // The starting value of 1 means success when no case in the switch runs.
            int helpReturn = 1;

            switch (helpWindowStyle)
            {
                case HelpWindowStyle.Topic:
                    helpReturn = HtmlHelpTopic(
                        ownerHandle.ToInt32(),
                        helpFileName,
                        HelpConstants.HH_DISPLAY_TOPIC,
                        topicHtmlFileName);
                    break;

                case HelpWindowStyle.TableOfContents:
                    helpReturn = HtmlHelpTopic(
                        ownerHandle.ToInt32(),
                        helpFileName,
                        HelpConstants.HH_DISPLAY_TOC,
                        0);
                    break;

                case HelpWindowStyle.Index:
                    helpReturn = HtmlHelpTopic(
                        ownerHandle.ToInt32(),
                        helpFileName,
                        HelpConstants.HH_DISPLAY_INDEX,
                        0);
                    break;

                case HelpWindowStyle.Search:
                    hhFtsQuery.fUniCodeStrings = 0;
                    hhFtsQuery.pszSearchQuery = "";
                    hhFtsQuery.iProximity = 0;
                    hhFtsQuery.fStemmedSearch = 0;
                    hhFtsQuery.fTitleOnly = 0;
                    hhFtsQuery.fExecute = 0;
                    hhFtsQuery.pszWindow = "";
                    // cbStruct must be set after the other fields, to the marshalled size of the
                    // structure. The native side uses it to check the layout.
                    hhFtsQuery.cbStruct = Marshal.SizeOf(hhFtsQuery);

                    // The return values of Search and Close are not checked, so these styles
                    // always report true.
                    HtmlHelpSearch(
                        ownerHandle.ToInt32(),
                        helpFileName,
                        HelpConstants.HH_DISPLAY_SEARCH,
                        ref hhFtsQuery);
                    return (true);

                case HelpWindowStyle.Close:
                    HtmlHelpTopic(
                        ownerHandle.ToInt32(),
                        helpFileName,
                        HelpConstants.HH_CLOSE_ALL,
                        0);
                    return (true);
            }

            // HtmlHelp returns zero when it fails to open a window.
            if (helpReturn == 0)
            {
                return (false);
            }

            return (true);
        }
        #endregion
    }
}
