using System;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using Microsoft.Win32;
using System.Threading;
using Redemption;

namespace nordaren
{
    /// <summary>
    /// Static settings shared across the program; every member is static, and the field
    /// initializers run in the order they are written. Fields built from another field, such as
    /// AppDataPath from ProductName and the paths from AppDataPath, must stay below it: a static
    /// field read before its initializer has run is still null, and Path.Combine throws on a null
    /// argument.
    /// </summary>
    public class GlobalVariable
    {
        /// <summary>
        /// Holds no instance state; every member is static, so creating an instance gives access to
        /// nothing extra.
        /// </summary>
        public GlobalVariable()
        {
        }

        /// <summary>
        /// Global Variables
        /// </summary>
        public static readonly string Revision = "3.2.0.0";
        /// <summary>
        /// Define Language Folder
        /// </summary>
        public static readonly string LangFolder = "Language";
        /// <summary>
        /// Default Language
        /// </summary>
        public static readonly string DefaultLangName = "en-US.ini";
        /// <summary>
        /// Default auto sync time, in seconds (15 minutes)
        /// </summary>
        public static readonly string DefaultSyncTime = "900";
        /// <summary>
        /// Default Calendar Name
        /// </summary>
        public static readonly string DefaultCalendar = "Default";
        /// <summary>
        /// Default Task Name
        /// </summary>
        public static readonly string DefaultTask = "Default";
        /// <summary>
        /// Default COntact Name
        /// </summary>
        public static readonly string DefaultContact = "Default";
        /// <summary>
        /// Crypto KEY
        /// </summary>
        public static readonly string CryptoPaswd = "CRYPTO_PASSWORD_PLACEHOLDER";
        /// <summary>
        /// Microsoft Outlook Component
        /// </summary>
        public static readonly string MicrosoftOutlookComponent = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData));
        /// <summary>
        /// Microsoft Outlook Base Regestory addres
        /// </summary>
        public static readonly string MicrosoftBuilderR = "SOFTWARE\\Clients\\Mail\\nordaren";
        /// <summary>
        /// Microsoft Outlook Base Registory name
        /// </summary>
        public static readonly string MicrosoftBuilderT = @"Microsoft Outlook";
        /// <summary>
        /// Microsoft Oulook Base path in wher is registry
        /// </summary>
        public static readonly string MicrosoftBuilderP = @"Outlook\outlook.exe";
        /// <summary>
        /// Trial day for software
        /// </summary>
        public static readonly int TrialDay = 30;
        /// <summary>
        /// Check version counter
        /// </summary>
        public static int LicenseCheckCounter = 0;
        /// <summary>
        /// Lock Synchronous
        /// </summary>
        public static bool Lock = false;
        /// <summary>
        /// Official Website URL
        /// </summary>
        public static readonly string ProductWebSite = @"www.nordaren.info";
        /// <summary>
        /// Get Support about Product url
        /// </summary>
        public static readonly string SupportSite = @"http://support.nordaren.info/";
        /// <summary>
        /// Buy Now from Site url
        /// </summary>
        public static readonly string BuyNowURL = @"http://www.nordaren.info/index.php?option=com_virtuemart&page=shop.basket&Itemid=61&pop=1";
        /// <summary>
        /// About product text
        /// </summary>
        public static readonly string AboutProduct = @"
Windows Outlook synchronize with CalDav server

Samsung Galaxy S Series
Nokia N97 Series
Android Tablet Support
blackberry Tablets and phones Support

Windows Outlook synchronize with CalDav server
Sync Contact and Calendar, Task
Sync your ICalendar and VCards to any CalDAV Server
www.nordaren.info
With anonymous mate selection enhancements.
Include all contact and calendar support
Improved User interface for windows vista and windows 7 (32 & 64 bit data requires)

nordaren Outlook bundle included features
================================================================
1. bi-directional synchronization across Outlook and CalDAV server with recurring events support
2. master support each CalDAV server (by default the outlook CalDAV support)
3. Sync settings can be individual for each calendar
4. Local settings (like reminders) can but individually be adjusted based on per appointment
5. Optional automatic synchronization on a selectable schedule
6. improved synching capability 
7. improved stability 

