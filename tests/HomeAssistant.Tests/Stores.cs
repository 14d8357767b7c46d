using System;
using System.IO;
using HomeAssistantLibrary;
using WELBELIX.CommonLibrary;
using WELBELIX.CommonLibrary.Support;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace HomeAssistant.Tests
{
	/// <summary>
	/// Points the program's private stores (the local application data folder) at a new
	/// temporary folder, initializes the log as the program does, and removes the public stores
	/// (the common application data folder) that a test wrote.
	/// </summary>
	public sealed class Stores : IDisposable
	{
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "HomeAssistant.Tests." + Guid.NewGuid().ToString("N"));

		public Stores()
		{
			Directory.CreateDirectory(Folder);
			Environment.SetEnvironmentVariable("XDG_DATA_HOME", Folder);
			Log.Current.InitializeLog(Path.Combine(Folder, "HomeAssistant.log"));
			DeletePublicStores();
		}

		public static string PublicFolder
		{
			get { return FileLibrary.GetCommonUserPath("WELBELIX", "WinReminders 2005"); }
		}

		public HomeAssistantApplication NewApplication()
		{
			return new HomeAssistantApplication(false, false, false);
		}

		public void Dispose()
		{
			DeletePublicStores();
			Directory.Delete(Folder, true);
		}

		private static void DeletePublicStores()
		{
			if (Directory.Exists(PublicFolder))
			{
				Directory.Delete(PublicFolder, true);
			}
		}
	}
}
