/*
 * Shows and saves an operator's note on one alarm. The constructor copies the alarm's id, time,
 * object number, name and message from the button it was opened from. Load derives the monthly
 * archive table name and a compact timestamp from that time, then calls CheckNotes. CheckNotes
 * reads the notes table through GetNotes, reads the alarm's prot flag from the archive, and fills
 * the fields from a matching note. Closing writes the note back as an UPDATE or an INSERT and can
 * mark the alarm as finished in the archive, with every query on conn wrapped in OpenConnection
 * and CloseConnection.
 */
using MySql.Data.MySqlClient;
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace Monitor.Forms
{
    /// <summary>
    /// One row of the notes table; a column that is NULL leaves its property at the default, 0 for
    /// numbers and null for strings.
    /// </summary>
    public struct GetNotesStruct
    {
        public uint id { get; set; }
        /// <summary>
        /// Holds the archive alarm id the note belongs to; CheckNotes compares it with
        /// currentAlarmID.
        /// </summary>
        public ulong note_id { get; set; }
        public int id_msg { get; set; }
        public string msg_time { get; set; }
        public string response { get; set; }
        public string user { get; set; }
        public string type { get; set; }
        public string note { get; set; }
        public string patrol { get; set; }

        /// <summary>
        /// Object number, compared with obj_num when a note is matched to the alarm.
        /// </summary>
        public string num { get; set; }
    }

    public partial class FormReactions : Form
    {
        // Общие для классов связанных с БД
        private MonitoMainForm frmMain;
        public string connString;
        private MySqlConnection conn;
        /// <summary>
        /// Filled by CheckNotes from GetNotes; it holds every row of notes, not only those for this
        /// alarm.
        /// </summary>
        private List<GetNotesStruct> note = new List<GetNotesStruct>();

        private string current_user = "none";
        private string _date = string.Empty;

        private ulong currentAlarmID;
        /// <summary>
        /// Stays 0 until CheckNotes finds a matching note; btnClose_Click uses it to choose UPDATE
        /// over INSERT.
        /// </summary>
        private ulong noteID;

        /// <summary>
        /// The alarm's id_msg from the archive row, written into a new note by the INSERT.
        /// </summary>
        private long id_msg_note;
        private string obj_num = string.Empty;
        private string obj_name;
        private string obj_mess;
        /// <summary>
        /// The alarm time as a 14-digit yyyyMMddHHmmss number, set on Load and written unquoted
        /// into the INSERT as the response value.
        /// </summary>
        private string date;
        private ulong id;
        private string a_table = string.Empty;



        /// <summary>
        /// Only copies values here; the database work waits for Load, because the connection and
        /// archive table are set up there.
        /// </summary>
        public FormReactions(MonitoMainForm frm, FormControls.ButtonPanel b)
        {
            InitializeComponent();

            frmMain = frm;

            currentAlarmID = b.Value.id;
            _date = b.Value.date;
            obj_num = b.Value.num;
            obj_name = b.Value.name;
            obj_mess = b.Value.message;

            SetLabelUser(current_user);
        }

        private void FormReactions_Load(object sender, EventArgs e)
        {
            labelUser.Text = current_user;

            connString = DatabaseHelper.GetConnString();
            conn = new MySqlConnection(connString);

            // Throws FormatException if the alarm time is not in exactly this pattern, and Load
            // has no catch around it.
            DateTime _dt = DateTime.ParseExact(_date, "dd.MM.yyyy HH:mm:ss", CultureInfo.InvariantCulture);
            // The archive table is picked from the alarm time's year and month in yyyyMM form.
            a_table = String.Format("archiv_{0:yyyyMM}", _dt);
            this.Text = obj_num + " - " + obj_name + " - " + obj_mess;
            date = _dt.ToString("yyyyMMddHHmmss");

            // Runs last, since it needs conn, a_table and currentAlarmID to be set.
            CheckNotes();
        }

        /// <summary>
        /// The label shows the main form's current_user; the argument is not read.
        /// </summary>
        private void SetLabelUser(string user)
        {
            current_user = frmMain.current_user;
            
            labelUser.Text = current_user;
        }

        public void CheckNotes()
        {
            int prot = 0;

            // GetNotes closes the connection before it returns, so the connection is closed again
            // when it is reopened below.
            note = GetNotes();

            try
            {
                /* Запрос из архива тревог выданного события - prot */
                if (OpenConnection())
                {
                    // Reads the archive row for this alarm; if no row matches, prot stays 0 and
                    // id_msg_note keeps its old value.
                    MySqlCommand cmd = new MySqlCommand(String.Format("SELECT id, id_msg, prot " +
                    "FROM {0} WHERE id = {1}", a_table, currentAlarmID), conn);

                    MySqlDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        
						if (!reader.IsDBNull(reader.GetOrdinal("id")))
						{
							id = reader.GetUInt64(reader.GetOrdinal("id"));
						}
						if (!reader.IsDBNull(reader.GetOrdinal("id_msg")))
						{
							id_msg_note = reader.GetInt32(reader.GetOrdinal("id_msg"));
						}
						if (!reader.IsDBNull(reader.GetOrdinal("prot")))
						{
							prot = reader.GetInt32(reader.GetOrdinal("prot"));
						}

					}

					reader.Close();
					reader.Dispose();
					cmd.Dispose();

					CloseConnection();
				}

				
				// A note is shown only when the alarm is not yet marked finished (prot 0) and both
				// the object number and alarm id match; if several notes match, the last one read
				// wins. When prot is nonzero no note is loaded, noteID stays 0 and a save inserts
				// a new row.
				foreach (GetNotesStruct it in note)
				{
					
                    if (prot == 0 && it.num == obj_num && it.note_id == currentAlarmID)
                    {
                        textReason.Text = it.type;
                        textNote.Text = it.note;
                        textPatrol.Text = it.patrol;
                        labelUser.Text = it.user;
                        noteID = it.note_id;
                    }
				}
			}
            catch (Exception exc)
            {
                // Closing the connection also closes a reader left open, so the save can open it.
                CloseConnection();
                frmMain.to_log("Reactions: " + exc.Message);
            }
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            string sql = string.Empty;
            
            try
            {
                // Without both a reason and a note nothing is written and the checkbox is ignored,
                // but the form still closes below.
                if (textReason.Text != string.Empty && textNote.Text != string.Empty)
                {
                    if (OpenConnection())
                    {
                        if (noteID > 0)
                        {
                            // noteID can only be nonzero when a note with note_id equal to
                            // currentAlarmID was found, so keying the UPDATE on currentAlarmID
                            // targets that note.
                            sql = String.Format("UPDATE notes SET user = @user, type = @type, " +
                            "note = @note, patrol = @patrol WHERE note_id = {0}",
                            currentAlarmID);
                        }
                        else
                        {
                            sql = String.Format("INSERT INTO notes(msg_time, note_id, id_msg, response, num, user, type, note, patrol)\r\n                                VALUES (NOW(), {0}, {1}, {2}, @num, @user, @type, @note, @patrol)",
                            currentAlarmID, id_msg_note, date);
                        }

                        MySqlCommand command = new MySqlCommand(sql, conn);
                        command.Parameters.AddWithValue("@num", obj_num);
                        // The user saved is the label's text, which CheckNotes may have replaced
                        // with the user of the loaded note.
                        command.Parameters.AddWithValue("@user", labelUser.Text);
                        command.Parameters.AddWithValue("@type", textReason.Text);
                        command.Parameters.AddWithValue("@note", textNote.Text);
                        command.Parameters.AddWithValue("@patrol", textPatrol.Text);

                        command.ExecuteNonQuery();
                        command.Dispose();

                        CloseConnection();
                    }

                    // This runs even when the connection could not be opened above, so the alarm
                    // can be marked finished without its note saved.
                    if (cbNoteFinished.Checked)
                    {
                        // Удаление источника события в журнале событий и добавление отметки ответ оператора и прочие сведения
                        string sQuery = string.Format("UPDATE {0} SET response = NOW(), prot = 1 WHERE id = {1}",
                            a_table, currentAlarmID);

                        // The update runs on a background task that is not awaited, so the form
                        // closes at once and a failure there is not caught here.
                        Task.Factory.StartNew(() => DatabaseHelper.GetUpdate(sQuery));
                    }
                }
            }
            catch (Exception exc)
            {
                frmMain.to_log("Reaction: Insert/Update operation: " + exc.Message);
            }

            // Closes in every case, including after a logged exception.
            this.Close();
        }

        // Получение тревог
        public List<GetNotesStruct> GetNotes()
        {
            // Returns an empty list when the connection does not open or the query fails; the
            // error is logged in that case.
            List<GetNotesStruct> list = new List<GetNotesStruct>();

            try
            {
                if (OpenConnection())
                {
                    MySqlCommand cmd = new MySqlCommand("SELECT id, note_id, id_msg, msg_time, response, num, user, type, note, patrol " +
                    "FROM notes", conn);

                    MySqlDataReader reader = cmd.ExecuteReader();

                    while (reader.Read())
                    {
                        var item = new GetNotesStruct();

						if (!reader.IsDBNull(reader.GetOrdinal("id")))
						{
							item.id = reader.GetUInt32(reader.GetOrdinal("id"));
						}
						if (!reader.IsDBNull(reader.GetOrdinal("note_id")))
						{
							item.note_id = reader.GetUInt64(reader.GetOrdinal("note_id"));
						}
						if (!reader.IsDBNull(reader.GetOrdinal("id_msg")))
						{
							item.id_msg = reader.GetInt32(reader.GetOrdinal("id_msg"));
						}
						if (!reader.IsDBNull(reader.GetOrdinal("msg_time")))
						{
							item.msg_time = reader.GetString(reader.GetOrdinal("msg_time"));
						}
						if (!reader.IsDBNull(reader.GetOrdinal("response")))
						{
							item.response = reader.GetString(reader.GetOrdinal("response"));
						}
						if (!reader.IsDBNull(reader.GetOrdinal("num")))
						{
							item.num = reader.GetString(reader.GetOrdinal("num"));
						}
						if (!reader.IsDBNull(reader.GetOrdinal("user")))
						{
							item.user = reader.GetString(reader.GetOrdinal("user"));
						}
						if (!reader.IsDBNull(reader.GetOrdinal("type")))
						{
							item.type = reader.GetString(reader.GetOrdinal("type"));
						}
						if (!reader.IsDBNull(reader.GetOrdinal("note")))
						{
							item.note = reader.GetString(reader.GetOrdinal("note"));
						}
						if (!reader.IsDBNull(reader.GetOrdinal("patrol")))
						{
							item.patrol = reader.GetString(reader.GetOrdinal("patrol"));
						}

						list.Add(item);
                    }

                    reader.Close();
                    cmd.Dispose();
                    reader.Dispose();
                }
                CloseConnection();
            }
            catch (Exception exc)
            {
                CloseConnection();
                frmMain.to_log("List/Get Nots: " + exc.Message);
            }
			return list;
        }

        /// <summary>
        /// Runs one statement and returns LastInsertedId, which stays 0 if the connection did not
        /// open or the statement threw.
        /// </summary>
        public long ExecuteQuery(string qry)
        {
            long last_id = 0;
            try
            {
                if (OpenConnection())
                {                    
                    var cmd = new MySqlCommand(qry, conn);
                    cmd.ExecuteNonQuery();

                    last_id = cmd.LastInsertedId;

                    cmd.Dispose();
                }
                CloseConnection();
            }
            catch(Exception exp)
            {
                frmMain.to_log("Reactions, MySQL qry: " + exp.Message);

                return last_id;
            }
            return last_id;
        }
        /// <summary>
        /// Logs and returns false on a MySqlException, so callers skip their query instead of
        /// failing.
        /// </summary>
        private bool OpenConnection()
        {
            try
            {
                conn.Open();
                return true;
            }
            catch (MySqlException exc)
            {
                frmMain.to_log("Reactions, MySQL, open connection: " + exc.Message);

                return false;
            }
        }
        /// <summary>
        /// Closes only an open connection, so calling it twice or after a failed open is harmless.
        /// </summary>
        private bool CloseConnection()
        {
            try
            {
                if (conn.State == ConnectionState.Open)
                {
                    conn.Close();
                }
                return true;
            }
            catch (MySqlException exc)
            {
                frmMain.to_log("Reactions, MySQL, close connection: " + exc.Message);
                
                return false;
            }
        }
        /// <summary>
        /// Puts a backslash before each CR, LF, NUL, 0x1A, backslash, single quote or double quote;
        /// $0 is the whole match, so O'Neil becomes O\'Neil. A null input returns null.
        /// </summary>
        private string MysqlEscape(string str)
        {
            if (str == null)
            {
                return null;
            }
            return Regex.Replace(str, @"[\r\n\x00\x1a\\'""]", @"\$0");
        }

    }
}
