/*
 * Resolves user-interface text for a keyword and applies it to the main window's controls.
 * Translate returns built-in English from DefaultLanguage in two cases: when a database count for
 * the default language file is above zero, or when the active language is the default. Otherwise
 * it returns the InnerText of the first element named after the keyword in the active language's
 * XML file, and falls back to DefaultLanguage when that element is absent or anything throws.
 * ListLanguage reports which language files exist, using the same folder and file naming that
 * Translate reads from. Translation calls Translate for each caption and writes the results into
 * controls on fMain, ending with the sync status line.
 */
using static nordaren.main;
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Data.SQLite;
using System.Drawing;
using System.Xml;
using System.Xml.Linq;
using System.Windows.Forms;
using System.IO;

namespace nordaren
{
    class Language
    {
        /// <summary>
        /// Does nothing; every other member of this class is static, so no instance is needed to
        /// translate.
        /// </summary>
        public Language()
        {

        }
        /// <summary>
        /// Function to get language
        /// </summary>
        public static string Translate(string keyword)
        {
            // Holds at most this one entry and only carries the chosen text to the single return
            // at the end, so every branch must set result[keyword].
            Dictionary<string, string> result = new Dictionary<string, string>();

            // This count runs on every call; when any language row has langfile equal to the
            // default name plus .xml, built-in text is returned without reading a file. For a
            // default name X the filter is langfile='X.xml'.
            if (Database.dataCount("language", "langfile='" + GlobalVariable.DefaultLangName + ".xml'") > 0)
            {
                result[keyword] = DefaultLanguage(keyword);
            }
            else
            {
                try
                {
                    // Choosing the default language also skips the file, so the default needs no
                    // XML file in the language folder.
                    if (GlobalVariable.ActiveLang == GlobalVariable.DefaultLangName)
                    {
                        result[keyword] = DefaultLanguage(keyword);
                    }
                    else
                    {
                        // The path is StartupPath/LangFolder/ActiveLang.xml, and it is read and
                        // parsed again on every call, so Translation parses it once per caption.
                        XDocument xDoc = XDocument.Load(Path.Combine(Application.StartupPath, GlobalVariable.LangFolder, GlobalVariable.ActiveLang + ".xml"));
                        XmlDocument xmlDoc = new XmlDocument();
                        // With no resolver, LoadXml does not fetch external resources such as a
                        // DTD referenced by the text.
                        xmlDoc.XmlResolver = null;
                        // The parsed XDocument is serialized and parsed a second time so that
                        // XPath can be run through SelectSingleNode.
                        xmlDoc.LoadXml(xDoc.ToString());

                        // //keyword matches the first element with that exact, case-sensitive name
                        // anywhere in the document. A key with a space, such as Address book,
                        // gives //Address book, which is not a valid expression, so it throws and
                        // the catch returns the built-in text.
                        XmlNode node = xmlDoc.SelectSingleNode("//" + keyword);

                        if (node != null)
                        {
                            // InnerText joins the text of all descendants, so an element with
                            // child elements yields their concatenated text.
                            result[keyword] = node.InnerText;
                        }
                        else
                        {
                            result[keyword] = DefaultLanguage(keyword);
                        }
                    }
                }
                catch
                {
                    // Any failure falls back to built-in English: a missing file, malformed XML or
                    // an invalid XPath key.
                    result[keyword] = DefaultLanguage(keyword);
                }
            }
            // Every branch above sets result[keyword], so this lookup cannot miss.
            return result[keyword].ToString();
        }
        /// <summary>
        /// List available language
        /// </summary>
        public static List<string> ListLanguage()
        {
            // Stays empty when the language folder does not exist or holds no .xml files.
            List<string> result = new List<string>();

            if (Directory.Exists(Path.Combine(Application.StartupPath, GlobalVariable.LangFolder)))
            {
                string searchFolder = Path.Combine(Application.StartupPath, GlobalVariable.LangFolder);
                DirectoryInfo dirinfo = new DirectoryInfo(searchFolder);
                // GetFiles without a pattern lists only the top level of the folder, so files in
                // subfolders are not offered.
                foreach (FileInfo file in dirinfo.GetFiles())
                {
                    // Lowering the extension lets .XML and .Xml match too.
                    if ((file.Extension.ToLower() == ".xml"))
                    {
                        // Only the base name is kept, so fr.xml becomes fr, the form Translate
                        // joins with .xml when it loads ActiveLang.
                        result.Add(Path.GetFileNameWithoutExtension(file.FullName.ToString()));
                    }
                }
            }
            return result;

        }
        /// <summary>
        /// Function to get default language text
        /// </summary>
        static string DefaultLanguage(string keyword)
        {
            // The table is rebuilt on every call and matched case-sensitively. Some keys are
            // control names mapped to display text, so gbxBasicConfiguration gives Basic
            // configuration.
            Dictionary<string, string> result = new Dictionary<string, string>();
            result["Home"] = "Home";
            result["Synchronization"] = "Synchronization";
            result["Calendar"] = "Calendar";
            result["Address book"] = "Address book";
            result["Tasks"] = "Tasks";
            result["Configuration"] = "Configuration";
            result["Tools"] = "Tools";
            result["Help"] = "Help";
            result["New calendar"] = "New calendar";
            result["Manage calendars"] = "Manage calendars";
            result["Basic configuration"] = "Basic configuration";
            result["Advanced configuration"] = "Advanced configuration";
            result["Sync status"] = "Sync status";
            result["Settings"] = "Settings";
            result["Error log"] = "Error log";
            result["Backup"] = "Backup";
            result["Restore"] = "Restore";
            result["Support"] = "Support";
            result["Update"] = "Update";
            result["About"] = "About";
            result["Registration"] = "Registration";
            // The status bar keys map to themselves, so with no translation file the labels show
            // the key text followed by a colon.
            result["ssCalendarsCount"] = "ssCalendarsCount";
            result["ssContactsCount"] = "ssContactsCount";
            result["ssTasksCount"] = "ssTasksCount";
            result["ssSyncStatus"] = "ssSyncStatus";
            result["Synchronization stopped"] = "Synchronization stopped";
            result["synchronization started, processing"] = "synchronization started, processing";
            result["Exit"] = "Exit";
            result["Open"] = "Open";
            result["Save"] = "Save";
            result["gbxBasicConfiguration"] = "Basic configuration";
            result["gbxAdvancedConfiguration"] = "Advanced configuration";
            result["rtxtBasicConfiguration"] = "Please enter your WebDAV URL, username and password";
            result["rtxtAdvancedConfiguration"] = "Please enter your WebDAV Calendar, Address book URL and Tasks URL";
            // A key with no entry here falls back to the key itself, as the status bar keys do.
            return result.ContainsKey(keyword) ? result[keyword] : keyword;
        }
        /// <summary>
        /// Translate innerText
        /// </summary>
        public static void Translation()
        {
            // Home Tab
            fMain.rtHome.Text = Language.Translate("Home");

            // Sync Group
            fMain.rtSync.Text = Language.Translate("Synchronization");
            // Several controls share one key, but each gets its own Translate call, and each call
            // repeats the database count and any file read.
            fMain.rbHomeSync.Text = Language.Translate("Synchronization");
            fMain.rbSync.Text = Language.Translate("Synchronization");
            fMain.rtSync.Text = Language.Translate("Synchronization");
            fMain.cmStartSync.Text = Language.Translate("Synchronization");
            fMain.rbSyncLog.Text = Language.Translate("Sync status");

            // Calendar Group
            fMain.rtCalendar.Text = Language.Translate("Calendar");
            fMain.rpHomeCalendar.Text = Language.Translate("Calendar");

            // Contacts Group
            fMain.rtContact.Text = Language.Translate("Address book");
            fMain.rpHomeContact.Text = Language.Translate("Address book");

            // Task Group
            fMain.rtTask.Text = Language.Translate("Tasks");
            fMain.rpHomeTask.Text = Language.Translate("Tasks");

            // Configuration Group
            fMain.rtConfiguration.Text = Language.Translate("Configuration");
            fMain.rpHomeConfiguration.Text = Language.Translate("Configuration");

            // Tools Group
            fMain.rtTools.Text = Language.Translate("Tools");

            // Help Group
            fMain.rtHelp.Text = Language.Translate("Help");

            // Home New calendar
            fMain.rbHomeNewCalendar.Text = Language.Translate("New calendar");
            // New contact and New task have no built-in entry, so without a translation they
            // display the key text itself.
            fMain.rbHomeNewContact.Text = Language.Translate("New contact");
            fMain.rbHomeNewTask.Text = Language.Translate("New task");
            fMain.rbNewCalendar.Text = Language.Translate("New calendar");
            fMain.rbNewContact.Text = Language.Translate("New contact");
            fMain.rbNewTask.Text = Language.Translate("New task");

            // Home List calendar
            fMain.rbHomeListCalendar.Text = Language.Translate("Manage calendars");
            // Manage contacts and Manage tasks likewise fall back to the key text.
            fMain.rbHomeListContact.Text = Language.Translate("Manage contacts");
            fMain.rbHomeListTask.Text = Language.Translate("Manage tasks");
            fMain.rbListCalendar.Text = Language.Translate("Manage calendars");
            fMain.rbListContact.Text = Language.Translate("Manage contacts");
            fMain.rbListTask.Text = Language.Translate("Manage tasks");

            // Configuration
            fMain.rbHomeBasicConfiguration.Text = Language.Translate("Basic configuration");
            fMain.rbBasicConfiguration.Text = Language.Translate("Basic configuration");
            fMain.rbHomeAdvancedConfiguration.Text = Language.Translate("Advanced configuration");
            fMain.rbAdvancedConfiguration.Text = Language.Translate("Advanced configuration");

            // Tools Group
            fMain.rtTools.Text = Language.Translate("Tools");
            fMain.rpTools.Text = Language.Translate("Tools");
            fMain.rbSettings.Text = Language.Translate("Settings");
            fMain.rbErrorLog.Text = Language.Translate("Error log");
            fMain.rbRestore.Text = Language.Translate("Restore");
            fMain.rbBackup.Text = Language.Translate("Backup");

            // Help Group
            fMain.rtHelp.Text = Language.Translate("Help");
            fMain.rpHelp.Text = Language.Translate("Help");
            fMain.rbSupport.Text = Language.Translate("Support");
            fMain.rbCheckUpdate.Text = Language.Translate("Update");
            fMain.rbAbout.Text = Language.Translate("About");
            fMain.rbEnterLicense.Text = Language.Translate("Registration");

            // Status Bar
            fMain.ssCalendarsCountLabel.Text = Language.Translate("ssCalendarsCount") + ":";
            fMain.ssContactsCountLabel.Text = Language.Translate("ssContactsCount") + ":";
            fMain.ssTasksCountLabel.Text = Language.Translate("ssTasksCount") + ":";
            fMain.ssExit.Text = Language.Translate("Exit");

            // Context menu
            fMain.cmOpen.Text = Language.Translate("Open");
            fMain.cmExit.Text = Language.Translate("Exit");

            // Configuration
            fMain.gbxBasicConfiguration.Text = Language.Translate("gbxBasicConfiguration");
            fMain.gbxAdvancedConfiguration.Text = Language.Translate("gbxAdvancedConfiguration");
            fMain.lblPath1.Text = Language.Translate("Home");
            fMain.btnBasicConfiguration.Text = Language.Translate("Save");
            fMain.btnAdvancedConfiguration.Text = Language.Translate("Save");
            // These keys are control names whose built-in text is an instruction sentence for the
            // WebDAV fields.
            fMain.rtxtBasicConfiguration.Text = Language.Translate("rtxtBasicConfiguration");
            fMain.rtxtAdvancedConfiguration.Text = Language.Translate("rtxtAdvancedConfiguration");
            fMain.ssSyncStatusLabel.Text = Language.Translate("ssSyncStatus") + ":";
            // The status line reflects StartedSync at the moment this runs, and calling
            // Translation again after the flag changes updates its color and text. With
            // StartedSync false and no translation file, it reads Synchronization stopped... in
            // gray.
            if (GlobalVariable.StartedSync)
            {
                fMain.ssSyncStatus.ForeColor = Color.Green;
                fMain.ssSyncStatus.Text = Language.Translate("synchronization started, processing") + "...";
            }
            else
            {
                fMain.ssSyncStatus.ForeColor = Color.Gray;
                fMain.ssSyncStatus.Text = Language.Translate("Synchronization stopped") + "...";
            }
        }

    }
}
