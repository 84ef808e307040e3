/*
 * Adds or edits a region or a receiver in a dialog owned by FormObjectSettings; sType "region"
 * targets the regions table and any other value targets receivers. Loading sets the window title
 * by type and, for an existing row, reads its name and active state. OK writes an INSERT or UPDATE
 * through the owner, then calls GetRegions or GetReceivers on it and closes.
 */
using System;
using System.Windows.Forms;
using System.Text.RegularExpressions;
namespace Monitor.Forms
{
    public partial class FormRegions : Form
    {
        private FormObjectSettings frmObjectSettings;
        private uint id = 0;
        /// <summary>
        /// Compared only with "region"; every other value is treated as a receiver.
        /// </summary>
        private string _type;

        public FormRegions(FormObjectSettings frm, uint id_item, string sType)
        {
            InitializeComponent();
            this.id = id_item;
            this.frmObjectSettings = frm;
            this._type = sType;
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string sql = string.Empty;
            if (_type == "region")
            {
                if (id == 0)
                {
                    // A ticked active box is saved as to_arc 0, an unticked one as 1.
                    sql = string.Format("INSERT INTO regions (name, to_arc) VALUES (\"{0}\", \"{1}\")", MysqlEscape(tName.Text), checkActive.Checked ? 0 : 1);
                }
                else
                {
                    sql = string.Format("UPDATE regions SET name = \"{0}\", to_arc = {1} WHERE id = {2}", MysqlEscape(tName.Text), checkActive.Checked ? 0 : 1, id);
                }
                frmObjectSettings.ExecuteQuery(sql);
                frmObjectSettings.GetRegions();
            }
            else
            {
                if (id == 0)
                {
                    sql = string.Format("INSERT INTO receivers (name, to_arc) VALUES (\"{0}\", \"{1}\")", MysqlEscape(tName.Text), checkActive.Checked ? 0 : 1);
                }
                else
                {
                    sql = string.Format("UPDATE receivers SET name = \"{0}\", to_arc = {1} WHERE id = {2}", MysqlEscape(tName.Text), checkActive.Checked ? 0 : 1, id);
                }
                frmObjectSettings.ExecuteQuery(sql);
                frmObjectSettings.GetReceivers();
            }
            Close();
        }

        private void GetData()
        {
            // Receivers are read into the same struct type as regions.
            GetRegionsStruct fc = new GetRegionsStruct();
            if (id > 0)
            {
                if (_type == "region")
                {
                    fc = frmObjectSettings.GetRegionByID(id);
                }
                else
                {
                    fc = frmObjectSettings.GetReceiverByID(id);
                }
                tName.Text = fc.name;
                // Only a stored active of 0 ticks the box; otherwise it keeps its unticked start.
                if (fc.active == 0) checkActive.Checked = true;
            }
        }
        /// <summary>
        /// Puts a backslash before CR, LF, NUL, 0x1A, backslash and both quote characters before
        /// the name is placed between double quotes.
        /// </summary>
        private string MysqlEscape(string str)
        {
            if (str == null)
            {
                return null;
            }
            return Regex.Replace(str, "[\\r\\n\\x00\\x1a\\\\'\"]", @"\$0");
        }

        private void FormRegions_Load(object sender, EventArgs e)
        {
            if (_type == "region")
            {
                this.Text = "Регион";
            }
            else 
            {
                this.Text = "Приемник";
            }

            if (id > 0)
            {
                GetData();
            }
            else
            {
                // A new region or receiver starts as active.
                checkActive.Checked = true;
            }
        }
    }
}
