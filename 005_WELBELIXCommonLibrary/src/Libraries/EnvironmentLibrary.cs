using System;
using System.Security.Principal;

namespace WELBELIX.CommonLibrary
{
    /// <summary>
    /// Environment Library
    /// </summary>
    public class EnvironmentLibrary
    {
        #region Constructor

        public EnvironmentLibrary()
            : base()
        {
        }

        #endregion

        #region Public Methods

        public static bool IsAdmin()
        {
            WindowsIdentity identity = WindowsIdentity.GetCurrent();
            WindowsPrincipal principal = new WindowsPrincipal(identity);

            // This checks membership in the built-in Administrators role for the current Windows
            // identity of the process.
            return(principal.IsInRole(WindowsBuiltInRole.Administrator));
        }

        /// <summary>
        /// Get true if operating system version is Windows XP or higher.
        /// </summary>
        /// <returns>True if OS is Windows XP or higher</returns>
        public static bool GetIsWindowsXPOrSuccessor()
        {
            // This covers major version 5 with minor 1 to 3, and everything from 6.0 upward.
            // Windows 2000 (5.0) is excluded.
            return (GetIsWindowsXPOrSibling() || GetIsWindowsVistaOrSuccessor());
        }

        /// <summary>
        /// Get true if operating system version is Windows Vista or newer.
        /// </summary>
        /// <returns>True if OS is Windows Vista or newer</returns>
        public static bool GetIsWindowsVistaOrSuccessor()
        {
            //Build 6.0 (6.0.6000, Vista RTM) and above

            return(GetIsWindowsVista() || GetIsWindows7OrSuccessor());
        }

        /// <summary>
        /// Get true if operating system version is Windows 7 or newer.
        /// </summary>
        /// <returns>True if OS is Windows 7 or newer</returns>
        public static bool GetIsWindows7OrSuccessor()
        {
            // Together these two checks accept any version of 6.1 or higher.
            return (GetIsWindows7() || GetIsWindows7Successor());
        }

        /// <summary>
        /// Get true if operating system version is Windows 7's successor.
        /// </summary>
        /// <returns>True if OS is Windows 7's successor</returns>
        /// <remarks>
        /// As of 2009/12, the successor is Windows 8
        /// </remarks>
        public static bool GetIsWindows7Successor()
        {
            // Any major version above 6 counts as a successor, whatever its minor number.
            if (Environment.OSVersion.Version.Major > 6)
            {
                return true;
            }

            // Within major version 6, a minor above 1 also counts, for example 6.2 or 6.3.
            if (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor > 1)
            {
                return true;
            }
        
            return false;
        }

        /// <summary>
        /// Get true if operating system version is Windows 7.
        /// </summary>
        /// <returns>True if OS is Windows 7</returns>
        public static bool GetIsWindows7()
        {
            if (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 1)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Get true if operating system version is Windows Vista.
        /// </summary>
        /// <returns>True if OS is Windows Vista</returns>
        public static bool GetIsWindowsVista()
        {
            //Build 6.0 (6.0.6000, Vista RTM)

            if (Environment.OSVersion.Version.Major == 6 && Environment.OSVersion.Version.Minor == 0)
                return(true);

            return (false);
        }

        /// <summary>
        /// Get true if operating system is Windows XP
        /// </summary>
        /// <returns>True if XP</returns>
        public static bool GetIsWindowsXPOrSibling()
        {
            //Build 2600 could be more specific for Windows XP (2002)

            int minor = Environment.OSVersion.Version.Minor;

            // Minor versions 1 to 3 under major 5 are grouped together, so 5.2 also passes this
            // check.
            if (Environment.OSVersion.Version.Major == 5 && (minor >= 1 && minor <= 3))
                return(true);

            return (false);
        }

        /// <summary>
        /// Get true if operating system is Windows 2000
        /// </summary>
        /// <returns>True if Windows 2000</returns>
        public static bool GetIsWindows2000()
        {
            // Only version 5.0 exactly passes this check.
            if (Environment.OSVersion.Version.Major != 5 || Environment.OSVersion.Version.Minor != 0)
                return(false);

            return(true);
        }


        #endregion
    }
}
