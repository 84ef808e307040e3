/*
 * Builds one window holding a sample of each FormControls control and runs it as the application's
 * message loop. Every control is set up through its properties before the single AddRange call
 * puts them on the form, and Application.Run blocks until the window closes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using FormControls;

namespace FormControlsExample
{
    /// <summary>
    /// Shows each control of FormControls at work: an alarm ButtonPanel (click it to select it), a
    /// CustomButton in alarm, a CustomTextBox whose typed text is echoed, a CustomPanel in button
    /// style and a PanelList.
    /// </summary>
    static class Program
    {
        /// <summary>
        /// Windows Forms needs the single-threaded apartment on the UI thread for dialogs, the
        /// clipboard and drag and drop.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Form form = new Form { Text = "FormControls example", ClientSize = new Size(480, 300) };

            ButtonPanel panel = new ButtonPanel { Location = new Point(10, 10), Size = new Size(210, 88) };
            panel.Value = new ButtonPanel.GetArchiveData { id = 7, num = "1234", name = "Main street bank", message = "Burglary alarm, zone 3" };
            // Three signal entries: the first two have alarm set to 1, the third has 0, and all
            // three have play_alarm 2.
            panel.ValueSignalsInfo = new List<ButtonPanel.GetSignalObjectStruct> {
                new ButtonPanel.GetSignalObjectStruct { id = 5, id_sig = 1, alarm = 1, play_alarm = 2 },
                new ButtonPanel.GetSignalObjectStruct { id = 6, id_sig = 2, alarm = 1, play_alarm = 2 },
                new ButtonPanel.GetSignalObjectStruct { id = 7, id_sig = 7, alarm = 0, play_alarm = 2 } };
            panel.AlarmState = true;
            // The sender is the panel itself, so each click flips Selected: the first click turns
            // it on and the second turns it off again.
            panel.Click += (s, e) => ((ButtonPanel)s).Selected = !((ButtonPanel)s).Selected;

            CustomButton button = new CustomButton { Location = new Point(240, 10), Size = new Size(200, 40), Text = "CustomButton in alarm", AlarmState = true };

            Label echo = new Label { Location = new Point(240, 90), Size = new Size(220, 20), Text = "Type in the box above" };
            CustomTextBox textBox = new CustomTextBox { Location = new Point(240, 62), Size = new Size(200, 20) };
            textBox.TextChanged += (s, e) => echo.Text = "Typed: " + textBox.Text;

            CustomPanel customPanel = new CustomPanel { Location = new Point(10, 120), Size = new Size(210, 90) };
            customPanel.setButtonStyle = true;

            PanelList panelList = new PanelList { Location = new Point(240, 120) };

            form.Controls.AddRange(new Control[] { panel, button, textBox, echo, customPanel, panelList });
            Application.Run(form);
        }
    }
}
