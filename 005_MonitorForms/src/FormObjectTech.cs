/*
 * Edits one technology assignment of an object in a dialog owned by a FormObjectCard. Loading
 * fetches the card's full list into data and binds each entry's info text to comboMaster at the
 * same position; for an existing row (id above zero) it also loads the row and preselects its
 * entry. Saving writes an INSERT or UPDATE on objects_tech through the card, then calls GetTech on
 * it and closes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Monitor.Forms;
using System.Text.RegularExpressions;
namespace Monitor.Forms
{
    public partial class FormObjectTech : Form
    {
        private uint id = 0;
        private uint id_object = 0;
        private FormObjectCard frmObjectCard;
        /// <summary>
        /// Kept in the same order as dataTech, so comboMaster.SelectedIndex indexes both.
        /// </summary>
        private List<GetTechStruct> data = new List<GetTechStruct>();
        private List<String> dataTech = new List<String>();
        private GetObjectTechStruct fc;

        public FormObjectTech(FormObjectCard frm, uint id_obj, uint id_item)
        {
            InitializeComponent();
            this.id_object = id_obj;
            this.id = id_item;
            this.frmObjectCard = frm;
        }

   
        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GetData()
        {
            if (id > 0)
            {
                fc = frmObjectCard.GetTechByID(id);
                data = frmObjectCard.GetAllTech(false);
                int index = 0;
                int i = 0;
                foreach (GetTechStruct gp in data)
                {
                    dataTech.Add(gp.info);
                    // index stays 0, the first entry, when nothing matches or id_tech is 0; with
                    // several matches the last one wins.
                    if (gp.id == fc.id_tech && fc.id_tech != 0)
                    {
                        index = i;
                    }
                    i++;
                }
                comboMaster.DataSource = dataTech.ToArray();
                if (dataTech.Count > 0)
                {
                    comboMaster.SelectedIndex = index;
                }
                textCount.Text = fc.count.ToString();

                // A stored active of 0 ticks checkActive, and save writes to_arc 0 when it is
                // ticked and 1 otherwise. The box is never cleared here, so it keeps its unticked
                // start for other values.
                if (fc.active == 0)
                {
                    checkActive.Checked = true;
                }

                if (fc.own == 1)
                {
                    checkOwn.Checked = true;
                }

            }
            else
            {
                data = frmObjectCard.GetAllTech(false);
                foreach (GetTechStruct gp in data)
                {
                    dataTech.Add(gp.info);
                }
                comboMaster.DataSource = dataTech.ToArray();
                if (dataTech.Count > 0)
                {
                    comboMaster.SelectedIndex = 0;
                }
                // A new row starts with a count of "0".
                textCount.Text = "0";
            }
        }

        private void FormObjectTech_Load(object sender, EventArgs e)
        {
            GetData();
            // A new row defaults to active; this runs after GetData, which never touches
            // checkActive when id is 0.
            if (id == 0)
            {
                checkActive.Checked = true;
            }
        }

        /// <summary>
        /// Puts a backslash before CR, LF, NUL, 0x1A, backslash and both quote characters; a null
        /// string stays null.
        /// </summary>
        private string MysqlEscape(string str)
        {
            if (str == null)
            {
                return null;
            }
            return Regex.Replace(str, "[\\r\\n\\x00\\x1a\\\\'\"]", @"\$0");
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            // With no selection, index is -1 and id_tech is saved as 0.
            int index = comboMaster.SelectedIndex;
            string sql = string.Empty;
            int id_mas = 0;
            try
            {
                if (index != -1)
                {
                    id_mas = data[index].id;
                }
                if (id == 0)
                {
                    // count is sent as escaped, quoted text straight from the box rather than
                    // parsed as a number, and updated_time is set by the database with NOW().
                    sql = string.Format("INSERT INTO objects_tech (id_object, id_tech, count, is_own, updated_time, to_arc) VALUES ({0}, {1}, \"{2}\", {3}, NOW(), {4})", new object[] { id_object, id_mas, MysqlEscape(textCount.Text), checkOwn.Checked ? 1 : 0, checkActive.Checked ? 0 : 1});
                }
                else
                {
                    sql = string.Format("UPDATE objects_tech SET id_tech = {0}, count = \"{1}\", is_own = {2}, updated_time = NOW(), to_arc = {3} WHERE id = {4}", new object[] { id_mas, MysqlEscape(textCount.Text), checkOwn.Checked ? 1 : 0, checkActive.Checked ? 0 : 1, id });
                }

                frmObjectCard.ExecuteQuery(sql);
                frmObjectCard.GetTech();
            }
            catch (Exception ex)
            {
                // The dialog stays open, so a failed save is not taken for a saved one.
                MessageBox.Show(ex.Message);
                return;
            }
            Close();
        }
    }
}
