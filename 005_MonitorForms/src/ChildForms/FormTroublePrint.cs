/*
 * Shows and prints trouble records from the objects_troubles table joined with objects, for the
 * date range and object ids taken from the FormReporter passed in. On load the form opens one
 * MySQL connection, builds the date and object filters, fetches the first page of at most
 * MAX_RECORDS rows into the grid, and starts a thread that counts all matching rows to set the
 * page total. Paging forward uses a start date plus a count of rows to skip at that date, and each
 * fetched page's bounds are stored in processedPages for revisits. Printing renders only the rows
 * currently in the grid, over as many printed pages as they need.
 */
using MySql.Data.MySqlClient;
using Monitor.Clasess;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Drawing.Printing;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;

namespace Monitor.Forms.ChildForms {
    public partial class FormTroublePrint : Form {

        /// <summary>
        /// Table read by both the row query and the count query; objects is joined to it on id_obj.
        /// </summary>
        const string TABLE = "objects_troubles";
        /// <summary>
        /// Page size: the LIMIT row count of each fetch and the divisor that turns the total count
        /// into totalPages.
        /// </summary>
        const int MAX_RECORDS = 500;
        /// <summary>
        /// Supplies reportFromR, reportToR and t_objects, which InitDBRequestMembers reads once.
        /// </summary>
        FormReporter frmReport;
        /// <summary>
        /// Set on load and read again by the counting thread to open its own connection.
        /// </summary>
        public String connString;
        /// <summary>
        /// Connection used by GetTroubles on the UI thread; opened on load and closed in
        /// FormTroublePrint_FormClosing.
        /// </summary>
        MySqlConnection conn;
        MySqlCommand cmd;

        /// <summary>
        /// Row count over the original range, added once by InitializePaginationMembers onto its
        /// starting 0.
        /// </summary>
        long totalRepliesInReport = 0;
        /// <summary>
        /// Zero-based index of the page in the grid; the page box shows it plus one.
        /// </summary>
        long currentPage = 0;
        /// <summary>
        /// Rows at the start date that an earlier page already showed; the query skips them.
        /// </summary>
        int currentSkip = 0;

        /// <summary>
        /// Stays 1 until the background count finishes, so paging right before then only disables
        /// the right button.
        /// </summary>
        int totalPages = 1;

        /// <summary>
        /// Report range as MySQL datetime text, fixed after load; the count and newly reached pages
        /// use the original end.
        /// </summary>
        string originalQueryStartDate;
        string originalQueryEndDate;

        /// <summary>
        /// Range of the query that filled the grid; GetTroubles reads these together with
        /// currentSkip.
        /// </summary>
        string currentQueryStartDate;
        string currentQueryEndDate;

        /// <summary>
        /// Layout state for printing, reset in printDocument_BeginPrint and carried across
        /// PrintPage calls; the two lists hold one x position and one width per column, filled on
        /// the first printed page.
        /// </summary>
        StringFormat strFormat;
        ArrayList arrColumnLefts = new ArrayList();
        ArrayList arrColumnWidths = new ArrayList();
        int iCellHeight = 0;
        int iTotalWidth;
        /// <summary>
        /// iRow is the next grid row to print and survives between pages; bNewPage asks for a
        /// header row before the next row drawn.
        /// </summary>
        int iRow = 0;
        bool bFirstPage = false;
        bool bNewPage = false;
        int iHeaderHeight = 0;
        String troubles = string.Empty;
        String objects = string.Empty;
        String reasons = string.Empty;

        /// <summary>
        /// One entry per fetch, with page number, first and last trouble date and skip; entries are
        /// appended on every fetch, so a number can occur more than once and lookups take the
        /// first.
        /// </summary>
        List<ProcessedPage> processedPages = new List<ProcessedPage>();

        /// <summary>
        /// InitializeComponent must run first so the grid and buttons exist; the reporter is kept
        /// for InitDBRequestMembers.
        /// </summary>
        public FormTroublePrint(FormReporter frm) {
            InitializeComponent();
            frmReport = frm;
        }
        /// <summary>
        /// Order matters: the connection must be open and the range and filter built before
        /// GetTroubles, and the counting thread reads the same range and filter fields, so it
        /// starts last.
        /// </summary>
        private void FormTroublePrint_Load(object sender, EventArgs e) {
            connString = DatabaseHelper.GetConnString();
            conn = new MySqlConnection(connString);
            cmd = new MySqlCommand();
            cmd.Connection = conn;
            // If MySQL refuses the connection the message is shown and the grid stays empty, since
            // GetTroubles queries only an open connection.
            OpenConnection();

            InitDBRequestMembers();
            GetTroubles();

            // The count runs off the UI thread on its own connection and posts its results to the
            // page controls through Invoke.
            Thread paginationThread = new Thread(InitializePaginationMembers);
            paginationThread.Start();
        }

