using System;
using System.Data;
using System.Data.SQLite;
using System.Globalization;

namespace DICOMIZER
{
    /// <summary>
    /// The local archive database: runs the statements DAL builds against one SQLite file. Each
    /// call opens its own connection and closes it again, so no connection outlives a call.
    /// </summary>
    public class SQLiteDBService
    {
        private string _ConnectionString;

        public SQLiteDBService(string dbFile)
        {
            SQLiteConnectionStringBuilder builder = new SQLiteConnectionStringBuilder();
            builder.DataSource = dbFile;
            builder.FailIfMissing = true;
            _ConnectionString = builder.ConnectionString;
        }

        /// <summary>
        /// Runs a statement that returns no rows; returns the number of rows changed.
        /// </summary>
        public int ExecuteQuery(string sql)
        {
            using (SQLiteConnection con = new SQLiteConnection(_ConnectionString))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
            {
                con.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// The first column of the first row; null when there is no row, DBNull when the value is
        /// NULL (MAX over no rows).
        /// </summary>
        public object ExecuteScalar(string sql)
        {
            using (SQLiteConnection con = new SQLiteConnection(_ConnectionString))
            using (SQLiteCommand cmd = new SQLiteCommand(sql, con))
            {
                con.Open();
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// The rows of a query, in a DataTable named after the table.
        /// </summary>
        public DataTable GetTable(string table, string sql)
        {
            DataTable dt = new DataTable(table);
            using (SQLiteConnection con = new SQLiteConnection(_ConnectionString))
            using (SQLiteDataAdapter da = new SQLiteDataAdapter(sql, con))
            {
                da.Fill(dt);
            }
            return dt;
        }

        /// <summary>
        /// Dates are stored as text that sorts in time order and that Convert.ToDateTime reads
        /// back, e.g. 2024-03-05 14:07:09.
        /// </summary>
        public string BuildDateToSQL(DateTime date)
        {
            return date.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }
    }
}
