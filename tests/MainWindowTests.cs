/*
 * Checks the main window. The status-bar pairing counts must come from the pair table on load,
 * each ribbon button must open its MDI screen, and closing must hide the window to the tray.
 * Session.OpenMain builds a new window. The ribbon cases reuse the one in main.fMain while it is
 * still alive.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace nordaren.Tests
{
    public class MainWindowTests
    {
        [Fact]
        public void LoadShowsThePairingCountsOfEachFolderType()
        {
            Session.EnsureStarted();
            // Starts from an empty pair table, so the counts are exactly the inserted rows: two of
            // type 1, one of type 2 and none of type 3.
            Session.Sql("DELETE FROM pair");
            Session.Sql("INSERT INTO pair (folderType, folderName, remotePath) VALUES (1, 'Default', 'http://127.0.0.1:5232/alice/a/'), (1, 'Work', 'http://127.0.0.1:5232/alice/b/'), (2, 'Default', 'http://127.0.0.1:5232/alice/t/')");
            frmMain window = Session.OpenMain();

            Assert.Equal("2", Session.Field<ToolStripStatusLabel>(window, "ssCalendarsCountValue").Text);
            Assert.Equal("1", Session.Field<ToolStripStatusLabel>(window, "ssTasksCountValue").Text);
            Assert.Equal("0", Session.Field<ToolStripStatusLabel>(window, "ssContactsCountValue").Text);
            Assert.Equal("Manage contacts", window.rbListContact.Text);
            Assert.Empty(Session.Messages());
            // Removes the rows again so that later tests see no pairings from here.
            Session.Sql("DELETE FROM pair");
        }

        [Theory]
        [InlineData("rbHomeNewCalendar", typeof(frmNewFolder), 1)]
        [InlineData("rbHomeNewTask", typeof(frmNewFolder), 2)]
        [InlineData("rbNewContact", typeof(frmNewFolder), 3)]
        [InlineData("rbHomeListCalendar", typeof(frmFolders), 1)]
        [InlineData("rbListTask", typeof(frmFolders), 2)]
        [InlineData("rbHomeListContact", typeof(frmFolders), 3)]
        [InlineData("rbHomeBasicConfiguration", typeof(frmBasicConfiguration), 0)]
        [InlineData("rbAdvancedConfiguration", typeof(frmAdvancedConfiguration), 0)]
        [InlineData("rbSettings", typeof(frmSettings), 0)]
        [InlineData("rbSyncLog", typeof(frmLog), 0)]
        [InlineData("rbErrorLog", typeof(frmLog), 0)]
        [InlineData("rbBackup", typeof(frmBackup), 0)]
        [InlineData("rbSupport", typeof(frmSupport), 0)]
        [InlineData("rbAbout", typeof(frmAbout), 0)]
        public void EachRibbonButtonOpensItsScreen(string button, Type screen, int folderType)
        {
            // Reuses the live main window across the inline cases instead of rebuilding it for
            // each.
            frmMain window = main.fMain != null && !main.fMain.IsDisposed ? main.fMain : Session.OpenMain();
            ((RibbonButton)window.GetType().GetField(button).GetValue(window)).PerformClick();
            Assert.True(Session.WaitFor(() => window.MdiChildren.Any(f => f.GetType() == screen && f.Visible), 10), screen.Name + " did not open");
            // A condition that never holds just pumps the UI for one second, letting the screen
            // finish loading before the globals and messages are read.
            Session.WaitFor(() => false, 1);
            if (folderType != 0)
            {
                // The new and list buttons set the folder type that the opened screen works on; 0
                // in the data means the screen has none and the check is skipped.
                Assert.Equal(folderType, GlobalVariable.FolderType);
            }
            Assert.Empty(Session.Messages());
            window.ribbonMenuControl(true);
        }

        [Fact]
        public void ClosingHidesToTheTrayAndOpenRestores()
        {
            frmMain window = Session.OpenMain();
            window.Close();
            // Close must turn into a hide: the window stays undisposed and invisible while the
            // tray icon shows.
            Session.WaitFor(() => !window.Visible, 5);

            Assert.False(window.IsDisposed, "disposed");
            Assert.False(window.Visible, "visible");
            Assert.True(window.niTray.Visible);
            // The tray menu's Open handler reverses that, showing the window and hiding the icon.
            Session.Handler(window, "cmOpen_Click");
            Assert.True(window.Visible);
            Assert.False(window.niTray.Visible);
        }
    }
}