        /// <summary>
        /// The preview renders the document first; printDocument.Print then raises BeginPrint
        /// again, so layout and row position start over for the printer run.
        /// </summary>
        private void btnPrint_Click(object sender, System.EventArgs e) {
            try {
                printPreviewDialog.Document = printDocument;
                printPreviewDialog.TopMost = true;
                printPreviewDialog.WindowState = FormWindowState.Maximized;
                DialogResult result = printPreviewDialog.ShowDialog();
                // The printer run happens only when the preview returns OK.
                if (result == DialogResult.OK) {
                    printDocument.Print();
                }
            } catch (Exception exc) {
                MessageBox.Show(exc.Message);
            }
            // The form closes in every case, including after an error.
            this.Close();
        }

        private void printDocument_BeginPrint(object sender,
                System.Drawing.Printing.PrintEventArgs e) {
            try {
                // Cell text is left-aligned, vertically centred and cut with an ellipsis when it
                // doesn't fit its rectangle.
                strFormat = new StringFormat();
                strFormat.Alignment = StringAlignment.Near;
                strFormat.LineAlignment = StringAlignment.Center;
                strFormat.Trimming = StringTrimming.EllipsisCharacter;

                // PrintPage keeps its place in these fields between pages, so without this reset a
                // second run, preview then print, would start after the last row with stale column
                // lists.
                arrColumnLefts.Clear();
                arrColumnWidths.Clear();
                iCellHeight = 0;
                iRow = 0;
                bFirstPage = true;
                bNewPage = true;

                // Calculating Total Widths
                iTotalWidth = 0;
                foreach (DataGridViewColumn dgvGridCol in gridTroubles.Columns) {
                    // Each column counts 30 less than its width; six 130-wide columns give
                    // iTotalWidth 600.
                    iTotalWidth += dgvGridCol.Width - 30;
                }
            } catch (Exception exc) {
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        private void printDocument_PrintPage(
            object sender, System.Drawing.Printing.PrintPageEventArgs e) {
            try {
                int iLeftMargin = 25;
                int iTopMargin = 15;
                bool bMorePagesToPrint = false;
                int iTmpWidth = 0;

                // Column positions are computed once per run, on its first page, and reused on
                // later pages.
                if (bFirstPage) {
                    foreach (DataGridViewColumn gridCol in gridTroubles.Columns) {
                        // The expression reduces to column width × margin width ÷ iTotalWidth: a
                        // 130-wide column with iTotalWidth 600 and a 750-wide margin gets
                        // floor(130 × 750 / 600) = 162.
                        iTmpWidth = (int)Math.Floor((double)gridCol.Width / iTotalWidth * iTotalWidth *
                                       ((double)e.MarginBounds.Width / iTotalWidth));

                        // Each column overwrites iHeaderHeight, so the header row height is the
                        // last column's header text height plus 10.
                        iHeaderHeight = (int)(e.Graphics.MeasureString(gridCol.HeaderText,
                                    gridCol.InheritedStyle.Font, iTmpWidth).Height) + 10;

                        // Columns are laid side by side starting at x = 25.
                        arrColumnLefts.Add(iLeftMargin);
                        arrColumnWidths.Add(iTmpWidth);
                        iLeftMargin += iTmpWidth;
                    }
                }

                // iTopMargin is the starting y only until the header row is drawn, which moves
                // cTop to the margin top.
                int cTop = iTopMargin;

                // Each call resumes with the first row the previous page could not fit.
                while (iRow <= gridTroubles.Rows.Count - 1) {
                    DataGridViewRow GridRow = gridTroubles.Rows[iRow];
                    // Each printed row is 5 taller than its grid row.
                    iCellHeight = GridRow.Height + 5;
                    int cCount = 0;

                    // A row that would reach the bottom margin is left for the next page, which
                    // starts with a header row; bFirstPage turns false so the column lists are not
                    // appended to again.
                    if (cTop + iCellHeight >= e.MarginBounds.Height + e.MarginBounds.Top) {
                        bNewPage = true;
                        bFirstPage = false;
                        bMorePagesToPrint = true;
                        break;
                    }

                    // Runs once per printed page before its first row: a title above the top
                    // margin on the left, the current date and time right-aligned on the same
                    // line, then the header row.
                    if (bNewPage) {
                        // Draw Header
                        e.Graphics.DrawString("Guard View", new Font(gridTroubles.Font, FontStyle.Italic),
                                              Brushes.Gray, e.MarginBounds.Left, e.MarginBounds.Top -
                                              e.Graphics.MeasureString("Guard View",
                                              new Font(gridTroubles.Font, FontStyle.Italic),
                                              e.MarginBounds.Width).Height - 13);

                        // Long date and short time in the current culture, taken when the page is
                        // drawn.
                        String testo = DateTime.Now.ToLongDateString() + " " + DateTime.Now.ToShortTimeString();

                        e.Graphics.DrawString(testo, new Font(gridTroubles.Font, FontStyle.Italic),
                                              Brushes.Gray, e.MarginBounds.Left + (e.MarginBounds.Width -
                                              e.Graphics.MeasureString(testo,
                                              new Font(gridTroubles.Font, FontStyle.Italic),
                                              e.MarginBounds.Width).Width), e.MarginBounds.Top -
                                              e.Graphics.MeasureString("Guard View",
                                              new Font(gridTroubles.Font, FontStyle.Italic),
                                              e.MarginBounds.Width).Height - 13);

                        cTop = e.MarginBounds.Top;
                        // Draw Columns
                        foreach (DataGridViewColumn GridCol in gridTroubles.Columns) {
                            // Header cells are filled light grey, outlined in black and labelled
                            // with the column's inherited font and colour, which
                            // InitializeTroublesGrid sets.
                            e.Graphics.FillRectangle(new
                                    SolidBrush(Color.LightGray),
                                    new Rectangle((int)arrColumnLefts[cCount],
                                    cTop, (int)arrColumnWidths[cCount], iHeaderHeight));

                            e.Graphics.DrawRectangle(Pens.Black,
                                new Rectangle((int)arrColumnLefts[cCount],
                                cTop, (int)arrColumnWidths[cCount], iHeaderHeight));

                            e.Graphics.DrawString(GridCol.HeaderText,
                                    GridCol.InheritedStyle.Font,
                                    new SolidBrush(GridCol.InheritedStyle.ForeColor),
                                    new RectangleF((int)arrColumnLefts[cCount], cTop,
                                    (int)arrColumnWidths[cCount], iHeaderHeight), strFormat);
                            cCount++;
                        }
                        bNewPage = false;
                        cTop += iHeaderHeight;
                    }

                    // Cells are visited in column order, the same order the lists were filled from
                    // gridTroubles.Columns, so cCount picks the matching position and width.
                    cCount = 0;
                    // Draw Columns Contents
                    foreach (DataGridViewCell Cel in GridRow.Cells) {
                        // Text is drawn only for a non-null value; the border is drawn either way.
                        if (Cel.Value != null) {
                            e.Graphics.DrawString(Cel.Value.ToString(), Cel.InheritedStyle.Font,
                                        new SolidBrush(Cel.InheritedStyle.ForeColor),
                                        new RectangleF((int)arrColumnLefts[cCount], (float)cTop,
                                        (int)arrColumnWidths[cCount], (float)iCellHeight), strFormat);
                        }
                        //Drawing Cells Borders 
                        e.Graphics.DrawRectangle(Pens.Black, new Rectangle((int)arrColumnLefts[cCount],
                                cTop, (int)arrColumnWidths[cCount], iCellHeight));

                        cCount++;
                    }
                    // Moves to the next row and down by this row's height.
                    iRow++;
                    cTop += iCellHeight;
                }
                //Using the HasMorePages property we can indicate whether there is more data to print.
                e.HasMorePages = bMorePagesToPrint;

            } catch (Exception exc) {
                // An error leaves HasMorePages at its default false, so printing stops after this
                // page.
                MessageBox.Show(exc.Message, "Error", MessageBoxButtons.OK,
                            MessageBoxIcon.Error);
            }
        }

        private void btnClose_Click(object sender, EventArgs e) {
            this.Close();
        }

        /// <summary>
        /// Runs before every fetch: resets grid settings and per-column styles, then unbinds and
        /// empties the grid. It indexes columns 0 to 5, the six the designer adds.
        /// </summary>
        void InitializeTroublesGrid() {
            // Columns come from the designer and bind through DataPropertyName to the query's
            // aliases, so none are generated from the table.
            gridTroubles.AutoGenerateColumns = false;
            gridTroubles.AllowUserToAddRows = false;
            gridTroubles.AllowUserToDeleteRows = false;
            gridTroubles.AllowUserToResizeRows = false;
            gridTroubles.MultiSelect = true;
            gridTroubles.RowHeadersWidthSizeMode =
                DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            gridTroubles.ColumnHeadersHeightSizeMode =
                DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Printing measures with the columns' inherited font and draws the headers with their
            // inherited fore colour, which Mono both leaves unset.
            foreach (DataGridViewColumn column in gridTroubles.Columns) {
                column.DefaultCellStyle.Font = gridTroubles.Font;
                column.DefaultCellStyle.ForeColor = gridTroubles.ForeColor;
            }


            // Every column gets a centred header and centred cells with 5 pixels of padding left
            // and right.
            gridTroubles.Columns[0].HeaderCell.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            gridTroubles.Columns[0].CellTemplate.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            gridTroubles.Columns[0].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);

            gridTroubles.Columns[1].HeaderCell.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            gridTroubles.Columns[1].CellTemplate.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            gridTroubles.Columns[1].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);

            gridTroubles.Columns[2].HeaderCell.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            gridTroubles.Columns[2].CellTemplate.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            gridTroubles.Columns[2].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);

