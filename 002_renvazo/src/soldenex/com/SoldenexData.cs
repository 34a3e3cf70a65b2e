/*
 * Each query opens its own SQLite connection through Open and disposes it before returning.
 * Command is the one place that copies the stored parameters into the new command and rewrites a
 * leading select top N as a trailing LIMIT N. gettable fills a DataTable through an adapter, while
 * getnum and getname share Scalar. Parameters must be added before the query that reads them.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.IO;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace soldenex.com
{
    /// <summary>
    /// 数据访问类: runs the panel's SQL on SQLite (connection string: appSettings "SoldenexData").
    /// Parameters stay for every later query of this object; adding a name again replaces its value.
    /// A database that cannot be opened gives empty results.
    /// </summary>
    public class SoldenexData
    {
        private readonly List<SqliteParameter> parameters = new List<SqliteParameter>();
        private static readonly Regex top = new Regex(@"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);

        /// <summary>
        /// 添加参数, converted to its DbType (dates become yyyy-MM-dd HH:mm:ss text)
        /// </summary>
        public void AddParameter(string name, object value, DbType type, int size, ParameterDirection direction)
        {
            // Names are compared exactly, so two names that differ only in case are both kept.
            parameters.RemoveAll(p => p.ParameterName == name);
            // Only the integer branch changes this DbType, so dates and decimals reach SQLite as
            // text.
            SqliteParameter par = new SqliteParameter(name, DbType.String);
            par.Direction = direction;
            if (value == null || value == DBNull.Value)
            {
                par.Value = DBNull.Value;
            }
            else if (type == DbType.DateTime)
            {
                // The fixed 19-character form keeps text comparisons in SQL in time order.
                par.Value = ToDate(value).ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
            }
            else if (type == DbType.Int16 || type == DbType.Int32 || type == DbType.Int64)
            {
                par.DbType = DbType.Int64;
                par.Value = Convert.ToInt64(value, CultureInfo.InvariantCulture);
            }
            else
            {
                string text = Convert.ToString(value, CultureInfo.InvariantCulture);
                // size counts characters: with size 4, "abcdef" is stored as "abcd", and a size of
                // 0 keeps all of it.
                par.Value = size > 0 && text.Length > size ? text.Substring(0, size) : text;
            }
            parameters.Add(par);
        }

        // 日期; 也读 DateTime.ToString() 去掉空格的形式 (列表页的分页链接带着日期, HostApi.chktxt 去掉其中的空格)
        private static DateTime ToDate(object value)
        {
            DateTimeFormatInfo f = CultureInfo.CurrentCulture.DateTimeFormat;
            DateTime d;
            // Under en-US the exact pattern is M/d/yyyyh:mm:ss tt. Text that does not match goes
            // to Convert.ToDateTime, which throws on text it cannot read.
            return DateTime.TryParseExact(Convert.ToString(value, CultureInfo.CurrentCulture), f.ShortDatePattern + f.LongTimePattern, f, DateTimeStyles.None, out d) ? d : Convert.ToDateTime(value, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// 返回数据表
        /// </summary>
        public DataTable gettable(string sql)
        {
            return gettable(sql, 0, 0);
        }

        /// <summary>
        /// 返回数据表: skips start rows and keeps count rows (count 0: all the rest)
        /// </summary>
        public DataTable gettable(string sql, int start, int count)
        {
            DataTable dt = new DataTable();
            using (SqliteConnection conn = Open())
            {
                if (conn == null)
                {
                    return dt;
                }
                using (SqliteDataAdapter da = new SqliteDataAdapter(Command(conn, sql)))
                {
                    // A negative start becomes 0. With start 20 and count 10 the table keeps rows
                    // 21 to 30, and the adapter still reads the skipped rows.
                    da.Fill(Math.Max(start, 0), count, dt);
                }
            }
            return dt;
        }

        /// <summary>
        /// 返回查询的第一个数值 (none: 0)
        /// </summary>
        public int getnum(string sql)
        {
            object value = Scalar(sql);
            // A value outside the Int32 range throws OverflowException.
            return value == null ? 0 : Convert.ToInt32(value, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// 返回查询的第一个值 (none: "")
        /// </summary>
        public string getname(string sql)
        {
            object value = Scalar(sql);
            return value == null ? "" : Convert.ToString(value, CultureInfo.CurrentCulture);
        }

        private object Scalar(string sql)
        {
            using (SqliteConnection conn = Open())
            {
                if (conn == null)
                {
                    return null;
                }
                object value = Command(conn, sql).ExecuteScalar();
                // DBNull is mapped to null, so a NULL value and an empty result both give 0 or "".
                return value == DBNull.Value ? null : value;
            }
        }

        private SqliteCommand Command(SqliteConnection conn, string sql)
        {
            Match m = top.Match(sql);
            if (m.Success)
            {
                // "select top 5 * from t;" becomes "select * from t LIMIT 5". Trailing semicolons
                // and whitespace are trimmed first so that LIMIT stays inside the statement.
                sql = "select " + sql.Substring(m.Length).TrimEnd(' ', ';', '\r', '\n', '\t') + " LIMIT " + m.Groups[1].Value;
            }
            SqliteCommand cmd = new SqliteCommand(sql, conn);
            foreach (SqliteParameter p in parameters)
            {
                cmd.Parameters.Add(((ICloneable)p).Clone());
            }
            return cmd;
        }

        private static SqliteConnection Open()
        {
            try
            {
                SqliteConnectionStringBuilder cs = new SqliteConnectionStringBuilder(ConfigurationManager.AppSettings["SoldenexData"]);
                if (!Path.IsPathRooted(cs.DataSource))
                {
                    // A relative path is resolved against the application root, not the working
                    // directory.
                    cs.DataSource = Path.Combine(AppRoot(), cs.DataSource);
                }
                // A missing file then fails to open instead of creating an empty database.
                cs.FailIfMissing = true;
                SqliteConnection conn = new SqliteConnection(cs.ConnectionString);
                conn.Open();
                return conn;
            }
            catch (Exception)
            {
                return null;
            }
        }

        private static string AppRoot()
        {
            string root = null;
            try
            {
                root = System.Web.HttpRuntime.AppDomainAppPath;
            }
            catch (Exception)
            {
            }
            // Outside an ASP.NET host, a throw or an empty value falls back to the AppDomain base
            // directory.
            return string.IsNullOrEmpty(root) ? AppDomain.CurrentDomain.BaseDirectory : root;
        }
    }
}
