using System;

using WELBELIX.CommonLibrary;
using Microsoft.Win32;

namespace RunKeyCreator
{
    public class Program
    {
        private const string WINDOWS_RUN_LOCATION = @"SOFTWARE\Microsoft\Windows\CurrentVersion\Run";
        private const string APPLICATION_KEY_NAME = "WinReminders 2005";

        private static void Main(string[] args)
        {
            // Anything but exactly one argument exits silently without touching the registry.
            if (args.Length != 1)
            {
                return;
            }
            string applicationFilePath = (string)args.GetValue(0);

            try
            {
                // Under LocalMachine the Run entry applies to every user at logon; writing it
                // usually needs administrator rights, and failures land in the catch below.
                RegistryLibrary.SetValue(Registry.LocalMachine,
                                        WINDOWS_RUN_LOCATION,
                                        APPLICATION_KEY_NAME,
                                        applicationFilePath + " /user");
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
    }
}
