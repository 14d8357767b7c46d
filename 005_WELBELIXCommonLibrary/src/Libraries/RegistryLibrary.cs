using System;
using Microsoft.Win32;

namespace WELBELIX.CommonLibrary
{
	/// <summary>
	/// Provides utility functions to work with Registry.
	/// </summary>
	public class RegistryLibrary
	{
        private RegistryLibrary() { }

        #region Public methods

		/// <summary>
		/// Get the value associated with the specified key. Returns null if the value was not found.
		/// </summary>
		/// <returns>Value associate with key.</returns>
        public static object GetValue(RegistryKey registryKey, string subKeyPath, string valueKey)
        {
            object value = null;

            try
            {
                registryKey = registryKey.OpenSubKey(subKeyPath);
                value = registryKey.GetValue(valueKey);
                registryKey.Close();
                return value;
            }
            catch
            {
                return null;
            }
        }


		/// <summary>
		/// Simply delete the subkey.
		/// </summary>
        public static void DeleteSubKey(RegistryKey registryKey, string subKeyPath)
        {
            try
            {
                registryKey.DeleteSubKey(subKeyPath, false);
            }
            catch
            {
            }
        }


		/// <summary>
		/// Simply delete the value key. If the subkey doesn't exist and allowExceptions is false then no exceptions will be thrown.
		/// </summary>
		/// <param name="subKeyPath">The sub-key in question.  May be an empty string.</param>
		/// <param name="valueKeyName">The value-key to remove.</param>
        public static void DeleteValueKey(RegistryKey registryKey, string subKeyPath, string valueKeyName)
        {
            DeleteValueKey(registryKey, subKeyPath, valueKeyName, false);
        }



        /// <summary>
        /// Simply delete the value key.
        /// </summary>
        /// <param name="valueKeyName">The value-key to remove.</param>
        /// <param name="allowExceptions">Whether to allow exceptions</param>
		public static void DeleteValueKey ( RegistryKey registryKey, string subKeyPath, string valueKeyName, bool allowExceptions )
		{
			if ( !allowExceptions )
			{
				try
				{
					RegistryKey subKey2 = registryKey.OpenSubKey ( subKeyPath, true );
					if ( subKey2 != null )
					{
						subKey2.DeleteValue ( valueKeyName, false );
					}
				}
				catch
				{
				}
			}
			else
			{
				RegistryKey subKey = registryKey.OpenSubKey ( subKeyPath, true );

				if ( subKey != null )
				{
					subKey.DeleteValue ( valueKeyName, true ); 
					return;
				}

				throw new Exception ( "subKey is null for " + subKeyPath + " in RegistryLibrary.DeleteValueKey" );
			}
		}

		
		/// <summary>
		/// Set the value associated with the specified key. Returns false if not successful.
		/// </summary>
		/// <returns>false if not successful.</returns>
        public static bool SetValue(RegistryKey registryKey, string subKeyPath, string valueKey, object newValue)
        {
            try
            {
                RegistryKey subKey = registryKey.OpenSubKey(subKeyPath, true);

                if (subKey == null)
                    subKey = registryKey.CreateSubKey(subKeyPath);

                subKey.SetValue(valueKey, newValue);
                subKey.Close();

                return true;
            }
            catch
            {
                return false;
            }
        }

        #endregion
	}
}
