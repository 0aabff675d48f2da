using System;
using System.IO;
using Microsoft.Win32;

namespace nordaren
{
    /// <summary>
    /// A value that stays the same on one machine, for the client code: the system's machine id
    /// (/etc/machine-id), else Windows' machine GUID, else the machine name. It is read while
    /// GlobalVariable initialises, so it must not throw or read GlobalVariable.
    /// </summary>
    class SysUnique
    {
        public static string Value()
        {
            try
            {
                if (File.Exists("/etc/machine-id"))
                {
                    return File.ReadAllText("/etc/machine-id").Trim();
                }
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Microsoft\Cryptography"))
                {
                    if (key != null && key.GetValue("MachineGuid") != null)
                    {
                        return key.GetValue("MachineGuid").ToString();
                    }
                }
            }
            catch
            {
            }
            return Environment.MachineName;
        }
    }
}
