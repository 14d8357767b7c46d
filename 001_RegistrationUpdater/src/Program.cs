/*
 * Sets a user name and registration code, taken from the two command-line arguments, as values
 * under one fixed key in the local-machine registry hive.
 */
using System;
using Microsoft.Win32;
using WELBELIX.CommonLibrary;

namespace RegistrationUpdater
{
    class Program
    {
        private const string NORMAL_LOCATION = @"SOFTWARE\WELBELIX\WinReminders 2005\Settings";
        private const string REGCODE = "RegCode";
        private const string USERNAME= "UserName";

        static void Main(string[] args)
        {
            // Any other argument count exits silently without touching the registry.
            if (args.Length != 2)
                return;

            var userName = args[0];
            var regCode = args[1];

            try
            {
                RegistryLibrary.SetValue(Registry.LocalMachine, NORMAL_LOCATION, USERNAME, userName);
                RegistryLibrary.SetValue(Registry.LocalMachine, NORMAL_LOCATION, REGCODE, regCode);
            }
            catch (Exception ex)
            {
                // A failure is only printed, so the user name may stay set when setting the code
                // fails.
                Console.WriteLine(ex.Message);
            }
        }
    }
}
