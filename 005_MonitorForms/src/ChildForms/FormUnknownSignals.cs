/*
 * Shows a read-only grid of this month's archive rows for one number. The query runs once, in the
 * constructor, so the list does not refresh while the form is open.
 */
using System.Windows.Forms;

namespace Monitor.Forms.ChildForms
{
    /// <summary>
    /// This month's signals of a number that no object has: date, message and code.
    /// </summary>
    public class FormUnknownSignals : Form
    {
        private DataGridView gridSignals;

        public FormUnknownSignals(uint num)
        {
            InitializeComponent();
            Text = "Unknown signals: " + num;

            // NOT EXISTS drops every row whose number belongs to an object; the number is bound as
            // a parameter.
            gridSignals.DataSource = DatabaseHelper.GetTable("SELECT DATE_FORMAT(a.msg_time, '%d.%m.%Y %H:%i:%s') AS date, " +
                "a.message, a.status AS code FROM " + DatabaseHelper.ArchiveTable() + " a WHERE a.num = @num AND NOT EXISTS " +
                "(SELECT * FROM objects o WHERE o.num = a.num) ORDER BY a.id DESC", "@num", num);
        }

        private void InitializeComponent()
        {
            this.gridSignals = new System.Windows.Forms.DataGridView();
            ((System.ComponentModel.ISupportInitialize)(this.gridSignals)).BeginInit();
            this.SuspendLayout();
            this.gridSignals.AllowUserToAddRows = false;
            this.gridSignals.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridSignals.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridSignals.Name = "gridSignals";
            this.gridSignals.ReadOnly = true;
            this.gridSignals.RowHeadersVisible = false;
            this.ClientSize = new System.Drawing.Size(500, 300);
            this.Controls.Add(this.gridSignals);
            this.Name = "FormUnknownSignals";
            ((System.ComponentModel.ISupportInitialize)(this.gridSignals)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
