/*
 * Exercises ButtonPanel, CustomTextBox and CustomPanel, reaching private fields and handlers
 * through reflection. Field reads a private instance field by name, and Call invokes a private
 * handler with the object as sender and empty event args. The tests check which alarm icons fill
 * the eight slots and how the alarm blink follows its timer. They also check how Value and
 * Selected appear on the labels, that a click on the inner button surfaces as the panel's click,
 * and how the text box and style flags behave.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;
using FormControls;
using Xunit;

namespace SuiteTests
{
    // Mono posts every WinForms callback (a BackgroundWorker's completion among them) to the
    // thread that made the process's first control. In this collection the Monitor's UI thread is
    // made first, so the Monitor's archive worker is not left waiting on a test thread.
    [Collection("Monitor")]
    public class FormControlsTests
    {
        static T Field<T>(object o, string name)
        {
            // GetField returns null for an unknown name, so this throws; a renamed private field
            // must be renamed here too.
            return (T)o.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(o);
        }

        static void Call(object o, string name)
        {
            o.GetType().GetMethod(name, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(o, new object[] { o, EventArgs.Empty });
        }

        static ButtonPanel.GetSignalObjectStruct Signal(ulong id, uint sig, int alarm, uint play)
        {
            return new ButtonPanel.GetSignalObjectStruct { id = id, id_sig = sig, alarm = alarm, play_alarm = play };
        }

        // The art is missing (blank placeholders), so each image key gets its own colour here,
        // to tell which signal took which slot.
        static ButtonPanel PanelWithColouredIcons()
        {
            ButtonPanel panel = new ButtonPanel();
            ImageList list = Field<ImageList>(panel, "imageAlarmsList");
            list.Images.Clear();
            // Keys "1" to "24" cover every id_sig used below; the red channel sig*10 runs from 10
            // to 240 and stays within a byte.
            for (int sig = 1; sig <= 24; sig++)
            {
                Bitmap b = new Bitmap(16, 16);
                using (Graphics g = Graphics.FromImage(b)) g.Clear(Color.FromArgb(255, sig * 10, 0, 0));
                list.Images.Add(sig.ToString(), b);
            }
            return panel;
        }

        static int SlotColour(ButtonPanel panel, int slot)
        {
            Image img = ((PictureBox)panel.Controls.Find("imgAlarm" + slot, true)[0]).Image;
            // The centre pixel's red divided by 10 recovers the key, e.g. red 120 gives signal 12;
            // -1 means the slot has no image.
            return img == null ? -1 : ((Bitmap)img).GetPixel(8, 8).R / 10;
        }

        [Fact]
        public void OnlyAlarmsToPlayTakeIconSlotsNewestFirstAtMostEight()
        {
            ButtonPanel panel = PanelWithColouredIcons();
            List<ButtonPanel.GetSignalObjectStruct> signals = new List<ButtonPanel.GetSignalObjectStruct> {
                Signal(1, 1, 1, 2), Signal(2, 2, 0, 2), Signal(3, 3, 1, 1), Signal(4, 4, 1, 2) };
            // Ids 10 to 17 are the highest, so sorted by id descending they fill slots 1 to 8 with
            // signals 12 down to 5 and push out signals 1 and 4.
            for (uint i = 0; i < 8; i++) signals.Add(Signal(10 + i, 5 + i, 1, 2));
            panel.ValueSignalsInfo = signals;

            Assert.Equal(new[] { 12, 11, 10, 9, 8, 7, 6, 5 },
                new[] { SlotColour(panel, 1), SlotColour(panel, 2), SlotColour(panel, 3), SlotColour(panel, 4),
                        SlotColour(panel, 5), SlotColour(panel, 6), SlotColour(panel, 7), SlotColour(panel, 8) });

            // Ids 30 and 20 put signal 2 before signal 4, so slot order follows the id rather than
            // list position; the slots left over are cleared to no image.
            panel.ValueSignalsInfo = new List<ButtonPanel.GetSignalObjectStruct> { Signal(30, 2, 1, 2), Signal(20, 4, 1, 2) };
            Assert.Equal(new[] { 2, 4, -1, -1 }, new[] { SlotColour(panel, 1), SlotColour(panel, 2), SlotColour(panel, 3), SlotColour(panel, 8) });
        }

        [Fact]
        public void AlarmStateBlinksUntilTheTickAfterItIsOff()
        {
            ButtonPanel panel = new ButtonPanel();
            // The private timer and button are read so the blink can be checked by calling the
            // tick handler directly instead of waiting for real ticks.
            Timer timer = Field<Timer>(panel, "timerAlarmTick");
            CustomButton butt = Field<CustomButton>(panel, "butt");

            // Switching the state on starts the timer and lights the button at once; each tick
            // then toggles the button.
            panel.AlarmState = true;
            Assert.True(timer.Enabled);
            Assert.True(butt.AlarmState);
            Call(panel, "timerAlarmTick_Tick");
            Assert.False(butt.AlarmState);
            Call(panel, "timerAlarmTick_Tick");
            Assert.True(butt.AlarmState);

            // Switching off leaves the timer running; the next tick darkens the button and stops
            // the timer, so the blink never ends lit.
            panel.AlarmState = false;
            Assert.True(timer.Enabled);
            Call(panel, "timerAlarmTick_Tick");
            Assert.False(butt.AlarmState);
            Assert.False(timer.Enabled);
        }

        [Fact]
        public void ValueSelectedAndClickOfTheWholePanel()
        {
            using (Form form = new Form())
            {
                ButtonPanel panel = new ButtonPanel();
                form.Controls.Add(panel);
                form.Show();
                Label lObject = Field<Label>(panel, "lObject"), lAlarm = Field<Label>(panel, "lAlarm");

                // The object label joins num and name with " - ", and the alarm label shows
                // message.
                panel.Value = new ButtonPanel.GetArchiveData { num = "1234", name = "Bank", message = "Fire zone 2" };
                Assert.Equal("1234 - Bank", lObject.Text);
                Assert.Equal("Fire zone 2", lAlarm.Text);

                panel.Selected = true;
                // Colours are compared by ARGB because Color equality also compares whether a
                // colour is named.
                Assert.Equal(Color.Red.ToArgb(), lAlarm.ForeColor.ToArgb());
                panel.Selected = false;
                Assert.Equal(Color.Black.ToArgb(), lAlarm.ForeColor.ToArgb());

                object sender = null;
                panel.Click += (s, e) => sender = s;
                // Clicking the inner button raises the panel's Click with the panel, not the
                // button, as sender.
                Field<CustomButton>(panel, "butt").PerformClick();
                Assert.Same(panel, sender);
            }
        }

        [Fact]
        public void CustomTextBoxTextAndTextChangedGoThroughTheInnerBox()
        {
            CustomTextBox box = new CustomTextBox();
            TextBox inner = Field<TextBox>(box, "innerTextBox");
            int changes = 0;
            box.TextChanged += (s, e) => changes++;

            box.Text = "abc";
            Assert.Equal("abc", inner.Text);
            inner.Text = "typed";
            Assert.Equal("typed", box.Text);
            // One change set through the wrapper and one typed into the inner box both raise the
            // wrapper's TextChanged, giving two.
            Assert.Equal(2, changes);
        }

        [Fact]
        public void ButtonStyleClearsTransparency()
        {
            CustomPanel panel = new CustomPanel();
            panel.setTransparent = true;
            // Turning button style on after transparency switches transparency off.
            panel.setButtonStyle = true;
            Assert.False(panel.setTransparent);
            Assert.True(panel.setButtonStyle);
        }
    }
}
