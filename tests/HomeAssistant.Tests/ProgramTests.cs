using System;
using System.Reflection;
using Microsoft.Win32;
using WELBELIX.CommonLibrary;
using Xunit;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// The two console programs, run through their own Main as a user runs them.
	/// </summary>
	public class ProgramTests
	{
		private const string SettingsKey = @"SOFTWARE\WELBELIX\WinReminders 2005\Settings";
		private const string RunKey = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";

		/// <summary>
		/// The argument array is wrapped as the single parameter, so Main receives it as a command
		/// line would pass it.
		/// </summary>
		private static void RunMain(Type program, params string[] args)
		{
			program.Assembly.EntryPoint.Invoke(null, new object[] { args });
		}

		[Fact]
		public void RegistrationUpdaterWritesNameAndCodeUnderLocalMachine()
		{
			Type program = Assembly.Load("RegistrationUpdater").GetType("RegistrationUpdater.Program");
			try
			{
				RunMain(program, "Test User", "0123ABCD");
				Assert.Equal("Test User", RegistryLibrary.GetValue(Registry.LocalMachine, SettingsKey, "UserName"));
				Assert.Equal("0123ABCD", RegistryLibrary.GetValue(Registry.LocalMachine, SettingsKey, "RegCode"));

				// Cleared first, so the null check below shows that neither a short nor a long
				// argument list writes the value.
				RegistryLibrary.DeleteValueKey(Registry.LocalMachine, SettingsKey, "UserName");
				RunMain(program, "Only one argument");
				RunMain(program, "a", "b", "c");
				Assert.Null(RegistryLibrary.GetValue(Registry.LocalMachine, SettingsKey, "UserName"));
			}
			finally
			{
				RegistryLibrary.DeleteValueKey(Registry.LocalMachine, SettingsKey, "UserName");
				RegistryLibrary.DeleteValueKey(Registry.LocalMachine, SettingsKey, "RegCode");
			}
		}

		[Fact]
		public void RunKeyCreatorWritesTheRunEntryWithUserSwitch()
		{
			Type program = typeof(RunKeyCreator.Program);
			try
			{
				RunMain(program, "/opt/HomeAssistant/HomeAssistant.exe");
				// Expected value is the given path followed by " /user".
				Assert.Equal("/opt/HomeAssistant/HomeAssistant.exe /user", RegistryLibrary.GetValue(Registry.LocalMachine, RunKey, "WinReminders 2005"));

				// Cleared first, so the null check shows that zero or two arguments write no Run
				// entry.
				RegistryLibrary.DeleteValueKey(Registry.LocalMachine, RunKey, "WinReminders 2005");
				RunMain(program);
				RunMain(program, "a", "b");
				Assert.Null(RegistryLibrary.GetValue(Registry.LocalMachine, RunKey, "WinReminders 2005"));
			}
			finally
			{
				RegistryLibrary.DeleteValueKey(Registry.LocalMachine, RunKey, "WinReminders 2005");
			}
		}
	}
}
