// Stand-in for Redemption, the MAPI object model of Outlook (the host program, which is not
// rebuilt here). It keeps one local store on disk: a folder per Outlook folder (the default
// Calendar, Tasks and Contacts folders and their subfolders) and a file per item holding the
// iCalendar/vCard text the item was imported from, its EntryID, ReceivedByName and last
// modification time. The store lives in $REDEMPTION_STORE, else in ApplicationData/Outlook.
// Only the members the program calls are here.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;

namespace Redemption
{
    public enum rdoDefaultFolders { olFolderCalendar = 9, olFolderContacts = 10, olFolderTasks = 13 }
    public enum rdoItemType { olAppointmentItem = 1, olContactItem = 2, olTaskItem = 3 }
    public enum rdoSaveAsType { olICal = 8, olVCal = 7, olVCard = 6, olVToDo = 10 }

    public class RDOAddressEntry
    {
        public string Address { get; internal set; }
    }

    public class RDOSession
    {
        public bool LoggedOn { get; private set; }
        public bool MAPITimeoutShort { get; set; }
        public RDOStores Stores { get; private set; }
        /// <summary>
        /// Built from the local user and machine names, not read from the profile as in Redemption.
        /// </summary>
        public RDOAddressEntry CurrentUser { get { return new RDOAddressEntry { Address = Environment.UserName + "@" + Environment.MachineName }; } }

        /// <summary>
        /// Ignores every argument and opens no MAPI profile, unlike Redemption, which logs on to a
        /// MAPI profile; here it only points the session at a folder on disk.
        /// </summary>
        public void Logon(object profileName = null, object password = null, object showDialog = null, object newSession = null, object parentWindowHandle = null, object noMail = null)
        {
            string root = Environment.GetEnvironmentVariable("REDEMPTION_STORE");
            if (string.IsNullOrEmpty(root))
            {
                root = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "Outlook");
            }
            Stores = new RDOStores(new RDOStore(root));
            LoggedOn = true;
        }

        public void Logoff()
        {
            // Only clears LoggedOn; Stores and its folders stay usable afterwards, whereas
            // Redemption ends the MAPI session.
            LoggedOn = false;
        }

