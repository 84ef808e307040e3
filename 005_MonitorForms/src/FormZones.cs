/*
 * Edits one zone of an object: an item id of 0 means a new zone, and any other id loads the zone's
 * place and number through the object card on Load. OK builds an INSERT or an UPDATE on zones with
 * escaped text and passes it to the object card, then calls the card's GetZones.
 */
using System;
using System.Text.RegularExpressions;
using System.Windows.Forms;

namespace Monitor.Forms
{
    public partial class FormZones : Form
    {
        private uint id;
        private uint id_object;
        private FormObjectCard frmObjectCard;


        public FormZones(FormObjectCard frm, uint id_obj, uint id_item, bool openZone)
        {
            InitializeComponent();

            this.frmObjectCard = frm;
            this.id_object = id_obj;
            this.id = id_item;
        }

        private void FormZones_Load(object sender, EventArgs e)
        {
            if(id > 0)
            {
                GetData();
            }
        }

        private void GetData()
        {
            GetZonesStruct item = new GetZonesStruct();

            // The zone is loaded only when an object id is set as well as an item id.
            if (id_object > 0)
            {
                item = frmObjectCard.GetZoneByID(id);

                tName.Text = item.place;
                tZone.Text = item.zone.ToString();
            }
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            string sql = string.Empty;

            if (id == 0)
            {
                // Place and zone go inside double quotes, so MysqlEscape must put a backslash
                // before any double quote in them; Hall "A" becomes Hall \"A\".
                sql = string.Format("INSERT INTO zones (id_obj, place, zone) VALUES ({0}, \"{1}\", \"{2}\")",
                    id_object, MysqlEscape(tName.Text), MysqlEscape(tZone.Text));
            }
            else
            {
                sql = string.Format("UPDATE zones SET id_obj = {0}, place = \"{1}\", zone = \"{2}\" WHERE id = {3}",
                    id_object, MysqlEscape(tName.Text), MysqlEscape(tZone.Text), id);
            }
            try
            {
                // An exception from either the save or GetZones ends up in the catch below.
                frmObjectCard.ExecuteQuery(sql);
                frmObjectCard.GetZones();
            }
            catch (Exception ex)
            {
                // The dialog stays open, so a failed save is not taken for a saved one.
                MessageBox.Show(ex.Message);
                return;
            }
            Close();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private string MysqlEscape(string str)
        {
            if (str == null)
            {
                return null;
            }
            return Regex.Replace(str, @"[\r\n\x00\x1a\\'""]", @"\$0");
        }
    }
}
