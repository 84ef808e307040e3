using System;
using System.Collections.Generic;
using System.Windows.Forms;
using FormControls;

namespace Monitor.Forms
{
    /// <summary>
    /// The alarm panel: one ButtonPanel per object in alarm. A click on one opens the reaction
    /// form for its alarm; when that closes, the panel stops blinking.
    /// </summary>
    public partial class FormAlarmPanel : Form
    {
        private MonitoMainForm frmMain;

        public FormAlarmPanel(MonitoMainForm frm)
        {
            InitializeComponent();
            frmMain = frm;
        }

        public void AlarmMessage(DatabaseHelper.GetArchiveData data)
        {
            string key = data.id_object.ToString();
            ButtonPanel panel = (ButtonPanel)panelButtons.Controls[key];
            if (panel == null)
            {
                panel = new ButtonPanel { Name = key, Size = new System.Drawing.Size(210, 88) };
                panel.Click += new EventHandler(ButtonPanel_Click);
                panelButtons.Controls.Add(panel);
            }

            panel.Value = new ButtonPanel.GetArchiveData
            {
                id = (ulong)data.id,
                id_object = data.id_object,
                id_signal = data.id_signal,
                num = data.num,
                name = data.name,
                message = data.message,
                alarm = data.alarm,
                play_alarm = data.play_alarm,
                pass = data.pass,
                date = data.date,
                status = data.status,
                region = data.region
            };
            // The icons are redrawn only when the list is assigned again.
            List<ButtonPanel.GetSignalObjectStruct> signals = panel.ValueSignalsInfo;
            signals.Add(new ButtonPanel.GetSignalObjectStruct
            {
                id = (ulong)data.id,
                msg_time = data.date,
                msg = data.message,
                receiver = data.receiver,
                pass = data.pass,
                alarm = data.alarm,
                id_sig = (uint)data.id_signal,
                play_alarm = (uint)data.play_alarm
            });
            panel.ValueSignalsInfo = signals;
            panel.AlarmState = true;
            Show();
        }

        private void ButtonPanel_Click(object sender, EventArgs e)
        {
            ButtonPanel panel = (ButtonPanel)sender;
            using (FormReactions frm = new FormReactions(frmMain, panel))
            {
                frm.ShowDialog(this);
            }
            panel.AlarmState = false;
        }

        /// <summary>Closing only hides the panel, so the next alarm can show it again.</summary>
        private void FormAlarmPanel_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (e.CloseReason == CloseReason.UserClosing)
            {
                e.Cancel = true;
                Hide();
            }
        }
    }
}