        public RDOFolder GetDefaultFolder(rdoDefaultFolders folderType)
        {
            return Stores.DefaultStore.GetDefaultFolder(folderType);
        }
    }

    /// <summary>
    /// Holds a single store, whereas Redemption's Stores collection lists every store of the
    /// profile.
    /// </summary>
    public class RDOStores
    {
        internal RDOStores(RDOStore store) { DefaultStore = store; }
        public RDOStore DefaultStore { get; private set; }
        /// <summary>
        /// Returns the store it is given unchanged, whereas Redemption returns the store that a
        /// wrapped store stands for.
        /// </summary>
        public RDOStore UnwrapStore(RDOStore store) { return store; }
    }

    public class RDOStore
    {
        internal readonly string Root;

        internal RDOStore(string root)
        {
            Root = root;
            foreach (rdoDefaultFolders f in Enum.GetValues(typeof(rdoDefaultFolders)))
            {
                Directory.CreateDirectory(Path.Combine(root, DefaultName(f)));
            }
        }

        internal static string DefaultName(rdoDefaultFolders folderType)
        {
            return folderType == rdoDefaultFolders.olFolderCalendar ? "Calendar" : folderType == rdoDefaultFolders.olFolderTasks ? "Tasks" : "Contacts";
        }

        public RDOFolder GetDefaultFolder(rdoDefaultFolders folderType)
        {
            return new RDOFolder(this, DefaultName(folderType), folderType);
        }

        /// <summary>A folder's EntryID is the hex of its path in the store.</summary>
        public RDOFolder GetFolderFromID(string entryID, object flags = null)
        {
            byte[] bytes = Enumerable.Range(0, entryID.Length / 2).Select(i => Convert.ToByte(entryID.Substring(i * 2, 2), 16)).ToArray();
            string relative = Encoding.UTF8.GetString(bytes);
            if (!Directory.Exists(Path.Combine(Root, relative)))
            {
                throw new ArgumentException("No folder with this EntryID");
            }
            string top = relative.Split('/')[0];
            rdoDefaultFolders type = top == "Calendar" ? rdoDefaultFolders.olFolderCalendar : top == "Tasks" ? rdoDefaultFolders.olFolderTasks : rdoDefaultFolders.olFolderContacts;
            return new RDOFolder(this, relative, type);
        }
    }

    public class RDOFolder
    {
        internal readonly RDOStore Store;
        internal string Relative;
        internal readonly rdoDefaultFolders Kind;

        internal RDOFolder(RDOStore store, string relative, rdoDefaultFolders kind)
        {
            Store = store;
            Relative = relative;
            Kind = kind;
        }

        internal string FullPath { get { return Path.Combine(Store.Root, Relative); } }

        public string EntryID { get { return BitConverter.ToString(Encoding.UTF8.GetBytes(Relative)).Replace("-", ""); } }

        public string Name
        {
            get { return Relative.Split('/').Last(); }
            set
            {
                string parent = Path.GetDirectoryName(Relative.Replace('/', Path.DirectorySeparatorChar));
                string renamed = string.IsNullOrEmpty(parent) ? value : parent.Replace(Path.DirectorySeparatorChar, '/') + "/" + value;
                if (renamed != Relative)
                {
                    Directory.Move(FullPath, Path.Combine(Store.Root, renamed));
                    Relative = renamed;
                }
            }
        }

        public RDOItems Items { get { return new RDOItems(this); } }

        public RDOFolders Folders { get { return new RDOFolders(this); } }
    }

    public class RDOFolders : IEnumerable
    {
        private readonly RDOFolder parent;

        internal RDOFolders(RDOFolder parent) { this.parent = parent; }

        /// <summary>Subfolders in the order they were added.</summary>
        private List<RDOFolder> List()
        {
            return Directory.GetDirectories(parent.FullPath)
                .OrderBy(d => File.Exists(Path.Combine(d, ".added")) ? File.ReadAllText(Path.Combine(d, ".added")) : "")
                .ThenBy(d => d, StringComparer.Ordinal)
                .Select(d => new RDOFolder(parent.Store, parent.Relative + "/" + Path.GetFileName(d), parent.Kind))
                .ToList();
        }

        public RDOFolder this[object name]
        {
            get { return List().FirstOrDefault(f => string.Equals(f.Name, Convert.ToString(name), StringComparison.OrdinalIgnoreCase)); }
        }

        public int Count { get { return List().Count; } }

        /// <summary>
        /// folderType is ignored and the new folder takes its parent's kind, whereas Redemption
        /// creates a folder of the type asked for.
        /// </summary>
        public RDOFolder Add(string name, rdoDefaultFolders folderType)
        {
            RDOFolder folder = new RDOFolder(parent.Store, parent.Relative + "/" + name, parent.Kind);
            Directory.CreateDirectory(folder.FullPath);
            File.WriteAllText(Path.Combine(folder.FullPath, ".added"), DateTime.UtcNow.Ticks.ToString("D20"));
            return folder;
        }

        public RDOFolder GetLast()
        {
            return List().LastOrDefault();
        }

        public IEnumerator GetEnumerator() { return List().GetEnumerator(); }
    }

    public class RDOItems : IEnumerable
    {
        private readonly RDOFolder folder;

        internal RDOItems(RDOFolder folder) { this.folder = folder; }

        private List<RDOMail> List()
        {
            return Directory.GetFiles(folder.FullPath, "*.item").OrderBy(f => f, StringComparer.Ordinal).Select(f => RDOMail.Load(folder, f)).ToList();
        }

        public int Count { get { return List().Count; } }

        public object Add(object itemType = null)
        {
            rdoItemType type = itemType is rdoItemType ? (rdoItemType)itemType
                : folder.Kind == rdoDefaultFolders.olFolderCalendar ? rdoItemType.olAppointmentItem
                : folder.Kind == rdoDefaultFolders.olFolderTasks ? rdoItemType.olTaskItem : rdoItemType.olContactItem;
            RDOMail item = RDOMail.Create(type);
            item.Folder = folder;
            // The EntryID is set before Save, whereas Outlook gives a new item an EntryID only
            // once it is saved.
            item.EntryID = "00000000" + Guid.NewGuid().ToString("N").ToUpperInvariant();
            return item;
        }

        /// <summary>
        /// Filters are clauses "[Property] = 'value'" (brackets and quote style optional) joined by
        /// AND; "Message Class" is IPM.Appointment, IPM.Task or IPM.Contact. Anything else throws,
        /// as Outlook does for an invalid filter.
        /// </summary>
        public RDOMail Find(string filter)
        {
            var clauses = new List<KeyValuePair<string, string>>();
            foreach (string clause in Regex.Split(filter, @"\s+AND\s+", RegexOptions.IgnoreCase))
            {
                Match m = Regex.Match(clause, @"^\s*\[?(?<p>[A-Za-z][A-Za-z ]*?)\]?\s*=\s*(?<q>['""])(?<v>.*)\k<q>\s*$");
                if (!m.Success)
                {
                    throw new ArgumentException("Invalid filter: " + filter);
                }
                string q = m.Groups["q"].Value;
                clauses.Add(new KeyValuePair<string, string>(m.Groups["p"].Value.Replace(" ", ""), m.Groups["v"].Value.Replace(q + q, q)));
            }
            return List().FirstOrDefault(item => clauses.All(c => string.Equals(item.Read(c.Key), c.Value, StringComparison.OrdinalIgnoreCase)));
        }

        public IEnumerator GetEnumerator() { return List().GetEnumerator(); }
    }

    public interface IRDOMail
    {
        void Delete(object deleteFlags = null);
        void SaveAs(string path, object type);
    }

    public class RDOItem
    {
        internal RDOFolder Folder;
        internal rdoItemType Type;
        internal string Text = "";

        public string EntryID { get; internal set; }
        public string ReceivedByName { get; set; }
        public string Subject { get; set; }
        public string Categories { get; set; }
        public string SenderName { get; set; }
        public bool ReminderSet { get; set; }
        public DateTime LastModificationTime { get; internal set; }
        public string MessageClass { get { return Type == rdoItemType.olAppointmentItem ? "IPM.Appointment" : Type == rdoItemType.olTaskItem ? "IPM.Task" : "IPM.Contact"; } }

        private string FilePath { get { return Path.Combine(Folder.FullPath, EntryID + ".item"); } }

        internal string Read(string property)
        {
            var p = GetType().GetProperty(property, System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.IgnoreCase);
            if (p == null)
            {
                // A property this kind of item does not have (GlobalAppointmentID on a task)
                // matches nothing, as in MAPI.
                return null;
            }
            object value = p.GetValue(this, null);
            return value == null ? null : Convert.ToString(value, CultureInfo.InvariantCulture);
        }

        /// <summary>The first value of a property line of the item's text, e.g. "SUMMARY".</summary>
        internal string Line(string name)
        {
            Match m = Regex.Match(Text.Replace("\r\n ", "").Replace("\n ", ""), "^" + name + "(;[^:\\r\\n]*)?:(?<v>[^\\r\\n]*)", RegexOptions.Multiline);
            return m.Success ? m.Groups["v"].Value : null;
        }

        internal DateTime When(string name, DateTime none)
        {
            string value = Line(name);
            if (value == null)
            {
                return none;
            }
            string[] formats = { "yyyyMMdd'T'HHmmss'Z'", "yyyyMMdd'T'HHmmss", "yyyyMMdd" };
            DateTime parsed;
            if (!DateTime.TryParseExact(value, formats, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal | DateTimeStyles.AdjustToUniversal, out parsed))
            {
                return none;
            }
            return parsed;
        }

        /// <summary>Takes the item's text from an iCalendar or vCard file.</summary>
        public void Import(string path, object type)
        {
            // type is ignored and the text is kept as read, with only Subject and Categories taken
            // from it; Redemption parses the file into the item's properties.
            Text = File.ReadAllText(path);
            Subject = Line(Type == rdoItemType.olContactItem ? "FN" : "SUMMARY");
            Categories = Line("CATEGORIES");
        }

        /// <summary>Takes the item's text from a file, as Import does.</summary>
        public void LoadFromFile(string path, object type)
        {
            Import(path, type);
        }

        public void SaveAs(string path, object type)
        {
            // type is ignored and the stored text is written unchanged, whereas Redemption
            // converts the item to the requested format.
            File.WriteAllText(path, Text);
        }

        public void Save()
        {
            LastModificationTime = DateTime.Now;
            var header = new StringBuilder();
            header.Append("Type: ").Append(Type).Append('\n');
            header.Append("ReceivedByName: ").Append(ReceivedByName).Append('\n');
            header.Append("Subject: ").Append(Subject).Append('\n');
            header.Append("Categories: ").Append(Categories).Append('\n');
            header.Append("SenderName: ").Append(SenderName).Append('\n');
            header.Append("ReminderSet: ").Append(ReminderSet).Append('\n');
            header.Append("LastModificationTime: ").Append(LastModificationTime.ToUniversalTime().ToString("o")).Append('\n');
            File.WriteAllText(FilePath, header.ToString() + "\n" + Text);
        }

        public void Delete(object deleteFlags = null)
        {
            File.Delete(FilePath);
        }

        public void Delete()
        {
            Delete(null);
        }
    }

    public class RDOMail : RDOItem, IRDOMail
    {
        internal static RDOMail Create(rdoItemType type)
        {
            RDOMail item = type == rdoItemType.olAppointmentItem ? new RDOAppointmentItem() : type == rdoItemType.olTaskItem ? (RDOMail)new RDOTaskItem() : new RDOContactItem();
            item.Type = type;
            return item;
        }

        internal static RDOMail Load(RDOFolder folder, string file)
        {
            string content = File.ReadAllText(file);
            int split = content.IndexOf("\n\n", StringComparison.Ordinal);
            var header = content.Substring(0, split).Split('\n').ToDictionary(l => l.Substring(0, l.IndexOf(':')), l => l.Substring(l.IndexOf(':') + 1).Trim());
            RDOMail item = Create((rdoItemType)Enum.Parse(typeof(rdoItemType), header["Type"]));
            item.Folder = folder;
            item.EntryID = Path.GetFileNameWithoutExtension(file);
            item.Text = content.Substring(split + 2);
            item.ReceivedByName = header["ReceivedByName"];
            item.Subject = header["Subject"];
            item.Categories = header["Categories"];
            item.SenderName = header["SenderName"];
            item.ReminderSet = header["ReminderSet"] == "True";
            item.LastModificationTime = DateTime.Parse(header["LastModificationTime"], CultureInfo.InvariantCulture, DateTimeStyles.RoundtripKind).ToLocalTime();
            return item;
        }
    }

    public class RDOAppointmentItem : RDOMail
    {
        public DateTime StartUTC { get { return When("DTSTART", DateTime.MinValue); } }
        public string GlobalAppointmentID { get { return Line("UID"); } }
    }

    public class RDOTaskItem : RDOMail
    {
        /// <summary>A task without a start date starts on 4501-01-01, as in Outlook.</summary>
        public DateTime StartDate { get { return When("DTSTART", new DateTime(4501, 1, 1)).ToLocalTime(); } }
    }

    public class RDOContactItem : RDOMail
    {
    }
}
