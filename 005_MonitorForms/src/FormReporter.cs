using System;
using System.Windows.Forms;
using Monitor.Forms.ChildForms;

namespace Monitor.Forms
{
    /// <summary>
    /// The reports window: a date-time range and an optional list of object ids (separated by
    /// commas); the Troubles button opens the troubles report for that request.
    /// </summary>
    public partial class FormReporter : Form
    {
        private MonitoMainForm frmMain;
        public DateTime reportFromR;
        public DateTime reportToR;
        public string t_objects = string.Empty;

        public FormReporter(MonitoMainForm frm)
        {
            InitializeComponent();
            frmMain = frm;
            dtFrom.Value = DateTime.Today.AddMonths(-1);
            dtTo.Value = DateTime.Today.AddDays(1).AddSeconds(-1);
        }

        private void btnTroubles_Click(object sender, EventArgs e)
        {
            reportFromR = dtFrom.Value;
            reportToR = dtTo.Value;
            t_objects = textObjects.Text;
            new FormTroublePrint(this).Show();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