            gridTroubles.Columns[3].HeaderCell.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            gridTroubles.Columns[3].CellTemplate.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            gridTroubles.Columns[3].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);

            gridTroubles.Columns[4].HeaderCell.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            gridTroubles.Columns[4].CellTemplate.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            gridTroubles.Columns[4].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);

            gridTroubles.Columns[5].HeaderCell.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            gridTroubles.Columns[5].CellTemplate.Style.Alignment =
                DataGridViewContentAlignment.MiddleCenter;
            gridTroubles.Columns[5].CellTemplate.Style.Padding = new Padding(5, 0, 5, 0);

            // Rows.Clear is only allowed on an unbound grid, so the data source is dropped first.
            gridTroubles.DataSource = null;
            gridTroubles.Rows.Clear();
        }

        /// <summary>
        /// Fetches one page from currentQueryStartDate to currentQueryEndDate, skipping currentSkip
        /// rows and taking at most MAX_RECORDS, shows it, and records its bounds under currentPage.
        /// With a skip of 3 the text ends in ORDER BY t.date_trouble ASC, t.id ASC LIMIT 3, 500.
        /// </summary>
        public void GetTroubles() {
            System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
            InitializeTroublesGrid();

            try {
                // With a closed connection nothing is fetched and the grid stays empty.
                if (conn.State == ConnectionState.Open) {
                    // The date strings and the object filter are put into the SQL text. The dates
                    // come from DateTime formatting, and the ids went through MysqlEscape. LIMIT
                    // skips the rows an earlier page showed and caps each page at MAX_RECORDS rows.
                    this.cmd.CommandText = string.Format("{0}{1} LIMIT {3:d}, {2:d}",
                                                         GetQuerySelectedValues(),
                                                         GetQueryConditions(
                                                             TABLE,
                                                             this.currentQueryStartDate,
                                                             this.currentQueryEndDate,
                                                             this.objects),
                                                         MAX_RECORDS, this.currentSkip);

                    MySqlDataAdapter adapter = new MySqlDataAdapter(this.cmd);
                    DataTable table = new DataTable();
                    adapter.Fill(table);
                    // The grid shows the table through its default view, sorted by date_trouble
                    // like the SQL.
                    table.DefaultView.Sort = "date_trouble";
                    gridTroubles.DataSource = table;
                    this.cmd.ExecuteNonQuery();

                    // Clears the selection the grid gives its first row.
                    if (gridTroubles.Rows.Count > 0) {
                        gridTroubles.Rows[0].Selected = false;
                    }

                    adapter.Dispose();
                    if (gridTroubles.Rows.Count != 0) {
                        int lastIndex = gridTroubles.Rows.Count - 1;
                        if (-1 != lastIndex) {
                            // The page's bounds are stored under currentPage, so paging back or
                            // forward can reuse them. They are taken from the first and last row's
                            // trouble date (column 2, data_trouble).
                            processedPages.Add(new ProcessedPage {
                                PageNumber = this.currentPage,
                                // The skip holds only while the page begins at its query's start date.
                                Skip = GenerateDBFriendlyDate(gridTroubles.Rows[0].Cells[2].Value.ToString())
                                    == this.currentQueryStartDate ? this.currentSkip : 0,
                                StartDate = GenerateDBFriendlyDate(
                                    gridTroubles.Rows[0].Cells[2].Value.ToString()),
                                EndDate = GenerateDBFriendlyDate(
                                    gridTroubles.Rows[lastIndex].Cells[2].Value.ToString()),
                            });
                        }
                    }
                }
            } catch (Exception ex) {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
                MessageBox.Show(ex.Message);
            } finally {
                System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
            }
        }

        //open connection
        private bool OpenConnection() {
            // Returns false after showing the message when MySQL refuses the connection; other
            // exception types reach the caller.
            try {
                conn.Open();
                return true;
            } catch (MySqlException ex) {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        //Close connection
        private bool CloseConnection() {
            // Closing an already closed connection is skipped; only MySqlException is caught.
            try {
                if (conn.State == ConnectionState.Open) {
                    conn.Close();
                }
                return true;
            } catch (MySqlException ex) {
                MessageBox.Show(ex.Message);
                return false;
            }
        }

        /// <summary>
        /// Puts a backslash before each CR, LF, NUL, Ctrl-Z, backslash, single quote and double
        /// quote, so a quote in the value does not end a single-quoted MySQL literal; a'b becomes
        /// a\'b. null passes through.
        /// </summary>
        private String MysqlEscape(String str) {
            if (str == null) {
                return null;
            }

            return Regex.Replace(str, @"[\r\n\x00\x1a\\'""]", @"\$0");
        }

        /// <summary>
        /// Turns a grid cell's date text back into MySQL datetime text using current-culture
        /// parsing; text that does not parse becomes the current time, and the format drops
        /// fractions of a second.
        /// </summary>
        private String GenerateDBFriendlyDate(String cellDate) {
            DateTime cellFormattedDate;
            try {
                cellFormattedDate = DateTime.Parse(cellDate);
            } catch (Exception) {
                cellFormattedDate = DateTime.Now;
            }
            return cellFormattedDate.ToString("yyyy-MM-dd HH:mm:ss");
        }

        /// <summary>
        /// Sets both the original and current ranges from the reporter and builds the object
        /// filter; called once on load, before any query.
        /// </summary>
        void InitDBRequestMembers() {
            int monitoringInit = 0, monitoringEnd = 0;
            DateTime repFrom = frmReport.reportFromR;
            DateTime repTo = frmReport.reportToR;

            Int32.TryParse(repFrom.ToString("yyyyMM"), out monitoringInit);
            Int32.TryParse(repTo.ToString("yyyyMM"), out monitoringEnd);
            this.originalQueryStartDate = repFrom.ToString("yyyy-MM-dd HH:mm:ss");
            this.originalQueryEndDate = repTo.ToString("yyyy-MM-dd HH:mm:ss");

            this.currentQueryStartDate = originalQueryStartDate;
            this.currentQueryEndDate = originalQueryEndDate;

            // t_objects "1, '2'" gives " AND t.id_obj IN ('1','2') "; a null or empty value leaves
            // objects empty, so no object filter is applied.
            if (frmReport.t_objects != null) {
                if (frmReport.t_objects.Length > 0) {
                    string[] ids = frmReport.t_objects.Split(',');
                    for (int idx = 0; idx < ids.Length; idx++) {
                        // Whitespace and then surrounding single quotes are trimmed before
                        // escaping, so ids given already quoted are not quoted twice.
                        ids[idx] = "'" + MysqlEscape(ids[idx].Trim().Trim('\'')) + "'";
                    }
                    this.objects = String.Format(" AND t.id_obj IN ({0}) ", String.Join(",", ids));
                }
            }
        }

        private string GetQuerySelectedValues() {
            // The aliases match the grid columns' DataPropertyName values, so renaming one breaks
            // its column binding. Zero dates become FROM_UNIXTIME(0) for date_trouble and NULL for
            // date_reason.
            string query = "SELECT\r\n" +
                           "                            t.id_obj,\r\n" +
                           "                            IF ( t.date_trouble = '0000-00-00', FROM_UNIXTIME(0), t.date_trouble ) as date_trouble,\r\n" +
                           "                            IF ( t.date_reason = '0000-00-00', NULL, t.date_reason ) as date_reason,\r\n" +
                           "                            t.trouble,\r\n" +
                           "                            t.reason,\r\n" +
                           "                            CONCAT (o.num, ' - ', o.name) as name";

            return query;
        }

        private string GetQueryCountValues() {
            // Paired with GetQueryConditions to count the rows the paged query would return
            // without LIMIT.
            return "SELECT COUNT(*)";
        }

        private string GetQueryConditions(string table,
                                          string msql_tf,
                                          string msql_tt,
                                          string objects) {
            // Both date bounds are inclusive. Ordering by t.id after the date keeps rows with
            // equal dates in a fixed order, which the skip count relies on to pass over the same
            // rows each time.
            string query = String.Format("\r\n" +
                "                        FROM {0} t\r\n" +
                "                        JOIN objects o ON (o.id = t.id_obj)\r\n" +
                "                        WHERE t.date_trouble >= '{1}'\r\n" +
                "                          AND t.date_trouble <= '{2}'\r\n" +
                "                            {3}\r\n" +
                "                        ORDER BY t.date_trouble ASC, t.id ASC", table, msql_tf, msql_tt, objects);

            return query;
        }

        /// <summary>
        /// Linear search returning the first entry with that number, or null for a page not yet
        /// fetched.
        /// </summary>
        private ProcessedPage GetProcessedPageByNumber(long pageNumber) {
            foreach (ProcessedPage page in this.processedPages) {
                if (page.PageNumber == pageNumber) {
                    return page;
                }
            }
            return null;
        }

        /// <summary>
        /// Runs on the thread started in Load. It counts rows over the original range on its own
        /// connection, sets totalPages, then updates the page controls through Invoke because they
        /// belong to the UI thread.
        /// </summary>
        private void InitializePaginationMembers() {
            MySqlConnection connSub = new MySqlConnection(this.connString);
            MySqlCommand cmdSub = new MySqlCommand();
            cmdSub.Connection = connSub;

            string baseQuery = string.Empty;

            try {
                connSub.Open();

                baseQuery = string.Format("({0}{1})",
                    GetQueryCountValues(),
                    GetQueryConditions(TABLE,
                        this.originalQueryStartDate,
                        this.originalQueryEndDate,
                        this.objects
                    )
                );

                long countVal = 0;
                try {
                    if (connSub.State == ConnectionState.Open) {
                        cmdSub.CommandText = baseQuery;
                        MySqlDataReader dr = cmdSub.ExecuteReader();

                        // COUNT(*) yields one row; the loop keeps its value.
                        while (dr.Read()) {
                            countVal = dr.GetInt64(0);
                        }

                        dr.Close();
                        this.totalRepliesInReport += countVal;
                    }
                } catch(Exception exc) {
                    MessageBox.Show(exc.Message);
                    // After a count error the page controls are left as they are and totalPages
                    // stays 1.
                    return;
                }

                // Count divided by 500, rounded up. For example, 1200 records give 3 pages and 1000
                // give 2. 0 records give 1 page.
                this.totalPages = Math.Max(1, (int)Math.Ceiling((double)this.totalRepliesInReport / (double)MAX_RECORDS));

                PageLeftBtn.Invoke((MethodInvoker)delegate {
                    PageLeftBtn.Enabled = false;
                });
                PageRightBtn.Invoke((MethodInvoker)delegate {
                    PageRightBtn.Enabled = true;
                });
                PageRightBtn.Invoke((MethodInvoker)delegate {
                    // This later assignment decides the state: enabled only with two or more
                    // pages, so 1200 records enable it and 300 do not.
                    PageRightBtn.Enabled = 1 < totalPages;
                });
                CurrentPageTB.Invoke((MethodInvoker)delegate {
                    // The grid already holds page 0, shown as 1.
                    CurrentPageTB.Text = string.Format("{0:d}", 1);
                });
                TotalPagesTB.Invoke((MethodInvoker)delegate {
                    TotalPagesTB.Text = string.Format("{0:d}", this.totalPages);
                });
            } catch (MySqlException ex) {
                MessageBox.Show(ex.Message);
            } catch (InvalidOperationException) {
                // The form was closed before the count came back; there is nothing left to show it.
            } finally {
                if (cmdSub != null) cmdSub.Dispose();
                if (connSub != null && connSub.State == ConnectionState.Open) {
                    connSub.Close();
                    connSub.Dispose();
                }
            }
        }

        /// <summary>
        /// Closes the UI-thread connection; the counting thread opens and closes its own.
        /// </summary>
        private void FormTroublePrint_FormClosing(object sender, FormClosingEventArgs e) {
            if (this.conn.State != ConnectionState.Closed) {
                this.CloseConnection();
            }
        }

        /// <summary>
        /// currentPage is zero-based and is shown plus one, so the last page is totalPages - 1. A
        /// page not yet visited starts from the last shown row's trouble date, past the rows of
        /// that date already shown, and runs to the original end date.
        /// </summary>
        private void PageRightBtn_Click(object sender, EventArgs e) {
            // With 3 pages, moving right works from currentPage 0 and 1; reaching 2 disables the
            // button.
            if (this.totalPages - 1 > this.currentPage) {
                this.currentPage++;
                ProcessedPage processedPage = GetProcessedPageByNumber(this.currentPage);
                if (processedPage != null) {
                    this.currentQueryStartDate = processedPage.StartDate;
                    this.currentQueryEndDate = processedPage.EndDate;
                    this.currentSkip = processedPage.Skip;
                    GetTroubles();
                } else {
                    // Page 0 starts at the original start with skip 0; if its last 3 rows share
                    // lastDate, the next query starts at lastDate with skip 3. A following 500-row
                    // page that begins and ends at that same date raises the skip to 3 + 500 =
                    // 503.
                    int lastIndex = gridTroubles.Rows.Count - 1;
                    if (-1 != lastIndex) {
                        string lastDate = GenerateDBFriendlyDate(
                                            gridTroubles.Rows[lastIndex].Cells[2].Value.ToString());
                        int shown = 0;
                        // Rows are sorted by date, so the rows equal to lastDate are the trailing
                        // ones on this page.
                        foreach (DataGridViewRow row in gridTroubles.Rows) {
                            if (GenerateDBFriendlyDate(row.Cells[2].Value.ToString()) == lastDate) shown++;
                        }
                        this.currentSkip = (this.currentQueryStartDate == lastDate ? this.currentSkip : 0) + shown;
                        this.currentQueryStartDate = lastDate;
                        this.currentQueryEndDate = this.originalQueryEndDate;
                        GetTroubles();
                    }
                }
                this.PageLeftBtn.Enabled = true;
                this.CurrentPageTB.Text = string.Format("{0:d}", (this.currentPage + 1));
                // At the last page the right button turns off.
                if (this.totalPages - 1 == this.currentPage) {
                    this.PageRightBtn.Enabled = false;
                }
                return;
            }
            // Reached when already on the last page, or before the count has raised totalPages
            // above 1.
            this.PageRightBtn.Enabled = false;
        }

        /// <summary>
        /// Reloads a stored page with its start date and skip but the original end date; LIMIT
        /// keeps it to MAX_RECORDS rows. Page 0 is stored once it has rows, so moving back can
        /// reach it.
        /// </summary>
        private void PageLeftBtn_Click(object sender, EventArgs e) {
            if (0 < this.currentPage) {
                this.currentPage--;
                ProcessedPage processedPage = GetProcessedPageByNumber(this.currentPage);
                // Only a stored page triggers a reload and a new page number in the box.
                if (processedPage != null) {
                    this.currentQueryStartDate = processedPage.StartDate;
                    this.currentQueryEndDate = this.originalQueryEndDate;
                    this.currentSkip = processedPage.Skip;
                    GetTroubles();

                    this.PageRightBtn.Enabled = true;
                    this.CurrentPageTB.Text = string.Format("{0:d}", (this.currentPage + 1));
                }
                if (this.currentPage == 0) {
                    this.PageLeftBtn.Enabled = false;
                }
                return;
            }
            // Reached only at page 0, where the button stays off.
            this.PageLeftBtn.Enabled = false;
        }
    }
}
