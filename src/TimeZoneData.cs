using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;

namespace nordaren
{
    /// <summary>
    /// Windows time zone names and the TZIDs they stand for, read from the VTIMEZONE entries of
    /// InternalUse/TimeZones.ics (TZID is the Windows name, X-LIC-LOCATION the TZID).
    /// </summary>
    class TimeZoneData
    {
        private static Dictionary<string, string> zones = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

        public static void LoadTimeZone()
        {
            Dictionary<string, string> loaded = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            try
            {
                if (File.Exists(GlobalVariable.TimeZoneFile))
                {
                    foreach (Match zone in Regex.Matches(File.ReadAllText(GlobalVariable.TimeZoneFile), @"^TZID:(?<name>[^\r\n]+)\r?\nX-LIC-LOCATION:(?<tzid>[^\r\n]+)", RegexOptions.Multiline))
                    {
                        loaded[zone.Groups["name"].Value.Trim()] = zone.Groups["tzid"].Value.Trim();
                    }
                }
            }
            catch (Exception ex)
            {
                Logging.errorLog(ex.Message);
            }
            zones = loaded;
        }

        /// <summary>The TZID of a Windows zone name; a name it does not know is returned as it is.</summary>
        public static string TimeZoneName(string windowsName)
        {
            string tzid;
            if (windowsName != null && zones.TryGetValue(windowsName.Trim(), out tzid))
            {
                return tzid;
            }
            return windowsName ?? "";
        }
    }
}
