/*
 * Lists regions and receivers in two read-only grids and opens FormRegions to add or edit a row.
 * On load both grids are filled from the database. Each add or edit hands FormRegions this form,
 * an id (0 for a new row) and the kind of row. Through that reference the public query, lookup and
 * refresh methods stay reachable.
 */
using System;
using System.Linq;
using System.Windows.Forms;

namespace Monitor.Forms
{
    /// <summary>
    /// Settings of the station: the lists of regions and of receivers, each edited through
    /// FormRegions.
    /// </summary>
    public partial class FormObjectSettings : Form
    {
        /// <summary>
        /// Main window; in this class it is used only for its to_log when a statement throws.
        /// </summary>
        private MonitoMainForm frmMain;

        public FormObjectSettings(MonitoMainForm frm)
        {
            InitializeComponent();
            frmMain = frm;
        }

        private void FormObjectSettings_Load(object sender, EventArgs e)
        {
            GetRegions();
            GetReceivers();
        }

        /// <summary>Returns the id the statement generated, or 0 when it failed.</summary>
        public long ExecuteQuery(string qry)
        {
            // Callers never see an exception: the message goes to the main window's log and the
            // result becomes 0.
            try
            {
                return DatabaseHelper.GetUpdate(qry);
            }
            catch (Exception exp)
            {
                frmMain.to_log("Settings, MySQL qry: " + exp.Message);
                return 0;
            }
        }

        /// <summary>active shows the to_arc column as the dialog does: 1 when to_arc is 0.</summary>
        public void GetRegions()
        {
            // Assigning a fresh table replaces the grid's rows, so calling this again after a
            // change refreshes the list, sorted by name.
            gridRegions.DataSource = DatabaseHelper.GetTable("SELECT id, name, IF(to_arc = 0, 1, 0) AS active FROM regions ORDER BY name");
        }

        public void GetReceivers()
        {
            gridReceivers.DataSource = DatabaseHelper.GetTable("SELECT id, name, IF(to_arc = 0, 1, 0) AS active FROM receivers ORDER BY name");
        }

        /// <summary>A region or receiver; active holds its to_arc column, so 0 means active.</summary>
        private static GetRegionsStruct GetByID(string table, uint id)
        {
            // The table name is joined into the text while the id travels as the @id parameter;
            // FirstOrDefault yields the type's default when no row matches.
            return DatabaseHelper.Query("SELECT id, name, to_arc FROM " + table + " WHERE id = @id",
                r => new GetRegionsStruct { id = Convert.ToInt32(r["id"]), name = r["name"].ToString(), active = Convert.ToInt32(r["to_arc"]) },
                "@id", id).FirstOrDefault();
        }

        public GetRegionsStruct GetRegionByID(uint id)
        {
            return GetByID("regions", id);
        }

        public GetRegionsStruct GetReceiverByID(uint id)
        {
            return GetByID("receivers", id);
        }

        private static uint SelectedID(DataGridView grid)
        {
            // With no current row the id is 0, which the Edit handlers read as nothing selected;
            // both SELECTs supply the "id" column this reads.
            return grid.CurrentRow == null ? 0 : Convert.ToUInt32(grid.CurrentRow.Cells["id"].Value);
        }

        private void btnRegionAdd_Click(object sender, EventArgs e)
        {
            // Id 0 opens the dialog for a new region; ShowDialog blocks until the dialog closes.
            new FormRegions(this, 0, "region").ShowDialog(this);
        }

        private void btnRegionEdit_Click(object sender, EventArgs e)
        {
            // CellDoubleClick on the grid is wired to this handler too, so a double click edits
            // the row; with no row it does nothing.
            if (SelectedID(gridRegions) > 0) new FormRegions(this, SelectedID(gridRegions), "region").ShowDialog(this);
        }

        private void btnReceiverAdd_Click(object sender, EventArgs e)
        {
            new FormRegions(this, 0, "receiver").ShowDialog(this);
        }

        private void btnReceiverEdit_Click(object sender, EventArgs e)
        {
            if (SelectedID(gridReceivers) > 0) new FormRegions(this, SelectedID(gridReceivers), "receiver").ShowDialog(this);
        }
    }
}
