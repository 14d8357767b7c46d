using System;
using System.Text;
using System.Globalization;
using System.Xml.Serialization;
using System.Security.Cryptography;

namespace WELBELIX.CommonLibrary.Libraries
{
	/// <summary>
	/// Provides utility functions used in the register form of each application.
	/// </summary>
	public sealed class RegistrationLibrary
	{
		#region Constructors

		public RegistrationLibrary() { }

		#endregion

		#region Public methods

		/// <summary>
		/// Generates a registration code.
		/// </summary>
		/// <param name="productID">ID of product to generate a code for.</param>
		/// <param name="userName">String to use to generate a code.</param>
		/// <param name="activationCode">HD volume identifier.</param>
		/// <returns>A registration code as a string.</returns>
		public static string GenerateCode(string productID,
            string userName,
            string activationCode)
        {
            if (!GetIsAuthorizedToGenerateRegistrationCodes())
                throw new Exception ("Not authorized to generate a registration code; good try though.");

            return GenerateCodePrivate(productID, userName, activationCode);
        }

		/// <summary>
		/// Creates an identifier unique to this machine. Works by retrieving th HD volume identifier.
		/// </summary>
		/// <returns>The HD volume identifier.</returns>
		public static string GetSystemVolumeCode()
		{
			string drive = FileLibrary.GetSystemDrive(); 
			int volumeCode = Math.Abs ( Win32Api.GetVolumeSerialNumber ( drive ) );
			if ( volumeCode > 1000 )
				return volumeCode.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture).Substring ( 0, 4 ); // only use the first 4 chars

			return volumeCode.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture);
		}

        public static bool GetIsValidRegistration ( Interfaces.IRegistrationInfo registrationInfo )
        {
            return CheckCode(registrationInfo.ProductID, registrationInfo.UserName, registrationInfo.RegCode);
        }

		public static bool GetIsValidRegistration ( string productID, string userName, string regCode )
        {
            return CheckCode(productID, userName, regCode);
        }

        #endregion

        #region Private methods

        private static string GenerateCodePrivate(string productID, string userName, string activationCode)
        {
            if (productID.Length != EXPECTED_PRODUCT_ID_LENGTH)
                throw new System.ArgumentException("productID must be exactly " + EXPECTED_PRODUCT_ID_LENGTH + " characters long.", "productID");

			// Easy to bypass, but we do only want to make is hard to generate regcodes anyway.
            if (userName.Length < MIN_USER_CHARS || userName.Length > MAX_USER_CHARS)
				throw new System.ArgumentException("UserName must be at least " + MIN_USER_CHARS.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture) + " and less than or equal to " + MAX_USER_CHARS.ToString((System.IFormatProvider)System.Globalization.CultureInfo.InvariantCulture) + " characters long.", "userName");

			// Combine productID and activationCode in a specific pattern.
            string productIDWithActivationCode = CombineCodes ( productID, activationCode );

			// Combine productIDWithActivationCode and userName in a specific pattern and then use the result to generate a registration code.
            string productIDWithUserNameAndActivationCode = CombineCodes(productIDWithActivationCode, userName);

			while ( productIDWithUserNameAndActivationCode.Length < 38 )
			{
				int missingLength = 38 - productIDWithUserNameAndActivationCode.Length;
				for ( int i = 0; i < missingLength; i++ )
					productIDWithUserNameAndActivationCode = productIDWithUserNameAndActivationCode + productIDWithUserNameAndActivationCode.Substring ( i, 1 );
			}

			// Give product a numeric value based on the each letter's ASCII character.
			// Each letter is multiplied by a large number and added to each of the other letters.
			// The letter count ( string length ) is added for each letter as well.
			int total = 0;
			for ( int i = 0; i < 38; i++ )
			{
				byte [] letter = Encoding.UTF7.GetBytes ( productIDWithUserNameAndActivationCode.Substring ( i, 1 ) );
				total = total + ( letter[0] * 87654321 + productIDWithUserNameAndActivationCode.Length );
			}

			return total.ToString ( "X" );
        }

		private static bool CheckCode ( string productID, string userName, string registrationCode )
		{
            if (userName.Length < MIN_USER_CHARS || userName.Length > MAX_USER_CHARS)
                return false;

			if ( GenerateCodePrivate ( productID, userName, GetSystemVolumeCode() ) != registrationCode )
				return false;

            return true;
		}

        // Attempts to write the letters of codeOne and codeTwo alternatively.
        // We have enough confidence that the strings are of an appropriate size
        private static string CombineCodes(string codeOne, string codeTwo)
        {
            string combinedCodes = string.Empty;

            for (int i = 0; i < Math.Min(codeOne.Length, codeTwo.Length); i++)
            {
                combinedCodes += codeOne.Substring(i, 1);
                combinedCodes += codeTwo.Substring(i, 1);
            }

			if ( codeOne.Length > codeTwo.Length )
				combinedCodes += codeOne.Substring ( codeTwo.Length, ( codeOne.Length - codeTwo.Length ) );
			else
				combinedCodes += codeTwo.Substring ( codeOne.Length, ( codeTwo.Length - codeOne.Length ) );

			return combinedCodes;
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
		
		#region Constants

		// Registration code constants
		private const int MIN_USER_CHARS = 4;
		private const int MAX_USER_CHARS = 30;
		private const int EXPECTED_PRODUCT_ID_LENGTH = 4;

		#endregion
	}
}
