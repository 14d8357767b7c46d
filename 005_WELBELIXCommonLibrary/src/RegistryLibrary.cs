/*
 * Thin wrappers over RegistryKey that open a subkey under a given root, then read, write or delete
 * a value. Exceptions are swallowed: failure shows as null from GetValue, as false from SetValue,
 * and not at all from the delete methods.
 */
using Microsoft.Win32;
using WELBELIX.CommonLibrary;

namespace WELBELIX.CommonLibrary
{
	public class RegistryLibrary

	{

		public RegistryLibrary()
		{
		}

		public static void DeleteSubKey(RegistryKey registryKey, string subKeyPath)
		{
			try
			{
				// Passing false makes a missing subkey a no-op. A subkey that has children throws,
				// and that exception is swallowed too.
				registryKey.DeleteSubKey(subKeyPath, false);
			}
			catch
			{
				// do nothing
			}
		}

		public static void DeleteValueKey(RegistryKey registryKey, string subKeyPath, string valueKeyName)
		{
			try
			{
				RegistryKey childKey = registryKey.OpenSubKey(subKeyPath, true);
				if (childKey != null)
				{
					childKey.DeleteValue(valueKeyName, false);
				}
			}
			catch
			{
				// do nothing
			}
		}

		public static object GetValue(RegistryKey registryKey, string subKeyPath, string valueKey)
		{
			object valueObject = null;
			try 
			{
				// The parameter now holds the child key, so Close releases the child, not the
				// caller's root. A missing subkey returns null, the next call throws, and the
				// catch turns that into null.
				registryKey = registryKey.OpenSubKey(subKeyPath); 
				valueObject = registryKey.GetValue(valueKey);
				registryKey.Close();
				return valueObject;
			}
			catch
			{
				return null;
			}
		}

		public static bool SetValue(RegistryKey registryKey, string subKeyPath, string valueKey, object newValue)
		{
			bool result;
			//open the subkey
			try 
			{	RegistryKey childKey = registryKey.OpenSubKey(subKeyPath, true);
				// A missing subkey is created, including any intermediate keys, before the value
				// is written.
				if (childKey == null) 
				{	childKey = registryKey.CreateSubKey(subKeyPath);
				}
				childKey.SetValue(valueKey, newValue);
				childKey.Close();
				result = true;
			}
			catch 
			{
				result = false;
			}

			return result;
		}

	}

}
