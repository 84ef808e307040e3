/*
 * Hosts the archive and alarm-state child windows in an MDI area and links the menus to them. On
 * load it reads the reaction mode from the registry and splits the MDI client area between the two
 * children. It then creates the alarm panel and shows both children, each of which is given this
 * form so it can reach the public fields and to_log. The Lock menu locks or unlocks both children,
 * and the region box keeps current_regions current. Settings and Reports open a new window on
 * every click.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Microsoft.Win32;

namespace Monitor.Forms
{
    /// <summary>
    /// The Monitor's main window: an MDI container holding the signal archive and the alarm states,
    /// with the alarm panel, the region and number filter, and the Settings and Reports windows.
    /// </summary>
    public partial class MonitoMainForm : Form
    {
        /// <summary>
        /// Registry key under the current user that holds the Reaction value.
        /// </summary>
        const string RegistryRoot = "HKEY_CURRENT_USER\\Software\\Tortabex Electronics";

        public string current_user = Environment.UserName;
        /// <summary>
        /// Region filter text; it falls back to this default whenever the box is blank.
        /// </summary>
        public string current_regions = "All Regions";
        public FormAlarmPanel frmAlarmPanel;
        public FormChildAlarmState frmAlarmStates;
        public FormChildArchive frmArchive;

        public MonitoMainForm()
        {
            InitializeComponent();
        }

        private void MonitoMainForm_Load(object sender, EventArgs e)
        {
            // A missing value (null) or any text other than "Manual" leaves manual reaction off.
            menuManual.Checked = (string)Registry.GetValue(RegistryRoot, "Reaction", null) == "Manual";

            // The archive takes the upper three fifths of the client area, the alarm states the rest.
            Rectangle area = Controls.OfType<MdiClient>().First().ClientRectangle;
            // Integer arithmetic: for a client area 600 high, split is 360, so the archive gets
            // the top 360 rows and the alarm states the remaining 240.
            int split = area.Height * 3 / 5;
            ChildWindowsHelper.SignalsArchivBounds = new Rectangle(0, 0, area.Width, split);
            ChildWindowsHelper.AlarmStatesBounds = new Rectangle(0, split, area.Width, area.Height - split);

            frmAlarmPanel = new FormAlarmPanel(this);
            // Both children become MDI children inside this window; the alarm panel does not, and
            // it is created but not shown here.
            frmAlarmStates = new FormChildAlarmState(this) { MdiParent = this };
            frmArchive = new FormChildArchive(this) { MdiParent = this };
            frmAlarmStates.Show();
            frmArchive.Show();
        }

        public void to_log(string message)
        {
            try
            {
                // Appends to monitor.log in the working directory, opening and closing the file
                // for each message; any failure is swallowed, so logging never throws to the
                // caller.
                using (StreamWriter sw = new StreamWriter("monitor.log", true))
                {
                    sw.WriteLine(DateTime.Now + " " + message);
                }
            }
            catch
            {
            }
        }

        private void menuLock_Click(object sender, EventArgs e)
        {
            // With CheckOnClick the item's Checked value is toggled before Click is raised, so
            // this reads the new state.
            if (menuLock.Checked)
            {
                frmArchive.SetWindowLock();
                frmAlarmStates.SetWindowLock();
            }
            else
            {
                frmArchive.SetWindowUnlock();
                frmAlarmStates.SetWindowUnlock();
            }
        }

        private void menuManual_Click(object sender, EventArgs e)
        {
            // Stored as the text "Manual" or "Auto"; the next load compares it against "Manual".
            Registry.SetValue(RegistryRoot, "Reaction", menuManual.Checked ? "Manual" : "Auto");
        }

        private void menuSettings_Click(object sender, EventArgs e)
        {
            // A new window on every click, so several can be open at once.
            new FormObjectSettings(this).Show();
        }

        private void menuReports_Click(object sender, EventArgs e)
        {
            new FormReporter(this).Show();
        }

        private void toolStripRegions_TextChanged(object sender, EventArgs e)
        {
            // Whitespace-only text counts as blank; any other text is kept untrimmed.
            current_regions = toolStripRegions.Text.Trim().Length > 0 ? toolStripRegions.Text : "All Regions";
        }
    }
}
