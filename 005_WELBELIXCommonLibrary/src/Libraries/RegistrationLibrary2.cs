using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using System.Globalization;
using System.Security.Cryptography;
using WELBELIX.CommonLibrary.Support;

namespace WELBELIX.CommonLibrary.Libraries
{
    public sealed class RegistrationLibrary2
    {
		#region Constructors

		public RegistrationLibrary2() { }

		#endregion

		#region Public methods

		/// <summary>
		/// Generates a registration code.
		/// </summary>
		/// <param name="productID">ID of product to generate a code for.</param>
		/// <param name="userName">String to use to generate a code.</param>
		/// <returns>A registration code as a string.</returns>
		public static string GenerateRegistrationCode(string productID,
            string userName,
			bool expiringLicense,
            DateTime expireDate,
			bool isVersionLocked,
			int majorVersion,
			int minorVersion, RegistrationVersion registrationVersion)
        {
            if (!GetIsAuthorizedToGenerateRegistrationCodes())
                throw new Exception ("Not authorized to generate a registration code; good try though.");

            if (productID.Length != EXPECTED_PRODUCT_ID_LENGTH)
                throw new System.ArgumentException("productID must be exactly " + EXPECTED_PRODUCT_ID_LENGTH + " characters long.", "productID");

			// Easy to bypass, but we do only want to make is hard to generate regcodes anyway.
			userName = StringLibrary.TrimLeadingAndTrailingSpaces ( userName );
            if (userName.Length < MIN_USER_CHARS || userName.Length > MAX_USER_CHARS)
                throw new System.ArgumentException("UserName must be at least " + MIN_USER_CHARS.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture) + " and less than or equal to " + MAX_USER_CHARS.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture) + " characters long.", "userName");

			// Combine productID and userNamein a specific pattern and then use the result to generate a registration code.
            string productIDWithUserName = CombineWords(productID, userName);

			// scramble the productID and userName
			productIDWithUserName = SecurityLibrary.ScramblePassword ( productIDWithUserName );

			string isLicensedExpiringToken = string.Empty;

			if ( expiringLicense )
				isLicensedExpiringToken = TRUE_TOKEN;
			else
				isLicensedExpiringToken = FALSE_TOKEN;

			string expirationDataToken = string.Empty;

			if ( registrationVersion == RegistrationVersion.v2 )
			{
				// This is the v2 code
				long ticks = expireDate.Ticks;
				expirationDataToken = ticks.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
			}
			else
			{
				// This is the v3 code
				expirationDataToken = expireDate.Year.ToString ( "0000" ) + expireDate.Month.ToString ( "00" ) + expireDate.Day.ToString ( "00" );
			}

			string isVersionLockedToken = string.Empty;

			if ( isVersionLocked )
				isVersionLockedToken = TRUE_TOKEN;
			else
				isVersionLockedToken = FALSE_TOKEN;

			// We'll combine tokens in a specific order separating each value by a delimiter 
			// character. We do this to foil cracks. Providing the token in a specific order aids 
			// decryption. If we don't provide tokens in a given order then we can perform a test 
			// function will all possible order combinations until we obtain successful decryption.

			string delimiter = string.Empty;

			// The v3 codes don't have delimiters.
			if ( registrationVersion == RegistrationVersion.v2 )
				delimiter = " ";

			// Combine tokens
			string tokens = string.Empty;

			// WELBELIX string only exists for v2 codes, the v3 codes don't have this token
			if ( registrationVersion == RegistrationVersion.v2 )
				tokens += EXPECTED_REGISTRATION_TOKEN + delimiter;
			
			tokens += isLicensedExpiringToken + delimiter + expirationDataToken + delimiter + isVersionLockedToken + delimiter;

