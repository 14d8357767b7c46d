/*
 * Checks that assemblies loaded from the entry executable's folder, and this library itself, carry
 * one expected public key token. Checking stops with false at the first mismatch.
 */
using System;
using System.Collections;		// arraylist
using System.Reflection;
using System.IO;
using WELBELIX.CommonLibrary;


namespace WELBELIX.CommonLibrary
{
	public sealed class SecurityLibrary 
	{

		private SecurityLibrary()
		{
		}

		public static bool ValidatePublicKeyTokens()
		{
			Assembly[] loadedAssemblies = AppDomain.CurrentDomain.GetAssemblies();
			for (int i = 0; i < loadedAssemblies.GetUpperBound(0); i++)
			{
				// Only assemblies whose folder equals the entry assembly's folder, compared
				// case-insensitively, are checked.
				if (String.Compare(Path.GetDirectoryName(loadedAssemblies[i].Location), Path.GetDirectoryName(Assembly.GetEntryAssembly().Location), true) == 0)
				{
					if (ValidatePublicKeyToken(loadedAssemblies[i]) == false)
					{
						return false;
					}
				}
			}

			// now check this library

			if (ValidatePublicKeyToken(Assembly.GetExecutingAssembly()) == false)
			{
				return false;
			}

			return true;
		}

		private static bool ValidatePublicKeyToken(Assembly assembly)
		{
			byte[] publicKeyToken = assembly.GetName().GetPublicKeyToken();
			// All eight token bytes must equal the fixed values.
			if (publicKeyToken[0] == 233 && publicKeyToken[1] == 20 && publicKeyToken[2] == 106 && publicKeyToken[3] == 237 && publicKeyToken[4] == 251 && publicKeyToken[5] == 226 && publicKeyToken[6] == 38 && publicKeyToken[7] == 123)
			{
				return true;
			}
			return false;
		}
	}
}
