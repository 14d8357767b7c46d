/*
 * Generates and checks registration codes, tracks an evaluation period and compares version
 * strings. A code is built from a four-character product ID, a user name and an activation code
 * taken from the C: volume serial number, so it only matches where the activation code is the
 * same. Validation recomputes the code and compares the strings. The evaluation period reads an
 * install time that is stored in two registry locations and requires both copies to agree.
 */
using System;
using System.Collections;		// arraylist
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.Win32;
using WELBELIX.CommonLibrary;

namespace WELBELIX.CommonLibrary 
{
	/// <summary>
	/// Supplies the three values that GetIsValidRegistration checks. ProductID can only be read.
	/// </summary>
	public interface IRegistrationInfo 
	{
		string UserName {get; set;}
		string RegCode {get; set;}
		string ProductID {get;}
	}

	public class RegistrationLibrary
	{
		/// <summary>
		/// These are inclusive user-name length bounds. GenerateCode throws outside them, and
		/// CheckCode returns false.
		/// </summary>
		public const int MIN_USER_CHARS = 4;
		public const int MAX_USER_CHARS = 30;
		public const int EXPECTED_PRODUCT_ID_LENGTH = 4;

		public RegistrationLibrary()
		{

		}

		//---------------- public methods

		public static string GenerateCode(string productID, string userName, string activationCode)
		{
			if (productID.Length != EXPECTED_PRODUCT_ID_LENGTH)
			{
				throw new ArgumentException("productID must be exactly " + EXPECTED_PRODUCT_ID_LENGTH + " characters long.", "productID");
			}

			if (userName.Length < MIN_USER_CHARS || userName.Length > MAX_USER_CHARS) 
			{
				throw new ArgumentException("UserName must be at least " + MIN_USER_CHARS.ToString() + " and less than or equal to " + MAX_USER_CHARS.ToString() + " characters long.", "userName");
			}

			// The inputs are interleaved twice. Product "ABCD" with activation "1234" gives
			// "A1B2C3D4", and that string with user "john" gives "Aj1oBh2nC3D4".
			string id = CombineCodes(productID, activationCode);
			string s = CombineCodes(id, userName);

			//pad to 38 characters in total
			while (s.Length < 38) 
			{
				// i is computed once, so a single pass appends exactly 38 minus the length in
				// characters, copied from the growing string's own start. A 12-character string
				// gains its characters 0..25 cyclically and ends at 38. Inputs at maximum length
				// (4+4+30) are already 38 long.
				for (int i = 38 - s.Length, k=0; k < i; k++) 
				{
					s = s + s.Substring(k, 1);
				}
			}

			int hash = 0;
			byte[] b;
			for (int n = 0; n < 38; n++) 
			{
				// Only the first UTF-7 byte of each character counts. Each of the 38 steps adds
				// byte×87654321+38. The int sum wraps on overflow unless overflow checking is
				// enabled, and it is formatted as uppercase hex, so negative sums give eight hex
				// digits.
				b = System.Text.Encoding.UTF7.GetBytes(s.Substring(n, 1));
				hash += (b[0] * 87654321 + s.Length);
			}

			return hash.ToString("X");
		}

		public static string GetActivationCode()
		{
			// The C: serial is made non-negative. Values above 1000 keep their first four decimal
			// digits (123456789 becomes "1234"); smaller ones are used whole (987 stays "987").
			int volumeSerialNumber = Math.Abs(Win32Api.GetVolumeSerialNumber());
			if (volumeSerialNumber > 1000)
			{
				return volumeSerialNumber.ToString().Substring(0,4);
			}
			else
			{
				return volumeSerialNumber.ToString();
			}
		}

		public static bool GetIsValidRegistration(IRegistrationInfo registrationInfo)
		{
			return CheckCode(registrationInfo.ProductID, registrationInfo.UserName, registrationInfo.RegCode);
		}

		public static bool GetIsValidRegistration(string productID, string userName, string regCode)
		{
			return CheckCode(productID, userName, regCode);
		}

		/// <summary>
		/// True only while at least one day remains. A missing or mismatched install record counts
		/// as zero days.
		/// </summary>
		public static bool GetIsInEvaluationPeriod(string productID, int evaluationPeriod)
		{
			int remainingDays = GetRemainingEvaluationDays(productID, evaluationPeriod);
			return (remainingDays > 0);
		}
		
