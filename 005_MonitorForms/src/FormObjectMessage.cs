/*
 * Edits one alarm message of an object in a dialog owned by a FormObjectCard. Loading fetches the
 * card's signal list, binds each signal's alarm text to comboSignal at the same position, and for
 * an existing message also loads it and fills the fields. Saving builds an INSERT or UPDATE on the
 * messages table, runs it through the card, calls GetMessages on the card and closes. Picking a
 * signal copies that signal's texts, codes and flags into the fields, while the loaded message
 * decides whether codes are shown and saved as CID, SIA or hex.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Monitor;
using Monitor.Forms;
using System.Text.RegularExpressions;

namespace Monitor.Forms
{
    public partial class FormObjectMessage : Form
    {
        /// <summary>
        /// Row id of the message being edited; 0 means a new row, which makes save INSERT instead
        /// of UPDATE.
        /// </summary>
        private uint id = 0;
        private uint id_object = 0;
        private FormObjectCard frmObjectCard;
        /// <summary>
        /// Signals from the card, kept in the same order as dataAlarm, so comboSignal.SelectedIndex
        /// indexes both.
        /// </summary>
        private List<GetMessagesStruct> data = new List<GetMessagesStruct>();
        private List<String> dataAlarm = new List<String>();
        /// <summary>
        /// The edited message. Only GetData assigns it, and only when id is above zero. Its is_cid
        /// and is_sia choose the code format on display and on save.
        /// </summary>
        private GetMessagesStruct fc;
        /// <summary>
        /// Codes settled by btnSave_Click just before the SQL is built: parsed from the text boxes
        /// for hex messages, copied from fc otherwise.
        /// </summary>
        private int code_al = 0;
        private int code_rest = 0;

        public FormObjectMessage(FormObjectCard frm, uint id_obj, uint id_item)
        {
            InitializeComponent();
            this.id_object = id_obj;
            this.id = id_item;
            this.frmObjectCard = frm;
        }

        private void FormObjectMessage_Load(object sender, EventArgs e)
        {
            GetData();
        }

        private void btnClose_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void GetData()
        {
            if (id > 0)
            {
                // fc must be set before the combo is bound, because binding selects a signal and
                // comboSignal_SelectedIndexChanged reads fc to choose between hex and decimal
                // codes.
                fc = frmObjectCard.GetMessageByID(id);
                data = frmObjectCard.GetSignals();
                int index = 0;
                int i = 0;
                // index stays 0 when no signal matches fc.id_sig or id_sig is 0, so the first
                // signal is then shown; if several match, the last one wins.
                foreach (GetMessagesStruct gp in data)
                {
                    dataAlarm.Add(gp.msg_al);
                    if (gp.id == fc.id_sig && fc.id_sig != 0)
                    {
                        index = i;
                    }
                    i++;
                }
                comboSignal.DataSource = dataAlarm.ToArray();
                if (data.Count > 0)
                {
                    // Selecting can fire comboSignal_SelectedIndexChanged, which overwrites every
                    // field with the signal's values, so the branches below write the message's
                    // own values afterwards.
                    comboSignal.SelectedIndex = index;
                }

                if (fc.is_cid == 1)
                {
                    textAlarmMessage.Text = fc.msg_al;
                    textAlarmCode.Enabled = false;
                    // CID codes are shown read-only with a prefix; with code_al 130 the boxes read
                    // "1 130" and "3 130". Save does not read these boxes and takes the codes from
                    // fc.
                    textAlarmCode.Text = "1 " + fc.code_al.ToString();
                    textRestoreMessage.Text = fc.msg_rest;
                    textRestoreCode.Enabled = false;
                    textRestoreCode.Text = "3 " + fc.code_al.ToString();
                }
                else if (fc.is_sia == 1)
                {
                    textAlarmMessage.Text = fc.msg_al;
                    textAlarmCode.Enabled = false;
                    // SIA codes appear in decimal and are read-only; save also takes them from fc.
                    textAlarmCode.Text = fc.code_al.ToString();
                    textRestoreMessage.Text = fc.msg_rest;
                    textRestoreCode.Enabled = false;
                    textRestoreCode.Text = fc.code_rest.ToString();
                }
                else
                {
                    // Other messages show uppercase hex padded to two digits: 10 gives "A", then
                    // "0A"; 255 gives "FF"; 300 gives "12C", which is left as is.
                    string alarmHex = fc.code_al.ToString("X");
                    alarmHex = alarmHex.Length == 1 ? "0" + alarmHex : alarmHex;
                    string restoreHex = fc.code_rest.ToString("X");
                    restoreHex = restoreHex.Length == 1 ? "0" + restoreHex : restoreHex;
                    textAlarmMessage.Text = fc.msg_al;
                    textAlarmCode.Text = alarmHex;
                    textRestoreMessage.Text = fc.msg_rest;
                    textRestoreCode.Text = restoreHex;
                }

                // The signal's selection above may have ticked both boxes; the message's own
                // flags decide.
                if (fc.test_flag == 1)
                {
                    // Ticking fires checkTest_CheckedChanged, which writes "120"; the stored test
                    // value is written after it, so it wins. If the box was already ticked, no
                    // event fires and the value is still written.
                    checkTest.Checked = true;
                    textTest.Text = fc.test.ToString();
                }
                else
                {
                    // Unticking a ticked box makes checkTest_CheckedChanged write "0" and disable
                    // textTest.
                    checkTest.Checked = false;
                }

                if (fc.flag == 1)
                {
                    checkRest.Checked = true;
                }
                else
                {
                    checkRest.Checked = false;
                }

                // The two tooltip boxes are only ever ticked here, never cleared, so they keep
                // their unticked start when the flags are not 1.
                if (fc.is_al_info == 1)
                {
                    checkAlarmToolTip.Checked = true;
                }

                if (fc.is_rest_info == 1)
                {
                    checkRestoreToolTip.Checked = true;
                }
            }
            else
            {
                // A new message: selecting the first signal fills the fields from it through
                // comboSignal_SelectedIndexChanged.
                data = frmObjectCard.GetSignals();
                foreach (GetMessagesStruct gp in data)
                {
                    dataAlarm.Add(gp.msg_al);
                }
                comboSignal.DataSource = dataAlarm.ToArray();
                if (dataAlarm.Count > 0)
                {
                    comboSignal.SelectedIndex = 0;
                }
            }
        }

        private void btnSave_Click(object sender, EventArgs e)
        {
            int index = comboSignal.SelectedIndex;
            // A hex message's codes come from the editable boxes, so "0A" parses to 10 and "FF" to
            // 255; an empty or non-hex box throws.
            if (fc.is_sia == 0 && fc.is_cid == 0)
            {
                try
                {
                    int alarmHex = int.Parse(textAlarmCode.Text, System.Globalization.NumberStyles.HexNumber);
                    Console.WriteLine(alarmHex);
                    code_al = alarmHex;
                    int restoreHex = int.Parse(textRestoreCode.Text, System.Globalization.NumberStyles.HexNumber);
                    Console.WriteLine(restoreHex);
                    code_rest = restoreHex;
                }
                catch (Exception ex)
                {
                    // A code that is not hex leaves the dialog open to be put right.
                    MessageBox.Show(ex.Message);
                    return;
                }
            }
            else
            {
                // CID and SIA codes come from the loaded message, because their boxes are
                // read-only and hold display text such as "1 130" that would not parse as a
                // number.
                code_al = fc.code_al;
                code_rest = fc.code_rest;
            }
            string sql = string.Empty;
            int id_sig = 0;
            try
            {
                // With no selected signal, id_sig is saved as 0.
                if (index != -1)
                {
                    id_sig = data[index].id;
                }
                // Text fields go through MysqlEscape and sit inside double quotes; checkboxes
                // become 0 or 1, and is_cid and is_sia are copied from fc so the message keeps its
                // format.
                if (id == 0)
                {
                    sql = string.Format("INSERT INTO messages (id_sig, id_obj, is_cid, is_sia, code_al, msg_al, code_rest, msg_rest, flag, test_flag, test, is_al_info, is_rest_info) VALUES ({0}, {1}, {2}, {3}, {4}, \"{5}\", {6}, \"{7}\", {8}, {9}, \"{10}\", {11}, {12})", new object[] { id_sig, id_object, fc.is_cid, fc.is_sia, code_al, MysqlEscape(textAlarmMessage.Text), code_rest, MysqlEscape(textRestoreMessage.Text), checkRest.Checked ? 1 : 0, checkTest.Checked ? 1 : 0, MysqlEscape(textTest.Text), checkAlarmToolTip.Checked ? 1 : 0, checkRestoreToolTip.Checked ? 1 : 0 });
                }
                else
                {
                    sql = string.Format("UPDATE messages SET id_sig = {0}, id_obj = {1}, is_cid = {2}, is_sia = {3}, code_al = {4}, msg_al = \"{5}\", code_rest = {6}, msg_rest = \"{7}\", flag = {8}, test_flag = {9}, test = \"{10}\", is_al_info = {11}, is_rest_info = {12} WHERE id = {13}", new object[] { id_sig, id_object, fc.is_cid, fc.is_sia, code_al, MysqlEscape(textAlarmMessage.Text), code_rest, MysqlEscape(textRestoreMessage.Text), checkRest.Checked ? 1 : 0, checkTest.Checked ? 1 : 0, MysqlEscape(textTest.Text), checkAlarmToolTip.Checked ? 1 : 0, checkRestoreToolTip.Checked ? 1 : 0, id });
                }

                // The dialog closes only after both calls on the card have returned.
                frmObjectCard.ExecuteQuery(sql);
                frmObjectCard.GetMessages();
            }
            catch (Exception ex)
            {
                // The dialog stays open, so a failed save is not taken for a saved one.
                MessageBox.Show(ex.Message);
                return;
            }
            Close();
        }

        private void comboSignal_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 while the combo has no selection, and then no field is changed.
            if (comboSignal.SelectedIndex != -1)
            {
                int index = 0;
                // Counting through data to the selected position reads the same item as
                // data[SelectedIndex], which relies on data and the combo items staying aligned.
                foreach (GetMessagesStruct gp in data)
                {
                    if (index == comboSignal.SelectedIndex)
                    {
                        // A message that is neither CID nor SIA keeps its codes in hex, as the save
                        // reads them.
                        bool hex = fc.is_sia == 0 && fc.is_cid == 0;
                        textAlarmMessage.Text = gp.msg_al;
                        // X2 pads to two hex digits, matching GetData, so 10 becomes "0A".
                        textAlarmCode.Text = hex ? gp.code_al.ToString("X2") : gp.code_al.ToString();
                        textRestoreMessage.Text = gp.msg_rest;
                        textRestoreCode.Text = hex ? gp.code_rest.ToString("X2") : gp.code_rest.ToString();
                        if (gp.test_flag == 1)
                        {
                            // The event fired by ticking already writes "120"; it is written again
                            // for the case where the box was already ticked and no event fired.
                            checkTest.Checked = true;
                            textTest.Text = "120";
                        }
                        else
                        {
                            // When the box changes, checkTest_CheckedChanged resets textTest to
                            // "0" and disables it.
                            if (checkTest.Checked) checkTest.Checked = false;
                        }
                        if (gp.flag == 1)
                        {
                            checkRest.Checked = true;
                        }
                        else
                        {
                            if (checkRest.Checked) checkRest.Checked = false;
                        }
                    }
                    index++;
                }
            }
        }

        private void checkTest_CheckedChanged(object sender, EventArgs e)
        {
            // Ticking always resets the test value to "120", so any other value must be written
            // after ticking; unticking stores "0" and locks the box, which is the value save then
            // writes.
            if (checkTest.Checked)
            {
                textTest.Text = "120";
                textTest.Enabled = true;
            }
            else
            {
                textTest.Text = "0";
                textTest.Enabled = false;
            }
        }

        private void checkRest_CheckedChanged(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Puts a backslash before CR, LF, NUL, 0x1A, backslash, single quote and double quote, so
        /// a"b becomes a\"b. A null string stays null, which string.Format renders as empty text.
        /// </summary>
        private string MysqlEscape(string str)
        {
            if (str == null)
            {
                return null;
            }
            return Regex.Replace(str, "[\\r\\n\\x00\\x1a\\\\'\"]", @"\$0");
        }
    }
}
