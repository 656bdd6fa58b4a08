using System;
using System.Collections;
using System.Data;
using MySql.Data.MySqlClient;

namespace normeto.libs
{
    /// <summary>
    /// DataBean - the SQL behind NORMETOAdmin: one method per database action on the practice schema
    /// (normetolibs/sql/schema.sql). Split into partial files by area (DataBean.*.cs).
    /// Values go into the SQL as parameters @p0, @p1 ... in the order given.
    /// </summary>
    public partial class DataBean
    {
        public String connectionString;

        public DataBean(String DataSource, String Database, String UserID, String Password)
        {
            connectionString = "Data Source=" + DataSource + ";Database=" + Database + ";User ID=" + UserID + ";Password=" + Password + ";Convert Zero Datetime=true";
            getConnection().Close();
        }

        private MySqlConnection getConnection()
        {
            MySqlConnection conn = new MySqlConnection(connectionString);
            conn.Open();
            return conn;
        }

        /// <summary>
        /// Turns a string into a quoted SQL literal with its quotes and backslashes escaped; null becomes null.
        /// </summary>
        public static String validateStr(String str)
        {
            if (str == null)
                return "null";
            return "'" + MySqlHelper.EscapeString(str) + "'";
        }

        /// <summary>
        /// A boolean as the database stores it: 1 or 0.
        /// </summary>
        public static int getBool(bool value)
        {
            return value ? 1 : 0;
        }

        private static Object toParam(Object val)
        {
            if (val == null)
                return DBNull.Value;
            if (val is java.sql.Timestamp)
                return DateTime.Parse(val.ToString().Substring(0, 19));
            if (val is java.sql.Time)
                return TimeSpan.Parse(val.ToString());
            if (val is java.util.Date)
                return DateTime.ParseExact(val.ToString(), "yyyy-MM-dd", null);
            if (val is bool)
                return (bool)val ? 1 : 0;
            if (val is char)
                return val.ToString();
            return val;
        }

        private static MySqlCommand command(MySqlConnection conn, String sql, Object[] vals)
        {
            MySqlCommand comm = new MySqlCommand(sql, conn);
            for (int i = 0; i < vals.Length; i++)
                comm.Parameters.AddWithValue("@p" + i, toParam(vals[i]));
            return comm;
        }

        /// <summary>
        /// Runs an INSERT, UPDATE or DELETE; returns the rows affected.
        /// </summary>
        private int exec(String sql, params Object[] vals)
        {
            using (MySqlConnection conn = getConnection())
                return command(conn, sql, vals).ExecuteNonQuery();
        }

        /// <summary>
        /// Runs an INSERT; returns the new row's auto-increment id.
        /// </summary>
        private int insert(String sql, params Object[] vals)
        {
            using (MySqlConnection conn = getConnection())
            {
                MySqlCommand comm = command(conn, sql, vals);
                comm.ExecuteNonQuery();
                return (int)comm.LastInsertedId;
            }
        }

        /// <summary>
        /// Runs a SELECT and returns the first column of its first row, null when there is none.
        /// </summary>
        private Object scalar(String sql, params Object[] vals)
        {
            using (MySqlConnection conn = getConnection())
            {
                Object o = command(conn, sql, vals).ExecuteScalar();
                return o == DBNull.Value ? null : o;
            }
        }

        /// <summary>
        /// Runs a SELECT and returns an ArrayList of what row makes of each row.
        /// </summary>
        private ArrayList query(String sql, Func<MySqlDataReader, Object> row, params Object[] vals)
        {
            ArrayList list = new ArrayList();
            using (MySqlConnection conn = getConnection())
            using (MySqlDataReader rs = command(conn, sql, vals).ExecuteReader())
                while (rs.Read())
                    list.Add(row(rs));
            return list;
        }

        /// <summary>
        /// Runs a SELECT and returns what row makes of its first row, null when there is none.
        /// </summary>
        private T queryOne<T>(String sql, Func<MySqlDataReader, Object> row, params Object[] vals) where T : class
        {
            ArrayList l = query(sql, row, vals);
            return l.Count == 0 ? null : (T)l[0];
        }

        private static T first<T>(T[] rows) where T : class
        {
            return rows.Length == 0 ? null : rows[0];
        }

        private static String getStr(MySqlDataReader rs, String col)
        {
            Object o = rs[col];
            return o == DBNull.Value ? null : o.ToString();
        }

        private static int getInt(MySqlDataReader rs, String col)
        {
            Object o = rs[col];
            return o == DBNull.Value ? 0 : Convert.ToInt32(o);
        }

        private static double getDouble(MySqlDataReader rs, String col)
        {
            Object o = rs[col];
            return o == DBNull.Value ? 0 : Convert.ToDouble(o);
        }

        private static bool getBoolean(MySqlDataReader rs, String col)
        {
            Object o = rs[col];
            return o != DBNull.Value && Convert.ToInt32(o) != 0;
        }

        private static char getChar(MySqlDataReader rs, String col)
        {
            String s = getStr(rs, col);
            return s == null || s.Length == 0 ? ' ' : s[0];
        }

        private static byte[] getBytes(MySqlDataReader rs, String col)
        {
            Object o = rs[col];
            return o == DBNull.Value ? null : (byte[])o;
        }

        private static java.sql.Date getDate(MySqlDataReader rs, String col)
        {
            Object o = rs[col];
            if (o == DBNull.Value || ((DateTime)o).Year < 2)
                return null;
            return java.sql.Date.valueOf(((DateTime)o).ToString("yyyy-MM-dd"));
        }

        private static java.sql.Time getTime(MySqlDataReader rs, String col)
        {
            Object o = rs[col];
            if (o == DBNull.Value)
                return null;
            TimeSpan t = o is DateTime ? ((DateTime)o).TimeOfDay : (TimeSpan)o;
            return new java.sql.Time(t.Hours, t.Minutes, t.Seconds);
        }
    }
}