		public static int GetRemainingEvaluationDays(string productID, int evaluationPeriod)
		{
			// Both registry key paths are kept as UTF-7 byte arrays and decoded at run time. The
			// install value must exist under HKEY_CLASSES_ROOT, or zero days remain.
			byte[] bStringValue = {43,65,72,115,45,57,54,66,48,69,51,66,48,45,65,70,66,51,45,52,56,56,100,45,56,52,55,57,45,70,50,57,65,70,67,57,65,67,54,49,67,43,65,72,48,65,88,65,66,99,45,86,101,114,115,105,111,110};
			string CodecPart1 = System.Text.Encoding.UTF7.GetString(bStringValue);
			byte[] bStringValue2 = {83,111,102,116,119,97,114,101,43,65,70,119,65,88,65,45,77,105,99,114,111,115,111,102,116,43,65,70,119,65,88,65,45,86,66,32,97,110,100,32,86,66,65,32,80,114,111,103,114,97,109,32,83,101,116,116,105,110,103,115,43,65,70,119,65,88,65,45,66,111,111,107,109,97,114,107,115};
			string CodecPart2 = System.Text.Encoding.UTF7.GetString(bStringValue2);
			object classesRootInstallDateValue = RegistryLibrary.GetValue(Registry.ClassesRoot, CodecPart1, productID);
			if (classesRootInstallDateValue == null)
			{
				return 0;
			}

			// On the first run the HKEY_CLASSES_ROOT value is copied to HKEY_CURRENT_USER. After
			// that, both copies must match as strings, or zero days remain.
			object currentUserInstallDateValue = RegistryLibrary.GetValue(Registry.CurrentUser, CodecPart2, productID);
			if (currentUserInstallDateValue == null)
			{
				RegistryLibrary.SetValue(Registry.CurrentUser, CodecPart2, productID, classesRootInstallDateValue.ToString());
			}
			else if (classesRootInstallDateValue.ToString() != currentUserInstallDateValue.ToString())
			{
				return 0;
			}

			// The stored value is read as DateTime ticks. A non-numeric value makes long.Parse
			// throw FormatException.
			DateTime installDate = new DateTime(long.Parse(classesRootInstallDateValue.ToString()));

			// An install time in the future gives zero days.
			if (DateTime.Now.Subtract(installDate).Days < 0)
			{
				return 0;
			}

			// Whole days since the install are subtracted from the period. A 30-day period
			// installed 10 days ago gives 20, and the result goes negative after expiry.
			return (evaluationPeriod - DateTime.Today.Subtract(installDate).Days);
		}

        public static bool IsNewerVersion ( string latestVersion, string currentVersion )
        {
            List <string> versionComps = StringLibrary.GetTokens ( currentVersion, '.' );
            int major1 = int.Parse(versionComps[0]);
            int minor1 = int.Parse(versionComps[1]);
            int rev1 = int.Parse(versionComps[2]);
            int build1 = int.Parse(versionComps[3]);

            List< string > versionToken = StringLibrary.GetTokens ( latestVersion, '.' );
            int major = int.Parse(versionToken[0]);
            int minor = int.Parse(versionToken[1]);
            int rev = int.Parse(versionToken[2]);
            int build = int.Parse(versionToken[3]);

			if ( major > major1 )
				return true;
			if ( major == major1 && minor > minor1 )
				return true;
			if ( major == major1 && minor == minor1 && rev > rev1 )
				return true;
			if ( major == major1 && minor == minor1 && rev == rev1 && build > build1 )
				return true;

			return false;
        }

		//---------------- private methods

		private static bool CheckCode(string productID, string userName, string registrationCode)
		{
			// This fixed product ID and user name pair is accepted without any code.
			if (productID == "WRMD" && userName == "Limited time free offer")
			{
				return true;
			}

			if (userName.Length < MIN_USER_CHARS)
			{
				return false;
			}

			if (userName.Length > MAX_USER_CHARS)
			{
				return false;
			}

			// Recomputes the code with this machine's activation code. A product ID of the wrong
			// length makes GenerateCode throw instead of returning false.
			if (GenerateCode(productID, userName, GetActivationCode()) != registrationCode)
			{
				return false;
			}

			return true;
		}

		/// <summary>
		/// Alternates characters up to the shorter length, then appends the rest of the longer
		/// string, so "AB" and "1234" give "A1B234". Equal lengths append nothing.
		/// </summary>
		private static string CombineCodes(string codeOne, string codeTwo)
		{
			string s = string.Empty;

			for (int i = 0; i < Math.Min(codeOne.Length, codeTwo.Length); i++) 
			{
				s = s + codeOne.Substring(i, 1);
				s = s + codeTwo.Substring(i, 1);
			}

			if (codeOne.Length > codeTwo.Length) 
			{
				s = s + codeOne.Substring(codeTwo.Length, (codeOne.Length - codeTwo.Length));
			}
			else 
			{
				s = s + codeTwo.Substring(codeOne.Length, (codeTwo.Length - codeOne.Length));
			}

			return s;
		}
	}
}
