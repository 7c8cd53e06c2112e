/*
 * Checks that Npcap is registered with an acceptable version: Main accepts only an "install"
 * argument (case-insensitive) and hands off to checkMachineType, which reads DisplayVersion from
 * the Npcap uninstall entry in the 32-bit registry view. A missing key, an empty version or a
 * version below 1.6 shows an error box and throws; any other version except 1.75 shows a warning
 * but passes. Exit code 0 means the check passed; -1 means no argument or an unrecognised one.
 */
using System;
using System.Windows.Forms;
using Microsoft.Win32;

namespace ScriptAction
{
    internal class ScriptAction
    {
        private const int SUCCUSS = 0; // Success Code
        private const int ERROR = -1;   // Error Code
        private const string INSTALL = "install"; // Install Parameters
        private const string UNINSTALL = "uninstall";     // Uninstall Parameters
        static int Main(string[] args)
        {
            // No arguments, or any first argument other than "install" (including "uninstall"),
            // ends with -1.
            if (args.Length == 0) return ERROR;

            if (string.Compare(args[0], INSTALL, true) == 0)
            {
                if (!checkMachineType())
                {
                    return ERROR;
                }
                else return SUCCUSS;
            }
            return ERROR;
        }


        public static bool checkMachineType()
        {
            RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\WOW6432Node\Microsoft\Windows\CurrentVersion\Uninstall\NpcapInst", true);
            // Both flags make the boxes appear on the default desktop even when the process is not
            // running interactively.
            MessageBoxOptions messageBoxOptions = MessageBoxOptions.ServiceNotification | MessageBoxOptions.DefaultDesktopOnly;
            if (registryKey != null)
            {
                string npcapVersion = registryKey.GetValue("DisplayVersion")?.ToString();
                if (!string.IsNullOrEmpty(npcapVersion))
                {
                    // The comparison is numeric, so "1.750" equals 1.75 and gets no warning, while
                    // "1.70" clears the 1.6 floor and only warns.
                    decimal npcapVer = decimal.Parse(npcapVersion);
                    if ( npcapVer < decimal.Parse("1.6")){
                        MessageBox.Show(string.Format("npcap.dll is an outdated version.\nPlease use version 1.75", npcapVersion), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, messageBoxOptions);
                        throw new Exception("npcap.dll is an outdated version.\\nPlease use version 1.75");
                    }
                    if (npcapVer!= decimal.Parse("1.75")) {
                        MessageBox.Show(string.Format("The current version of npcap.dll installed is {0}. \nThe recommended version is 1.75", npcapVersion), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Information, MessageBoxDefaultButton.Button1, messageBoxOptions);
                    }
                }
                else {
                    MessageBox.Show(string.Format("npcap.dll is an outdated version.\nPlease use version 1.75", npcapVersion), "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, messageBoxOptions);
                    throw new Exception("npcap.dll is an outdated version.\\nPlease use version 1.75");
                }
            }
            else
            {
                MessageBox.Show("npcap.dll is not correctly installed", "Error", MessageBoxButtons.OK, MessageBoxIcon.Hand, MessageBoxDefaultButton.Button1, messageBoxOptions);
                throw new Exception("npcap.dll is not correctly installed");
            }
            // Reached only when no exception was thrown, so callers see either true or an
            // exception.
            return true;
        }
    }
}
