/*
 * Polls the database on a timer for new archive signals and puts them at the top of a read-only
 * grid, capped at 49 rows. Each tick reads a counter and, when its low byte changes, stops the
 * timer and starts the BackgroundWorker. DoWork loads every signal after lastArchiveID into gad,
 * and the completion handler then hands gad to GetArchive, or to GetArchive_filter when a region
 * filter is on. Both routines colour and fill the rows, advance lastArchiveID, notify the main
 * form's alarm panels, write schedule flags back to the messages table, may open camera windows
 * and info boxes, and then turn the timer back on. WndProc and the lock methods keep the form
 * pinned or confine its drag to the parent's client area.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Data;
using System.Drawing;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using System.Web.Script.Serialization;
using System.Windows.Forms;
using Microsoft.Win32;
using MySql.Data.MySqlClient;
using GarviRen;

using Monitor.Forms.ChildForms;

namespace Monitor.Forms
{
	public partial class FormChildArchive : Form
	{
		/// <summary>
		/// Win32 message and command values that WndProc checks to block or limit moving the
		/// window.
		/// </summary>
		internal const int WM_SYSCOMMAND = 0x0112;
		internal const int SC_MOVE = 0xF010;
		internal const int WM_NCLBUTTONDOWN = 0x00A1;
		internal const int HTCAPTION = 0x0002;
		internal const int WM_MOVING = 0x0216;
		internal const int WM_EXITSIZEMOVE = 0x0232;
		
		/// <summary>
		/// Read once from the application settings; Load uses it to pick the text for scheduleMess.
		/// </summary>
		private string currentLanguage = ConfigurationManager.AppSettings["lang"];
		/// <summary>
		/// The minimum and maximum sizes saved just before the form is locked, so SetWindowUnlock
		/// can put them back.
		/// </summary>
		private System.Drawing.Size minSize;
		private System.Drawing.Size maxSize;
		public string connString = "";
		MySqlConnection conn;
		/// <summary>
		/// Starts true, so the window can't be moved until SetWindowUnlock is called.
		/// </summary>
		private bool disableMove = true;
		/// <summary>
		/// Only the low byte of the events counter is kept; a new fetch starts when it differs from
		/// the byte read on the last tick.
		/// </summary>
		private byte lastArchiveHash = 0;
		/// <summary>
		/// The -1 starts the first-pass lookup in the timer tick; after that it holds the highest
		/// archive id seen, and the next fetch begins there.
		/// </summary>
		private long lastArchiveID = -1;
		/// <summary>
		/// Set when the caption is pressed and applied to Cursor.Clip while the window is being
		/// dragged.
		/// </summary>
		private Rectangle cursorClip = Rectangle.Empty;
		
		private string scheduleMess = string.Empty;
		/// <summary>
		/// Taken again at each pass over new signals; schedule windows are looked up for this day.
		/// </summary>
		private DayOfWeek dow = DateTime.Now.DayOfWeek;
		
		/// <summary>
		/// Written by DoWork on the worker thread and read on the UI thread only after
		/// RunWorkerCompleted, so the two never touch it at once.
		/// </summary>
		List<DatabaseHelper.GetArchiveData> gad;
		List<DatabaseHelper.GetVideoData> gvd;
		
		/// <summary>
		/// The raw counter from the events table; only its low byte is compared.
		/// </summary>
		long newEvent = 0;
		MonitoMainForm mainForm;
		FormObjectCard frmObject;
		FormVideo frmVideo;
		ChildForms.FormUnknownSignals frmUnknown;
		
		public string regions;
		/// <summary>
		/// Fields rather than locals, so TryParse writes into them; each schedule row sets both
		/// again before they are compared.
		/// </summary>
		DateTime dt_start;
		DateTime dt_end;
		/// <summary>
		/// Read from the registry on every tick; only the value "Manual" lets rows be sent to the
		/// alarm panel, and a missing value reads as null.
		/// </summary>
		string react;
		/// <summary>
		/// True only during the batch that follows the first-pass id lookup, so the 20 replayed
		/// rows don't write schedule flags again.
		/// </summary>
		bool program_start;
		
		/// <summary>
		/// The main form is kept for logging, its region and number filters, and its alarm panels
		/// and state forms.
		/// </summary>
		public FormChildArchive(MonitoMainForm mForm)
		{
			InitializeComponent();
			
			this.mainForm = mForm;
		}
		
		/// <summary>
		/// Blocks moves while the window is locked and, while it is unlocked, confines the cursor
		/// during a caption drag so the form stays inside its parent.
		/// </summary>
		protected override void WndProc(ref Message message)
		{
			switch (message.Msg)
			{
				case WM_SYSCOMMAND:
					// The low four bits of wParam are used by the system, so they are masked off
					// before comparing with SC_MOVE.
					Int32 command = message.WParam.ToInt32() & 0xfff0;
					
					// Returning before base.WndProc drops the move command, so the keyboard or
					// system-menu move does nothing while the window is locked.
					if (command == SC_MOVE && disableMove)
						return;
					break;
				case WM_NCLBUTTONDOWN:
					// A press on the title bar marks the start of a drag. This needs a parent,
					// because it reads Parent.ClientRectangle.
					if (message.WParam.ToInt32() == HTCAPTION)
					{
						Point cp = Cursor.Position;
						Rectangle r = this.Parent.ClientRectangle;
						Rectangle s = this.Bounds;
						// Each side is the cursor position moved by the gap between that edge of
						// the form and the same edge of the client area. Example: cursor X 500,
						// form Left 100, Right 400, client 0 to 800 gives a clip from X 400 to
						// 900, so the form's left edge can go from 0 to 500.
						this.cursorClip = Rectangle.FromLTRB(cp.X + r.Left - s.Left, cp.Y + r.Top - s.Top, cp.X + r.Right - s.Right, cp.Y + r.Bottom - s.Bottom);
					}
					break;
				case WM_MOVING:
					// Applies the rectangle computed at the caption press while the form moves.
					Cursor.Clip = this.cursorClip;
					break;
				case WM_EXITSIZEMOVE:
					// The move is over, so the cursor is set free again.
					Cursor.Clip = Rectangle.Empty;
					break;
			}
			
			// Every message other than a blocked move still reaches the default handler, which
			// carries out the drag itself.
			base.WndProc(ref message);
		}
		
		/// <summary>
		/// Places the form, locks its size, builds the grid styles, starts polling and sets up the
		/// connection that the schedule UPDATEs use.
		/// </summary>
		void FormChildArchive_Load(object sender, EventArgs e)
		{
			this.Bounds = ChildWindowsHelper.SignalsArchivBounds;
			minSize = this.MinimumSize;
			maxSize = this.MaximumSize;
			// Making the minimum and maximum equal to the current size stops the user from
			// resizing.
			this.MaximumSize = this.MinimumSize = this.Size;
			
			this.SetupGrid();
			
			// This replaces the 300 ms set in the designer, so the database is polled every half
			// second.
			this.timerChekArchive.Interval = 500;
			this.timerChekArchive.Enabled = true;
			
			// This connection is used only for the UPDATE statements; reads go through
			// DatabaseHelper.
			this.connString = DatabaseHelper.GetConnString();
			this.conn = new MySqlConnection(this.connString);
			
			// Only "bg", "en" and "ru" set a text; any other language leaves scheduleMess empty.
			if(currentLanguage ==  "bg") {
				this.scheduleMess = "  Извън работното време на обекта";
			}
			if(currentLanguage ==  "en") {
				this.scheduleMess = "  Is not on Working time";
			}
			if(currentLanguage ==  "ru") {
				this.scheduleMess = "  Вне рабочих часов";
			}
		}

		/// <summary>
		/// Saves the current limits before fixing the size. Calling it twice in a row saves the
		/// already locked size, and SetWindowUnlock then can't restore the first limits.
		/// </summary>
		public void SetWindowLock()
		{
			this.disableMove = true;
			
			minSize = this.MinimumSize;
			maxSize = this.MaximumSize;
			this.MaximumSize = this.MinimumSize = this.Size;
		}

		/// <summary>
		/// Brings back the limits saved by Load or SetWindowLock and allows moving again.
		/// </summary>
		public void SetWindowUnlock()
		{
			this.disableMove = false;
			
			this.MaximumSize = this.maxSize;
			this.MinimumSize = this.minSize;
		}

		delegate void SetControlSafeDelegate(Control control, string propertyName, object propertyValue);

		/// <summary>
		/// Sets any property by name from any thread. Off the UI thread it calls itself again
		/// through Invoke, which waits for the UI thread to finish, and then sets the value by
		/// reflection.
		/// </summary>
		public static void SetThreadSafe(Control control, string propertyName, object propertyValue)
		{
			if (control.InvokeRequired)
			{
				control.Invoke(new SetControlSafeDelegate(SetThreadSafe), new object[] { control, propertyName, propertyValue });
			}
			else
			{
				control.GetType().InvokeMember(
					propertyName,
					BindingFlags.SetProperty,
					null,
					control,
					new object[] { propertyValue });
			}
		}

		/// <summary>
		/// Sets header and cell alignment and padding by column index in the designer's order: 1
		/// icon, 2 date, 3 object, 4 message, 5 region, 6 channel, 7 code and 8 percentage. Column
		/// 0 keeps its designer style.
		/// </summary>
		private void SetupGrid()
		{
			// With automatic columns off, a bound source adds no columns beyond the nine from the
			// designer. The icon column's null value is then cleared, so a row with no image shows
			// an empty cell instead of the default placeholder image.
			this.objectsDataGridView.AutoGenerateColumns = false;
			
			((DataGridViewImageColumn)this.objectsDataGridView.Columns["img"]).DefaultCellStyle.NullValue = null;
			
			this.objectsDataGridView.Columns[1].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;

			this.objectsDataGridView.Columns[1].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.objectsDataGridView.Columns[1].CellTemplate.Style.Padding = new Padding(2, 0, 2, 0);

			this.objectsDataGridView.Columns[2].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			
			this.objectsDataGridView.Columns[2].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleRight;
			this.objectsDataGridView.Columns[2].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);

			this.objectsDataGridView.Columns[3].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			
			this.objectsDataGridView.Columns[3].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			this.objectsDataGridView.Columns[3].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);

			this.objectsDataGridView.Columns[4].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			
			this.objectsDataGridView.Columns[4].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleLeft;
			this.objectsDataGridView.Columns[4].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);

			this.objectsDataGridView.Columns[5].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			
			this.objectsDataGridView.Columns[5].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.objectsDataGridView.Columns[5].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);

			this.objectsDataGridView.Columns[6].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			
			this.objectsDataGridView.Columns[6].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.objectsDataGridView.Columns[6].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);
			
			this.objectsDataGridView.Columns[7].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			
			this.objectsDataGridView.Columns[7].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.objectsDataGridView.Columns[7].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);
			
			this.objectsDataGridView.Columns[8].HeaderCell.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			
			this.objectsDataGridView.Columns[8].CellTemplate.Style.Alignment = DataGridViewContentAlignment.MiddleCenter;
			this.objectsDataGridView.Columns[8].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);
		}

		/// <summary>
		/// The grid is unbound first, because Rows.Clear throws on a data-bound grid.
		/// </summary>
		public void ClearGrid()
		{
			this.objectsDataGridView.DataSource = null;
			this.objectsDataGridView.Rows.Clear();
		}
		
		/// <summary>
		/// Runs on the UI thread and waits on each database task through .Result, so the tick lasts
		/// as long as the queries do. Exceptions are logged, and the timer keeps running.
		/// </summary>
		void timerChekArchive_Tick(object sender, EventArgs e)
		{
			try {
				// Reset on every tick. The first pass sets it to true again when it finds a
				// starting id.
				this.program_start = false;
				string stm = "SELECT Archiv FROM events";
				
				Task<long> taskGetStatus = Task.Factory.StartNew(() => {
						return DatabaseHelper.GetOneInt(stm);
				});
				newEvent = taskGetStatus.Result;
				
				// The reaction mode is read again each tick, so a change takes effect without a
				// restart.
				react = (string)Registry.GetValue("HKEY_CURRENT_USER\\Software\\Tortabex Electronics", "Reaction", null);
				// First pass: starts from the newest id in this month's table, so a fresh start
				// shows recent history and not the whole month.
				if (lastArchiveID  == -1)
				{
					DateTime dt = DateTime.Now;
					// The table name is "archiv_" followed by the four-digit year and two-digit
					// month of the local clock.
					string table = string.Format("archiv_{0:yyyyMM}", dt);
					string stmLastID = "SELECT MAX(id) FROM " + table;
					
					Task<long> taskGetID = Task.Factory.StartNew(() => {
							return DatabaseHelper.GetOneInt(stmLastID);
					});

					// Goes back 20 rows when it can: a MAX(id) of 125 starts after id 105, while 1
					// to 20 start from 0. A result of 0 or less (an empty or missing table) starts
					// a month-table check and returns, and the next tick tries again.
					if(taskGetID.Result > 0) {
						if(taskGetID.Result > 20) {
							lastArchiveID = taskGetID.Result - 20;
						} else {
							lastArchiveID = 0;
						}
						program_start = true;
					} else {
						string err = string.Empty;

						// The task is not waited on, so this tick returns at once and the next
						// tick repeats the id lookup.
						Task.Factory.StartNew(() => {
							return DatabaseHelper.checkMonthTable(out err);
						});
						
						return;
					}
				} 
				
				// Example: a counter of 300 is kept as byte 44; if the last tick also saw 44,
				// nothing is fetched. The counter is cut to a byte before it is compared and
				// stored.
				if (lastArchiveHash != (byte)newEvent)
				{
					// The timer stays off until the batch has been drawn, so RunWorkerAsync is not
					// called while the worker is still busy, which would throw.
					this.timerChekArchive.Enabled = false;
					this.lastArchiveHash = (byte)newEvent;
					
					this.backgroundWorker.RunWorkerAsync();
				}
				
			} catch(Exception ex) {
				this.mainForm.to_log("Archives: check archives: " + ex.Message);
			}
		}
		
		void FormChildArchive_ResizeEnd(object sender, EventArgs e)
		{
			
		}
		
		/// <summary>
		/// Runs on a worker thread; it must not touch controls, so it only fills gad for the
		/// completion handler.
		/// </summary>
		void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
		{
			Task<List<DatabaseHelper.GetArchiveData>> taskGetArchive = Task.Factory.StartNew(() => {
					// lastArchiveID is 0 or more here, because the tick returns before starting
					// the worker while it is still -1.
					return DatabaseHelper.GetSignals((ulong)lastArchiveID);
			});
			
			this.gad = taskGetArchive.Result;
		}
		
		/// <summary>
		/// The BackgroundWorker raises this on the UI thread, so the grid can be changed here.
		/// </summary>
		void backgroundWorker_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
		{
			// A failed fetch leaves the last batch in gad; it is not drawn again.
			if(e.Error != null) {
				this.mainForm.to_log("Archives, get signals: " + e.Error.Message);
				this.timerChekArchive.Enabled = true;
				return;
			}
			// The unfiltered path is used only when every region is selected and the filter menu
			// is off; any other choice goes through the region and number filter.
			if(this.mainForm.current_regions == "All Regions" && mainForm.menuFilter.Checked == false) {
				this.GetArchive();
			} else {
				this.GetArchive_filter();
			}
		}
		
		/// <summary>
		/// Draws every row of gad that passes, one at a time, and turns the timer back on at the
		/// end, on both success and failure.
		/// </summary>
		private void GetArchive() {
			string sig;
			
			try {
				
				DataGridViewRow Row;
				
				long ID = 0;
				sig = string.Empty;
				// The signal ids that count as restore signals; the word-boundary match below
				// keeps ids like 4 from matching 24.
				string alarmRestSignals = "1, 2, 3, 12, 13, 20, 23, 24";
				// The weekday is read once per batch; a batch that crosses midnight still uses the
				// day it started on.
				this.dow = DateTime.Now.DayOfWeek;
				
				foreach (DatabaseHelper.GetArchiveData rowData in this.gad)
				{
					int play_alarm = rowData.play_alarm;
					
					// lastArchiveID moves up to the highest id in the batch, so the next fetch
					// begins after it, even for rows that are not shown.
					if (lastArchiveID < rowData.id)
					{
						lastArchiveID = rowData.id;
					}
					
					// ID is 0 only while no row with a positive id has been seen; alarm panel
					// calls and camera windows need it to be above 0.
					ID = lastArchiveID;
					
					// A row is drawn only when it is set to play or has no linked object
					// (id_object 0 or less).
					if(rowData.play == 1 || rowData.id_object <= 0) {
						if(rowData.schedule.Length > 0 && rowData.is_schedule == 1 && rowData.id_signal == 9) {
							var jss = new JavaScriptSerializer();
							GetScheduleDataStruct gdsStruct = jss.Deserialize<GetScheduleDataStruct>(rowData.schedule);
							
							// Builds today's window from the local date and the day's "from" and
							// "to" times. A text that fails to parse leaves DateTime.MinValue, so
							// the window check fails and the row counts as out of hours.
							switch(this.dow)
							{
								case DayOfWeek.Monday:
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.mon_from, out dt_start);
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.mon_to, out dt_end);
									break;
								case DayOfWeek.Tuesday:
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.tue_from, out dt_start);
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.tue_to, out dt_end);
									break;
								case DayOfWeek.Wednesday:
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.wed_from, out dt_start);
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.wed_to, out dt_end);
									break;
								case DayOfWeek.Thursday:
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.thu_from, out dt_start);
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.thu_to, out dt_end);
									break;
								case DayOfWeek.Friday:
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.fri_from, out dt_start);
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.fri_to, out dt_end);
									break;
								case DayOfWeek.Saturday:
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.sat_from, out dt_start);
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.sat_to, out dt_end);
									break;
								case DayOfWeek.Sunday:
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.sun_from, out dt_start);
									DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.sun_to, out dt_end);
									break;
							}
							// Out of hours sets play_alarm to 2. Example: a window of 08:00 to
							// 18:00 checked at 19:30 gives play_alarm 2.
							if(!(DateTime.Now >= dt_start && DateTime.Now <= dt_end)) {
								play_alarm = 2;
							}
						}
						
						// New rows are cloned from row 0 so they have the grid's columns. On an
						// empty grid a blank row is added, cloned and removed again.
						if (this.objectsDataGridView.Rows.Count <= 0)
						{
							this.objectsDataGridView.Rows.Insert(0, 1);
							Row = (DataGridViewRow) this.objectsDataGridView.Rows[0].Clone();
							this.objectsDataGridView.Rows.RemoveAt(0);
						}
						else
						{
							Row = (DataGridViewRow) this.objectsDataGridView.Rows[0].Clone();
						}
						// Mono's Clone shares the row template's style, so each row gets its own for its colour.
						Row.DefaultCellStyle = new DataGridViewCellStyle(Row.DefaultCellStyle);
						
						// Kept as text because it is joined into the signals_parameters queries
						// below.
						sig = rowData.id_signal.ToString();
						
						// An icon is loaded only for an alarm with a known signal; a missing or
						// empty image leaves the cell empty.
						if(rowData.id_signal > 0 && rowData.alarm == 1) {
							Task<Stream> taskGetImg = Task.Factory.StartNew(() => {
									return DatabaseHelper.GetOneBlob("SELECT image FROM signals_parameters WHERE id_sig = " + sig);
							});
							
							if(taskGetImg.Result != null && taskGetImg.Result.Length > 0) {
								Row.Cells[1].Value = Image.FromStream(taskGetImg.Result);
							} else {
								Row.Cells[1].Value = null;
							}
						} else{
							Row.Cells[1].Value = null;
						}
						
						
						
						Row.Cells[0].Value = rowData.id_object;
						Row.Cells[2].Value = rowData.date;
						// Linked objects show "number - name"; other rows show only the number,
						// which the double-click handler then reads as an id.
						Row.Cells[3].Value = (rowData.id_object > 0) ? rowData.num + " - " + rowData.name : rowData.num;
						
						if(rowData.schedule.Length > 0 && rowData.id_signal == 9 && rowData.is_schedule == 1) {
							Row.Cells[4].Value = rowData.message;
						} else {
							Row.Cells[4].Value = rowData.message;
						}
						
						Row.Cells[5].Value = rowData.region;
						Row.Cells[6].Value = rowData.receiver;
						
						// SIA rows show the alarm or restore code, and CID rows the raw status.
						// Otherwise the status is shown as hex with at least two digits: 10 gives
						// "0A" and 300 gives "12C". Alarms with no message and a status above 100
						// stay blank.
						if(rowData.is_sia == 1) {
							Row.Cells[7].Value = (rowData.alarm == 1) ? rowData.sia1 : rowData.sia3;
						} else if (rowData.is_cid == 1) {
							Row.Cells[7].Value = rowData.status;
						} else if (rowData.id_msg == 0 && rowData.alarm == 1 && rowData.status > 100) {
							Row.Cells[7].Value = "";
						} else {
							string code = rowData.status.ToString("X");
							code = (code.Length == 1) ? "0" + code : code;
							Row.Cells[7].Value = code;
						}
						
						// The pass value is shown with a percent sign, for example 75 gives "75%".
						Row.Cells[8].Value = (rowData.pass).ToString() + "%";
						
						// An alarm that plays and has no reaction yet uses the signal's alarm
						// colour. Only when it is out of hours, active and not in service is it
						// also sent to the alarm panel, in manual mode and once ID is above 0.
						if(rowData.alarm == 1 && play_alarm > 0 && rowData.is_react == 0) {
							if(play_alarm == 2 && rowData.is_active == 1 && rowData.is_service == 0) {
								Task<int> taskGetColor = Task.Factory.StartNew(() => {
										return DatabaseHelper.GetOneInt32("SELECT al_color FROM signals_parameters WHERE id_sig = " + sig);
								});
								
								Row.DefaultCellStyle.BackColor = Color.FromArgb(taskGetColor.Result);
								
								// Errors from the alarm panel are ignored, so one failing row does
								// not stop the batch.
								if(ID > 0 && react == "Manual") {
									try {
										this.mainForm.frmAlarmPanel.AlarmMessage(rowData);
									} catch{}
								}
							} else {
								Task<int> taskGetColor = Task.Factory.StartNew(() => {
										return DatabaseHelper.GetOneInt32("SELECT al_color FROM signals_parameters WHERE id_sig = " + sig);
								});
								
								Row.DefaultCellStyle.BackColor = Color.FromArgb(taskGetColor.Result);
							}
							// The icon cell keeps the normal control colour, so the icon stands
							// out from the coloured row.
							Row.Cells[1].Style.BackColor = SystemColors.Control;
						} else {
							// Every other row uses the signal's restore colour to start with.
							Task<int> taskGetColor = Task.Factory.StartNew(() => {
									return DatabaseHelper.GetOneInt32("SELECT rest_color FROM signals_parameters WHERE id_sig = " + sig);
							});
							
							Row.DefaultCellStyle.BackColor = Color.FromArgb(taskGetColor.Result);
							
							// A listed restore signal whose message flag is still 0 is shown in
							// the alarm colour of signal 12 and sent to the panel the same way as
							// an alarm.
							if(Regex.IsMatch(alarmRestSignals, @"\b" + rowData.id_signal + @"\b") &&
							   rowData.alarm == 0 && play_alarm > 0)
							{
								Task<int> taskMesMessage = Task.Factory.StartNew(() => {
										return DatabaseHelper.GetOneInt32("SELECT flag FROM messages WHERE id = " + rowData.id_msg.ToString());
								});
								
								if(taskMesMessage.Result == 0) {
									Task<int> taskGetColorAlarm = Task.Factory.StartNew(() => {
											return DatabaseHelper.GetOneInt32("SELECT al_color FROM signals_parameters WHERE id_sig = 12");
									});
									
									Row.DefaultCellStyle.BackColor = Color.FromArgb(taskGetColorAlarm.Result);
									
									if(ID > 0 && react == "Manual") {
										try {
											this.mainForm.frmAlarmPanel.AlarmMessage(rowData);
										} catch{}
									}
									Row.Cells[1].Style.BackColor = SystemColors.Control;
								}
							}
						}
						
						// Rows with object id 0 always get this fixed colour, which replaces any
						// colour chosen above.
						if(rowData.id_object == 0) {
							Row.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 232, 168, 142);
						}
						
						// For objects with rest_all set, the main form's alarm-state list is
						// updated for both alarms and restores. Schedule signals also set or clear
						// the flags on the object's signal 17 message, except during the first
						// pass.
						if(rowData.alarm == 1 && rowData.rest_all == 1) {
							
							this.mainForm.frmAlarmStates.AlarmStatus(rowData);
							
							// The shared connection is opened for this one statement and closed
							// right after. On failure it is closed in the catch and then again
							// below; the second close does nothing once it is closed.
							if(rowData.is_schedule == 1 && rowData.id_signal == 9  && this.program_start == false) {
								try {
									if(this.OpenConnection() == true) {
										
										string strUpdate = "UPDATE messages SET is_sch = 1, flag = 1, time_al = NOW() WHERE id_obj = @id_obj AND id_sig = 17";
										
										MySqlCommand cmdUpdate = new MySqlCommand(strUpdate, this.conn);
										cmdUpdate.Parameters.AddWithValue("@id_obj", rowData.id_object);
										
										cmdUpdate.ExecuteNonQuery();
									}
								} catch(Exception ex) {
									this.CloseConnection();
									
									MessageBox.Show(ex.Message);
								}
								this.CloseConnection();
							}
						} else if(rowData.alarm == 0 && rowData.rest_all == 1) {
							// Clears the object's state on the main form; the schedule flags and
							// alarm time are reset after it.
							this.mainForm.frmAlarmStates.RestoreStatus(rowData.id_object);
							if(rowData.is_schedule == 1 && rowData.id_signal == 9  && this.program_start == false) {
								try {
									if(this.OpenConnection() == true) {
										
										string strUpdate = "UPDATE messages SET is_sch = 0, flag = 0 WHERE id_obj = @id_obj AND id_sig = 17";
										
										MySqlCommand cmdUpdate = new MySqlCommand(strUpdate, this.conn);
										cmdUpdate.Parameters.AddWithValue("@id_obj", rowData.id_object);
										
										cmdUpdate.ExecuteNonQuery();
									}
								} catch(Exception ex) {
									this.CloseConnection();
									
									MessageBox.Show(ex.Message);
								}
								this.CloseConnection();
							}
						}
						// Inserted at the top, so later rows of a batch sit above earlier ones.
						this.objectsDataGridView.Rows.Insert(0, Row);
						
						// An out-of-hours restore of a listed signal on an active object in manual
						// mode opens the object's cameras for the row's zone.
						if(Regex.IsMatch(alarmRestSignals, @"\b" + rowData.id_signal + @"\b") &&
						   rowData.alarm == 0 && play_alarm > 0 && rowData.is_react == 0 && play_alarm == 2 &&
						   rowData.is_active == 1 && rowData.is_service == 0 && ID > 0 && react == "Manual") {
							
							Task<List<DatabaseHelper.GetVideoData>> taskGetVideo = Task.Factory.StartNew(() => {
									return DatabaseHelper.GetVideoObject(rowData.id_object);
							});
							
							gvd = taskGetVideo.Result;
							
							if(gvd.Count > 0) {
								// The camera lookups run on pool threads, so the grid loop
								// continues without waiting for them.
								Task.Factory.StartNew(() => {
									Parallel.ForEach(gvd, (DatabaseHelper.GetVideoData vd) => {
										if(vd.id_obj == rowData.id_object && vd.zone == rowData.zone) {
											
											Task<DatabaseHelper.GetCamerasStruct> taskGetVideoCameras = Task.Factory.StartNew(() => {
													return DatabaseHelper.GetCameraByID(vd.id);
											});
											
											DatabaseHelper.GetCamerasStruct gcs = taskGetVideoCameras.Result;
											
											if(gcs.enabled == 0 && gcs.id > 0) {
												// Forms must be made on the UI thread, so
												// BeginInvoke queues the creation. Each matching
												// camera that passes the check opens its own window.
												BeginInvoke((Action)(() => {
													frmVideo = new FormVideo(mainForm, vd.id_obj, vd.id, 1, vd.zone);
													frmVideo.Show();
												}));
											}
										}
									});
								});
							}
						}
						
						// These message boxes are modal, so drawing stops until the operator
						// closes each one.
						if(rowData.is_al_info == 1 && rowData.alarm == 1) {
							MessageBox.Show(Row.Cells[3].Value.ToString() + Environment.NewLine + rowData.info,
						                "Guard View", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						if(rowData.is_rest_info == 1 && rowData.alarm == 0) {
							MessageBox.Show(Row.Cells[3].Value.ToString() + Environment.NewLine + rowData.info,
						                "Guard View", MessageBoxButtons.OK, MessageBoxIcon.Information);
						}
						
						// When an insert brings the count to 50, the bottom row is removed, so the
						// grid keeps at most 49 rows.
						if(this.objectsDataGridView.Rows.Count >= 50) {
							this.objectsDataGridView.Rows.RemoveAt(this.objectsDataGridView.RowCount - 1);
						}
					}
				}
				
			} catch(Exception ex) {
				// An exception ends the rest of the batch; rows already processed stay drawn and
				// have already moved lastArchiveID.
				this.mainForm.to_log("Archives, get archives: " + ex.Message);
				this.timerChekArchive.Enabled = true;
			}
			
			this.timerChekArchive.Enabled = true;
		}
		
		/// <summary>
		/// Same drawing as GetArchive, but a row is drawn only if its number matches the toolbar
		/// number or its region is in the selected region list.
		/// </summary>
		private void GetArchive_filter() {
			string sig;
			
			try {
				
				DataGridViewRow Row;
				
				long ID = 0;
				sig = string.Empty;
				string alarmRestSignals = "1, 2, 3, 12, 13, 20, 23, 24";
				this.dow = DateTime.Now.DayOfWeek;
				
				foreach (DatabaseHelper.GetArchiveData rowData in this.gad)
				{
					int play_alarm = rowData.play_alarm;
					if (lastArchiveID < rowData.id)
					{
						lastArchiveID = rowData.id;
					}
					
					ID = lastArchiveID;
					
					if(rowData.play == 1 || rowData.id_object <= 0) {
						
						// The region list is split on any run of non-word characters. A row passes
						// when its number equals the toolbar number or its region equals one of
						// the parts; a row that passes is added once.
						string[] words = Regex.Split(this.mainForm.current_regions, @"\W+");
						foreach (string word in words)
						{
							// A number match passes on the first part, whatever the regions are.
							if(rowData.num == this.mainForm.toolStripNumber.Text || rowData.region == word) {
								if(rowData.schedule.Length > 0 && rowData.is_schedule == 1 && rowData.id_signal == 9)
								{
									var jss = new JavaScriptSerializer();
									GetScheduleDataStruct gdsStruct = jss.Deserialize<GetScheduleDataStruct>(rowData.schedule);
									
									
									switch(this.dow)
									{
										case DayOfWeek.Monday:
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.mon_from, out dt_start);
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.mon_to, out dt_end);
											break;
										case DayOfWeek.Tuesday:
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.tue_from, out dt_start);
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.tue_to, out dt_end);
											break;
										case DayOfWeek.Wednesday:
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.wed_from, out dt_start);
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.wed_to, out dt_end);
											break;
										case DayOfWeek.Thursday:
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.thu_from, out dt_start);
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.thu_to, out dt_end);
											break;
										case DayOfWeek.Friday:
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.fri_from, out dt_start);
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.fri_to, out dt_end);
											break;
										case DayOfWeek.Saturday:
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.sat_from, out dt_start);
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.sat_to, out dt_end);
											break;
										case DayOfWeek.Sunday:
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.sun_from, out dt_start);
											DateTime.TryParse(DateTime.Now.ToString("yyyy-MM-dd ") + gdsStruct.sun_to, out dt_end);
											break;
									}
									if(!(DateTime.Now >= dt_start && DateTime.Now <= dt_end)) {
										play_alarm = 2;
									}
								}
								
								if (this.objectsDataGridView.Rows.Count <= 0)
								{
									this.objectsDataGridView.Rows.Insert(0, 1);
									Row = (DataGridViewRow) this.objectsDataGridView.Rows[0].Clone();
									this.objectsDataGridView.Rows.RemoveAt(0);
								}
								else
								{
									Row = (DataGridViewRow) this.objectsDataGridView.Rows[0].Clone();
								}
								// Mono's Clone shares the row template's style, so each row gets its own for its colour.
								Row.DefaultCellStyle = new DataGridViewCellStyle(Row.DefaultCellStyle);
								   
								sig = rowData.id_signal.ToString();
								
								if(rowData.id_signal > 0 && rowData.alarm == 1) {
									
									Task<Stream> taskGetImg = Task.Factory.StartNew(() => {
											return DatabaseHelper.GetOneBlob("SELECT image FROM signals_parameters WHERE id_sig = " + sig);
									});
									
									if(taskGetImg.Result != null && taskGetImg.Result.Length > 0) {
										Row.Cells[1].Value = Image.FromStream(taskGetImg.Result);
									} else{
										Row.Cells[1].Value = null;
									}
								} else{
									Row.Cells[1].Value = null;
								}
								
								
								Row.Cells[0].Value = rowData.id_object;
								Row.Cells[2].Value = rowData.date;
								Row.Cells[3].Value = (rowData.id_object > 0) ? rowData.num + " - " + rowData.name : rowData.num;
								
								if(rowData.schedule.Length > 0 && rowData.id_signal == 9 && rowData.is_schedule == 1) {
									Row.Cells[4].Value = rowData.message;
								} else {
									Row.Cells[4].Value = rowData.message;
								}
								
								Row.Cells[5].Value = rowData.region;
								Row.Cells[6].Value = rowData.receiver;
								
								if(rowData.is_sia == 1) {
									Row.Cells[7].Value = (rowData.alarm == 1) ? rowData.sia1 : rowData.sia3;
								} else if (rowData.is_cid == 1) {
									Row.Cells[7].Value = rowData.status;
								} else if (rowData.id_msg == 0 && rowData.alarm == 1 && rowData.status > 100) {
									Row.Cells[7].Value = "";
								} else {
									string code = rowData.status.ToString("X");
									code = (code.Length == 1) ? "0" + code : code;
									Row.Cells[7].Value = code;
								}
								
								Row.Cells[8].Value = (rowData.pass).ToString() + "%";
								
								if(rowData.alarm == 1 && play_alarm > 0 && rowData.is_react == 0) {
									if(play_alarm == 2 && rowData.is_active == 1 && rowData.is_service == 0) {
										Task<int> taskGetColor = Task.Factory.StartNew(() => {
												return DatabaseHelper.GetOneInt32("SELECT al_color FROM signals_parameters WHERE id_sig = " + sig);
										});
										
										Row.DefaultCellStyle.BackColor = Color.FromArgb(taskGetColor.Result);
										
										if(ID > 0 && react == "Manual") {
											try {
												this.mainForm.frmAlarmPanel.AlarmMessage(rowData);
											} catch{}
										}
									} else {
										Task<int> taskGetColor = Task.Factory.StartNew(() => {
												return DatabaseHelper.GetOneInt32("SELECT al_color FROM signals_parameters WHERE id_sig = " + sig);
										});
										
										Row.DefaultCellStyle.BackColor = Color.FromArgb(taskGetColor.Result);
									}
									Row.Cells[1].Style.BackColor = SystemColors.Control;
								} else {
									Task<int> taskGetColor = Task.Factory.StartNew(() => {
											return DatabaseHelper.GetOneInt32("SELECT rest_color FROM signals_parameters WHERE id_sig = " + sig);
									});
									
									Row.DefaultCellStyle.BackColor = Color.FromArgb(taskGetColor.Result);
									
									if(Regex.IsMatch(alarmRestSignals, @"\b" + rowData.id_signal + @"\b") &&
									   rowData.alarm == 0 && play_alarm > 0) {
										
										Task<int> taskMesMessage = Task.Factory.StartNew(() => {
												return DatabaseHelper.GetOneInt32("SELECT flag FROM messages WHERE id = " + rowData.id_msg.ToString());
										});
										
										if(taskMesMessage.Result == 0) {
											Task<int> taskGetColorAlarm = Task.Factory.StartNew(() => {
													return DatabaseHelper.GetOneInt32("SELECT al_color FROM signals_parameters WHERE id_sig = 12");
											});
											
											Row.DefaultCellStyle.BackColor = Color.FromArgb(taskGetColorAlarm.Result);
											
											if(ID > 0 && react == "Manual") {
												try {
													this.mainForm.frmAlarmPanel.AlarmMessage(rowData);
												} catch{}
											}
											
											Row.Cells[1].Style.BackColor = SystemColors.Control;
										}
									}
								}
								
								if(rowData.id_object == 0) {
									Row.DefaultCellStyle.BackColor = System.Drawing.Color.FromArgb(255, 232, 168, 142);
								}
								
								// On this path the main form's alarm-state list is not updated;
								// only the schedule flags are written.
								if(rowData.alarm == 1 && rowData.rest_all == 1) {
									
									if(rowData.is_schedule == 1 && rowData.id_signal == 9  && this.program_start == false) {
										try {
											if(this.OpenConnection() == true) {
												
												// LIMIT 1 changes at most one matching row here,
												// while the restore UPDATE below has no limit.
												string strUpdate = "UPDATE messages SET is_sch = 1, flag = 1, time_al = NOW() WHERE id_obj = @id_obj AND id_sig = 17 LIMIT 1";
												
												MySqlCommand cmdUpdate = new MySqlCommand(strUpdate, this.conn);
												cmdUpdate.Parameters.AddWithValue("@id_obj", rowData.id_object);
												
												cmdUpdate.ExecuteNonQuery();
											}
										} catch(Exception ex) {
											this.CloseConnection();
											
											MessageBox.Show(ex.Message);
										}
										this.CloseConnection();
									}
								} else if(rowData.alarm == 0 && rowData.rest_all == 1 && rowData.is_schedule == 1 && rowData.id_signal == 9  && this.program_start == false) {
									try {
										if(this.OpenConnection() == true) {
											
											string strUpdate = "UPDATE messages SET is_sch = 0, flag = 0 WHERE id_obj = @id_obj AND id_sig = 17";
											
											MySqlCommand cmdUpdate = new MySqlCommand(strUpdate, this.conn);
											cmdUpdate.Parameters.AddWithValue("@id_obj", rowData.id_object);
											
											cmdUpdate.ExecuteNonQuery();
										}
									} catch(Exception ex) {
										this.CloseConnection();
										
										MessageBox.Show(ex.Message);
									}
									this.CloseConnection();
								}
								
								this.objectsDataGridView.Rows.Insert(0, Row);
								
								if(Regex.IsMatch(alarmRestSignals, @"\b" + rowData.id_signal + @"\b") &&
								   rowData.alarm == 0 && play_alarm > 0 && rowData.is_react == 0 && play_alarm == 2 &&
								   rowData.is_active == 1 && rowData.is_service == 0 && ID > 0 && react == "Manual") {
									
									Task<List<DatabaseHelper.GetVideoData>> taskGetVideo = Task.Factory.StartNew(() => {
											return DatabaseHelper.GetVideoObject(rowData.id_object);
									});
									
									gvd = taskGetVideo.Result;
									
									if(gvd.Count > 0) {
										Task.Factory.StartNew(() => {
											Parallel.ForEach(gvd, (DatabaseHelper.GetVideoData vd) => {
												if(vd.id_obj == rowData.id_object && vd.zone == rowData.zone) {
													
													Task<DatabaseHelper.GetCamerasStruct> taskGetVideoCameras = Task.Factory.StartNew(() => {
															return DatabaseHelper.GetCameraByID(vd.id);
													});
													
													DatabaseHelper.GetCamerasStruct gcs = taskGetVideoCameras.Result;
													
													// Here only the enabled flag is checked; the id
													// above 0 test used by GetArchive is left out.
													if(gcs.enabled == 0) {
														BeginInvoke((Action)(() => {
															frmVideo = new FormVideo(mainForm, vd.id_obj, vd.id, 1, vd.zone);
															frmVideo.Show();
														}));
													}
												}
											});
										});
									}
								}
								
								
								if(rowData.is_al_info == 1 && rowData.alarm == 1) {
									MessageBox.Show(Row.Cells[3].Value.ToString() + Environment.NewLine + rowData.info,
								                "Guard View", MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
								if(rowData.is_rest_info == 1 && rowData.alarm == 0) {
									MessageBox.Show(Row.Cells[3].Value.ToString() + Environment.NewLine + rowData.info,
								                "Guard View", MessageBoxButtons.OK, MessageBoxIcon.Information);
								}
								
								if(this.objectsDataGridView.Rows.Count >= 50) {
									this.objectsDataGridView.Rows.RemoveAt(this.objectsDataGridView.RowCount - 1);
								}
								// Leaves the region loop once a row has been handled.
								break;
							}
						}
					}
				}
			} catch(Exception ex) {
				this.mainForm.to_log("Archives, get archives filter: " + ex.Message);
				this.timerChekArchive.Enabled = true;
			}
			
			this.timerChekArchive.Enabled = true;
		}
		
		/// <summary>
		/// A double-click can open the object card, or the unknown-signals window for rows whose
		/// column 3 holds only a number. Only one of each is open at a time.
		/// </summary>
		void objectsDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			uint id = 0;
			
			try {
				// The row is read before the index check, so a header double-click (index -1)
				// throws here. The empty catch swallows it, and nothing opens.
				DataGridViewRow selectedRow = this.objectsDataGridView.Rows[e.RowIndex];
				
				if (e.RowIndex > -1)
				{
					this.objectsDataGridView.Rows[e.RowIndex].Selected = true;
					
					
					// TryParse sets id to 0 on failure, so a row with no object id opens no card.
					uint.TryParse(selectedRow.Cells[0].Value.ToString(), out id);
					
					if((this.frmObject == null || this.frmObject.IsDisposed)) {
						
						if(id > 0) {
							this.frmObject = new FormObjectCard(this.mainForm, id);
							this.frmObject.Show();
						}
					}
					
					this.objectsDataGridView.Rows[e.RowIndex].Selected = true;
					
					// Column 3 parses only when it holds just a number: "1234" opens the
					// unknown-signals window for 1234, but "1234 - name" gives 0.
					uint.TryParse(selectedRow.Cells[3].Value.ToString(), out id);
					
					if(this.frmUnknown == null || this.frmUnknown.IsDisposed) {
						if(id > 0) {
							this.frmUnknown = new Forms.ChildForms.FormUnknownSignals(id);
							this.frmUnknown.Show();
						}
					}
				}
   			} catch{}
		}
		
		/// <summary>
		/// Selects the clicked row; header clicks (index -1) are ignored.
		/// </summary>
		void objectsDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
		{
			if (e.RowIndex > -1)
			{
				this.objectsDataGridView.Rows[e.RowIndex].Selected = true;
			}
		}
		
		/// <summary>
		/// Only MySqlException is shown and turned into false. Other errors, such as opening a
		/// connection that is already open, go up to the caller's catch.
		/// </summary>
		private bool OpenConnection() {
			try {
				this.conn.Open();
				return true;
			} catch (MySqlException ex) {
				MessageBox.Show(ex.Message);
				return false;
			}
		}
		/// <summary>
		/// Closes only an open connection, so callers can call it twice after a failed UPDATE with
		/// no effect.
		/// </summary>
		private bool CloseConnection() {
			try {
				if(this.conn.State == ConnectionState.Open) {
					this.conn.Close();
				}
				return true;
			} catch (MySqlException ex) {
				MessageBox.Show(ex.Message);
				return false;
			}
		}
		
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// The image list and timer were created with components, so disposing it also stops
			// the polling timer.
			if (disposing) {
				if (components != null) {
					components.Dispose();
				}
			}
			base.Dispose(disposing);
		}
	}
}