			// Version major and minor numbers are not delimeted in v3, this is a display only change
			if ( registrationVersion == RegistrationVersion.v2 )
				tokens += majorVersion.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture) + delimiter + minorVersion.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
			else
				tokens += majorVersion.ToString("00") + delimiter + minorVersion.ToString("00");

			// encrypt and convert to hexadecimal format.
			// Insert a hypen every four hex char ('-' is not a hex char) to make the code easier on the eyes.
            return AddHyphensToRegistrationCode(CryptographyLibrary.EncryptToHexString(productIDWithUserName, tokens));
        }


        public static bool GetIsValidRegistration ( Interfaces.IRegistrationInfo registrationInfo, string applicationBuild, out bool isExpiringLicense, out System.DateTime expirationDate, out bool isVersionLocked, out int lockedToMajorVersion, out int lockedToMinorVersion )
        {
            return GetIsValidRegistration ( registrationInfo.ProductID, registrationInfo.UserName, registrationInfo.RegCode, applicationBuild, out isExpiringLicense, out expirationDate, out isVersionLocked, out lockedToMajorVersion, out lockedToMinorVersion );
        }

		public static bool GetIsValidRegistration ( string productID, string userName, string regCode, string applicationBuild, out bool isExpiringLicense, out System.DateTime expirationDate, out bool isVersionLocked, out int lockedToMajorVersion, out int lockedToMinorVersion )
        {
            List< string > versionTokens = StringLibrary.GetTokens ( applicationBuild, '.' );
            return IsRegistrationCodeValid(productID,
                userName,
                regCode,
                int.Parse ( versionTokens[ 0 ], (System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture ),
                int.Parse ( versionTokens[ 1 ], (System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture ),
                out isExpiringLicense,
                out expirationDate,
                out isVersionLocked,
                out lockedToMajorVersion,
                out lockedToMinorVersion );
        }

		public static bool GetIsInEvaluationPeriod(string productID, int evaluationPeriod)
        {
            return GetRemainingEvaluationDays(productID, evaluationPeriod) > 0;
        }

        public static int GetRemainingEvaluationDays ( string productID, int evaluationPeriod )
        {
			byte[] valueChars1 = new byte[] { 67, 162, 87, 114, 104, 180, 167, 108, 177, 179, 19, 20, 32, 28, 67, 111, 180, 247, 27, 108, 19, 162, 87, 110, 177, 179, 108, 19, 122, 119, 19, 108, 96 };
			string keyName = System.Text.Encoding.UTF7.GetString ( valueChars1 );

			byte[] valueChars2 = new byte[] { 67, 162, 87, 114, 104, 180, 167, 108, 177, 179, 19, 20, 32, 28, 67, 114, 137, 178, 175, 247, 27, 108, 19, 162, 87, 110, 177, 179, 108, 19, 122, 119, 19, 108, 96 };
			string subKeyPath = System.Text.Encoding.UTF7.GetString ( valueChars2 );

			object regValue = RegistryLibrary.GetValue ( Microsoft.Win32.Registry.ClassesRoot, keyName, productID );

            if (regValue == null)
                return 0;

            // store in current user part of registry
            object storeValue = RegistryLibrary.GetValue ( Microsoft.Win32.Registry.CurrentUser, subKeyPath, productID );
            if (storeValue == null)
                RegistryLibrary.SetValue( Microsoft.Win32.Registry.CurrentUser, subKeyPath, productID, regValue.ToString() );
            else if (regValue.ToString() != storeValue.ToString())
                return 0;

            DateTime orgTime = new DateTime(Convert.ToInt64(regValue.ToString()));
            DateTime how = DateTime.Now;

            TimeSpan timeTaken = how.Subtract(orgTime);

            if (timeTaken.Days < 0)
                return 0;

            return evaluationPeriod - DateTime.Today.Subtract(orgTime).Days;
        }

        #endregion

        #region Public utility functions

        public static bool IsSameCoreRelease ( string thisVersion, string thatVersion )
        {
            List< string > versionInfo = StringLibrary.GetTokens ( thatVersion, '.' );
            int thatMajor = int.Parse ( versionInfo[ 0 ] );
            int thatMinor = int.Parse ( versionInfo[ 1 ] );

            List<string> currentVersionInfo = StringLibrary.GetTokens ( thisVersion, '.' );
            int thisMajor = int.Parse ( currentVersionInfo[ 0 ] );
            int thisMinor = int.Parse(currentVersionInfo[1]);

            if ( ( thisMajor == thatMajor ) && ( thisMinor == thatMinor ) )
                return true;
            else
                return false;
        }

        #endregion

		#region Private methods

		/// <summary>
		/// Returns true if the registration code properly corresponds to the value userNameWithProductID
		/// </summary>
        private static bool IsRegistrationCodeValid(string productID,
			string userName,
			string registrationCode,
			int majorVersion,
			int minorVersion,
			out bool isExpiringLicense,
            out System.DateTime expirationDate,
			out bool isVersionLocked,
			out int lockedToMajorVersion,
			out int lockedToMinorVersion )
		{
			expirationDate = DateTime.Today;
			isExpiringLicense = false;
			isVersionLocked = false;
			lockedToMajorVersion = 0;
			lockedToMinorVersion = 0;

			try
            {
				userName = StringLibrary.TrimLeadingAndTrailingSpaces ( userName );
                if (userName.Length < MIN_USER_CHARS || userName.Length > MAX_USER_CHARS)
                    return false;

                string productIDWithUserName = CombineWords(productID, userName);

				// scramble productID with User
				productIDWithUserName = SecurityLibrary.ScramblePassword ( productIDWithUserName );

                // strip away the formatting.
                string tokens = CryptographyLibrary.DecryptFromHexString(productIDWithUserName,
                    RemoveHyphensFromRegistrationCode ( registrationCode ));

				IList< string > valueTokens = StringLibrary.GetTokens ( tokens, ' ' );

				if ( valueTokens.Count != 6 && valueTokens.Count != 1 ) // 1 is to detect if this is a v3 code
					return false;

				if ( valueTokens.Count == 1 )
				{
					// v3 code
					valueTokens = GetV3Tokens ( valueTokens[ 0 ] );
					if ( valueTokens.Count != 7 )
						return false;
				}

				int delta = 0;
				if ( valueTokens.Count == 6 )
				{
					int valueTokenIndex = 0;

					// Is WELBELIX product?
					if ( valueTokens[ valueTokenIndex ] != EXPECTED_REGISTRATION_TOKEN )
						return false;
				}
				else
				{
					// Because there is no token for WELBELIX in a v3 code, we need a delta
					delta = -1;
				}

				// license expiring?
				isExpiringLicense = valueTokens[ ( 1 + delta ) ] == TRUE_TOKEN;

				// Expiration date
				int offset = 0;
				if ( valueTokens.Count == 6 )
				{
					long ticks = Convert.ToInt64(valueTokens[2]);
					expirationDate = new DateTime(ticks);
				}
				else
				{
					// v3
					expirationDate = new DateTime(int.Parse(valueTokens[1]), int.Parse(valueTokens[2]), int.Parse(valueTokens[3]));
					offset = 1;
				}

				// Version locked?
				isVersionLocked = valueTokens[ ( 3 + offset ) ] == TRUE_TOKEN;

				lockedToMajorVersion = Convert.ToInt32( valueTokens[ ( 4 + offset ) ] );
				lockedToMinorVersion = Convert.ToInt32( valueTokens[ ( 5 + offset ) ] );

				if ( isExpiringLicense )
				{
					if ( DateTime.Today > expirationDate )
						return false;
				}

				if ( isVersionLocked )
				{
					if ( majorVersion != lockedToMajorVersion )
						return false;
					if ( majorVersion == lockedToMajorVersion && minorVersion != lockedToMinorVersion )
						return false;
				}

				return true;
            }
            catch
			{
				return false;
			}
        }

		private static IList< string > GetV3Tokens ( string registrationString )
		{
			if ( registrationString.Length != 14 )
				return new List< string > ();

			string token0 =registrationString.Substring ( 0, 1 );
			string token1 =registrationString.Substring ( 1, 4 );
			string token2 =registrationString.Substring ( 5, 2 );
			string token3 =registrationString.Substring ( 7, 2 );
			string token4 =registrationString.Substring ( 9, 1 );
			string token5 =registrationString.Substring ( 10, 2 );
			string token6 =registrationString.Substring ( 12, 2 );

			IList< string > tokens = new List< string > ( 7 );
			tokens.Add ( token0 );
			tokens.Add ( token1 );
			tokens.Add ( token2 );
			tokens.Add ( token3 );
			tokens.Add ( token4 );
			tokens.Add ( token5 );
			tokens.Add ( token6 );

			return tokens;

		}

        // Attempts to write the letters of wordOne and wordTwo alternatively.
        // We have enough confidence that the strings are of an appropriate size
        /// <returns>A string containing letters from the two parameters in alternating order.</returns>
        private static string CombineWords(string wordOne, string wordTwo)
        {
            string combinedWords = string.Empty;

            for (int i = 0; i < Math.Min(wordOne.Length, wordTwo.Length); i++)
            {
                combinedWords += wordOne.Substring(i, 1);
                combinedWords += wordTwo.Substring(i, 1);
            }

			if ( wordOne.Length > wordTwo.Length )
				combinedWords += wordOne.Substring ( wordTwo.Length, ( wordOne.Length - wordTwo.Length ) );
			else
				combinedWords += wordTwo.Substring ( wordOne.Length, ( wordTwo.Length - wordOne.Length ) );

			return combinedWords;
        }

        /// <summary>
        /// Inserts a hyphen character after every four hex characters.
        /// </summary>
        private static string AddHyphensToRegistrationCode(string registrationCode)
        {
            int codeLength = registrationCode.Length;
            int hyphenAddedLength = 0;

            for (int marker = 0; marker < codeLength - 4; marker += 4)
            {
                registrationCode = registrationCode.Insert(marker + 4 + hyphenAddedLength, "-");

                hyphenAddedLength++;
            }

            return registrationCode;
        }

        /// <summary>
        /// Removes all hyphens from the registration code.
        /// </summary>
        private static string RemoveHyphensFromRegistrationCode(string registrationCode)
        {
            return registrationCode.Replace("-", string.Empty);
        }


        /// <summary>
        /// Returns true if the system is authorized to GenerateRegistrationcodes
        /// </summary>
        private static bool GetIsAuthorizedToGenerateRegistrationCodes()
        {
            string keyName = "WELBELIXPassword";

            // first check for password override in .config file
            if (System.Configuration.ConfigurationSettings.AppSettings.Get(keyName) != null)
            {
                System.Configuration.AppSettingsReader reader = new System.Configuration.AppSettingsReader();
                object value = reader.GetValue(keyName, typeof(string));
                string password = Convert.ToString(value);

                string result;
                result = GetDecryptedMessage(password);

                if (result == "OK_TO_GENERATE")
                    return true;
                else
                    return false;
            }
            else
            {
				string welbelixPassword = GetDecryptedMessage ( m_welbelixPassword );
				if ( welbelixPassword == "OK_TO_GENERATE" )
					return true;
				else
					return false;
            }
        }

		private static string GetDecryptedMessage ( string password )
        {
			try
			{
				return CryptographyLibrary.DecryptFromHexString ( password, "" );
			}
			catch ( CryptographicException )
			{
				return string.Empty;
			}
        }
		#endregion

		#region Public methods

		public static void SetWELBELIXPassword ( string password )
		{
			m_welbelixPassword = password;
		}
		#endregion

		#region Public Properties

		private static string m_welbelixPassword = string.Empty;
		#endregion

		#region Public Enums
		public enum RegistrationVersion { v2, v3 };

		#endregion

		#region Constants

		// Registration code constants
		private const int MIN_USER_CHARS = 4;
		private const int MAX_USER_CHARS = 100;
		private const int EXPECTED_PRODUCT_ID_LENGTH = 4;
		private const string EXPECTED_REGISTRATION_TOKEN = "WELBELIX";
		private const string TRUE_TOKEN = "1";
		private const string FALSE_TOKEN = "0";

		#endregion
	}
}
