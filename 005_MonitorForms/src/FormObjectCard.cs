/*
 * Shows one guarded object and lets the user add and edit its zones, equipment and messages. The
 * load handler fills the two labels and then the three grids. Each grid comes from a query
 * filtered by id_object and is replaced whole when its Get method runs again. The Add and Edit
 * buttons, and a double-click on a row, open modal dialogs that get this form and the object id,
 * with 0 as the record id for a new record. The public lookups and ExecuteQuery read single
 * records and catalogues and run writes with logging.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;

namespace Monitor.Forms
{
    /// <summary>
    /// One zone row as GetZoneByID reads it.
    /// </summary>
    public struct GetZonesStruct
    {
        public uint id { get; set; }
        public string place { get; set; }
        public int zone { get; set; }
    }

    /// <summary>
    /// One equipment line of an object. active holds the to_arc column, so 0 means active; own
    /// holds is_own.
    /// </summary>
    public struct GetObjectTechStruct
    {
        public uint id { get; set; }
        public int id_tech { get; set; }
        public int count { get; set; }
        public int active { get; set; }
        public int own { get; set; }
    }

    /// <summary>
    /// A row of messages as GetMessageByID reads it; GetSignals reuses it for signal templates and
    /// leaves the fields it does not read at their defaults.
    /// </summary>
    public struct GetMessagesStruct
    {
        public int id { get; set; }
        public int id_sig { get; set; }
        public int is_cid { get; set; }
        public int is_sia { get; set; }
        public int code_al { get; set; }
        public string msg_al { get; set; }
        public int code_rest { get; set; }
        public string msg_rest { get; set; }
        public int flag { get; set; }
        public int test_flag { get; set; }
        public string test { get; set; }
        public int is_al_info { get; set; }
        public int is_rest_info { get; set; }
    }

    /// <summary>
    /// The card of a guarded object: its details and the lists of its zones, equipment and
    /// messages, each edited through its dialog.
    /// </summary>
    public partial class FormObjectCard : Form
    {
        /// <summary>
        /// Used here only for to_log when a write fails.
        /// </summary>
        private MonitoMainForm frmMain;
        private uint id_object;

        public FormObjectCard(MonitoMainForm frm, uint id)
        {
            InitializeComponent();
            frmMain = frm;
            id_object = id;
        }

        private void FormObjectCard_Load(object sender, EventArgs e)
        {
            // Each row is a string array in the column order num, name, address, phone, place,
            // info. No matching row leaves the labels and caption as the designer set them. The
            // details show address, phone and place on the first line and info on the second.
            foreach (string[] o in DatabaseHelper.Query("SELECT num, name, address, phone, place, info FROM objects WHERE id = @id",
                r => Enumerable.Range(0, 6).Select(i => r[i].ToString()).ToArray(), "@id", id_object))
            {
                labelObject.Text = o[0] + " - " + o[1];
                labelDetails.Text = string.Format("{0}, {1}, {2}\r\n{3}", o[2], o[3], o[4], o[5]);
                Text = labelObject.Text;
            }
            // Each reload sets the grid's DataSource to a new table, so calling it again later
            // shows the current rows.
            GetZones();
            GetTech();
            GetMessages();
        }

        /// <summary>
        /// Returns the id the statement generated; a failure is logged and thrown on to the dialog
        /// that saves.
        /// </summary>
        public long ExecuteQuery(string qry)
        {
            try
            {
                return DatabaseHelper.GetUpdate(qry);
            }
            catch (Exception exp)
            {
                frmMain.to_log("Object card, MySQL qry: " + exp.Message);
                // throw; rethrows the same exception with its stack after it has been logged
                // through the main form.
                throw;
            }
        }

        public void GetZones()
        {
            gridZones.DataSource = DatabaseHelper.GetTable("SELECT id, zone, place FROM zones WHERE id_obj = @id ORDER BY zone", "@id", id_object);
        }

        public void GetTech()
        {
            // The grid shows active as the inverse of to_arc: a row with to_arc 0 shows 1 and any
            // other value shows 0, while GetTechByID returns to_arc itself. A line whose equipment
            // is missing from tech still appears, with no info.
            gridTech.DataSource = DatabaseHelper.GetTable("SELECT ot.id, t.info, ot.count, ot.is_own AS own, IF(ot.to_arc = 0, 1, 0) AS active " +
                "FROM objects_tech ot LEFT JOIN tech t ON t.id = ot.id_tech WHERE ot.id_object = @id ORDER BY ot.id", "@id", id_object);
        }

        public void GetMessages()
        {
            gridMessages.DataSource = DatabaseHelper.GetTable("SELECT id, id_sig, code_al, msg_al, code_rest, msg_rest " +
                "FROM messages WHERE id_obj = @id ORDER BY id", "@id", id_object);
        }

        public GetZonesStruct GetZoneByID(uint id)
        {
            // When no zone has the id, the default struct comes back with id 0 and a null place.
            return DatabaseHelper.Query("SELECT id, place, zone FROM zones WHERE id = @id",
                r => new GetZonesStruct { id = Convert.ToUInt32(r["id"]), place = r["place"].ToString(), zone = Convert.ToInt32(r["zone"]) },
                "@id", id).FirstOrDefault();
        }

        public GetObjectTechStruct GetTechByID(uint id)
        {
            return DatabaseHelper.Query("SELECT id, id_tech, count, to_arc, is_own FROM objects_tech WHERE id = @id",
                r => new GetObjectTechStruct
                {
                    id = Convert.ToUInt32(r["id"]),
                    id_tech = Convert.ToInt32(r["id_tech"]),
                    count = Convert.ToInt32(r["count"]),
                    active = Convert.ToInt32(r["to_arc"]),
                    own = Convert.ToInt32(r["is_own"])
                }, "@id", id).FirstOrDefault();
        }

        /// <summary>The equipment catalogue; onlyActive leaves out the items not marked active.</summary>
        public List<GetTechStruct> GetAllTech(bool onlyActive)
        {
            // @all is bound to !onlyActive. With onlyActive true it is false and only rows with
            // active = 1 pass; with onlyActive false every row passes.
            return DatabaseHelper.Query("SELECT id, id_master, info, active, price FROM tech WHERE @all OR active = 1 ORDER BY info",
                r => new GetTechStruct
                {
                    id = Convert.ToInt32(r["id"]),
                    id_master = Convert.ToInt32(r["id_master"]),
                    info = r["info"].ToString(),
                    active = Convert.ToInt32(r["active"]),
                    price = Convert.ToDouble(r["price"])
                }, "@all", !onlyActive);
        }

        public GetMessagesStruct GetMessageByID(uint id)
        {
            // SELECT * is read by column name, so the messages table must keep these names; no
            // match gives the default struct with id 0.
            return DatabaseHelper.Query("SELECT * FROM messages WHERE id = @id", r => new GetMessagesStruct
            {
                id = Convert.ToInt32(r["id"]),
                id_sig = Convert.ToInt32(r["id_sig"]),
                is_cid = Convert.ToInt32(r["is_cid"]),
                is_sia = Convert.ToInt32(r["is_sia"]),
                code_al = Convert.ToInt32(r["code_al"]),
                msg_al = r["msg_al"].ToString(),
                code_rest = Convert.ToInt32(r["code_rest"]),
                msg_rest = r["msg_rest"].ToString(),
                flag = Convert.ToInt32(r["flag"]),
                test_flag = Convert.ToInt32(r["test_flag"]),
                test = r["test"].ToString(),
                is_al_info = Convert.ToInt32(r["is_al_info"]),
                is_rest_info = Convert.ToInt32(r["is_rest_info"])
            }, "@id", id).FirstOrDefault();
        }

        /// <summary>The signal types as templates for a new message; flag is the type's rest_all.</summary>
        public List<GetMessagesStruct> GetSignals()
        {
            // Here id is the signal's id, while is_cid, is_sia and the two info flags stay 0 and
            // test stays null.
            return DatabaseHelper.Query("SELECT id, code_al, msg_al, code_rest, msg_rest, test_flag, rest_all FROM signals ORDER BY id",
                r => new GetMessagesStruct
                {
                    id = Convert.ToInt32(r["id"]),
                    code_al = Convert.ToInt32(r["code_al"]),
                    msg_al = r["msg_al"].ToString(),
                    code_rest = Convert.ToInt32(r["code_rest"]),
                    msg_rest = r["msg_rest"].ToString(),
                    test_flag = Convert.ToInt32(r["test_flag"]),
                    flag = Convert.ToInt32(r["rest_all"])
                });
        }

        /// <summary>The id of the selected row of a list, 0 when none is selected.</summary>
        private static uint SelectedID(DataGridView grid)
        {
            // Every grid query selects a column named id, which this lookup needs; an empty grid
            // has no current row and gives 0.
            return grid.CurrentRow == null ? 0 : Convert.ToUInt32(grid.CurrentRow.Cells["id"].Value);
        }

        private void btnZoneAdd_Click(object sender, EventArgs e)
        {
            // Add passes record id 0 where Edit passes the selected row's id.
            new FormZones(this, id_object, 0, false).ShowDialog(this);
        }

        private void btnZoneEdit_Click(object sender, EventArgs e)
        {
            // Also the grid's CellDoubleClick handler, whose DataGridViewCellEventArgs fits the
            // EventArgs parameter; with no selected row nothing opens.
            if (SelectedID(gridZones) > 0) new FormZones(this, id_object, SelectedID(gridZones), false).ShowDialog(this);
        }

        private void btnTechAdd_Click(object sender, EventArgs e)
        {
            new FormObjectTech(this, id_object, 0).ShowDialog(this);
        }

        private void btnTechEdit_Click(object sender, EventArgs e)
        {
            if (SelectedID(gridTech) > 0) new FormObjectTech(this, id_object, SelectedID(gridTech)).ShowDialog(this);
        }

        private void btnMessageAdd_Click(object sender, EventArgs e)
        {
            new FormObjectMessage(this, id_object, 0).ShowDialog(this);
        }

        private void btnMessageEdit_Click(object sender, EventArgs e)
        {
            if (SelectedID(gridMessages) > 0) new FormObjectMessage(this, id_object, SelectedID(gridMessages)).ShowDialog(this);
        }
    }
}
