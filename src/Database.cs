/*
 * Builds SQL text by joining table, column, value and condition strings and runs it on one shared
 * SQLite connection. Each method catches exceptions, logs the message through Logging.errorLog and
 * carries on with a fallback: a null reader, a count of zero, false for the existence checks, or
 * nothing for writes. Readers that are returned come from a DataTable filled first, so the
 * database reader is disposed before the caller reads. Each condition goes through Where, which
 * adds the WHERE keyword only when it is missing.
 */
using System;
using System.Linq;
using System.Data.SQLite;
using System.Data;

namespace nordaren
{
    class Database
    {
        /// <summary>
        /// Built once when the class is first used, from GlobalVariable.ActiveConString; every
        /// method runs its command on this one connection.
        /// </summary>
        public static SQLiteConnection dbo = new SQLiteConnection(GlobalVariable.ActiveConString);

        /// <summary>
        /// The WHERE clause of a condition: none for a null or empty one, and a condition that
        /// already starts with WHERE is used as it is.
        /// </summary>
        private static string Where(string condition)
        {
            if (string.IsNullOrWhiteSpace(condition))
            {
                return "";
            }
            // Example: "id = 3" becomes " WHERE id = 3", and "where id = 3" becomes " where id =
            // 3". The leading space lets callers append the result straight after a table name.
            if (condition.TrimStart().StartsWith("WHERE ", StringComparison.OrdinalIgnoreCase))
            {
                return " " + condition.TrimStart();
            }
            return " WHERE " + condition;
        }

        /// <summary>
        /// The table of folder pairings
        /// </summary>
        public static readonly string tbl_folders = "pair";

        /// <summary>
        /// Runs a statement, then a whole query, and returns the query's rows
        /// </summary>
        public static IDataReader getData(string statement, string query)
        {
            // The statement goes through execute, so if it fails the error is only logged and the
            // query still runs.
            execute(statement);
            try
            {
                SQLiteCommand command = new SQLiteCommand(query, dbo);
                DataTable table = new DataTable();
                // The SQLite reader is disposed once the table is loaded, and the caller reads
                // from the in-memory copy.
                using (SQLiteDataReader reader = command.ExecuteReader())
                {
                    table.Load(reader);
                }
                return table.CreateDataReader();
            }
            catch (Exception ex)
            {
                Logging.errorLog(ex.Message);
            }

            // Reached only when the query threw, so callers must check for null.
            return null;
        }

        /// <summary>
        /// Runs a statement, then a whole update
        /// </summary>
        public static void updateData(string statement, string update)
        {
            execute(statement);
            // The update runs even when the statement before it failed, since execute logs errors
            // without throwing.
            execute(update);
        }

        public static IDataReader getData(string table, string column, string condition)
        {
            try
            {
                SQLiteDataReader reader = null;

                // Example: ("pair", "*", "id = 1") gives "SELECT * FROM pair WHERE id = 1"; an
                // empty condition selects every row.
                string query = "SELECT " + column + " FROM " + table + Where(condition);
                SQLiteCommand command = new SQLiteCommand(query, dbo);

                reader = command.ExecuteReader();
                DataTable table2 = new DataTable();
                table2.Load(reader);
                reader.Dispose();

                return table2.CreateDataReader();
            }
            catch (Exception ex)
            {
                Logging.errorLog(ex.Message);
            }

            return null;
        }

        public static int dataCount(string table, string condition)
        {
            int count = 0;

            try
            {
                string query = "SELECT COUNT(*) AS total FROM " + table + Where(condition);
                SQLiteCommand command = new SQLiteCommand(query, dbo);
                command.CommandType = CommandType.Text;

                object result = command.ExecuteScalar();
                // If anything throws, count stays 0, so an error looks the same as an empty table.
                count = Convert.ToInt32(result);
            }
            catch (Exception ex)
            {
                Logging.errorLog(ex.Message);
            }

            return count;
        }

        public static void insertData(string table, string columns, string values)
        {
            try
            {
                // Values are placed as written, so text values must already carry their own
                // quotes, e.g. "'a', 2".
                string query = "INSERT INTO " + table + " (" + columns + ") VALUES (" + values + ")";
                SQLiteCommand command = new SQLiteCommand(query, dbo);
                int result = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logging.errorLog(ex.Message);
            }
        }

        public static void updateData(string table, string columns, string condition)
        {
            try
            {
                // Columns is the SET list, e.g. "name = 'x'"; an empty condition leaves out WHERE
                // and updates every row.
                string query = "UPDATE " + table + " SET " + columns + Where(condition);
                SQLiteCommand command = new SQLiteCommand(query, dbo);
                int result = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logging.errorLog(ex.Message);
            }
        }

        public static bool tableExists(string table)
        {
            try
            {
                DataTable table1 = dbo.GetSchema("Tables");
                // Matches the TABLE_NAME column of the schema table with a DataTable filter
                // expression, the name placed between single quotes.
                DataRow[] rows = table1.Select("TABLE_NAME = '" + table + "'");
                if (rows.Length > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logging.errorLog(ex.Message);
            }

            // Returned both when no row matched and when the lookup threw.
            return false;
        }

        public static bool columnExists(string table, string column)
        {
            try
            {
                DataTable table1 = dbo.GetSchema("Columns");
                DataRow[] rows = table1.Select("TABLE_NAME = '" + table + "' AND COLUMN_NAME = '" + column + "'");
                if (rows.Length > 0)
                {
                    return true;
                }
            }
            catch (Exception ex)
            {
                Logging.errorLog(ex.Message);
            }

            return false;
        }

        public static void execute(string query)
        {
            try
            {
                SQLiteCommand command = new SQLiteCommand(query, dbo);
                int result = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logging.errorLog(ex.Message);
            }
        }

        public static void deleteData(string table, string condition)
        {
            try
            {
                // An empty condition gives "DELETE FROM table" and removes every row.
                string query = "DELETE FROM " + table + Where(condition);
                SQLiteCommand command = new SQLiteCommand(query, dbo);
                int result = command.ExecuteNonQuery();
            }
            catch (Exception ex)
            {
                Logging.errorLog(ex.Message);
            }
        }
    }
}