nordaren Outlook bundle included features
================================================================
8. Sync Tasks to any CalDAV server ( ToDo )
9. Sync Notes to any CalDAV server ( Memos )
10. Sync Journals to any CalDAV server ( Journal )
11. Sync FreeBusy to any CalDAV server
12. Sync Trash to any CalDAV sever with Tag I support all extract caldav server also
13. UTF-8 Support for all CalDAV server with tag I support
14. No Need reinstall Microsoft Outlook due to switch from one server type to another
15. All CalDAV server Support

Server Supported:

iCloud
Google
Contact.Normalzyg
Citadel groupware
Sun Java Calendar Server
Zarafa
Bedav
CalDav Synchronizer
Open-Xchange
Kolab Server 3
Chandler
sau
AOL Calendar:
Apple Calendar:
MobileMe Calendar:
Synology Calendar:
Horde Kronolith with Davical:
Egroupware:
ActiveSync Gateway
Dominosync
Funambol
Scalix Connector for Outlook

</mydav bundle included features>
===============================
16. CalDav Technical Information extracted from 4Bwelcome for further learning see http://4bwelcome.org/twiki/bin/view/WEC2011BerlinMainteinance/DisscussionTopicCallMyDAV

mydav synchronizes Microsoft Outlook with a CalDAV server over several WEB
(HTTP). It is designed for a one way server-client data transfer and
update. The updates which are worked through via the Windows interface
use the UID as a base and update a text file local to the Microsoft 
Outlook PC. On the server side the system is more flexible and can
work with several calendar types when the external calendar client is
aware, which of them are read or write enabled.

This resulted into a group of separated requirements

    * the internal CalDAV client shall be as simple as possible
    * the interface between the internal and external was only needed for 
      import and export
    * the interface can be simple and static
    * loading with EPL or UDL
    * loading with java or other sources
    * loading with VBS FROM OUTLOOK
    * AD/Ldap Activedirectory Plugin services
    * scheduled plugin

Tag I 
display state
0 not selected
1 selected
2 read only selection

Tag II
space for calendar name with possible user interface to limit the
claim only to appointments tagged for the calendar name.
#calendar-name#

Tag III
The tag is planed for different future expansions but can be used
now for 
1. category matching 1.-x. if EPL is disabled mydav CalDAV client
of Microsoft Outlook shall skip rendering for these appointments
2. just two settings are defined for security use. This is the setting
  Z1 for private and Z2 for confidential. If these security flags are
  selected mydav block the sending to simple protect security CalDAV 
  level client access
3. may tribe 1 is humanized call by request. External VBS and JMP 
  interface are planed for this setting and the use is comparable to
  the use of mendax transitions of SEPA to SWIFT bank settlements.

tag IV login
login space for EPL interface.

Tag V password
secure password interface for EPL secured EPL monitoring with email alert.

In order to upload /webdav folder owned by root with read, write permission require to webdav user via Site Administrator. In Site Administrator Tools-> WebDav Tools -> File / Folder Permissions -> Manage User / Group Permissions -> Search user webdav click edit user permission and asign RWX permission.. save.
See attachment for more information...
http://www.nordaren.info/images/permission.jpg

