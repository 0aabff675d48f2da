/*
 * Checks that the Database helpers accept a condition given as null, empty, bare, or starting with
 * WHERE in either case. Also checks that Language.Translate returns an unknown key unchanged.
 */
using Xunit;

namespace nordaren.Tests
{
    public class DatabaseTests
    {
        public DatabaseTests()
        {
            Session.EnsureStarted();
        }

        [Fact]
        public void ConditionsWorkWithoutWhereWithWhereAndWithNone()
        {
            Session.Sql("DELETE FROM pair");
            Session.Sql("INSERT INTO pair (folderType, folderName) VALUES (3, 'A'), (3, 'B'), (1, 'C')");

            Assert.Equal(3, Database.dataCount("pair", null));
            Assert.Equal(3, Database.dataCount("pair", ""));
            Assert.Equal(2, Database.dataCount("pair", "folderType=3"));
            // Bare and WHERE-prefixed conditions count the same two type 3 rows.
            Assert.Equal(2, Database.dataCount("pair", "WHERE folderType=3"));
            Database.deleteData("pair", "where folderName='A'");
            // A null condition updates every row: after A is deleted, B and C both become type 2.
            Database.updateData("pair", "folderType=2", null);
            Assert.Equal(2, Database.dataCount("pair", "folderType=2"));
            Session.Sql("DELETE FROM pair");
        }

        [Fact]
        public void TranslateFallsBackToTheKeyForAnUnknownKey()
        {
            Assert.Equal("Some key no table has", Language.Translate("Some key no table has"));
            Assert.Equal("Synchronization", Language.Translate("Synchronization"));
        }
    }
}
