/*
 * Gives the forms one path to the guard database. Every call builds a connection string from the
 * registry settings, opens its own MySQL connection, runs one statement and closes it, so no
 * connection or reader is shared between calls or threads. Query and GetTable bind named
 * parameters given as name-value pairs, and Scalar and the GetOne helpers reduce a result to its
 * first cell. The signal archive is one table per month: checkMonthTable creates it from the
 * archiv template and GetSignals reads it by rising id.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using MainUtils;
using MySql.Data.MySqlClient;

namespace Monitor.Forms
{
    /// <summary>
    /// The Monitor's database layer: the connection to the guard database from the settings kept
    /// by MainUtils.WinRegistry, single values, this month's signal archive and the alarm states.
    /// </summary>
    public static class DatabaseHelper
    {
        public const string Database = "guard";
        /// <summary>
        /// A MySQL DATE_FORMAT pattern with its quotes included, so it is pasted straight into the
        /// SQL; it gives day.month.year hours:minutes:seconds.
        /// </summary>
        const string DateFormat = "'%d.%m.%Y %H:%i:%s'";

        /// <summary>
        /// One archive row as GetSignals reads it. The fields carry that query's column aliases,
        /// and values from joined tables are already defaulted when nothing joins.
        /// </summary>
        public struct GetArchiveData
        {
            public long id { get; set; }
            public uint id_object { get; set; }
            public int id_signal { get; set; }
            public int id_msg { get; set; }
            public string num { get; set; }
            public string name { get; set; }
            public string message { get; set; }
            public int alarm { get; set; }
            public int play_alarm { get; set; }
            public int rest_all { get; set; }
            public int pass { get; set; }
            public string date { get; set; }
            public int status { get; set; }
            public int zone { get; set; }
            public string region { get; set; }
            public string receiver { get; set; }
            public int is_cid { get; set; }
            public int is_sia { get; set; }
            public string sia1 { get; set; }
            public string sia3 { get; set; }
            public int is_al_info { get; set; }
            public int is_rest_info { get; set; }
            public string info { get; set; }
            public int is_schedule { get; set; }
            public string schedule { get; set; }
            public int play { get; set; }
            public int is_react { get; set; }
            public int is_active { get; set; }
            public int is_service { get; set; }
        }

        public struct GetObjectStateStruct
        {
            public uint id { get; set; }
            public uint id_signal { get; set; }
            public string time_al { get; set; }
            public string num { get; set; }
            public string name { get; set; }
            public string region { get; set; }
        }

        public struct GetOpenedObjectsStruct
        {
            public uint id { get; set; }
            public uint id_signal { get; set; }
            public string time_al { get; set; }
            public string num { get; set; }
            public string name { get; set; }
        }

        /// <summary>
        /// A row of objects_video as GetVideoObject reads it: id holds the camera's id, not the
        /// row's, and zone is the object's zone that this camera watches.
        /// </summary>
        public struct GetVideoData
        {
            public uint id { get; set; }
            public uint id_obj { get; set; }
            public int zone { get; set; }
        }

        public struct GetCamerasStruct
        {
            public uint id { get; set; }
            public string name { get; set; }
            public string url { get; set; }
            public int enabled { get; set; }
        }

        /// <summary>
        /// Used only by GetConnString; it guards the registry read, not the database work that
        /// follows.
        /// </summary>
        static readonly object registryLock = new object();

        /// <summary>
        /// Reads the settings anew on every call, so a registry change reaches the next query
        /// without a restart; the schema is always the Database constant.
        /// </summary>
        public static string GetConnString()
        {
            // The timer's tasks, the worker and the UI thread ask at once; Mono's registry then
            // hands some of them empty values, so the reads go one at a time.
            WinRegistry.GetDatabaseStruct db;
            lock (registryLock) db = WinRegistry.GetDatabase();
            return string.Format("server={0};port={1};user id={2};password={3};database={4};SslMode=none",
                db.host, db.port, db.user, db.pass, Database);
        }

        /// <summary>The table of this month's signals.</summary>
        public static string ArchiveTable()
        {
            return string.Format("archiv_{0:yyyyMM}", DateTime.Now);
        }

        /// <summary>
        /// Runs the query and hands each row to read; the parameters go in pairs of name and value.
        /// </summary>
        internal static List<T> Query<T>(string sql, Func<MySqlDataReader, T> read, params object[] parameters)
        {
            List<T> list = new List<T>();
            // Each call owns its connection and command, and the using blocks close them even when
            // the reader or read throws; the exception still reaches the caller.
            using (MySqlConnection conn = new MySqlConnection(GetConnString()))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                // Parameters are read two at a time, so ("@id", 7) binds @id to 7. A name that is
                // not a string throws InvalidCastException, and an odd count reaches past the end
                // of the array.
                for (int i = 0; i < parameters.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                conn.Open();
                // read runs once per row while the reader is open, so it must take what it needs
                // from the row before returning; every row is in the list before the connection
                // closes.
                using (MySqlDataReader reader = cmd.ExecuteReader())
                    while (reader.Read())
                        list.Add(read(reader));
            }
            return list;
        }

        static object Scalar(string sql)
        {
            // A query with no rows gives an empty list, so FirstOrDefault yields null; a SQL NULL
            // in the first cell also becomes null, so callers see one value for both cases.
            object value = Query(sql, r => r.GetValue(0)).FirstOrDefault();
            return value == DBNull.Value ? null : value;
        }

        /// <summary>The first column of the first row, 0 when there is none or the query fails.</summary>
        public static long GetOneInt(string sql)
        {
            try
            {
                // Convert.ToInt64 maps null to 0, so an empty result or a NULL also gives 0
                // without an exception. A text cell such as '12' converts to 12, and one that is
                // not a number lands in the catch.
                return Convert.ToInt64(Scalar(sql));
            }
            catch (Exception)
            {
                return 0;
            }
        }

        public static int GetOneInt32(string sql)
        {
            return (int)GetOneInt(sql);
        }

        /// <summary>The first column of the first row as a stream, or null when it is empty.</summary>
        public static Stream GetOneBlob(string sql)
        {
            // Any value that is not a byte array, null included, gives null; errors from the query
            // are not caught here.
            byte[] data = Scalar(sql) as byte[];
            return data == null ? null : new MemoryStream(data);
        }

        /// <summary>Runs the statement and returns the id it generated, if any.</summary>
        public static long GetUpdate(string sql)
        {
            using (MySqlConnection conn = new MySqlConnection(GetConnString()))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                conn.Open();
                // ExecuteNonQuery runs any statement; LastInsertedId reports the auto-increment id
                // of an insert made on this connection.
                cmd.ExecuteNonQuery();
                return cmd.LastInsertedId;
            }
        }

        /// <summary>The rows of a query for a grid; the parameters go in pairs of name and value.</summary>
        internal static DataTable GetTable(string sql, params object[] parameters)
        {
            DataTable table = new DataTable();
            using (MySqlConnection conn = new MySqlConnection(GetConnString()))
            using (MySqlCommand cmd = new MySqlCommand(sql, conn))
            {
                for (int i = 0; i < parameters.Length; i += 2)
                    cmd.Parameters.AddWithValue((string)parameters[i], parameters[i + 1]);
                // The adapter opens and closes the connection itself, so it is never opened here;
                // the table's column names are the query's aliases.
                new MySqlDataAdapter(cmd).Fill(table);
            }
            return table;
        }

        /// <summary>Creates this month's archive table from the template when it is missing.</summary>
        public static bool checkMonthTable(out string err)
        {
            err = string.Empty;
            try
            {
                // LIKE copies the template's columns and indexes, and IF NOT EXISTS makes repeated
                // calls harmless.
                GetUpdate("CREATE TABLE IF NOT EXISTS " + ArchiveTable() + " LIKE archiv");
                return true;
            }
            catch (Exception ex)
            {
                err = ex.Message;
                return false;
            }
        }

        /// <summary>This month's signals after lastId, oldest first.</summary>
        public static List<GetArchiveData> GetSignals(ulong lastId)
        {
            // The LEFT JOINs keep signals whose number has no object, or whose message, signal,
            // region, receiver or status row is absent. Each joined column then takes its IFNULL
            // default: 0, an empty string, or 1 for play.
            string sql = "SELECT a.id, IFNULL(o.id, 0) AS id_object, a.id_sig, a.id_msg, a.num, IFNULL(o.name, '') AS name, " +
                "a.message, a.alarm, IFNULL(s.play_alarm, 0) AS play_alarm, IFNULL(s.rest_all, 0) AS rest_all, a.pass, " +
                "DATE_FORMAT(a.msg_time, " + DateFormat + ") AS date, a.status, a.zone, IFNULL(r.name, '') AS region, " +
                "IFNULL(rc.name, '') AS receiver, IFNULL(m.is_cid, 0) AS is_cid, IFNULL(m.is_sia, 0) AS is_sia, " +
                "IFNULL(m.sia1, '') AS sia1, IFNULL(m.sia3, '') AS sia3, IFNULL(m.is_al_info, 0) AS is_al_info, " +
                "IFNULL(m.is_rest_info, 0) AS is_rest_info, IFNULL(o.info, '') AS info, IFNULL(o.is_schedule, 0) AS is_schedule, " +
                "IFNULL(o.schedule, '') AS schedule, IFNULL(st.play, 1) AS play, IFNULL(o.is_react, 0) AS is_react, " +
                "IFNULL(o.is_active, 0) AS is_active, IFNULL(o.is_service, 0) AS is_service " +
                "FROM " + ArchiveTable() + " a LEFT JOIN objects o ON o.num = a.num LEFT JOIN regions r ON r.id = o.id_region " +
                "LEFT JOIN receivers rc ON rc.id = a.id_receiver LEFT JOIN messages m ON m.id = a.id_msg " +
                "LEFT JOIN signals s ON s.id = a.id_sig LEFT JOIN statuses st ON st.id = o.id_status " +
                "WHERE a.id > @lastId ORDER BY a.id";
            // Rows come in ascending id after lastId, so the id of the last element is the next
            // lastId; with 0 the whole month is read. The archive's own columns have no IFNULL and
            // are converted as they are.
            return Query(sql, r => new GetArchiveData
            {
                id = Convert.ToInt64(r["id"]),
                id_object = Convert.ToUInt32(r["id_object"]),
                id_signal = Convert.ToInt32(r["id_sig"]),
                id_msg = Convert.ToInt32(r["id_msg"]),
                num = r["num"].ToString(),
                name = r["name"].ToString(),
                message = r["message"].ToString(),
                alarm = Convert.ToInt32(r["alarm"]),
                play_alarm = Convert.ToInt32(r["play_alarm"]),
                rest_all = Convert.ToInt32(r["rest_all"]),
                pass = Convert.ToInt32(r["pass"]),
                date = r["date"].ToString(),
                status = Convert.ToInt32(r["status"]),
                zone = Convert.ToInt32(r["zone"]),
                region = r["region"].ToString(),
                receiver = r["receiver"].ToString(),
                is_cid = Convert.ToInt32(r["is_cid"]),
                is_sia = Convert.ToInt32(r["is_sia"]),
                sia1 = r["sia1"].ToString(),
                sia3 = r["sia3"].ToString(),
                is_al_info = Convert.ToInt32(r["is_al_info"]),
                is_rest_info = Convert.ToInt32(r["is_rest_info"]),
                info = r["info"].ToString(),
                is_schedule = Convert.ToInt32(r["is_schedule"]),
                schedule = r["schedule"].ToString(),
                play = Convert.ToInt32(r["play"]),
                is_react = Convert.ToInt32(r["is_react"]),
                is_active = Convert.ToInt32(r["is_active"]),
                is_service = Convert.ToInt32(r["is_service"]),
            }, "@lastId", lastId);
        }

        /// <summary>
        /// The objects whose message for one of the signals is in alarm (flag 1), newest first:
        /// object id, signal, alarm time, number, name and region.
        /// </summary>
        static List<T> GetStates<T>(int[] signals, Func<uint, uint, string, string, string, string, T> make)
        {
            // For signals {5, 6} this gives the names @s0 and @s1, the parameters { "@s0", 5,
            // "@s1", 6 } and the clause IN (@s0, @s1), so each value is bound instead of pasted
            // into the SQL.
            string[] names = signals.Select((s, i) => "@s" + i).ToArray();
            object[] parameters = signals.SelectMany((s, i) => new object[] { names[i], s }).ToArray();
            // The inner JOIN drops messages whose object no longer exists, and the LEFT JOIN keeps
            // objects with no region, which come back with an empty one. An empty signals array
            // leaves IN () with nothing inside, which MySQL rejects, so the call throws.
            return Query("SELECT o.id, m.id_sig, DATE_FORMAT(m.time_al, " + DateFormat + ") AS time_al, o.num, o.name, " +
                "IFNULL(r.name, '') AS region FROM messages m JOIN objects o ON o.id = m.id_obj " +
                "LEFT JOIN regions r ON r.id = o.id_region WHERE m.flag = 1 AND m.id_sig IN (" +
                string.Join(", ", names) + ") ORDER BY m.time_al DESC",
                r => make(Convert.ToUInt32(r["id"]), Convert.ToUInt32(r["id_sig"]), r["time_al"].ToString(), r["num"].ToString(), r["name"].ToString(), r["region"].ToString()),
                parameters);
        }

        public static List<GetObjectStateStruct> GetObjectsState(int[] signals)
        {
            // The caller's make chooses the struct; its six arguments arrive in the order id,
            // signal, time, number, name, region.
            return GetStates(signals, (id, sig, time, num, name, region) => new GetObjectStateStruct { id = id, id_signal = sig, time_al = time, num = num, name = name, region = region });
        }

        public static List<GetOpenedObjectsStruct> GetOpenedObjectsState(int[] signals)
        {
            // Same rows as GetObjectsState; the region is fetched but not kept.
            return GetStates(signals, (id, sig, time, num, name, region) => new GetOpenedObjectsStruct { id = id, id_signal = sig, time_al = time, num = num, name = name });
        }

        /// <summary>The cameras that watch the object's zones.</summary>
        public static List<GetVideoData> GetVideoObject(uint idObj)
        {
            // No order is set; an object with no cameras gives an empty list.
            return Query("SELECT id_camera, id_obj, zone FROM objects_video WHERE id_obj = @id",
                r => new GetVideoData { id = Convert.ToUInt32(r["id_camera"]), id_obj = Convert.ToUInt32(r["id_obj"]), zone = Convert.ToInt32(r["zone"]) },
                "@id", idObj);
        }

        public static GetCamerasStruct GetCameraByID(uint id)
        {
            // When no camera has the id, FirstOrDefault returns the default struct: id 0, enabled
            // 0, and null name and url.
            return Query("SELECT id, name, url, enabled FROM cameras WHERE id = @id",
                r => new GetCamerasStruct { id = Convert.ToUInt32(r["id"]), name = r["name"].ToString(), url = r["url"].ToString(), enabled = Convert.ToInt32(r["enabled"]) },
                "@id", id).FirstOrDefault();
        }
    }
}
