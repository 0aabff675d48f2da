/*
 * Runs the start-up screen once and checks what it leaves before the licence check: the three
 * licence buttons, a logged-on local session, the settings file, the pair table and the system
 * log, and no accepted licence.
 */
using System.IO;
using Xunit;

namespace nordaren.Tests
{
    public class StartTests
    {
        [Fact]
        public void StartStepsPrepareSessionAndDatabaseAndStopAtTheLicenceCheck()
        {
            string home = Session.Home;
            frmStartup startup = Session.Start();

            Assert.True(startup.btnBuyNow.Visible, "the licence screen was not reached");
            Assert.True(startup.btnBrowseLicense.Visible);
            Assert.True(startup.btnTryItDemo.Visible);
            Assert.True(GlobalVariable.LocalSession.LoggedOn, "no local session");
            Assert.True(File.Exists(Path.Combine(home, ".config", "nordaren", "nordaren.xml")), GlobalVariable.AppDataPath);
            Assert.True(Database.tableExists("pair"));
            Assert.True(File.Exists(Path.Combine(GlobalVariable.LogPath, "system.Log")));
            Assert.False(License.CheckLicense());
            startup.Hide();
        }
    }
}
