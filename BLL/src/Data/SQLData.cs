/*
 * Runs the DAL's SQL against MariaDB through MySqlConnector, rewriting only a leading select top N
 * into a trailing limit N. Every public call opens its own connection through Open and disposes it
 * at the end of the call. Open reads the connection string once from db.config beside the
 * assembly, and switches the session to NO_BACKSLASH_ESCAPES before any caller SQL runs. Entities
 * move in and out by reflection: ModelToDatabase writes each public property as a same-named
 * column, and DatabaseToModels fills properties from same-named columns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Common;
using MySqlConnector;

namespace Data
{
    /// <summary>
    /// MariaDB 数据访问;DAL 的 SQL 照原样执行,只把开头的 select top N 换成结尾的 limit N
    /// </summary>
    public static class SQLData
    {
        /// <summary>
        /// Null until the first ConnectionString call, then reused for the life of the process.
        /// </summary>
        private static string _connectionString;
        /// <summary>
        /// Anchored at the start and case-insensitive. Group 1 holds the row-count digits, and the
        /// match includes the whitespace after them.
        /// </summary>
        private static readonly Regex TopN = new Regex(@"^\s*select\s+top\s+(\d+)\s+", RegexOptions.IgnoreCase);

        /// <summary>
        /// 连接串:DAL.dll 旁 db.config 里第一个不是注释的行;反斜杠不转义,与下面的 sql_mode 一致
        /// </summary>
        private static string ConnectionString()
        {
            if (_connectionString == null)
            {
                string dir = Path.GetDirectoryName(new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath);
                // Takes the first trimmed line that is not blank and does not start with #. A
                // missing file, or a file with no such line, throws here on the first database
                // call.
                string line = File.ReadAllLines(Path.Combine(dir, "db.config")).Select(l => l.Trim()).First(l => l.Length > 0 && !l.StartsWith("#"));
                // NoBackslashEscapes makes the connector leave backslashes alone when it inlines
                // parameter values, which matches the server mode that Open sets.
                _connectionString = new MySqlConnectionStringBuilder(line) { NoBackslashEscapes = true }.ConnectionString;
            }
            return _connectionString;
        }

        /// <summary>
        /// 打开连接;字符串里的反斜杠照 SQL Server 的规矩当普通字符
        /// </summary>
        private static MySqlConnection Open()
        {
            MySqlConnection conn = new MySqlConnection(ConnectionString());
            conn.Open();
            // Appended to the session's existing sql_mode before the connection is returned, so
            // string literals built by the DAL treat a backslash as an ordinary character. The
            // caller owns the returned connection and disposes it.
            using (MySqlCommand cmd = new MySqlCommand("set sql_mode=concat(@@sql_mode,',NO_BACKSLASH_ESCAPES')", conn))
            {
                cmd.ExecuteNonQuery();
            }
            return conn;
        }

        /// <summary>
        /// 把 SQL Server 开头的 select top N 改成 MariaDB 结尾的 limit N
        /// </summary>
        private static string Translate(string sql)
        {
            Match m = TopN.Match(sql);
            // Example: "select top 1 * from Log where IsDel=0" becomes "select * from Log where
            // IsDel=0 limit 1", and SQL without the prefix passes through unchanged.
            return m.Success ? "select " + sql.Substring(m.Length) + " limit " + m.Groups[1].Value : sql;
        }

        private static object Scalar(MySqlCommand cmd)
        {
            using (MySqlConnection conn = Open())
            {
                cmd.Connection = conn;
                return cmd.ExecuteScalar();
            }
        }

        /// <summary>
        /// 第一行第一列的文本,没有时为 "0"
        /// </summary>
        public static string ReturnValueZero(string sql)
        {
            object o = Scalar(new MySqlCommand(Translate(sql)));
            // Null means there was no row and DBNull means the first column was NULL, and both
            // read as "0".
            return o == null || o == DBNull.Value ? "0" : o.ToString();
        }

        /// <summary>
        /// 执行 SQL,返回影响行数
        /// </summary>
        public static int ExecuteNonQuery(string sql)
        {
            using (MySqlConnection conn = Open())
            using (MySqlCommand cmd = new MySqlCommand(Translate(sql), conn))
            {
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 实体写入表:没有该 id 的行就插入,有就更新
        /// </summary>
        public static void ModelToDatabase(object entity, string table)
        {
            // GetProperties includes every public property, so each one needs a same-named column
            // in the table.
            PropertyInfo[] props = entity.GetType().GetProperties();
            StringBuilder cols = new StringBuilder(), vals = new StringBuilder(), sets = new StringBuilder();
            MySqlCommand cmd = new MySqlCommand();
            for (int i = 0; i < props.Length; i++)
            {
                string sep = i == 0 ? "" : ",";
                cols.Append(sep + "`" + props[i].Name + "`");
                vals.Append(sep + "@p" + i);
                sets.Append(sep + "`" + props[i].Name + "`=values(`" + props[i].Name + "`)");
                // Values are bound as @p0, @p1 and so on in property order, and null values are
                // sent as DBNull so the column gets NULL.
                cmd.Parameters.AddWithValue("@p" + i, props[i].GetValue(entity, null) ?? DBNull.Value);
            }
            // For an entity with id and IsDel this is insert into `T` (`id`,`IsDel`) values
            // (@p0,@p1) on duplicate key update `id`=values(`id`),`IsDel`=values(`IsDel`). Whether
            // it inserts or updates depends on the table's primary or unique keys, and this text
            // does not go through Translate.
            cmd.CommandText = "insert into `" + table + "` (" + cols + ") values (" + vals + ") on duplicate key update " + sets;
            using (MySqlConnection conn = Open())
            {
                cmd.Connection = conn;
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 进回收站
        /// </summary>
        public static void DeleteByStatus(string table, Guid id)
        {
            SetIsDel(table, id, true);
        }

        /// <summary>
        /// 从回收站还原
        /// </summary>
        public static void UnDeleteByStatus(string table, Guid id)
        {
            SetIsDel(table, id, false);
        }

        /// <summary>
        /// Both soft-delete directions share this parameterized update. A missing id changes no
        /// rows and raises nothing.
        /// </summary>
        private static void SetIsDel(string table, Guid id, bool isDel)
        {
            using (MySqlConnection conn = Open())
            using (MySqlCommand cmd = new MySqlCommand("update `" + table + "` set IsDel=@d where id=@id", conn))
            {
                cmd.Parameters.AddWithValue("@d", isDel);
                cmd.Parameters.AddWithValue("@id", id);
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 第一行转成实体,没有时为 null
        /// </summary>
        public static T DatabaseToModel<T>(string sql) where T : new()
        {
            List<T> list = DatabaseToModels<T>(sql);
            // Every row is read before the first is taken, so a query without its own limit still
            // reads all rows. With no rows, reference types come back as null.
            return list.Count > 0 ? list[0] : default(T);
        }

        /// <summary>
        /// 各行转成实体:列值写入同名属性
        /// </summary>
        public static List<T> DatabaseToModels<T>(string sql) where T : new()
        {
            List<T> list = new List<T>();
            using (MySqlConnection conn = Open())
            using (MySqlCommand cmd = new MySqlCommand(Translate(sql), conn))
            using (MySqlDataReader reader = cmd.ExecuteReader())
            {
                while (reader.Read())
                {
                    T entity = new T();
                    for (int i = 0; i < reader.FieldCount; i++)
                    {
                        // Column names match properties ignoring case, so a column named id fills
                        // either id or ID. Columns without a writable property are skipped, and
                        // unmatched properties keep their defaults.
                        PropertyInfo p = typeof(T).GetProperty(reader.GetName(i), BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
                        if (p != null && p.CanWrite)
                        {
                            p.SetValue(entity, TypeConvertor.ConvertType(reader.GetValue(i), p.PropertyType), null);
                        }
                    }
                    list.Add(entity);
                }
            }
            return list;
        }

        /// <summary>
        /// 按参数名调用存储过程,返回第一个值的文本
        /// </summary>
        public static string ExecuteSp(string name, SqlParameter[] parameters)
        {
            // Each SqlParameter supplies only a name and a value. The names are reused as
            // MySqlConnector parameters, and a null value becomes DBNull.
            MySqlCommand cmd = new MySqlCommand(name);
            cmd.CommandType = CommandType.StoredProcedure;
            foreach (SqlParameter p in parameters)
            {
                cmd.Parameters.AddWithValue(p.ParameterName, p.Value ?? DBNull.Value);
            }
            // Convert.ToString turns no result or DBNull into an empty string, unlike the "0" from
            // ReturnValueZero.
            return Convert.ToString(Scalar(cmd));
        }
    }
}
