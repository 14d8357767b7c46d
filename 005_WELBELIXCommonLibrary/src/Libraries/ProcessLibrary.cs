using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Management;

namespace WELBELIX.CommonLibrary.Libraries
{
	/// <summary>
	/// Provides utility functions to work with active processes.
	/// </summary>
	public class ProcessLibrary
	{
        public ProcessLibrary() { }

        #region Public methods

		/// <summary>
		/// Returns the fully qualified path and name of the executable that is running. Virtually guarantees a valid string is returned (i.e. may return empty string if by some strange chance this operation fails).
		/// </summary>
		public static string GetFullExePathAndName()
        {
            Assembly assembly = Assembly.GetEntryAssembly();
            try
            {
                return assembly.Location;
            }
            catch
            {}

            return string.Empty;
        }

        /// <summary>
        /// Checks if current user has another instance of the current application running. We do this by checking for running processes whose name match the current process name, the username accociated with the process, and if the executable filename matches the current executable filename.
        /// </summary>
        public static bool GetPreviousInstanceExistsForCurrentUser()
        {
            try
            {
                Process currentProcess = Process.GetCurrentProcess();
                string currentFile = currentProcess.ProcessName;

                // Querries all of the Processes
                ManagementObjectSearcher query = new ManagementObjectSearcher( "SELECT * FROM Win32_Process" );
                int counter = 0;

                ManagementObjectCollection objectCollection = query.Get();
                foreach ( ManagementObject procObject in objectCollection )
                {
                    // Check to see if there is a process with a similar path to the current executable file 
                    if ( procObject[ "ExecutablePath" ] != null )
                    {
                        string path = procObject[ "ExecutablePath" ].ToString();
                        string[] info = new string[2];
                        procObject.InvokeMethod( "GetOwner", (object[])info );

                        // If the name of the running file equals the path of the current execuatble is the same
                        if (Path.GetFileName( path ) == currentFile + ".exe" &&
                            info[ 0 ] == Environment.UserName )
                        {
                            counter++;
                        }
                    }
                }

                if ( counter > 1 )
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Gets whether previous instance exists
        /// </summary>
		public static GetPreviousInstanceExistsResult GetPreviousInstanceExists()
        {
			try
			{
				string name = Process.GetCurrentProcess().ProcessName;
				
				if( Process.GetProcessesByName( name ).GetUpperBound(0) > 0 )
				{
					return GetPreviousInstanceExistsResult.Exists;
				}
				else
				{
					return GetPreviousInstanceExistsResult.DoesNotExist;
				}
			}
			catch ( InvalidOperationException )
			{
				return GetPreviousInstanceExistsResult.InvalidOperationException;
			}
        }

		/// <summary>
		/// Gets a process name with no extension.
		/// </summary>
        public static string GetProcessName ( Assembly assembly )
        {
            string fileName = assembly.Location;
            return Path.ChangeExtension ( Path.GetFileName ( fileName ), null ); 
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Used by GetPreviousInstanceExists method.
        /// </summary>
        public enum GetPreviousInstanceExistsResult { Exists = 1, DoesNotExist = 2, InvalidOperationException = 3 };

        #endregion
	}
}
