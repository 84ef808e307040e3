/*
 * Drives the object card's zone, equipment and message dialogs, and the settings window's region
 * and receiver dialog, through their private controls and click handlers. The tests then check the
 * rows those dialogs wrote, using direct SQL, and check the parent form's grid. Each test makes
 * its own object, opens the parent form first and hands it to the child dialog, and expects the
 * parent's grid to show the saved value afterwards. Every read or write of a control goes through
 * f.Ui, while saved rows are read back outside it. Tests in the Monitor collection run one after
 * another, never in parallel.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using Monitor.Forms;
using Xunit;

namespace SuiteTests
{
    /// <summary>The dialogs of the object card and of the settings window, against the database.</summary>
    [Collection("Monitor")]
    public class ObjectCardTests
    {
        /// <summary>
        /// Opens the forms, runs code through Ui, and holds the main form used as the card's and
        /// settings window's owner.
        /// </summary>
        readonly MonitorFixture f;

        public ObjectCardTests(MonitorFixture fixture)
        {
            f = fixture;
        }

        /// <summary>
        /// Shorthand for MonitorFixture.Field: fetches a control of the form by the name of its
        /// field.
        /// </summary>
        static T Get<T>(Form form, string name)
        {
            return MonitorFixture.Field<T>(form, name);
        }

        object[] Row(string sql, params object[] values)
        {
            return GuardData.Rows(sql, values).Single();
        }

        /// <summary>
        /// Cells are compared by Convert.ToString, so a stored number 5 matches "5" and a null cell
        /// reads as an empty string.
        /// </summary>
        bool Listed(Form form, string grid, string text)
        {
            return f.Ui(() => Get<DataGridView>(form, grid).Rows.Cast<DataGridViewRow>().Any(r => r.Cells.Cast<DataGridViewCell>().Any(c => Convert.ToString(c.Value) == text)));
        }

        [Fact]
        public void ZonesAreAddedAndEdited()
        {
            // A fresh object per test limits every id_obj filter below to this test's rows.
            uint obj = GuardData.NewObject("T710", "Depot");
            FormObjectCard card = f.Open(() => new FormObjectCard(f.Main, obj));

            // Zone id 0 opens an empty dialog to add a zone, while a real id, as below, loads that
            // zone for editing.
            FormZones add = f.Open(() => new FormZones(card, obj, 0, false));
            f.Ui(() =>
            {
                // The double quotes in the name must pass unchanged through the save and into the
                // grid.
                Get<TextBox>(add, "tName").Text = "Back \"door\"";
                Get<TextBox>(add, "tZone").Text = "4";
                MonitorFixture.Call(add, "btnOK_Click");
            });
            // The object has only this zone, so Single finds it. Column 0 is the new id, which is
            // used below to reopen it.
            object[] zone = Row("SELECT id, place, zone FROM zones WHERE id_obj = @p0", obj);
            Assert.Equal(new object[] { "Back \"door\"", 4 }, zone.Skip(1));
            Assert.True(Listed(card, "gridZones", "Back \"door\""));

            // Reopening by the saved id must load both text boxes back.
            FormZones edit = f.Open(() => new FormZones(card, obj, Convert.ToUInt32(zone[0]), false));
            Assert.Equal("4", f.Ui(() => Get<TextBox>(edit, "tZone").Text));
            Assert.Equal("Back \"door\"", f.Ui(() => Get<TextBox>(edit, "tName").Text));
            f.Ui(() =>
            {
                Get<TextBox>(edit, "tZone").Text = "5";
                MonitorFixture.Call(edit, "btnOK_Click");
            });
            // The same id, and still a single row, shows the edit updated the row in place.
            Assert.Equal(new object[] { zone[0], "Back \"door\"", 5 }, Row("SELECT id, place, zone FROM zones WHERE id_obj = @p0", obj));
            Assert.True(Listed(card, "gridZones", "5"));
        }

        [Fact]
        public void EquipmentIsAddedAndEdited()
        {
            uint obj = GuardData.NewObject("T711", "Warehouse");
            string keypad = "Keypad " + obj;
            // Both names carry the object id, so they are unique to this run. The value Sql
            // returns is expected below as the keypad's id_tech.
            long keypadId = GuardData.Sql("INSERT INTO tech (info) VALUES (@p0), (@p1)", keypad, "Siren " + obj);
            FormObjectCard card = f.Open(() => new FormObjectCard(f.Main, obj));

            FormObjectTech add = f.Open(() => new FormObjectTech(card, obj, 0));
            f.Ui(() =>
            {
                // The combo lists tech by its info text, so the keypad is picked by that text.
                Get<ComboBox>(add, "comboMaster").SelectedItem = keypad;
                // A count that is not a number, for the database to refuse.
                Get<TextBox>(add, "textCount").Text = "two";
                Get<CheckBox>(add, "checkOwn").Checked = true;
                Get<CheckBox>(add, "checkActive").Checked = false;
            });
            // A count the database refuses is told, and the dialog stays open to put it right.
            Assert.True(f.ClosesABox(() => MonitorFixture.Call(add, "btnSave_Click")));
            // After the refused save the form still exists, so the same dialog is corrected and
            // saved again.
            Assert.False(f.Ui(() => add.IsDisposed));
            f.Ui(() =>
            {
                Get<TextBox>(add, "textCount").Text = "2";
                MonitorFixture.Call(add, "btnSave_Click");
            });
            object[] line = Row("SELECT id, id_tech, count, is_own, to_arc FROM objects_tech WHERE id_object = @p0", obj);
            // Worked row: id_tech is the keypad, count is 2, is_own is 1 from the checked box, and
            // to_arc is 1 from the unchecked Active box. Active is stored inverted, as to_arc.
            Assert.Equal(new object[] { (uint)keypadId, 2, 1, 1 }, line.Skip(1));

            // Reopening by the line's id restores the combo, the count and both boxes.
            FormObjectTech edit = f.Open(() => new FormObjectTech(card, obj, Convert.ToUInt32(line[0])));
            f.Ui(() =>
            {
                Assert.Equal(keypad, Get<ComboBox>(edit, "comboMaster").SelectedItem);
                Assert.Equal("2", Get<TextBox>(edit, "textCount").Text);
                Assert.True(Get<CheckBox>(edit, "checkOwn").Checked);
                Assert.False(Get<CheckBox>(edit, "checkActive").Checked);
                Get<TextBox>(edit, "textCount").Text = "3";
                // Turning Active on must bring to_arc back to 0, while id, id_tech and is_own stay
                // the same.
                Get<CheckBox>(edit, "checkActive").Checked = true;
                MonitorFixture.Call(edit, "btnSave_Click");
            });
            Assert.Equal(new object[] { line[0], (uint)keypadId, 3, 1, 0 }, Row("SELECT id, id_tech, count, is_own, to_arc FROM objects_tech WHERE id_object = @p0", obj));
            Assert.True(Listed(card, "gridTech", "3"));
        }

        [Fact]
        public void MessagesKeepTheirCodes()
        {
            uint obj = GuardData.NewObject("T712", "Clinic");
            FormObjectCard card = f.Open(() => new FormObjectCard(f.Main, obj));

            // A new message from a plain signal: the codes are typed in hex and saved as numbers; a
            // code that is not hex is told and can be put right.
            FormObjectMessage add = f.Open(() => new FormObjectMessage(card, obj, 0));
            f.Ui(() =>
            {
                ComboBox signal = Get<ComboBox>(add, "comboSignal");
                // The signal is chosen by its shown name. IndexOf returns -1 for an unknown name,
                // which leaves nothing selected.
                signal.SelectedIndex = signal.Items.IndexOf("AC loss");
                Get<TextBox>(add, "textAlarmMessage").Text = "Mains \"lost\"";
                // "1G" is not valid hex, so the first save must show a box.
                Get<TextBox>(add, "textAlarmCode").Text = "1G";
                Get<TextBox>(add, "textRestoreCode").Text = "2B";
            });
            Assert.True(f.ClosesABox(() => MonitorFixture.Call(add, "btnSave_Click")));
            f.Ui(() =>
            {
                // Worked codes: hex 1A is 26 and hex 2B is 43, the numbers expected in code_al and
                // code_rest.
                Get<TextBox>(add, "textAlarmCode").Text = "1A";
                MonitorFixture.Call(add, "btnSave_Click");
            });
            // 7 is expected as the chosen signal's id. msg_rest comes from the signal, since no
            // restore message was typed.
            Assert.Equal(new object[] { 7u, 26, "Mains \"lost\"", 43, "AC restore" },
                Row("SELECT id_sig, code_al, msg_al, code_rest, msg_rest FROM messages WHERE id_obj = @p0", obj));
            Assert.True(Listed(card, "gridMessages", "Mains \"lost\""));

            // Editing a Contact ID message shows its qualified codes and keeps them.
            long cid = GuardData.Sql("INSERT INTO messages (id_sig, id_obj, is_cid, code_al, msg_al, code_rest, msg_rest) VALUES (1, @p0, 1, 130, 'Burglary', 130, 'Burglary restore')", obj);
            FormObjectMessage edit = f.Open(() => new FormObjectMessage(card, obj, (uint)cid));
            f.Ui(() =>
            {
                // The stored 130 is shown with a qualifier in front, which differs between the
                // alarm code and the restore code.
                Assert.Equal("1 130", Get<TextBox>(edit, "textAlarmCode").Text);
                Assert.Equal("3 130", Get<TextBox>(edit, "textRestoreCode").Text);
                Assert.Equal("Burglary", Get<TextBox>(edit, "textAlarmMessage").Text);
                Get<TextBox>(edit, "textAlarmMessage").Text = "Burglary zone 1";
                MonitorFixture.Call(edit, "btnSave_Click");
            });
            // On save the qualifier is dropped again: both codes stay 130, is_cid stays 1, and
            // only the message changes.
            Assert.Equal(new object[] { 1, 130, "Burglary zone 1", 130 },
                Row("SELECT is_cid, code_al, msg_al, code_rest FROM messages WHERE id = @p0", cid));
            Assert.True(Listed(card, "gridMessages", "Burglary zone 1"));

            // A signal's codes are shown in hex and saved as they are; a message keeps its own
            // test and restore flags where its signal has them on.
            GuardData.Sql("INSERT IGNORE INTO signals (id, code_al, msg_al, code_rest, msg_rest, test_flag, rest_all) VALUES (90, 26, 'Coded', 43, 'Coded restore', 1, 1)");
            FormObjectMessage coded = f.Open(() => new FormObjectMessage(card, obj, 0));
            f.Ui(() =>
            {
                ComboBox signal = Get<ComboBox>(coded, "comboSignal");
                signal.SelectedIndex = signal.Items.IndexOf("Coded");
                // Both boxes are cleared here. The row is then reopened and saved again unchanged.
                Get<CheckBox>(coded, "checkTest").Checked = false;
                Get<CheckBox>(coded, "checkRest").Checked = false;
                MonitorFixture.Call(coded, "btnSave_Click");
            });
            object[] saved = Row("SELECT id, code_al, code_rest FROM messages WHERE id_obj = @p0 AND id_sig = 90", obj);
            // The stored numbers equal the signal's own 26 and 43.
            Assert.Equal(new object[] { 26, 43 }, saved.Skip(1));
            FormObjectMessage reopened = f.Open(() => new FormObjectMessage(card, obj, Convert.ToUInt32(saved[0])));
            // Saving the reopened dialog untouched must keep test_flag and flag at 0. The cleared
            // boxes are therefore reloaded as saved, not reset from the signal.
            f.Ui(() => MonitorFixture.Call(reopened, "btnSave_Click"));
            Assert.Equal(new object[] { 26, 43, 0, 0 }, Row("SELECT code_al, code_rest, test_flag, flag FROM messages WHERE id = @p0", saved[0]));
        }

        [Fact]
        public void RegionsAndReceiversMapActiveToToArc()
        {
            // The tick count makes the name unique per run. Rows are looked up by this name below.
            string name = "North \"" + DateTime.Now.Ticks + "\"";
            FormObjectSettings settings = f.Open(() => new FormObjectSettings(f.Main));

            // The last argument picks the table this dialog edits: "region" here and "receiver"
            // below.
            FormRegions add = f.Open(() => new FormRegions(settings, 0, "region"));
            f.Ui(() =>
            {
                Assert.True(Get<CheckBox>(add, "checkActive").Checked);
                Get<TextBox>(add, "tName").Text = name;
                Get<CheckBox>(add, "checkActive").Checked = false;
                MonitorFixture.Call(add, "btnOK_Click");
            });
            object[] region = Row("SELECT id, to_arc FROM regions WHERE name = @p0", name);
            // Unchecked Active is stored as to_arc 1.
            Assert.Equal(1, region[1]);
            Assert.True(Listed(settings, "gridRegions", name));

            FormRegions edit = f.Open(() => new FormRegions(settings, Convert.ToUInt32(region[0]), "region"));
            f.Ui(() =>
            {
                Assert.Equal(name, Get<TextBox>(edit, "tName").Text);
                Assert.False(Get<CheckBox>(edit, "checkActive").Checked);
                Get<CheckBox>(edit, "checkActive").Checked = true;
                MonitorFixture.Call(edit, "btnOK_Click");
            });
            // Checking Active sets to_arc back to 0 on the same id.
            Assert.Equal(new object[] { region[0], 0 }, Row("SELECT id, to_arc FROM regions WHERE name = @p0", name));

            // The receiver reuses the name but lands in receivers. Leaving Active as it starts,
            // checked, gives to_arc 0.
            FormRegions receiver = f.Open(() => new FormRegions(settings, 0, "receiver"));
            f.Ui(() =>
            {
                Get<TextBox>(receiver, "tName").Text = name;
                MonitorFixture.Call(receiver, "btnOK_Click");
            });
            Assert.Equal(0, Row("SELECT to_arc FROM receivers WHERE name = @p0", name)[0]);
            Assert.True(Listed(settings, "gridReceivers", name));
        }
    }
}
