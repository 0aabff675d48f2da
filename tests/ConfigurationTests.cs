/*
 * Drives the basic and advanced configuration forms against a test server. The constructor fills
 * that server with two event calendars, a task calendar and an address book, and empties the pair
 * table. Each test fills the form's fields and calls its private click handlers through
 * Session.Handler or reflection, as a user would. It then waits for the collection grid to fill
 * and checks the pair rows written to the database. The checks fix the stored codes: folder type 1
 * is a calendar, 2 tasks and 3 an address book, and transfer type 0 is the value left untouched, 1
 * Export Only and 2 Import Only.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace nordaren.Tests
{
    public class ConfigurationTests
    {
        public ConfigurationTests()
        {
            Server.Clear();
            Server.Calendar("work", "Work", "VEVENT");
            Server.Calendar("home", "Home", "VEVENT");
            Server.Calendar("todo", "Todo", "VTODO");
            Server.AddressBook("book", "Book");
            Session.OpenMain();
            Session.Sql("DELETE FROM pair");
        }

        static frmBasicConfiguration Connect(string password)
        {
            main.fMain.openForm<frmBasicConfiguration>(0, 0, false, true);
            var form = (frmBasicConfiguration)main.fMain.MdiChildren.First(f => f is frmBasicConfiguration);
            // A condition that is never true makes WaitFor wait out its whole limit, giving the
            // form time to settle before its fields are filled.
            Session.WaitFor(() => false, 1);
            form.txtServer.Text = "127.0.0.1";
            form.txtPort.Text = "5232";
            form.txtUsername.Text = Server.User;
            form.txtPassword.Text = password;
            Session.Handler(form, "btnConnect_Click");
            return form;
        }

        static Dictionary<string, string> Rows(DataGridView grid)
        {
            // Keyed by remote display name; ToDictionary throws if two rows share a name, so the
            // test collections need distinct names.
            return grid.Rows.Cast<DataGridViewRow>().ToDictionary(r => r.Cells["clmnRemote"].Value.ToString(), r => r.Cells["clmnSyncType"].Value.ToString());
        }

        [Fact]
        public void BasicConfigurationListsTheServersCollectionsWithTheirTypes()
        {
            frmBasicConfiguration form = Connect(Server.Password);
            var grid = Session.Field<DataGridView>(form, "dgFolder");
            // Waiting for at least four rows and then pausing lets any late extra row arrive, so
            // the exact count of four below also catches duplicates.
            Assert.True(Session.WaitFor(() => grid.Rows.Count >= 4, 30), "no collections listed");
            Session.WaitFor(() => false, 1);

            var rows = Rows(grid);
            Assert.Equal(4, rows.Count);
            Assert.Equal("Calendar", rows["Work"]);
            Assert.Equal("Calendar", rows["Home"]);
            Assert.Equal("Tasks", rows["Todo"]);
            Assert.Equal("Addressbook", rows["Book"]);
            // A good connect must leave nothing reported to the user.
            Assert.Empty(Session.Messages());
        }

        [Fact]
        public void BasicConfigurationSavesThePairingsThatPairThenHolds()
        {
            frmBasicConfiguration form = Connect(Server.Password);
            var grid = Session.Field<DataGridView>(form, "dgFolder");
            Assert.True(Session.WaitFor(() => grid.Rows.Count >= 4, 30));
            Session.WaitFor(() => false, 1);
            foreach (DataGridViewRow row in grid.Rows)
            {
                string name = row.Cells["clmnRemote"].Value.ToString();
                // Only Work and Book get a local folder, so only those two become pairings; Book
                // is also switched to Import Only, which is stored as transfer type 2.
                if (name == "Work" || name == "Book")
                {
                    // The user opens the Outlook folder list of the row and picks the default folder.
                    form.GetType().GetMethod("dgFolder_CellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(5, row.Index) });
                    row.Cells["clmnLocal"].Value = "Default";
                }
                if (name == "Book")
                {
                    row.Cells["clmnTransferType"].Value = "Import Only";
                }
            }
            Session.Handler(form, "btnSave_Click");
            Assert.True(Session.WaitFor(() => Database.dataCount("pair", null) == 2, 20));
            Assert.True(Session.MessageShown(m => m.Contains("<Work>")));

            IDataReader pair = Database.getData("pair", "*", "displayName = 'Work'");
            Assert.True(pair.Read());
            // The remote path is the server root, then the user name, then the collection name.
            Assert.Equal("http://127.0.0.1:5232/alice/work", pair["remotePath"].ToString());
            Assert.Equal("Default", pair["folderName"].ToString());
            Assert.Equal("1", pair["folderType"].ToString());
            Assert.Equal("0", pair["transferType"].ToString());
            // The password is stored encrypted and must decrypt with the program's key back to the
            // one typed.
            Assert.Equal(Server.Password, Crypto.Decrypt(pair["password"].ToString(), GlobalVariable.CryptoPaswd));
            pair = Database.getData("pair", "*", "displayName = 'Book'");
            Assert.True(pair.Read());
            Assert.Equal("3", pair["folderType"].ToString());
            Assert.Equal("2", pair["transferType"].ToString());
        }

        [Fact]
        public void BasicConfigurationPairsTheFirstRowWithItsCollectionsType()
        {
            frmBasicConfiguration form = Connect(Server.Password);
            var grid = Session.Field<DataGridView>(form, "dgFolder");
            Assert.True(Session.WaitFor(() => grid.Rows.Count >= 4, 30));
            Session.WaitFor(() => false, 1);
            DataGridViewRow first = grid.Rows[0];
            // Row order is not fixed here, so the expected folder type is looked up from whichever
            // collection comes first; a name outside the four would throw.
            int type = new Dictionary<string, int> { { "Work", 1 }, { "Home", 1 }, { "Todo", 2 }, { "Book", 3 } }[first.Cells["clmnRemote"].Value.ToString()];

            // The user clicks the row's Outlook folder cell and picks the default folder.
            grid.CurrentCell = first.Cells["clmnLocal"];
            form.GetType().GetMethod("dgFolder_CellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(5, 0) });
            first.Cells["clmnLocal"].Value = "Default";
            Session.Handler(form, "btnSave_Click");
            Assert.True(Session.WaitFor(() => Database.dataCount("pair", null) == 1, 20));
            // The save notice, which names folders in angle brackets as "<Work>", is waited for
            // but not asserted.
            Session.MessageShown(m => m.Contains("<"));

            IDataReader pair = Database.getData("pair", "folderType", null);
            Assert.True(pair.Read());
            Assert.Equal(type.ToString(), pair["folderType"].ToString());
        }

        [Fact]
        public void BasicConfigurationWithARefusedLoginSavesNoPairing()
        {
            frmBasicConfiguration form = Connect("wrong");
            List<string> messages = new List<string>();
            // Each poll adds what was reported to the list, and the wait ends at the first message
            // or when its limit runs out.
            Session.WaitFor(() => { messages.AddRange(Session.Messages()); return messages.Count > 0; }, 30);

            Assert.Contains(messages, m => m.Contains("AutoSetup failed"));
            // A refused login must leave the pair table as empty as the constructor left it.
            Assert.Equal(0, Database.dataCount("pair", null));
        }

        /// <summary>
        /// Opens the advanced form, picks the first of the two providers offered (the other is the
        /// custom entry) and moves to the login page, filling user and password only when they come
        /// up empty.
        /// </summary>
        static frmAdvancedConfiguration AdvancedToFolders(bool rememberMe, bool listFolders = true)
        {
            main.fMain.openForm<frmAdvancedConfiguration>(0, 0, false, true);
            var form = (frmAdvancedConfiguration)main.fMain.MdiChildren.First(f => f is frmAdvancedConfiguration);
            Assert.True(Session.WaitFor(() => form.cbxDavServer.Items.Count == 2, 10));
            Assert.Equal("-- Custom --", form.cbxDavServer.Items[1].ToString());
            form.cbxDavServer.SelectedIndex = 0;
            Session.Handler(form, "btnNext_Click");
            if (form.txtUsername.Text == "")
            {
                form.txtUsername.Text = Server.User;
                form.txtPassword.Text = Server.Password;
            }
            // Setting Checked does not raise Click in Windows Forms, so the click handler is
            // called by hand afterwards.
            Session.Field<CheckBox>(form, "chkRememberMe").Checked = rememberMe;
            Session.Handler(form, "chkRememberMe_Click");
            // With listFolders false the form stays on the login page.
            if (listFolders)
            {
                Session.Handler(form, "btnNext_Click");
            }
            return form;
        }

        [Fact]
        public void AdvancedConfigurationListsTheProvidersFoldersAndSavesAPairing()
        {
            frmAdvancedConfiguration form = AdvancedToFolders(true);
            var grid = Session.Field<DataGridView>(form, "dgFolder");
            Assert.True(Session.WaitFor(() => grid.Rows.Count >= 4, 30), "no folders listed");
            Session.WaitFor(() => false, 1);
            DataGridViewRow todo = grid.Rows.Cast<DataGridViewRow>().Single(r => r.Cells["remoteFolderName"].Value.ToString() == "Todo");
            Assert.Equal("Tasks", todo.Cells["c_transferType"].Value.ToString());
            form.GetType().GetMethod("dgFolder_CellClick", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).Invoke(form, new object[] { grid, new DataGridViewCellEventArgs(5, todo.Index) });
            todo.Cells["localFolder"].Value = "Default";
            // Export Only in this column is stored as transfer type 1.
            todo.Cells["c_syncInterval"].Value = "Export Only";
            Session.Handler(form, "btnSave_Click");
            Assert.True(Session.WaitFor(() => Database.dataCount("pair", null) == 1, 20));
            Assert.True(Session.MessageShown(m => m.Contains("Added the following folder")));

            IDataReader pair = Database.getData("pair", "*", null);
            Assert.True(pair.Read());
            Assert.Equal("http://127.0.0.1:5232/alice/todo", pair["remotePath"].ToString());
            Assert.Equal("Default", pair["folderName"].ToString());
            Assert.Equal("Todo", pair["displayName"].ToString());
            Assert.Equal("2", pair["folderType"].ToString());
            Assert.Equal("1", pair["transferType"].ToString());

            // Remember me keeps the details for the next visit.
            form = AdvancedToFolders(false, false);
            Assert.Equal(Server.User, form.txtUsername.Text);
            Assert.Equal(Server.Password, form.txtPassword.Text);
        }
    }
}
