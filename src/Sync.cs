/*
 * Begins a sync run: it marks the main form as syncing, calls Logging.deleteOldLogFiles(-30),
 * reads the debug and event-reminder flags from the config table, and shows the license entry
 * control if the license check fails. When GlobalVariable.Lock is false, it prepares a local
 * session and runs SyncToLocal on a background thread. Otherwise it marks the sync stopped at
 * once.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Xml.Xsl;

using Independentsoft.Webdav;
using Independentsoft.Webdav.Caldav;
using Independentsoft.Webdav.Carddav;

using System.Windows.Forms;

namespace nordaren
{
    partial class Sync
    {
        private static Boolean enableDebug = false;
        private static Boolean enableEventReminder = false;

        private static Dictionary<Int32, String> remoteItemsList = new Dictionary<Int32, String>();
        private static Int32 activeFolderID = 0;
        private static String log = "";

        public static void StartSync()
        {
            try
            {
                // Cleared at the start of each run so log text from the previous sync does not
                // carry over.
                log = "";

                try
                {
                    main.fMain.StartedSync();

                    Logging.deleteOldLogFiles(-30);

                    IDataReader syncData = Database.getData("config", "debug, enable_event_reminder", null);
                    Boolean _r = syncData.Read();
                    // Only the exact string "1" enables a flag. If reading the config throws, the
                    // empty catch leaves both flags at their previous values.
                    enableDebug = (syncData["debug"].ToString() == "1") ? true : false;
                    enableEventReminder = (syncData["enable_event_reminder"].ToString() == "1") ? true : false; 
                }
                catch 
                {
                }

                if (License.CheckLicense() == false)
                {
                    if (main.fMain.rbEnterLicense.Visible == false)
                    {
                        main.fMain.rbEnterLicense.Visible = true;
                    }
                }

                if (GlobalVariable.Lock == false)
                {
                    Helper.PrepareLocalSession();

                    Thread thread = new Thread(new ThreadStart(SyncToLocal));
                    // A background thread does not keep the process alive, so closing the
                    // application ends an unfinished sync.
                    thread.IsBackground = true;
                    thread.Start();
                }
                else
                {
                    // No sync runs, so the status returns to inactive at once.
                    main.fMain.StoppedSync();
                }
            }
            catch
            {
            }
        }
    }  
}
