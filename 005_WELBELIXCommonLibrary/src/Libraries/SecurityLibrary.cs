using System;
using System.Collections.Generic;
using System.Security;
using System.Security.Cryptography;
using System.Reflection;
using System.Security.Policy;
using System.IO;
using System.Security.Principal;

namespace WELBELIX.CommonLibrary
{
	/// <summary>
	/// Provides utility functions to handle passwords used by applications.
	/// </summary>
	public sealed class SecurityLibrary
	{
		#region Constructors

		// Force only static members
		private SecurityLibrary() { }

		#endregion

		#region Public methods

		/// <summary>
		/// Used for internal password transmission.
		/// </summary>
		/// <param name="password">Password to scramble.</param>
		/// <returns>A scrambled password.</returns>
		public static string ScramblePassword(string password)
        {
            char[] characters = password.ToCharArray();
            char[] scrambledCharacters = new char[characters.Length * 2];

            for (int i = 0; i < characters.Length; i++)
            {
                scrambledCharacters[2 * characters.Length - 1 - 2 * i] = ++characters[i];
                scrambledCharacters[2 * characters.Length - 2 - 2 * i] = i.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture).ToCharArray()[0];
            }

            return new String(scrambledCharacters);
        }

		/// <summary>
		/// Used for internal password transmission.
		/// </summary>
		/// <param name="password">Password to unscramble.</param>
		/// <returns>An unscrambled password.</returns>
		public static string UnScramblePassword(string password)
        {
            char[] characters = password.ToCharArray();
            char[] originalUnScrambledPassword = new char[characters.Length / 2];

            for (int i = 0; i < characters.Length; i += 2)
                originalUnScrambledPassword[(characters.Length / 2) - 1 - i / 2] = --characters[i + 1];

            return new String(originalUnScrambledPassword);
        }
		
		/// <summary>
		/// Used to verify that none of the th applications's assemblies have been tampered with.
		/// </summary>
		/// <returns>True if all assemblies are valid.</returns>
		public static bool ValidatePublicKeyTokens()
		{
			Assembly[] assemblies = AppDomain.CurrentDomain.GetAssemblies();
			for ( int i = 0; i < assemblies.GetUpperBound ( 0 ); i++ )
			{
				Assembly a = assemblies[ i ];
				if ( String.Compare ( Path.GetDirectoryName ( a.Location ), Path.GetDirectoryName ( Assembly.GetEntryAssembly().Location ), true ) == 0 )
					if ( a.GetName().ToString().Contains ( "vshost" ) == false)
						if ( ValidatePublicKeyToken ( a ) == false )
							return false;
			}

			return ValidatePublicKeyToken ( Assembly.GetExecutingAssembly() );
		}

		public static string GetLoggedInUserName()
		{
			WindowsIdentity identity = WindowsIdentity.GetCurrent();
			string fullUserName = identity.Name;
			List< string > tokens = StringLibrary.GetTokens ( fullUserName, '\\' );
			if ( tokens.Count == 2 )
				return tokens[ 1 ];

			throw new Exception ( "Unable to get user name in SecurityLibrary.GetLoggedInUserName" );
		}

		public static void ImpersonateLoggedInUser()
		{
			WindowsIdentity identity = WindowsIdentity.GetCurrent();
			identity.Impersonate();
		}
		#endregion

		#region Private methods

		// We expect all th assemblies ( all assemblies whose names stand with "WELBELIX.TH" ) 
		// to be strongly named using the same private/public key pair. 
		// Ideally we would validate th assemblies by hashing each assembly's 
		// metadata tables and comparing the hash result with a value contained in the strong name. 
		// Due to how the C# compiler generates code, the assembly's hash value usually varies 
		// each time a th assembly is rebuilt even though the assembly's code doesn't change. 
		// Luckily, we can simply check the assembly's public key token. 
		// We can be confident that this token value was generated from the assembly's public key.
		/// <summary>
		/// Used to verify that a particular assembly is valid.
		/// </summary>
		/// <param name="assembly">Assembly to verify for correctness.</param>
		/// <returns>True if the assembly has not been tampered with.</returns>
		private static bool ValidatePublicKeyToken ( Assembly assembly )
		{
			byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();

			if ( publicKeyToken == null || publicKeyToken.Length < 8 )
				return false;

			if ( publicKeyToken[ 0 ] != 233 ||
					publicKeyToken[ 1 ] != 20 ||
					publicKeyToken[ 2 ] != 106 ||
					publicKeyToken[ 3 ] != 237 ||
					publicKeyToken[ 4 ] != 251 ||
					publicKeyToken[ 5 ] != 226 ||
					publicKeyToken[ 6 ] != 38 ||
					publicKeyToken[ 7 ] != 123 )
				return false;

			return true; // Correct public keytoken = assembly from WELBELIX
		}

		#endregion

	}
}
