using System;
using System.Collections.Generic;
using System.IO;
using Microsoft.Win32;
using WELBELIX.CommonLibrary;
using Xunit;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// The 005 rules that the jobs rest on: tokens, paths, registry and versions.
	/// </summary>
	public class CommonLibraryTests
	{
		[Fact]
		public void GetTokensSplitsOutsideQuotesAndDropsEmptyTokens()
		{
			Assert.Equal(new List<string> { "Home", "Work;Late", "Car" }, StringLibrary.GetTokens("Home;\"Work;Late\";;Car;", ';'));
			Assert.Equal(new List<string> { "2", "0", "11", "7" }, StringLibrary.GetTokens("2.0.11.7", '.'));
			Assert.Empty(StringLibrary.GetTokens("", ';'));
		}

		[Fact]
		public void IsNewerVersionComparesEachPartInOrder()
		{
			Assert.True(RegistrationLibrary.IsNewerVersion("2.1.0.0", "2.0.9.9"));
			Assert.True(RegistrationLibrary.IsNewerVersion("2.0.10.0", "2.0.9.0"));
			Assert.True(RegistrationLibrary.IsNewerVersion("2.0.9.1", "2.0.9.0"));
			Assert.False(RegistrationLibrary.IsNewerVersion("2.0.9.0", "2.0.9.0"));
			Assert.False(RegistrationLibrary.IsNewerVersion("1.9.9.9", "2.0.0.0"));
		}

		[Fact]
		public void RegistrationCodesNeedAFourLetterProductAndANameOfFourToThirtyCharacters()
		{
			Assert.Throws<ArgumentException>(() => RegistrationLibrary.GenerateCode("WRM", "Anne Example", "1234"));
			Assert.Throws<ArgumentException>(() => RegistrationLibrary.GenerateCode("WRMD", "Ann", "1234"));
			Assert.Throws<ArgumentException>(() => RegistrationLibrary.GenerateCode("WRMD", new string('a', 31), "1234"));
			Assert.False(RegistrationLibrary.GetIsValidRegistration("WRMD", "Ann", ""));
			Assert.False(RegistrationLibrary.GetIsValidRegistration("WRMD", new string('a', 31), ""));
			Assert.False(RegistrationLibrary.GetIsValidRegistration("WRMD", "Anne Example", "12345"));
		}

		[Fact]
		public void FileLibraryPathsLieUnderTheDataFoldersAndAreCreated()
		{
			string common = FileLibrary.GetCommonUserPath("WELBELIX", "HomeAssistant");
			Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), common);
			string local = FileLibrary.GetLocalUserPath("WELBELIX", "HomeAssistant");
			Assert.StartsWith(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), local);

			string file = Path.Combine(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString()), "sub/log.txt");
			FileLibrary.EnsurePathExists(file);
			FileLibrary.EnsureFileExists_UTF8(file);
			Assert.True(File.Exists(file));
			Directory.Delete(Path.GetDirectoryName(Path.GetDirectoryName(file)), true);
		}

		[Fact]
		public void RegistryLibrarySetsGetsAndDeletes()
		{
			const string key = @"Software\HomeAssistant.Tests\Registry";
			Assert.Null(RegistryLibrary.GetValue(Registry.CurrentUser, key, "Width"));
			Assert.True(RegistryLibrary.SetValue(Registry.CurrentUser, key, "Width", 120));
			Assert.Equal(120, RegistryLibrary.GetValue(Registry.CurrentUser, key, "Width"));
			RegistryLibrary.DeleteValueKey(Registry.CurrentUser, key, "Width");
			Assert.Null(RegistryLibrary.GetValue(Registry.CurrentUser, key, "Width"));
			RegistryLibrary.DeleteSubKey(Registry.CurrentUser, key);
			Assert.Null(Registry.CurrentUser.OpenSubKey(key));
		}
	}
}
