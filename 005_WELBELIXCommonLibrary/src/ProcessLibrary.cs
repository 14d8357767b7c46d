/*
 * Reports on the running process: its loaded modules with their file versions, and the path of the
 * entry executable. It also detects another running instance and brings it forward. Instance
 * lookup matches processes by name and passes the other instance's main window handle to Win32Api,
 * which restores and activates it.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Diagnostics;

namespace WELBELIX.CommonLibrary
{
	public class ProcessLibrary
	{
		public ProcessLibrary()
		{
		}

		/// <summary>
		/// Returns a list of strings that contain a file name and version number for each loaded module. NOTE: must be called in the correct assembly.
		/// </summary>
        public static List< string > GetLoadedModules()
        {
            // Each entry reads "path (version)". A module without version information gives "path
            // ()", because a null FileVersion concatenates as empty.
            List< string > versionInfo = new List< string >();

            ProcessModuleCollection modules = Process.GetCurrentProcess().Modules;
            foreach ( ProcessModule module in modules )
            {
                FileVersionInfo fileVersionInfo = module.FileVersionInfo;

                versionInfo.Add ( fileVersionInfo.FileName + " (" + fileVersionInfo.FileVersion + ")" );
            }

            return versionInfo;
        }

		public static string GetFullExePathAndName()
		{
			// Any exception while reading Location yields an empty string. This includes a null
			// entry assembly, whose dereference throws inside the try.
			Assembly currentProcess = Assembly.GetEntryAssembly();
			try
			{
				return currentProcess.Location;
			}
			catch
			{
				return string.Empty;
			}
		}

		public static bool GetPreviousInstanceExists()
		{
			Process currentProcess = Process.GetCurrentProcess();
			string applicationName = currentProcess.ProcessName;
			// The upper bound is greater than 0 only when two or more processes share the name.
			// With just this process the array has length 1, its upper bound is 0, and the result
			// is false.
			if (Process.GetProcessesByName(applicationName).GetUpperBound(0) > 0)
			{
				return true;
			}
			return false;
		}

		public static void ShowPreviousInstance()
		{
			Process currentProcess = Process.GetCurrentProcess();
			string applicationName = Assembly.GetEntryAssembly().GetName().Name;
			// The search name here is the entry assembly's name. The first matching process that
			// is not this one is activated, and the loop stops there.
			foreach (Process process in Process.GetProcessesByName(applicationName))
			{
				if (currentProcess.Id != process.Id)
				{
					IntPtr mainWindowHandle = process.MainWindowHandle;
					Win32Api.ShowPreviousInstance(mainWindowHandle); 
					break;
				}
			}
		} 
	}
}