mydav synchronizes Microsoft Outlook with a CalDAV server over several WEB
(HTTP). It is designed for a one way server-client data transfer and
update. The updates which are worked through via the Windows interface
use the UID as a base and update a text file local to the Microsoft 
Outlook PC. On the server side the system is more flexible and can
work with several calendar types when the external calendar client is
aware, which of them are read or write enabled.
";
        /// <summary>
        /// Support about product Email address
        /// </summary>
        public static readonly string SupportEmailAddress = "nordaren@gmail.com";
        /// <summary>
        /// Strackstrace Error from product
        /// </summary>
        public static readonly string StackTrace = "";
        /// <summary>
        /// Product Name
        /// </summary>
        public static readonly string ProductName = "nordaren";
        /// <summary>
        /// Short Product name
        /// </summary>
        public static readonly string ShortProductName = "Mydav";
        /// <summary>
        /// Manucfacturer ( Company profile )
        /// </summary>
        public static readonly string Manucfact = "MyDav";
        /// <summary>
        /// Get Application Data Path
        /// </summary>
        public static readonly string AppDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), ProductName);
        /// <summary>
        /// Folder of the remember me files
        /// </summary>
        public static readonly string RememberMePath = AppDataPath;
        /// <summary>
        /// Resolves to "%APPDATA%\nordaren\Update.exe". Like the other AppDataPath members, it moves
        /// if ProductName changes.
        /// </summary>
        public static readonly string UpdateFile = Path.Combine(AppDataPath, "Update.exe");
        /// <summary>
        /// Tmp local calendar path
        /// </summary>
        public static readonly string TmpLocalCalendarPath = Path.Combine(AppDataPath, @"Tmp", "Local", "Calendar");
        /// <summary>
        /// Tmp Local Contact path
        /// </summary>
        public static readonly string TmpLocalContactPath = Path.Combine(AppDataPath, "Tmp", "Local", "Contact");
        /// <summary>
        /// Tmp Remote Calendar path
        /// </summary>
        public static readonly string TmpRemoteCalendarPath = Path.Combine(AppDataPath, "Tmp", "Remote", "Calendar");
        /// <summary>
        /// Tmp Remote Contact path
        /// </summary>
        public static readonly string TmpRemoteContactPath = Path.Combine(AppDataPath, "Tmp", "Remote", "Contact");
        /// <summary>
        /// Tmp main
        /// </summary>
        public static readonly string TmpPath = Path.Combine(AppDataPath, @"Tmp");
        /// <summary>
        /// Local tmp calendar
        /// </summary>
        public static readonly string TmpLocalCalendar = Path.Combine(@"Local", "Calendar");
        /// <summary>
        /// Local tmp contact
        /// </summary>
        public static readonly string TmpLocalContact = Path.Combine(@"Local", "Contact");
        /// <summary>
        /// Local tmp task
        /// </summary>
        public static readonly string TmpLocalTask = Path.Combine(@"Local", "Task");
        /// <summary>
        /// Remote tmp calendar
        /// </summary>
        public static readonly string TmpRemoteCalendar = Path.Combine(@"Remote", "Calendar");
        /// <summary>
        /// Remote tmp contact
        /// </summary>
        public static readonly string TmpRemoteContact = Path.Combine(@"Remote", "Contact");
        /// <summary>
        /// Remote tmp task
        /// </summary>
        public static readonly string TmpRemoteTask = Path.Combine(@"Remote", "Task");
        /// <summary>
        /// Log path
        /// </summary>
        public static readonly string LogPath = Path.Combine(AppDataPath, "Log");
        /// <summary>
        /// Application first point running Mutex
        /// </summary>
        public static readonly string AppName1 = "nordaren1";
        /// <summary>
        /// Application second Point rinning Mutex
        /// </summary>
        public static readonly string AppName2 = "nordaren2";
        /// <summary>
        /// Application first point running Mutex
        /// </summary>
        public static readonly Mutex Mutex1 = new Mutex(true, AppName1);
        /// <summary>
        /// Appliction second point running Mutex
        /// </summary>
        public static readonly Mutex Mutex2 = new Mutex(true, AppName2);
        /// <summary>
        /// SQLite connection string for the database file "nordaren.xml" under AppDataPath, for
        /// example "%APPDATA%\nordaren\nordaren.xml". Version=3 selects the SQLite 3 format. The file
        /// is opened as an SQLite database despite its extension, so renaming it or changing
        /// ProductName stops existing data from being found.
        /// </summary>
        public static readonly string ConString = @"Data Source=" + Path.Combine(AppDataPath, "nordaren.xml") + ";Version=3;New=False;Compress=False;";
        /// <summary>
        /// Starts as null and is not derived from ConString; code that reads it must cope with null
        /// until something assigns it.
        /// </summary>
        public static string ActiveConString = null;

        /// <summary>
        /// Time zone file
        /// </summary>
        public static readonly string TimeZoneFile = Path.Combine(Application.StartupPath, "InternalUse", "TimeZones.ics");
        /// <summary>
        /// Child from icon
        /// </summary>
        public static readonly string ChildFormIcon = Path.Combine(Application.StartupPath, "InternalUse", "menu", "ChildForm.ico");
        /// <summary>
        /// Providers file
        /// </summary>
        public static readonly string ProvidersFile = Path.Combine(Application.StartupPath, "InternalUse", "Providers.dat");
        /// <summary>
        /// Auto wizard Path file
        /// </summary>
        public static readonly string AutoWizardPathsFile = Path.Combine(Application.StartupPath, "InternalUse", "AutoWizardPaths.dat");
        /// <summary>
        /// Check Licens key Message
        /// </summary>
        public static string CheckLicenseKeyMessage = ProductName + @" is a cross platform synchronization solution that keeps all your devices always updated. You can have your calendars, tasks, journals, freebusy, contacts, bookmarks and more in complete sync across all your devices so all of your information is always available! Automatically synchronize your Outlook data with Tablets and mobile Phone devices. Sync all your Appointments, Contacts, Task or Journal Entries between Outlook and your Smart Phone with the push of a button. No wires or special software required - Sync anywhere, anytime!"
            + Environment.NewLine + Environment.NewLine
            + @"What is New: CalDav and MyDav is completly updated for oulook 2003 to Outlook 2010 with disabled active synch mode. This will mean that you always have your mydav data within the CalDav server in sync with mobile devices."
            + Environment.NewLine + Environment.NewLine
            + @"Get Support or buy now! from www.nordaren.info Click Buy Now button and comeplete the buy process."
            + Environment.NewLine
            + @"You can not activate this product because there is not purchased license or license key for this computer. This license server is used only for Customers. If you need trial license please use this server: mydav.nordaren.info:86"
            + Environment.NewLine + Environment.NewLine
            + @"You need active Internet Connection for activate the product. To activate the product, please contact to the support for get license. Thanks for chose us...";
        /// <summary>
        /// Product Code
        /// </summary>
        public static readonly string ProductCode = "nordaren";
        /// <summary>
        /// Product Version
        /// </summary>
        public static readonly string ProductVersion = "4.0.0.0";
        /// <summary>
        /// License file
        /// </summary>
        public static readonly string LicenseFile = @"InternalUse\License.dat";
        /// <summary>
        /// Active License file
        /// </summary>
        public static string ActivatedLicenseFile = Path.Combine(AppDataPath, License.MD5("Store-" + License.GetClientCode() + ProductCode + ProductName) + @".lk");
        /// <summary>
        /// Active Agent
        /// </summary>
        public static readonly string UserAgent = ProductName + "-" + ProductVersion + " (https://www.nordaren.info; webmaster@nordaren.info)";
        /// <summary>
        /// Start Sync Exceution 
        /// </summary>
        public static bool StartedSync = false;
        /// <summary>
        /// Define Currenst Language
        /// </summary>
        public static string ActiveLang = null;
        /// <summary>
        /// Folder ID
        /// </summary>
        public static int FolderType = 0;
        /// <summary>
        /// Current Form is system log Form
        /// </summary>
        public static bool IsSystemLogForm = false;
        /// <summary>
        ///Idication of form is closed
        /// </summary>
        public static bool FormClosed = false;
        /// <summary>
        /// Active Folder ID
        /// </summary>
        public static int FolderID = 0;
        /// <summary>
        /// Active windows form width
        /// </summary>
        public static int ClientWidth = 0;
        /// <summary>
        /// Active windows forms Height
        /// </summary>
        public static int ClientHeight = 0;
        /// <summary>
        /// Autowizard for remember me file
        /// </summary>
        public static readonly string AutoWizardRememberMeFile = @"InternalUse\AutoWizardRememberMe.dat";
        /// <summary>
        /// Null until a form is stored here. While it is set, the static reference keeps that form
        /// object reachable even after the form has closed.
        /// </summary>
        public static Form LastForm = null;
        /// <summary>
        /// One session for the whole process, created during type initialization on whichever
        /// thread first uses the class. Creating an RDOSession does not log it on to a profile, so
        /// code that reads Outlook data through it must make sure a logon has happened first.
        /// Replacing the instance leaves everything that still holds the old session working
        /// against that old object.
        /// </summary>
        public static RDOSession LocalSession = new RDOSession();

        /// <summary>
        /// WebDAV method and values used by the discovery requests (Helper.RemoteFolders)
        /// </summary>
        public static readonly string ActionPROPFIND = "PROPFIND";
        public static readonly string TypeText = "text/xml; charset=utf-8";
        /// <summary>
        /// Depth header values: the resource itself, and the resource with its members
        /// </summary>
        public static readonly string ZeroString = "0";
        public static readonly string ZeroTxtString = "1";
        public static readonly string BasicAuthenticationMethod = "Basic";
        public static readonly string DigestAuthenticationMethod = "Digest";
        /// <summary>
        /// PROPFIND bodies: the current user's principal, its home sets, and the collections in a home
        /// </summary>
        public static readonly string xmlProperties = @"<?xml version=""1.0"" encoding=""utf-8""?><d:propfind xmlns:d=""DAV:""><d:prop><d:current-user-principal/></d:prop></d:propfind>";
        public static readonly string xmlGetContentBasic = @"<?xml version=""1.0"" encoding=""utf-8""?><d:propfind xmlns:d=""DAV:"" xmlns:c=""urn:ietf:params:xml:ns:caldav"" xmlns:card=""urn:ietf:params:xml:ns:carddav""><d:prop><c:calendar-home-set/><card:addressbook-home-set/></d:prop></d:propfind>";
        public static readonly string xmlGetAnything = @"<?xml version=""1.0"" encoding=""utf-8""?><d:propfind xmlns:d=""DAV:"" xmlns:c=""urn:ietf:params:xml:ns:caldav""><d:prop><c:calendar-home-set/></d:prop></d:propfind>";
        public static readonly string xmlGetScheduleInbox = @"<?xml version=""1.0"" encoding=""utf-8""?><d:propfind xmlns:d=""DAV:"" xmlns:c=""urn:ietf:params:xml:ns:caldav""><d:prop><d:displayname/><d:resourcetype/><c:supported-calendar-component-set/><d:current-user-privilege-set/><d:getcontenttype/></d:prop></d:propfind>";
        public static readonly string xmlAddressbookPrincipal = @"<?xml version=""1.0"" encoding=""utf-8""?><d:propfind xmlns:d=""DAV:"" xmlns:card=""urn:ietf:params:xml:ns:carddav""><d:prop><card:addressbook-home-set/></d:prop></d:propfind>";
        public static readonly string xmlGetAddressbookInbox = @"<?xml version=""1.0"" encoding=""utf-8""?><d:propfind xmlns:d=""DAV:"" xmlns:card=""urn:ietf:params:xml:ns:carddav""><d:prop><d:displayname/><d:resourcetype/><d:current-user-privilege-set/><d:getcontenttype/></d:prop></d:propfind>";
        /// <summary>
        /// The property (a path under prop) that marks a collection as an address book in the
        /// discovery answer
        /// </summary>
        public static readonly string xmlAddressbookResult = "resourcetype/addressbook";
        /// <summary>
        /// Logged when a server's Date header is not within two days of this machine's date
        /// </summary>
        public static readonly string FailedResponseDate = "Error: The remote server's date differs from this computer's date by more than two days.";
        /// <summary>
        /// Folded line markers of iCalendar/vCard text: a line break followed by a tab, and by a space
        /// </summary>
        public static readonly string NewStringNewline = "\r\n\t";
        public static readonly string NewStringSpaceOverflow = "\r\n ";
        /// <summary>
        /// Item sync state table
        /// </summary>
        public static readonly string TableItem = "Item";
    }
}
