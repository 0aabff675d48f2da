using System;
using System.Data.SQLite;

namespace nordaren
{
    /// <summary>
    /// Keeps the local database's schema up to date, and asks the licence service for a newer
    /// version of the program.
    /// </summary>
    class Updater
    {
        /// <summary>Where a newer version can be downloaded; empty until CheckUpdate finds one.</summary>
        public static string UpdateURL = "";

        /// <summary>
        /// One table per concept: folder pairings (pair), item sync state (Item), settings
        /// (config, one row) and languages (language).
        /// </summary>
        public static void LocalUpdate()
        {
            string[] schema =
            {
                "CREATE TABLE IF NOT EXISTS pair (id INTEGER PRIMARY KEY AUTOINCREMENT, username TEXT, password TEXT, remotePath TEXT, folderType INTEGER, folderName TEXT, transferType INTEGER DEFAULT 0, activeStatus INTEGER DEFAULT 1, startTime TEXT, endTime TEXT, status TEXT, displayName TEXT)",
                "CREATE TABLE IF NOT EXISTS Item (id INTEGER PRIMARY KEY AUTOINCREMENT, folderID INTEGER, eEntryID TEXT, eURLName TEXT, eTag TEXT, lastModified TEXT, folderType INTEGER)",
                "CREATE TABLE IF NOT EXISTS config (language TEXT, auto_sync_time TEXT, debug TEXT DEFAULT '0', enable_event_reminder TEXT DEFAULT '0', check_startup_update TEXT DEFAULT '0', BasicConfigurationChecked TEXT DEFAULT '0', Startup_LaunchOnBoot TEXT DEFAULT '0')",
                "CREATE TABLE IF NOT EXISTS language (langfile TEXT)"
            };
            foreach (string sql in schema)
            {
                try
                {
                    using (SQLiteCommand command = new SQLiteCommand(sql, Database.dbo))
                    {
                        command.ExecuteNonQuery();
                    }
                }
                catch (Exception ex)
                {
                    Logging.errorLog(ex.Message);
                }
            }
        }

        /// <summary>
        /// True when the licence service offers a newer version; UpdateURL then holds its address.
        /// A refused or failed request is logged and thrown to the caller.
        /// </summary>
        public static bool CheckUpdate()
        {
            try
            {
                string apiKey = License.GenerateApiKey();
                LicenseClient.AuthHeader authHeader = new LicenseClient.AuthHeader();
                authHeader.ApiKey = apiKey;
                LicenseClient.CheckUpdate updateInput = new LicenseClient.CheckUpdate(authHeader, License.GetClientCode(), GlobalVariable.ProductCode, GlobalVariable.ProductVersion, GlobalVariable.Revision);
                LicenseClient.ClientPointService cpService = new LicenseClient.ClientPointServiceClient();
                LicenseClient.CheckUpdateResponse updateOutput = cpService.CheckUpdate(updateInput);
                if (License.CheckSecurityCode(updateOutput.SecurityCode, apiKey) && !string.IsNullOrEmpty(updateOutput.UpdateURL))
                {
                    UpdateURL = updateOutput.UpdateURL;
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logging.errorLog("Update check failed: " + ex.Message);
                throw;
            }
            return false;
        }
    }
}
