using System;
using System.Collections.Generic;
using WELBELIX.CommonLibrary;
using Xunit;

namespace HomeAssistant.Tests
{
	/// <summary>
	/// The 005 rules that the jobs rest on: tokens, registration names and versions.
	/// </summary>
	public class CommonLibraryTests
	{
		[Fact]
		public void GetTokensSplitsOutsideQuotesAndDropsEmptyTokens()
		{
			// Quotes keep the separator inside a token and are dropped from it. The empty token
			// between ";;" and the one after the trailing ";" are left out.
			Assert.Equal(new List<string> { "Home", "Work;Late", "Car" }, StringLibrary.GetTokens("Home;\"Work;Late\";;Car;", ';'));
			Assert.Equal(new List<string> { "2", "0", "11", "7" }, StringLibrary.GetTokens("2.0.11.7", '.'));
			Assert.Empty(StringLibrary.GetTokens("", ';'));
		}

		[Fact]
		public void IsNewerVersionComparesEachPartInOrder()
		{
			Assert.True(RegistrationLibrary.IsNewerVersion("2.1.0.0", "2.0.9.9"));
			// Parts compare as numbers, so 10 beats 9.
			Assert.True(RegistrationLibrary.IsNewerVersion("2.0.10.0", "2.0.9.0"));
			Assert.True(RegistrationLibrary.IsNewerVersion("2.0.9.1", "2.0.9.0"));
			Assert.False(RegistrationLibrary.IsNewerVersion("2.0.9.0", "2.0.9.0"));
			Assert.False(RegistrationLibrary.IsNewerVersion("1.9.9.9", "2.0.0.0"));
		}

		[Fact]
		public void RegistrationNeedsANameOfFourToThirtyCharacters()
		{
			// "Ann" is one character short of four, and the second name is one character over
			// thirty.
			Assert.False(RegistrationLibrary.GetIsValidRegistration("WRMD", "Ann", ""));
			Assert.False(RegistrationLibrary.GetIsValidRegistration("WRMD", new string('a', 31), ""));
		}
	}
}
