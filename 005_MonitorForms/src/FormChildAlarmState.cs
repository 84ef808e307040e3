/*
 * Shows a grid of monitored objects with their signal image, time and "number - name", and keeps
 * the row count in the window title. Each button on the bar passes a fixed array of signal ids.
 * Grid_filter sends them to PopulateGrid, or to PopulateGrid_filter when the main form has a
 * region selection other than "All Regions"; btnOpenObject goes to OpenedObjects instead. Each
 * loader clears the grid, reads rows through DatabaseHelper, fetches each row's image blob and
 * appends the rows in result order. The main form can also push single rows in with AlarmStatus
 * and remove them by object id with RestoreStatus. WndProc, SetWindowLock and SetWindowUnlock
 * together decide whether the window can be moved or resized inside its parent.
 */
namespace Monitor.Forms
{
    using Microsoft.VisualBasic;
    using MySql.Data.MySqlClient;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Text.RegularExpressions;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    public class FormChildAlarmState : Form
    {
        /// <summary>
        /// Designer container holding imageAlarmsList and toolTip1; Dispose releases it.
        /// </summary>
        private IContainer components = null;
        /// <summary>
        /// Set in the Load handler from DatabaseHelper and used only to build conn.
        /// </summary>
        public string connString;
        /// <summary>
        /// Screen rectangle the cursor is held in while the caption is dragged; WndProc computes it
        /// on a caption press and applies it during the move.
        /// </summary>
        private Rectangle cursorClip = Rectangle.Empty;
        /// <summary>
        /// Starts true, so the window is locked from construction. While true, WndProc drops
        /// SC_MOVE requests; SetWindowLock and SetWindowUnlock switch it.
        /// </summary>
        private bool disableMove = true;
        private DataGridViewTextBoxColumn id;
        private ImageList imageAlarmsList;
        private DataGridViewImageColumn img;
        /// <summary>
        /// Supplies current_regions and to_log, and is handed to each FormObjectCard opened from
        /// this grid.
        /// </summary>
        private MonitoMainForm frmMain;
        /// <summary>
        /// The one object card opened from this window; a new one is created only when this is null
        /// or disposed.
        /// </summary>
        private FormObjectCard frmObject;
        /// <summary>
        /// Created in the Load handler; OpenConnection and CloseConnection open and close it.
        /// </summary>
        private MySqlConnection conn;
        /// <summary>
        /// Caption exactly as the designer set it, with its "%" placeholder still in place.
        /// </summary>
        private string programCaption;
        /// <summary>
        /// Size limits saved by the last lock and restored by SetWindowUnlock; locking pins both
        /// real limits to the current Size.
        /// </summary>
        private Size minSize;
        private Size maxSize;
        public int nSignalType;

        private Panel panel1;
        private Panel panelButtonBar;
        private Button btnFire;
        private Button btnACLoss;
        private Button btnAlarm;
        private Button btnBattery;
        private Button btnConnection;
        private Button btnSabotage;
        private Button btnSOS;
        private Button btnTest;
        private Panel panelGrid;
        private DataGridView objectsStates;
        private ToolTip toolTip1;
        private DataGridViewTextBoxColumn date;
        private DataGridViewTextBoxColumn num;
        private Button btnSchedule;
        private Button btnOpenObject;

        /// <summary>
        /// Replaces the caption placeholder with 0, so the title shows an empty count before any
        /// rows load.
        /// </summary>
        public FormChildAlarmState(MonitoMainForm mainForm)
        {
            this.InitializeComponent();
            this.frmMain = mainForm;
            this.programCaption = this.Text;
            this.Text = this.programCaption.Replace("%", "0");
        }

        /// <summary>
        /// Restores the saved bounds for this window, then locks its size at those bounds the same
        /// way SetWindowLock does. The limits are saved before they are overwritten, so
        /// SetWindowUnlock can bring back the designer values. disableMove is already true, so
        /// moving stays blocked as well.
        /// </summary>
        private void FormChildAlarmState_Load(object sender, EventArgs e)
        {
            this.Bounds = ChildWindowsHelper.AlarmStatesBounds;
            this.minSize = this.MinimumSize;
            this.maxSize = this.MaximumSize;
            this.MaximumSize = this.MinimumSize = this.Size;
            this.connString = DatabaseHelper.GetConnString();
            this.conn = new MySqlConnection(this.connString);
            // Each button gets its own ToolTip instance carrying its hint text.
            ToolTip tipAlarm = new ToolTip();
            tipAlarm.SetToolTip(this.btnAlarm, "No Alarm Restore message");
            ToolTip tipTest = new ToolTip();
            tipTest.SetToolTip(this.btnTest, "No TEST or Communication message");
            ToolTip tipSOS = new ToolTip();
            tipSOS.SetToolTip(this.btnSOS, "No Panic or Medical Restores message");
            ToolTip tipAC = new ToolTip();
            tipAC.SetToolTip(this.btnACLoss, "AC problem message");
            ToolTip tipBattery = new ToolTip();
            tipBattery.SetToolTip(this.btnBattery, "Battery problem message");
            ToolTip tipFire = new ToolTip();
            tipFire.SetToolTip(this.btnFire, "No Fire Restore message");
            ToolTip tipSabotage = new ToolTip();
            tipSabotage.SetToolTip(this.btnSabotage, "No Tamper Restore message");
            ToolTip tipConnection = new ToolTip();
            tipConnection.SetToolTip(this.btnConnection, "Technical problems message");
        }

        /// <summary>
        /// Blocks moves while locked and, when moving is allowed, keeps a caption drag inside the
        /// parent's client area by clipping the cursor.
        /// </summary>
        protected override void WndProc(ref Message message)
        {
            switch (message.Msg)
            {
                case FormChildArchive.WM_SYSCOMMAND:
                    {
                        // The low four bits of a WM_SYSCOMMAND wParam are reserved by Windows, so
                        // they are masked off before comparing with SC_MOVE. Returning before
                        // base.WndProc drops the request, so the window cannot be moved from the
                        // caption or the system menu.
                        if ((message.WParam.ToInt32() & 0xFFF0) == FormChildArchive.SC_MOVE && this.disableMove)
                        {
                            return;
                        }
                        break;
                    }

                case FormChildArchive.WM_NCLBUTTONDOWN:
                    {
                        // The clip is computed only when wParam is HTCAPTION. Other values keep the
                        // previous rectangle.
                        if (message.WParam.ToInt32() == FormChildArchive.HTCAPTION)
                        {
                            Point cursor = Cursor.Position;
                            Rectangle parent = this.Parent.ClientRectangle;
                            Rectangle self = this.Bounds;

                            // Each parent edge minus the matching window edge is how far the
                            // window may travel that way, and adding it to the cursor turns it
                            // into a cursor limit. Example: cursor at (300,200), parent client
                            // (0,0,800,600), window bounds (100,50,400,300) gives Left 200, Top
                            // 150, Right 700, Bottom 500. The cursor can then move 100 left, which
                            // puts the window's left edge at 0, or 400 right, which puts its right
                            // edge at 800.
                            this.cursorClip = Rectangle.FromLTRB(
                                cursor.X + parent.Left - self.Left,
                                cursor.Y + parent.Top - self.Top,
                                cursor.X + parent.Right - self.Right,
                                cursor.Y + parent.Bottom - self.Bottom
                            );
                        }
                        break;
                    }

                // WM_MOVING arrives repeatedly during a drag, so the clip is applied again on each
                // one. Before the first qualifying WM_NCLBUTTONDOWN, cursorClip is Empty, and setting
                // an empty Cursor.Clip leaves the cursor unclipped.
                case FormChildArchive.WM_MOVING:
                    {
                        Cursor.Clip = cursorClip;
                        break;
                    }

                // The drag is over, so the cursor is set free again.
                case FormChildArchive.WM_EXITSIZEMOVE:
                    {
                        Cursor.Clip = Rectangle.Empty;
                        break;
                    }
            }

            // Every message reaches default processing here, except an SC_MOVE blocked above.
            base.WndProc(ref message);
        }

        /// <summary>
        /// Saves the current limits, then pins both to the current size, so calls must alternate
        /// with SetWindowUnlock. A second lock in a row would save the pinned sizes, and the next
        /// unlock would restore those.
        /// </summary>
        public void SetWindowLock()
        {
            this.disableMove = true;
            this.minSize = this.MinimumSize;
            this.maxSize = this.MaximumSize;
            this.MaximumSize = this.MinimumSize = this.Size;
        }

        /// <summary>
        /// Restores the limits saved by the last lock and lets WndProc pass SC_MOVE through again.
        /// </summary>
        public void SetWindowUnlock()
        {
            this.disableMove = false;
            this.MaximumSize = this.maxSize;
            this.MinimumSize = this.minSize;
        }

        /// <summary>
        /// Column indexes 1 to 3 are img, date and num, in the order InitializeComponent adds them.
        /// A null NullValue makes rows without an image show a blank cell instead of the image
        /// column's default placeholder.
        /// </summary>
        private void SetupGrid()
        {
            this.objectsStates.AutoGenerateColumns = false;
            ((DataGridViewImageColumn)this.objectsStates.Columns["img"]).DefaultCellStyle.NullValue = null;
            this.objectsStates.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.objectsStates.Columns[1].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.objectsStates.Columns[1].CellTemplate.Style.Padding = new Padding(2, 0, 2, 0);
                this.objectsStates.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.objectsStates.Columns[2].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.objectsStates.Columns[2].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);
            this.objectsStates.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
            this.objectsStates.Columns[3].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
            this.objectsStates.Columns[3].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);
        }

        /// <summary>
        /// DataSource is cleared first because Rows.Clear throws while the grid is data-bound.
        /// </summary>
        private void ClearGrid()
        {
            this.objectsStates.DataSource = null;
            this.objectsStates.Rows.Clear();
        }

        /// <summary>
        /// Removes the first row whose id cell, compared as text, equals nObject, then updates the
        /// title count. No match makes First throw, and any null cell value also throws; the empty
        /// catch keeps foundIndex at -1, so nothing is removed.
        /// </summary>
        public void RestoreStatus(uint nObject)
        {
            int foundIndex = -1;
            try
            {
                foundIndex = this.objectsStates.Rows.Cast<DataGridViewRow>()
                    .Where(r => r.Cells["id"].Value.ToString().Equals(nObject.ToString()))
                    .First().Index;
            }
            catch { }

            if (foundIndex != -1)
            {
                this.objectsStates.Rows.RemoveAt(foundIndex);
                this.Text = LocaleStrings.frmChildClosedStates.Replace("%", this.objectsStates.Rows.Count.ToString());
            }
        }

        /// <summary>
        /// Adds one row for data at the top of the grid, so the newest entry is shown first. Its id
        /// cell holds data.id_object, which is the value RestoreStatus later compares against.
        /// </summary>
        public void AlarmStatus(DatabaseHelper.GetArchiveData data)
        {
            DataGridViewRow row;
            // A row to fill is cloned from an existing one. When the grid is empty, a blank row is
            // inserted only to be cloned and is then removed again.
            if (this.objectsStates.Rows.Count == 0)
            {
                this.objectsStates.Rows.Insert(0, 1);
                row = (DataGridViewRow)this.objectsStates.Rows[0].Clone();
                this.objectsStates.Rows.RemoveAt(0);
            }
            else
            {
                row = (DataGridViewRow)this.objectsStates.Rows[0].Clone();
            }
            if (data.id_signal > 0)
            {
                // The blob query runs on a task, but reading Result blocks until it finishes, so
                // the row is complete before it is inserted. A null stream leaves the image cell
                // as cloned.
                Task<Stream> t = Task.Factory.StartNew(() => DatabaseHelper.GetOneBlob(
                    "SELECT image FROM signals_parameters WHERE id_sig = " + data.id_signal.ToString()));
                if (t.Result != null)
                {
                    row.Cells[1].Value = Image.FromStream(t.Result);
                }
            }
            else
            {
                row.Cells[1].Value = null;
            }
            row.Cells[0].Value = data.id_object;
            row.Cells[2].Value = data.date;
            // Builds the description, e.g. num 12 and name "Shop" give "12 - Shop".
            row.Cells[3].Value = data.num + " - " + data.name;
            this.objectsStates.Rows.Insert(0, row);
            this.Text = LocaleStrings.frmChildClosedStates.Replace("%", this.objectsStates.Rows.Count.ToString());
        }

        /// <summary>
        /// Only the exact string "All Regions" selects the unfiltered load; any other value,
        /// including an empty one, goes through the region filter.
        /// </summary>
        private void Grid_filter(int[] nIDSignals)
        {
            if (this.frmMain.current_regions != "All Regions") this.PopulateGrid_filter(nIDSignals);
            else this.PopulateGrid(nIDSignals);
        }

        /// <summary>
        /// An empty id array returns before clearing, so the grid keeps its current rows.
        /// </summary>
        private void PopulateGrid_filter(int[] nIDSignals)
        {
            if (nIDSignals.Length == 0) return;
            this.ClearGrid();
            try
            {
                // The query runs on a task, but Result waits for the full result before the loop
                // starts.
                foreach (DatabaseHelper.GetObjectStateStruct rowData in Task.Factory.StartNew(
                                () => DatabaseHelper.GetObjectsState(nIDSignals)).Result)
                {
                    // A row is added once, when its object's region is one of the selected parts.
                    string[] regions = Regex.Split(this.frmMain.current_regions, @"\W+");
                    foreach (string sRegions in regions)
                    {
                        if (rowData.region != sRegions) continue;
                        DataGridViewRow row;
                        if (this.objectsStates.Rows.Count == 0)
                        {
                            this.objectsStates.Rows.Insert(0, 1);
                            row = (DataGridViewRow)this.objectsStates.Rows[0].Clone();
                            this.objectsStates.Rows.RemoveAt(0);
                        }
                        else
                        {
                            row = (DataGridViewRow)this.objectsStates.Rows[0].Clone();
                        }
                        if (rowData.id_signal > 0)
                        {
                            Task<Stream> t = Task.Factory.StartNew(() => DatabaseHelper.GetOneBlob(
                                "SELECT image FROM signals_parameters WHERE id_sig = " + rowData.id_signal.ToString()));
                            if (t.Result != null)
                            {
                                row.Cells[1].Value = Image.FromStream(t.Result);
                            }
                            else
                            {
                                row.Cells[1].Value = null;
                            }
                        }
                        else
                        {
                            row.Cells[1].Value = null;
                        }
                        row.Cells[0].Value = rowData.id;
                        row.Cells[2].Value = rowData.time_al;
                        row.Cells[3].Value = rowData.num.ToString() + " - " + rowData.name;
                        this.objectsStates.Rows.Add(row);
                        // Every 900 rows the title count is refreshed and DoEvents lets the window
                        // repaint during a long load; DoEvents also dispatches other queued input.
                        if (this.objectsStates.Rows.Count % 900 == 0)
                        {
                            this.Text = LocaleStrings.frmChildAlarmStates.Replace("%", this.objectsStates.Rows.Count.ToString());
                            Application.DoEvents();
                        }
                        break;
                    }
                }
            }
            catch (Exception exception)
            {
                this.frmMain.to_log("Alarm state, populate grid filter: " + exception.Message);
            }
            this.Text = LocaleStrings.frmChildAlarmStates.Replace("%", this.objectsStates.Rows.Count.ToString());
        }

        /// <summary>
        /// Same load as PopulateGrid_filter but without the region check; it is public so it can
        /// also be called from outside this form. Rows.Add appends, so the grid keeps database
        /// order, unlike AlarmStatus, which inserts at the top.
        /// </summary>
        public void PopulateGrid(int[] nIDSignals)
        {
            if (nIDSignals.Length == 0)
            {
                return;
            }
            this.ClearGrid();
            try
            {
                foreach (DatabaseHelper.GetObjectStateStruct rowData in Task.Factory.StartNew(
                                () => DatabaseHelper.GetObjectsState(nIDSignals)).Result)
                {
                    DataGridViewRow row;
                    if (this.objectsStates.Rows.Count == 0)
                    {
                        this.objectsStates.Rows.Insert(0, 1);
                        row = (DataGridViewRow)this.objectsStates.Rows[0].Clone();
                        this.objectsStates.Rows.RemoveAt(0);
                    }
                    else
                    {
                        row = (DataGridViewRow)this.objectsStates.Rows[0].Clone();
                    }
                    if (rowData.id_signal > 0)
                    {
                        Task<Stream> t = Task.Factory.StartNew(() => DatabaseHelper.GetOneBlob(
                                "SELECT image FROM signals_parameters WHERE id_sig = " + rowData.id_signal.ToString()));
                        if (t.Result != null)
                        {
                            row.Cells[1].Value = Image.FromStream(t.Result);
                        }
                        else
                        {
                            row.Cells[1].Value = null;
                        }
                    }
                    else
                    {
                        row.Cells[1].Value = null;
                    }
                    row.Cells[0].Value = rowData.id;
                    row.Cells[2].Value = rowData.time_al;
                    row.Cells[3].Value = rowData.num.ToString() + " - " + rowData.name;
                    this.objectsStates.Rows.Add(row);
                    if (this.objectsStates.Rows.Count % 900 == 0)
                    {
                        this.Text = LocaleStrings.frmChildAlarmStates.Replace("%", this.objectsStates.Rows.Count.ToString());
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception exception)
            {
                this.frmMain.to_log("Alarm state, populate grid: " + exception.Message);
            }
            this.Text = LocaleStrings.frmChildAlarmStates.Replace("%", this.objectsStates.Rows.Count.ToString());
        }

        /// <summary>
        /// Each bar button handler passes its own fixed list of signal ids; the list decides which
        /// rows the database returns.
        /// </summary>
        private void btnTest_Click(object sender, EventArgs e)
        {
            int[] signalIds = { 11, 14, 21, 16 };
            Grid_filter(signalIds);
        }

        private void btnBattery_Click(object sender, EventArgs e)
        {
            int[] signalIds = {8};
            Grid_filter(signalIds);
        }

        private void btnAlarm_Click(object sender, EventArgs e)
        {
            int[] signalIds = { 1, 24, 19, 12, 13 };
            Grid_filter(signalIds);
        }

        private void btnACLoss_Click(object sender, EventArgs e)
        {
            int[] signalIds = { 7 };
            Grid_filter(signalIds);
        }

        private void btnSOS_Click(object sender, EventArgs e)
        {
            int[] signalIds = { 3, 23 };
            Grid_filter(signalIds);
        }

        private void btnFire_Click(object sender, EventArgs e)
        {
            int[] signalIds = { 2 };
            Grid_filter(signalIds);
        }

        private void btnSabotage_Click(object sender, EventArgs e)
        {
            int[] signalIds = { 4, 20 };
            Grid_filter(signalIds);
        }

        private void btnConnection_Click(object sender, EventArgs e)
        {
            int[] signalIds = { 5, 6, 15 };
            Grid_filter(signalIds);
        }

        private void btnSchedule_Click(object sender, EventArgs e)
        {
            int[] signalIds = { 17 };
            Grid_filter(signalIds);
        }

        /// <summary>
        /// This button loads through OpenedObjects, which applies no region selection.
        /// </summary>
        private void btnOpenObject_Click(object sender, EventArgs e)
        {
            int[] signalIds = { 9 };
            this.OpenedObjects(signalIds);
        }

        
        /// <summary>
        /// Loads rows from GetOpenedObjectsState with the same row building, progress updates and
        /// error logging as PopulateGrid.
        /// </summary>
        private void OpenedObjects(int[] nIDSignals)
        {
            if (nIDSignals.Length == 0)
            {
                return;
            }
            this.ClearGrid();
            try
            {
                foreach (DatabaseHelper.GetOpenedObjectsStruct rowData in Task.Factory.StartNew(
                                () => DatabaseHelper.GetOpenedObjectsState(nIDSignals)).Result)
                {
                    DataGridViewRow row;
                    if (this.objectsStates.Rows.Count == 0)
                    {
                        this.objectsStates.Rows.Insert(0, 1);
                        row = (DataGridViewRow)this.objectsStates.Rows[0].Clone();
                        this.objectsStates.Rows.RemoveAt(0);
                    }
                    else
                    {
                        row = (DataGridViewRow)this.objectsStates.Rows[0].Clone();
                    }
                    if (rowData.id_signal > 0)
                    {
                        Task<Stream> t = Task.Factory.StartNew(() => DatabaseHelper.GetOneBlob(
                                "SELECT image FROM signals_parameters WHERE id_sig = " + rowData.id_signal.ToString()));
                        if (t.Result != null)
                        {
                            row.Cells[1].Value = Image.FromStream(t.Result);
                        }
                        else
                        {
                            row.Cells[1].Value = null;
                        }
                    }
                    else
                    {
                        row.Cells[1].Value = null;
                    }
                    row.Cells[0].Value = rowData.id;
                    row.Cells[2].Value = rowData.time_al;
                    row.Cells[3].Value = rowData.num.ToString() + " - " + rowData.name;
                    this.objectsStates.Rows.Add(row);
                    if (this.objectsStates.Rows.Count % 900 == 0)
                    {
                        this.Text = LocaleStrings.frmChildAlarmStates.Replace("%", this.objectsStates.Rows.Count.ToString());
                        Application.DoEvents();
                    }
                }
            }
            catch (Exception exception)
            {
                this.frmMain.to_log("Alarm state, populate grid filter: " + exception.Message);
            }
            this.Text = LocaleStrings.frmChildAlarmStates.Replace("%", this.objectsStates.Rows.Count.ToString());
        }


        /// <summary>
        /// Selects the row on any cell click; header clicks have RowIndex -1 and are ignored.
        /// </summary>
        private void objectsStates_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex > -1)
            {
                this.objectsStates.Rows[e.RowIndex].Selected = true;
            }
        }

        /// <summary>
        /// Opens an object card for the double-clicked row's id. If the id text does not parse,
        /// TryParse leaves objectNum at 0. When a card is already open and not disposed, nothing
        /// new opens.
        /// </summary>
        private void objectsStates_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            uint objectNum = 0;
            try
            {
                // A header double-click gives index -1, so this lookup throws before the check
                // below. That exception, like one from a null id cell, is swallowed and nothing
                // opens.
                DataGridViewRow selectedRow = this.objectsStates.Rows[e.RowIndex];
                if (e.RowIndex > -1)
                {
                    uint.TryParse(selectedRow.Cells[0].Value.ToString(), out objectNum);
                    if ((this.frmObject == null) || this.frmObject.IsDisposed)
                    {
                        this.frmObject = new FormObjectCard(this.frmMain, objectNum);
                        this.frmObject.Show();
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Rebuilds the title from frmChildAlarmStates with the current row count. The text
        /// searched for here is " % " with its surrounding spaces, not the bare "%" used elsewhere.
        /// </summary>
        private void FormChildAlarmState_TextChanged(object sender, EventArgs e)
        {
            this.Text = LocaleStrings.frmChildAlarmStates.Replace(" % ", this.objectsStates.Rows.Count.ToString());
        }

        /// <summary>
        /// Only a MySqlException is caught and shown in a message box, giving false; other
        /// exception types reach the caller.
        /// </summary>
        private bool OpenConnection()
        {
            try
            {
                this.conn.Open();
                return true;
            }
            catch (MySqlException exception)
            {
                MessageBox.Show(exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Closes conn only when it is open, and returns true when it was already closed.
        /// </summary>
        private bool CloseConnection()
        {
            try
            {
                if (this.conn.State == ConnectionState.Open)
                {
                    this.conn.Close();
                }
                return true;
            }
            catch (MySqlException exception)
            {
                MessageBox.Show(exception.Message);
                return false;
            }
        }

        /// <summary>
        /// Disposing components also disposes imageAlarmsList and toolTip1, which were created with
        /// that container.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout from the form's resources and wires every event handler. The column
        /// order id, img, date, num fixes the cell indexes 0 to 3 that the row-building code writes
        /// to.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormChildAlarmState));
            DataGridViewCellStyle dataGridViewCellStyle3 = new DataGridViewCellStyle();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panelGrid = new System.Windows.Forms.Panel();
            this.objectsStates = new System.Windows.Forms.DataGridView();
            this.id = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.img = new System.Windows.Forms.DataGridViewImageColumn();
            this.date = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.num = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.panelButtonBar = new System.Windows.Forms.Panel();
            this.btnSchedule = new System.Windows.Forms.Button();
            this.imageAlarmsList = new System.Windows.Forms.ImageList(this.components);
            this.btnACLoss = new System.Windows.Forms.Button();
            this.btnAlarm = new System.Windows.Forms.Button();
            this.btnBattery = new System.Windows.Forms.Button();
            this.btnConnection = new System.Windows.Forms.Button();
            this.btnSabotage = new System.Windows.Forms.Button();
            this.btnSOS = new System.Windows.Forms.Button();
            this.btnTest = new System.Windows.Forms.Button();
            this.btnFire = new System.Windows.Forms.Button();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.btnOpenObject = new System.Windows.Forms.Button();
            this.panel1.SuspendLayout();
            this.panelGrid.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.objectsStates)).BeginInit();
            this.panelButtonBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.panelGrid);
            this.panel1.Controls.Add(this.panelButtonBar);
            resources.ApplyResources(this.panel1, "panel1");
            this.panel1.Name = "panel1";
            // 
            // panelGrid
            // 
            this.panelGrid.Controls.Add(this.objectsStates);
            resources.ApplyResources(this.panelGrid, "panelGrid");
            this.panelGrid.Name = "panelGrid";
            // 
            // objectsStates
            // 
            this.objectsStates.AllowUserToAddRows = false;
            this.objectsStates.AllowUserToDeleteRows = false;
            this.objectsStates.AllowUserToResizeRows = false;
            this.objectsStates.BackgroundColor = System.Drawing.SystemColors.Control;
            this.objectsStates.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.objectsStates.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.id,
            this.img,
            this.date,
            this.num});
            resources.ApplyResources(this.objectsStates, "objectsStates");
            this.objectsStates.GridColor = System.Drawing.SystemColors.ControlLight;
            this.objectsStates.Name = "objectsStates";
            this.objectsStates.ReadOnly = true;
            this.objectsStates.RowHeadersVisible = false;
            this.objectsStates.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.objectsStates_CellDoubleClick);
            this.objectsStates.CellMouseClick += new System.Windows.Forms.DataGridViewCellMouseEventHandler(this.objectsStates_CellMouseClick);
            // 
            // id
            // 
            this.id.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.id.DataPropertyName = "id";
            resources.ApplyResources(this.id, "id");
            this.id.Name = "id";
            this.id.ReadOnly = true;
            this.id.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Programmatic;
            // 
            // img
            // 
            this.img.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.img, "img");
            this.img.Name = "img";
            this.img.ReadOnly = true;
            this.img.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // date
            // 
            this.date.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.date, "date");
            this.date.Name = "date";
            this.date.ReadOnly = true;
            this.date.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.date.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // num
            // 
            this.num.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.num.DataPropertyName = "num";
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            this.num.DefaultCellStyle = dataGridViewCellStyle3;
            resources.ApplyResources(this.num, "num");
            this.num.Name = "num";
            this.num.ReadOnly = true;
            this.num.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            // 
            // panelButtonBar
            // 
            this.panelButtonBar.Controls.Add(this.btnOpenObject);
            this.panelButtonBar.Controls.Add(this.btnSchedule);
            this.panelButtonBar.Controls.Add(this.btnACLoss);
            this.panelButtonBar.Controls.Add(this.btnAlarm);
            this.panelButtonBar.Controls.Add(this.btnBattery);
            this.panelButtonBar.Controls.Add(this.btnConnection);
            this.panelButtonBar.Controls.Add(this.btnSabotage);
            this.panelButtonBar.Controls.Add(this.btnSOS);
            this.panelButtonBar.Controls.Add(this.btnTest);
            this.panelButtonBar.Controls.Add(this.btnFire);
            resources.ApplyResources(this.panelButtonBar, "panelButtonBar");
            this.panelButtonBar.Name = "panelButtonBar";
            // 
            // btnSchedule
            // 
            resources.ApplyResources(this.btnSchedule, "btnSchedule");
            this.btnSchedule.FlatAppearance.BorderSize = 0;
            this.btnSchedule.ImageList = this.imageAlarmsList;
            this.btnSchedule.Name = "btnSchedule";
            this.btnSchedule.UseVisualStyleBackColor = true;
            this.btnSchedule.Click += new System.EventHandler(this.btnSchedule_Click);
            // 
            // imageAlarmsList
            // 
            this.imageAlarmsList.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageAlarmsList.ImageStream")));
            this.imageAlarmsList.TransparentColor = System.Drawing.Color.Transparent;
            this.imageAlarmsList.Images.SetKeyName(0, "1");
            this.imageAlarmsList.Images.SetKeyName(1, "2");
            this.imageAlarmsList.Images.SetKeyName(2, "3");
            this.imageAlarmsList.Images.SetKeyName(3, "4");
            this.imageAlarmsList.Images.SetKeyName(4, "5");
            this.imageAlarmsList.Images.SetKeyName(5, "6");
            this.imageAlarmsList.Images.SetKeyName(6, "7");
            this.imageAlarmsList.Images.SetKeyName(7, "8");
            this.imageAlarmsList.Images.SetKeyName(8, "9");
            this.imageAlarmsList.Images.SetKeyName(9, "10");
            this.imageAlarmsList.Images.SetKeyName(10, "11");
            this.imageAlarmsList.Images.SetKeyName(11, "12");
            this.imageAlarmsList.Images.SetKeyName(12, "13");
            this.imageAlarmsList.Images.SetKeyName(13, "14");
            this.imageAlarmsList.Images.SetKeyName(14, "15");
            this.imageAlarmsList.Images.SetKeyName(15, "16");
            this.imageAlarmsList.Images.SetKeyName(16, "18");
            this.imageAlarmsList.Images.SetKeyName(17, "19");
            this.imageAlarmsList.Images.SetKeyName(18, "20");
            this.imageAlarmsList.Images.SetKeyName(19, "21");
            this.imageAlarmsList.Images.SetKeyName(20, "22");
            this.imageAlarmsList.Images.SetKeyName(21, "23");
            this.imageAlarmsList.Images.SetKeyName(22, "24");
            // 
            // btnACLoss
            // 
            resources.ApplyResources(this.btnACLoss, "btnACLoss");
            this.btnACLoss.FlatAppearance.BorderSize = 0;
            this.btnACLoss.ImageList = this.imageAlarmsList;
            this.btnACLoss.Name = "btnACLoss";
            this.btnACLoss.UseVisualStyleBackColor = true;
            this.btnACLoss.Click += new System.EventHandler(this.btnACLoss_Click);
            // 
            // btnAlarm
            // 
            resources.ApplyResources(this.btnAlarm, "btnAlarm");
            this.btnAlarm.FlatAppearance.BorderSize = 0;
            this.btnAlarm.ImageList = this.imageAlarmsList;
            this.btnAlarm.Name = "btnAlarm";
            this.btnAlarm.UseVisualStyleBackColor = true;
            this.btnAlarm.Click += new System.EventHandler(this.btnAlarm_Click);
            // 
            // btnBattery
            // 
            resources.ApplyResources(this.btnBattery, "btnBattery");
            this.btnBattery.FlatAppearance.BorderSize = 0;
            this.btnBattery.ImageList = this.imageAlarmsList;
            this.btnBattery.Name = "btnBattery";
            this.btnBattery.Tag = "";
            this.btnBattery.UseVisualStyleBackColor = true;
            this.btnBattery.Click += new System.EventHandler(this.btnBattery_Click);
            // 
            // btnConnection
            // 
            resources.ApplyResources(this.btnConnection, "btnConnection");
            this.btnConnection.FlatAppearance.BorderSize = 0;
            this.btnConnection.ImageList = this.imageAlarmsList;
            this.btnConnection.Name = "btnConnection";
            this.btnConnection.UseVisualStyleBackColor = true;
            this.btnConnection.Click += new System.EventHandler(this.btnConnection_Click);
            // 
            // btnSabotage
            // 
            resources.ApplyResources(this.btnSabotage, "btnSabotage");
            this.btnSabotage.FlatAppearance.BorderSize = 0;
            this.btnSabotage.ImageList = this.imageAlarmsList;
            this.btnSabotage.Name = "btnSabotage";
            this.btnSabotage.UseVisualStyleBackColor = true;
            this.btnSabotage.Click += new System.EventHandler(this.btnSabotage_Click);
            // 
            // btnSOS
            // 
            resources.ApplyResources(this.btnSOS, "btnSOS");
            this.btnSOS.FlatAppearance.BorderSize = 0;
            this.btnSOS.ImageList = this.imageAlarmsList;
            this.btnSOS.Name = "btnSOS";
            this.btnSOS.UseVisualStyleBackColor = true;
            this.btnSOS.Click += new System.EventHandler(this.btnSOS_Click);
            // 
            // btnTest
            // 
            resources.ApplyResources(this.btnTest, "btnTest");
            this.btnTest.FlatAppearance.BorderSize = 0;
            this.btnTest.ImageList = this.imageAlarmsList;
            this.btnTest.Name = "btnTest";
            this.btnTest.UseVisualStyleBackColor = true;
            this.btnTest.Click += new System.EventHandler(this.btnTest_Click);
            // 
            // btnFire
            // 
            resources.ApplyResources(this.btnFire, "btnFire");
            this.btnFire.FlatAppearance.BorderSize = 0;
            this.btnFire.ImageList = this.imageAlarmsList;
            this.btnFire.Name = "btnFire";
            this.btnFire.UseVisualStyleBackColor = true;
            this.btnFire.Click += new System.EventHandler(this.btnFire_Click);
            // 
            // btnOpenObject
            // 
            resources.ApplyResources(this.btnOpenObject, "btnOpenObject");
            this.btnOpenObject.FlatAppearance.BorderSize = 0;
            this.btnOpenObject.ImageList = this.imageAlarmsList;
            this.btnOpenObject.Name = "btnOpenObject";
            this.btnOpenObject.UseVisualStyleBackColor = true;
            this.btnOpenObject.Click += new System.EventHandler(this.btnOpenObject_Click);
            // 
            // FormChildAlarmState
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ControlBox = false;
            this.Controls.Add(this.panel1);
            this.Name = "FormChildAlarmState";
            this.Load += new System.EventHandler(this.FormChildAlarmState_Load);
            this.TextChanged += new System.EventHandler(this.FormChildAlarmState_TextChanged);
            this.panel1.ResumeLayout(false);
            this.panelGrid.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.objectsStates)).EndInit();
            this.panelButtonBar.ResumeLayout(false);
            this.panelButtonBar.PerformLayout();
            this.ResumeLayout(false);

        }

    }
}
