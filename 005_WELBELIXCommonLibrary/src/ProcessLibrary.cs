using System;
using System.Reflection;
using System.Diagnostics;

namespace WELBELIX.CommonLibrary
{
	public class ProcessLibrary
	{
		public ProcessLibrary()
		{
		}

		public static string GetFullExePathAndName()
		{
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
