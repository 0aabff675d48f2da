using System;
using System.Net.NetworkInformation;
using Microsoft.Win32;
using Independentsoft.Webdav;
using System.Windows.Forms;

namespace nordaren
{
    partial class Sync
    {

        static void checkLogSize()
        {
            // Size is measured in UTF-16 bytes, so 800 KB is about 409,600 characters.
            if ((System.Text.Encoding.Unicode.GetByteCount(log) / 1024) >= 800)
            {
                Logging.systemLog(log);
                log = "";
            }
        }

        /// <summary>
        /// Matches a listed remote resource by its address
        /// </summary>
        internal class ResourceMatch
        {
            public string address;

            public bool IsMatch(ResourceInfo resource)
            {
                return Uri.UnescapeDataString(resource.Address) == address;
            }
        }

        /// <summary>
        /// The default Outlook profile's name, for the log
        /// </summary>
        static string OUTLOOK_PROFILE()
        {
            try
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Windows Messaging Subsystem\Profiles"))
                {
                    return key == null ? "" : Convert.ToString(key.GetValue("DefaultProfile"));
                }
            }
            catch
            {
                return "";
            }
        }

        /// <summary>
        /// This computer's domain, for the log
        /// </summary>
        static string pcDomain()
        {
            return IPGlobalProperties.GetIPGlobalProperties().DomainName;
        }
    }

    /// <summary>
    /// Names shared by the sync passes
    /// </summary>
    class utils
    {
        /// <summary>
        /// Namespace of the program's own WebDAV property (outlook-dav-keeper)
        /// </summary>
        public static readonly string varPropertyName = "urn:nordaren:";
    }
}
