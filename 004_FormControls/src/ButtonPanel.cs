/*
 * A clickable tile that shows one archive record as an object line and a message line, up to eight
 * signal icons, and a blinking red border while in alarm. Setting Value rewrites the two labels,
 * and setting ValueSignalsInfo clears and refills the icon slots from imageAlarmsList. Setting
 * AlarmState starts timerAlarmTick, whose ticks toggle the inner CustomButton border until the
 * state is cleared. Clicks on the inner button and on either label are re-raised as this control's
 * Click event, with the panel as sender.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;

namespace FormControls
{
    public partial class ButtonPanel : UserControl
    {
        public ButtonPanel()
        {
            // InitializeComponent must run first, because it builds butt, the labels, the icon
            // boxes and the timer that every property setter below uses.
            InitializeComponent();
        }

        /// <summary>
        /// Click event
        /// </summary>
        [Browsable(true)]
        public event EventHandler Click;

        /// <summary>
        /// Lets outside code raise Click as if the tile were pressed. With no subscribers, nothing
        /// happens.
        /// </summary>
        public void PerformClick(EventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }

        /// <summary>
        /// Fire Click event outside
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void butt_Click(object sender, EventArgs e)
        {
            // Re-raise with this panel as sender, so subscribers see the ButtonPanel rather than
            // the inner button.
            if (Click != null)
            {
                Click(this, e);
            }
        }

        private bool _selected = false;
        /// <summary>
        /// Выбранное состояние
        /// </summary>
        public bool Selected
        {
            get
            {
                return _selected;
            }
            set
            {
                _selected = value;
                // Only lAlarm's color changes, while lObject and the border stay as they are.
                // Assigning false gives Black, which is not the OrangeRed that the designer sets
                // at start.
                if (_selected)
                    lAlarm.ForeColor = Color.FromKnownColor(KnownColor.Red);
                else
                    lAlarm.ForeColor = Color.FromKnownColor(KnownColor.Black);
            }
        }

        /// <summary>
        /// Очистить картинки
        /// </summary>
        private void ClearThumbs()
        {
            // The slots are named imgAlarm1 to imgAlarm8. Find searches recursively (true) because
            // the picture boxes sit inside butt, not directly in this panel. A name that is not
            // found is skipped.
            for (int i = 1; i <= 8; i++)
            {
                string name = "imgAlarm" + i;
                Control[] cs = this.Controls.Find(name, true);
                if (cs.Length > 0)
                {
                    ((PictureBox)cs[0]).Image = null;
                }
            }
        }

        /// <summary>
        /// Holds the requested alarm state. While blinking, butt.AlarmState flips on and off on its
        /// own, so the two values can differ.
        /// </summary>
        private bool _AlarmState = false;
        /// <summary>
        /// Состояние тревоги
        /// </summary>
        public bool AlarmState
        {
            get
            {
                return _AlarmState;
            }
            set
            {
                _AlarmState = value;
                // Turning on shows the border at once and starts the blink timer. Turning off only
                // clears the border now, and the timer stops on its next tick.
                if (_AlarmState)
                {
                    butt.AlarmState = true;
                    timerAlarmTick.Enabled = true;
                }
                else
                {
                    butt.AlarmState = false;
                }
            }
        }

        /// <summary>
        /// Runs every 800 ms, the interval set in the designer. Example: AlarmState is set true at
        /// t=0 and the border shows; the ticks at 800 and 1600 ms hide it, then show it. After
        /// AlarmState becomes false, the next tick forces the border off and disables the timer, so
        /// blinking ends within one interval.
        /// </summary>
        private void timerAlarmTick_Tick(object sender, EventArgs e)
        {
            if (_AlarmState)
            {
                butt.AlarmState = !butt.AlarmState;
            }
            else
            {
                butt.AlarmState = false;
                timerAlarmTick.Enabled = false;
            }
        }

        /// <summary>
        /// GetArchiveData is a struct, so the getter returns a copy. To change the labels, assign a
        /// whole new value to Value, which then calls PopulateData.
        /// </summary>
        private GetArchiveData _valueData = new GetArchiveData();
        /// <summary>
        /// Данные архива
        /// </summary>
        public GetArchiveData Value
        {
            get
            {
                return _valueData;
            }
            set
            {
                _valueData = value;
                PopulateData();
            }
        }

        private GetObjectStruct _valueObject = new GetObjectStruct();
        /// <summary>
        ///  Объект охраны
        /// </summary>
        public GetObjectStruct ValueObjectInfo
        {
            get
            {
                return _valueObject;
            }
            set
            {
                // Only stored here; no control on the tile shows this value.
                _valueObject = value;
            }
        }

        private List<GetFacesStruct> _valueFaces = new List<GetFacesStruct>();
        /// <summary>
        /// Сотрудники объекта охраны
        /// </summary>
        public List<GetFacesStruct> ValueFacesInfo
        {
            get
            {
                return _valueFaces;
            }
            set
            {
                // Like ValueObjectInfo, the list is stored without updating any control.
                _valueFaces = value;
            }
        }

        private List<GetSignalObjectStruct> _valueSignals = new List<GetSignalObjectStruct>();
        public List<GetSignalObjectStruct> ValueSignalsInfo
        {
            get
            {
                return _valueSignals;
            }
            set
            {
                // Reassigning the list redraws the icons. Adding to the list returned by the
                // getter does not, since nothing calls PopulateThumbs then.
                _valueSignals = value;
                PopulateThumbs();
                
            }
        }

        /// <summary>
        /// Fills slots from left to right, newest signals first (highest id). A signal takes a slot
        /// only when play_alarm is 2 and alarm is 1. idx counts the slots used and stops at 8, so
        /// any further matches are dropped. Example: matching ids 5, 9 and 7 go to imgAlarm1, 2 and
        /// 3 in the order 9, 7, 5.
        /// </summary>
        private void PopulateThumbs()
        {
            // Clear first, so that slots left over from a longer previous list do not keep their
            // old icons.
            ClearThumbs();

            byte idx = 1;
            foreach (GetSignalObjectStruct signal in _valueSignals.OrderByDescending(s => s.id))
            {
                if (signal.play_alarm == 2 && idx <= 8)
                    if (signal.alarm == 1)
                    {
                        string name = "imgAlarm" + idx;
                        Control[] cs = this.Controls.Find(name, true);
                        // The image is looked up by id_sig as text. imageAlarmsList has keys "1"
                        // to "24" but no "17", and a key that is not in the list yields null, so
                        // that slot stays blank.
                        if (cs.Length > 0)
                        {
                            ((PictureBox)cs[0]).Image = imageAlarmsList.Images[signal.id_sig.ToString()];
                        }
                        // idx advances even when no box or image was found, so a blank slot still
                        // counts toward the eight.
                        idx++;
                    }
            }
        }

        private void PopulateData()
        {
            // Null strings join as empty, so a default record shows " - " and an empty alarm line.
            // Example: num "12" and name "Store" give "12 - Store".
            lObject.Text = _valueData.num + " - " + _valueData.name;
            lAlarm.Text = _valueData.message;
        }


        /// <summary>
        /// A click on a label does not reach butt, so each label forwards its own click under this
        /// panel's name.
        /// </summary>
        private void lAlarm_Click(object sender, EventArgs e)
        {
            if (Click != null)
            {
               Click(this, e);
            }
        }

        private void lObject_Click(object sender, EventArgs e)
        {
            if (Click != null)
            {
                Click(this, e);
            }
        }

        /// <summary>
        /// тег данные архива
        /// </summary>
        public struct GetArchiveData
        {
            /// <summary>
            /// A plain value holder; a default instance has zero numbers and null strings. This
            /// control reads only num, name and message.
            /// </summary>
            UInt64 m_id;
            UInt32 m_id_object;
            int m_id_signal;
            string m_num;
            string m_name;
            string m_message;
            int m_alarm;
            int m_play_alarm;
            int m_pass;
            string m_date;
            int m_channel;
            int m_status;
            string m_region;

            public UInt64 id
            {
                get { return m_id; }
                set { m_id = value; }
            }

            public UInt32 id_object
            {
                get { return m_id_object; }
                set { m_id_object = value; }
            }

            public int id_signal
            {
                get { return m_id_signal; }
                set { m_id_signal = value; }
            }

            public string num
            {
                get { return m_num; }
                set { m_num = value; }
            }

            public string name
            {
                get { return m_name; }
                set { m_name = value; }
            }

            public string message
            {
                get { return m_message; }
                set { m_message = value; }
            }

            public int alarm
            {
                get { return m_alarm; }
                set { m_alarm = value; }
            }

            public int play_alarm
            {
                get { return m_play_alarm; }
                set { m_play_alarm = value; }
            }

            public int pass
            {
                get { return m_pass; }
                set { m_pass = value; }
            }

            public string date
            {
                get { return m_date; }
                set { m_date = value; }
            }

            public int channel
            {
                get { return m_channel; }
                set { m_channel = value; }
            }

            public int status
            {
                get { return m_status; }
                set { m_status = value; }
            }

            public string region
            {
                get { return m_region; }
                set { m_region = value; }
            }
        }

        /// <summary>
        /// Этот тег описывает объекта охраны
        /// </summary>
        public struct GetObjectStruct
        {
            /// <summary>
            /// The value type behind ValueObjectInfo; nothing in this control reads its fields.
            /// </summary>
            UInt32 m_id;
            UInt32 m_num;
            UInt32 m_id_status;
            UInt32 m_id_region;
            String m_name;
            String m_address;
            String m_phone;
            String m_place;
            String m_info;

            public UInt32 id
            {
                get { return m_id; }
                set { m_id = value; }
            }

            public UInt32 num
            {
                get { return m_num; }
                set { m_num = value; }
            }

            public UInt32 id_status
            {
                get { return m_id_status; }
                set { m_id_status = value; }
            }

            public UInt32 id_region
            {
                get { return m_id_region; }
                set { m_id_region = value; }
            }

            public String name
            {
                get { return m_name; }
                set { m_name = value; }
            }

            public String address
            {
                get { return m_address; }
                set { m_address = value; }
            }

            public String phone
            {
                get { return m_phone; }
                set { m_phone = value; }
            }

            public String place
            {
                get { return m_place; }
                set { m_place = value; }
            }

            public String info
            {
                get { return m_info; }
                set { m_info = value; }
            }
        }

        public struct GetFacesStruct
        {
            /// <summary>
            /// The element type of ValueFacesInfo; it is stored but never read here.
            /// </summary>
            UInt32 m_id;
            UInt32 m_id_obj;
            String m_name;
            String m_address;
            String m_phone;
            Byte m_own;

            public UInt32 id
            {
                get { return m_id; }
                set { m_id = value; }
            }

            public UInt32 id_obj
            {
                get { return m_id_obj; }
                set { m_id_obj = value; }
            }

            public String name
            {
                get { return m_name; }
                set { m_name = value; }
            }

            public String address
            {
                get { return m_address; }
                set { m_address = value; }
            }

            public String phone
            {
                get { return m_phone; }
                set { m_phone = value; }
            }

            public Byte own
            {
                get { return m_own; }
                set { m_own = value; }
            }
        }

        public struct GetSignalObjectStruct
        {
            /// <summary>
            /// id orders the signals newest first, id_sig selects the icon key, and alarm and
            /// play_alarm decide whether a signal gets a slot. The other fields are not read by
            /// this control.
            /// </summary>
            UInt64 m_id;
            String m_msg_time;
            String m_msg;
            Int32 m_channel;
            String m_receiver;
            Int32 m_pass;
            Int32 m_alarm;
            UInt32 m_id_sig;
            UInt32 m_play_alarm;

            public UInt64 id
            {
                get { return m_id; }
                set { m_id = value; }
            }

            public String msg_time
            {
                get { return m_msg_time; }
                set { m_msg_time = value; }
            }

            public String msg
            {
                get { return m_msg; }
                set { m_msg = value; }
            }

            public Int32 channel
            {
                get { return m_channel; }
                set { m_channel = value; }
            }

            public String receiver
            {
                get { return m_receiver; }
                set { m_receiver = value; }
            }

            public Int32 pass
            {
                get { return m_pass; }
                set { m_pass = value; }
            }

            public Int32 alarm
            {
                get { return m_alarm; }
                set { m_alarm = value; }
            }

            public UInt32 id_sig
            {
                get { return m_id_sig; }
                set { m_id_sig = value; }
            }

            public UInt32 play_alarm
            {
                get { return m_play_alarm; }
                set { m_play_alarm = value; }
            }

        }
    }
}
