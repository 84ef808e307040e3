/*
 * Bridges a GSM modem on com1 to an output serial port on com2, with a small tray window for
 * settings and a log. On load it fills the port lists from appSettings, opens com1, sends AT
 * set-up lines, opens com2, and starts a timer that writes a fixed poll line to com2 every 20
 * seconds. When the modem announces a stored SMS with +CMTI, the receive handler asks it for that
 * message, and later lines are scanned for 19-character frames from 'S' to ')'. Those frames are
 * shown in the log, rewritten and forwarded to com2. The timer and the receive thread share com2
 * under a lock, and log and icon updates are marshalled to the UI thread.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.Threading;
namespace SMSGuard
{
    public class SMStoCOM : Form
    {   
        /// <summary>
        /// Must hold the same speeds in the same order as the cb_speed items, because InitCom uses
        /// an index found here as cb_speed.SelectedIndex; for example "9600" is index 4 both here
        /// and in the combo box.
        /// </summary>
        public string[] theSerialSpeeds = { "600", "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" };
        /// <summary>
        /// Same ordering rule as above, for cb_speed2.
        /// </summary>
        public string[] theSerialSpeeds2 = { "600", "1200", "2400", "4800", "9600", "19200", "38400", "57600", "115200" };

        /// <summary>
        /// Read once when the class is first used, and a missing key gives null; OpenCOM then fails
        /// on the name or on int.Parse, logs the error and stays red. SaveSettings updates these
        /// statics and the config file together.
        /// </summary>
        public static string comNAME = ConfigurationManager.AppSettings["comNAME"];
        public static string comSPEED = ConfigurationManager.AppSettings["comSPEED"];
        public static string comNAME2 = ConfigurationManager.AppSettings["comNAME2"];
        public static string comSPEED2 = ConfigurationManager.AppSettings["comSPEED2"];

        /// <summary>
        /// Set just before Application.Exit so that SMStoCOM_FormClosing lets the close through
        /// instead of asking again.
        /// </summary>
        bool _close;
        /// <summary>
        /// Source for cb_com, with "NONE" always at index 0.
        /// </summary>
        public string[] theSerialPort;
        public string[] theSerialPort2;
        List<byte> bBuffer = new List<byte>();
        /// <summary>
        /// True until the first message is shown; after that UpdateForm puts ", " before each
        /// message.
        /// </summary>
        bool flag = true;
        /// <summary>
        /// Storage index from the most recent +CMTI line; above 16 the receive handler deletes all
        /// stored messages.
        /// </summary>
        int last_sms;
        string poll;

        /// <summary>
        /// Signature ShowLog uses to run UpdateForm on the UI thread.
        /// </summary>
        private delegate void FormDelegate(object a);
        /// <summary>
        /// Frees the HICON that setRed and setGreen get from Bitmap.GetHicon.
        /// </summary>
        [System.Runtime.InteropServices.DllImport("User32.dll")]
        private extern static bool DestroyIcon(IntPtr handle);

        public SMStoCOM()
        {
            InitializeComponent();
        }

        private void SMStoCOM_Load(object sender, EventArgs e)
        {
            try
            {
                // Any failure here, such as a missing "no" image, is ignored so loading continues.
                this.Icon = Icon.FromHandle(((Bitmap)img.Images["no"]).GetHicon());
                notifyIcon1.Icon = Icon.FromHandle(((Bitmap)img.Images["no"]).GetHicon());
                setRed();
            }
            catch
            {
            }
            // Written before any port is opened, so this line reaches sur-sms.log even when
            // OpenCOM fails.
            to_log("SMS modem is connected!");
            InitCom();
            OpenCOM();
            // Started even if no port opened; timer_Tick itself skips a closed com2.
            InitTimer();
        }

        /// <summary>
        /// Each call creates another timer, so a second call would double the polling rate; 20 000
        /// ms is 20 seconds.
        /// </summary>
        public void InitTimer()
        {
            System.Windows.Forms.Timer myTimer = new System.Windows.Forms.Timer();
            myTimer.Tick += new EventHandler(timer_Tick);
            myTimer.Interval = 20000;
            myTimer.Start();
        }

        private void timer_Tick(object sender, EventArgs e)
        {
            UpdateInfo upInfo = new UpdateInfo();
            char ctrlT = (char)20;
            // 4 + 11 + 1 + 4 + 1 + 1 = 22 characters ending in CTRL+T and '\r'. WriteLine then
            // appends com2.NewLine. A closed port (COM0 or a failed open) is not polled; the lock
            // keeps the poll and a forwarded frame from interleaving.
            poll = "1011" + "           " + "@" + "    " + ctrlT + "\r";
            lock (com2)
            {
                if (com2.IsOpen) com2.WriteLine(poll);
            }
            // A Forms timer ticks on the UI thread, so ShowLog's Invoke runs UpdateForm directly.
            // The poll is echoed even when com2 is closed.
            if (cDebug.Visible && cDebug.Checked)
            {
                upInfo.message = poll;
                    this.ShowLog(upInfo);
            }
        }

        /// <summary>
        /// Each array comes from its own GetPortNames call with "NONE" inserted first, so ports
        /// COM1 and COM3 become NONE, COM1, COM3.
        /// </summary>
        private void GetComNames()
        {
            try
            {
                theSerialPort = System.IO.Ports.SerialPort.GetPortNames();
                List<string> ports1 = theSerialPort.ToList();
                ports1.Insert(0, "NONE");
                theSerialPort = ports1.ToArray();

                theSerialPort2 = System.IO.Ports.SerialPort.GetPortNames();
                List<string> ports2 = theSerialPort2.ToList();
                ports2.Insert(0, "NONE");
                theSerialPort2 = ports2.ToArray();
            }
            catch (Exception ex)
            {
                to_log(ex.Message);
            }
        }

        /// <summary>
        /// Selects the saved ports and speeds in the combo boxes, falling back to NONE, 115200 and
        /// 9600. On any exception it logs, turns the icon red and returns false.
        /// </summary>
        bool InitCom()
        {
            try
            {
                CloseCOM();
                GetComNames();
                cb_com.DataSource = theSerialPort;
                cb_com.SelectedIndex = 0;
                cb_speed.SelectedItem = "115200";
                cb_com2.DataSource = theSerialPort2;
                cb_com2.SelectedIndex = 0;
                cb_speed2.SelectedItem = "9600";
                // Example: a saved "COM3" in NONE, COM1, COM3 gives index 2, while a port that is
                // no longer present gives -1 and the NONE entry.
                int index = Array.IndexOf(theSerialPort, comNAME);
                int index2 = Array.IndexOf(theSerialPort2, comNAME2);
                if (index == -1)
                {
                    cb_com.SelectedIndex = 0;  // COM не найден
                }
                else
                {
                    cb_com.SelectedIndex = index;
                }
                if (index2 == -1)
                {
                    cb_com2.SelectedIndex = 0;  // COM не найден
                }
                else
                {
                    cb_com2.SelectedIndex = index2;
                }
                // The index found in the speed array is used directly as the combo index, which is
                // why both lists must match.
                index = Array.IndexOf(theSerialSpeeds, comSPEED);
                index2 = Array.IndexOf(theSerialSpeeds2, comSPEED2);
                if (index == -1)
                {
                    cb_speed.SelectedItem = "115200";
                }
                else
                {
                    cb_speed.SelectedIndex = index;
                }

                if (index2 == -1)
                {
                    cb_speed2.SelectedItem = "9600";
                }
                else
                {
                    cb_speed2.SelectedIndex = index2;
                }

            }
            catch (Exception e)
            {
                to_log(e.Message);
                setRed();
                return false;
            }
                return true;
        }

        /// <summary>
        /// Открытие порта COM
        /// </summary>
        private void OpenCOM()
        {
            CloseCOM();
            
            try
            {
                if (comNAME == "COM0")
                {
                    return;
                }

                com1.PortName = comNAME;
                com1.BaudRate = int.Parse(comSPEED);
                com1.DataBits = 8;
                com1.StopBits = StopBits.One;
                com1.ReadTimeout = 300;
                com1.WriteTimeout = 300;
                com1.DtrEnable = true;
                com1.RtsEnable = true;

                com1.Open();

                // The lines are written back to back without waiting for replies, and any reply
                // arrives through com1_DataReceived. Text mode (CMGF=1) with CNMI=2,1 makes the
                // modem announce each stored SMS with a +CMTI line.
                com1.Write("AT\r");
                com1.Write("AT+CRES\r");
                com1.Write("AT+CMGF=1\r");
                com1.Write("AT+CNMI=2,1,0,0,0\r");
                com1.Write("AT+CMGD=1,4\r"); // удаление всех сообщений

                if (comNAME2 == "COM0")
                {
                    return;
                }

                com2.PortName = comNAME2;
                com2.BaudRate = int.Parse(comSPEED2);
                com2.DataBits = 8;
                com2.StopBits = StopBits.One;
                com2.ReadTimeout = 300;
                com2.WriteTimeout = 300;
                com2.DtrEnable = true;
                com2.RtsEnable = true;

                com2.Open();
                setGreen();
                UpdateInfo upInfo = new UpdateInfo();
                upInfo.message = "Received port: " + comNAME + " , Transmitted port: " + comNAME2;
                    ShowLog(upInfo);
                to_log(upInfo.message);
            }
            catch (Exception e)
            {
                setRed();
                to_log(e.Message);
            }
            
        }
        /// <summary>
        /// Закрытие порта COM
        /// </summary>
        private void CloseCOM()
        {
            setRed();
            if (com1.IsOpen)
                com1.Close();

            if (com2.IsOpen)
                com2.Close();
        }
        /// <summary>
        /// Сохраняет настройки порта
        /// </summary>
        void SaveSettings()
        {
            try
            {
                if (cb_com.SelectedItem.ToString() != "NONE")
                {
                    if (comNAME != cb_com.SelectedItem.ToString())
                    {
                        comNAME = cb_com.SelectedItem.ToString();
                        update_config("comNAME", comNAME);
                    }

                    if (comSPEED != cb_speed.SelectedItem.ToString())
                    {
                        comSPEED = cb_speed.SelectedItem.ToString();
                        update_config("comSPEED", comSPEED);
                    }
                }

                if (cb_com2.SelectedItem.ToString() != "NONE")
                {
                    if (comNAME2 != cb_com2.SelectedItem.ToString())
                    {
                        comNAME2 = cb_com2.SelectedItem.ToString();
                        update_config("comNAME2", comNAME2);
                    }

                    if (comSPEED2 != cb_speed2.SelectedItem.ToString())
                    {
                        comSPEED2 = cb_speed2.SelectedItem.ToString();
                        update_config("comSPEED2", comSPEED2);
                    }
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Closes before saving and reopening, because OpenCOM reads the statics that SaveSettings
        /// has just updated.
        /// </summary>
        private void btnOK_Click(object sender, EventArgs e)
        {
            setRed();
            CloseCOM();
            SaveSettings();
            OpenCOM();
        }

       /// <summary>
       /// Runs UpdateForm synchronously on the UI thread, so a receive-thread caller waits for it.
       /// If Invoke throws, for example with no window handle, the message is dropped and the
       /// caller sleeps 500 ms.
       /// </summary>
       void ShowLog(UpdateInfo upInfo)
        {
            try
            {
                this.Invoke(new FormDelegate(UpdateForm), upInfo);
            }
            catch
            {
                Thread.Sleep(500);
            }
        }

        /// <summary>
        /// Writes to the executable's .config file and saves nothing when the section is read-only
        /// or locked. Only ConfigurationException is caught here; anything else reaches
        /// SaveSettings, which swallows it.
        /// </summary>
        private void update_config(string key, string val)
        {
            // Open App.Config of executable
            System.Configuration.Configuration config =
                ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            // Get the AppSettings section
            AppSettingsSection appSettings = config.AppSettings;

            // Attempt the update
            try
            {
                if (appSettings != null && !appSettings.IsReadOnly()
                    && !appSettings.SectionInformation.IsLocked)
                {
                    // A key missing from the file is added.
                    if (appSettings.Settings[key] == null) appSettings.Settings.Add(key, val);
                    else appSettings.Settings[key].Value = val;
                    config.Save();
                }
            }
            catch (ConfigurationException ex)
            {
                to_log(ex.Message);
            }
        }

        /// <summary>
        /// Appends a timestamped line to sur-sms.log in the current working directory, opening and
        /// closing the file for each line. The timestamp uses the current culture's format, and
        /// write errors are ignored.
        /// </summary>
        private void to_log(string message)
        {
            DateTime tt_time = DateTime.Now;

            try
            {
                using (StreamWriter sw = new StreamWriter("sur-sms.log", true))
                {
                    sw.WriteLine(tt_time + " " + message);
                    sw.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same pattern as to_log, writing to sur-sms-debug.log.
        /// </summary>
        private void to_debug(string message)
        {
            DateTime tt_time = DateTime.Now;

            try
            {
                using (StreamWriter sw = new StreamWriter("sur-sms-debug.log", true))
                {
                    sw.WriteLine(tt_time + " " + message);
                    sw.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Queues the append on the UI thread without waiting. Once the box passes 2000 characters
        /// it is cleared first, so it never grows far past that.
        /// </summary>
        public void AsyncWriteLine(string Text)
        {
            try
            {
                log.BeginInvoke((MethodInvoker)delegate()
                {
                    if (log.TextLength > 2000)
                    {
                        log.Clear();
                    }
                    log.AppendText(Text);
                });
            }
            catch
            {
                
            }

        }

        /// <summary>
        /// Queued through BeginInvoke so it can be called from the receive thread; switches both
        /// the form and tray icons to the "no" image. Exceptions from BeginInvoke, for example
        /// before the handle exists, are ignored.
        /// </summary>
        private void setRed()
        {
            try
            {
                log.BeginInvoke((MethodInvoker)delegate()
                {
                    // release icon files, but we can only destroy shared icon once.
                    // and so should destroy unmanaged handle only once.
                    if (Icon != null)
                    {
                        Icon.Dispose();
                    }
                    if (notifyIcon1.Icon != null)
                    {
                        notifyIcon1.Icon.Dispose();
                    }
                    Bitmap bmp_orig = (Bitmap)img.Images["no"];
                    IntPtr ptr = bmp_orig.GetHicon();
                    this.Icon = Icon.FromHandle(ptr);
                    this.notifyIcon1.Icon = Icon.FromHandle(ptr);
                    DestroyIcon(ptr);
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Same as setRed, but uses the "yes" image.
        /// </summary>
        private void setGreen()
        {
            try
            {
                log.BeginInvoke((MethodInvoker)delegate()
                {
                    // release icon files, but we can only destroy shared icon once.
                    // and so should destroy unmanaged handle only once.
                    if (Icon != null)
                    {
                        Icon.Dispose();
                    }

                    if (notifyIcon1.Icon != null)
                    {
                        notifyIcon1.Icon.Dispose();
                    }
                    Bitmap bmp_orig = (Bitmap)img.Images["yes"];
                    IntPtr ptr = bmp_orig.GetHicon();
                    this.Icon = Icon.FromHandle(ptr);
                    this.notifyIcon1.Icon = Icon.FromHandle(ptr);
                    DestroyIcon(ptr);
                });
            }
            catch
            {
            }
        }

        /// <summary>
        /// Runs on the UI thread through ShowLog, so "A" then "B" shows as "A, B". Past 2000
        /// characters the box is cleared and the new message starts it without a comma. Because
        /// flag is not reset, the next message again gets ", ".
        /// </summary>
        void UpdateForm(object aParams)
        {
            UpdateInfo upInfo = aParams as UpdateInfo;
            string ss = upInfo.message;
            if (log.TextLength > 2000)
            {
                log.Clear();
                log.AppendText(ss);
                return;
            }
            
            if (flag)
            {
                flag = false;
                log.AppendText(ss);
            }
            else
            {
                log.AppendText(", " + ss);
            }

        }

        private void btnHide_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
            this.Visible = false;
        }

       
        /// <summary>
        /// The close is always cancelled first. On Yes, Application.Exit raises FormClosing again,
        /// and with _close now true this handler lets it pass.
        /// </summary>
        private void SMStoCOM_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (!_close)
            {
                e.Cancel = true;
                if (MessageBox.Show("Are you sure you want to exit the program?", "Close Program?",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    _close = true;
                    Application.Exit();
                }
            }
        }

        /// <summary>
        /// Leaving the Log tab also unticks Debug, which turns off the debug echo in timer_Tick and
        /// process_message.
        /// </summary>
        private void tab1_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tab1.TabPages[tab1.SelectedIndex].Name == "tabLog")
            {
                cDebug.Visible = true;
            }
            else
            {
                cDebug.Checked = false;
                cDebug.Visible = false;
            }
        }

        /// <summary>
        /// _close is set before Exit so FormClosing does not ask a second time.
        /// </summary>
        private void mExit_Click(object sender, EventArgs e)
        {
            if (MessageBox.Show("Are you sure you want to exit the program?", "Close Program?",
                    MessageBoxButtons.YesNo) == DialogResult.Yes)
            {
                _close = true;
                Application.Exit();
            }
        }

        private void mShow_Click(object sender, EventArgs e)
        {
            this.Visible = true;
            WindowState = FormWindowState.Normal;
        }

        private void mHide_Click(object sender, EventArgs e)
        {
            WindowState = FormWindowState.Minimized;
            this.Visible = false;
        }

        /// <summary>
        /// A minimised window is hidden and stays reachable only through the tray icon, by
        /// double-click or the Show menu item.
        /// </summary>
        private void SMStoCOM_Resize(object sender, EventArgs e)
        {
            if (FormWindowState.Minimized == this.WindowState)
            {
                this.Hide();
            }

        }

        private void notifyIcon1_DoubleClick(object sender, EventArgs e)
        {
            this.Show();
            this.WindowState = FormWindowState.Normal;
        }

        private void SMStoCOM_Shown(object sender, EventArgs e)
        {
            this.Show();
        }

        /// <summary>
        /// Runs on a SerialPort worker thread and handles one line per call. A ReadLine failure,
        /// such as the 300 ms timeout, is logged and leaves an empty line that matches nothing.
        /// </summary>
        private void com1_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            bool inFrame = false;
            int num = 0;
            string frame = string.Empty;
            string data_com1 = string.Empty;
            char ctrlT = (char)20; //CTRL+T
            try
            {
                data_com1 = com1.ReadLine();
            }
            catch (Exception ex)
            {
                to_log(ex.Message);
            }
            if (data_com1.Contains("CMTI"))
            {
                // Example: +CMTI: "SM",3 leaves "3" after the comma, so AT+CMGR=3 asks for message
                // 3, whose text arrives in later lines. A line with no comma makes IndexOf return
                // -1, so the whole line is taken, fails to parse and is logged.
                string smsIndex = data_com1.Substring(data_com1.IndexOf(',') + 1, data_com1.Length - 1 - data_com1.IndexOf(','));
                int.TryParse(smsIndex, out num);
                if (num > 0)
                {
                    last_sms = num;
                    com1.Write("AT+CMGR=" + num + "\r") ;
                }
                else
                {
                    to_log("Error parse sms num: " + smsIndex);
                }
                Thread.Sleep(100);
            }
            else
            {
                // A frame is every character from an 'S' through the next ')', both included; only
                // frames of exactly 19 characters are used.
                foreach (char c in data_com1)
                {
                    // Each 'S' starts the frame again, so text before it is dropped.
                    if (c == 'S') 
                    {
                        inFrame = true;
                        frame = string.Empty;
                    }
                    if (inFrame == true)
                    {
                        frame += c;
                    }
                    // A ')' ends the frame even when no 'S' came before it; the frame is then
                    // empty and nothing is forwarded, but the delete check below still runs.
                    if (c == ')')
                    {
                        inFrame = false;
                        // Example: "S" plus 17 characters plus ")" makes 19. CTRL+T makes it 20,
                        // which meets process_message's len > 10 branch.
                        if (frame.Length == 19)
                        {
                            frame += ctrlT;
                            process_message(frame); 
                            // The replacement comes after process_message, so the log shows the
                            // modem's brackets while com2 receives '[', '|' and ']'. WriteLine
                            // then adds com2.NewLine after the '\r'.
                            frame = frame.Replace('(', '[').Replace('/', '|').Replace(')', ']');
                            try
                            {
                                // Uses the same lock as timer_Tick, so a frame and a poll never
                                // interleave on com2.
                                lock (com2) com2.WriteLine(frame + '\r');
                            }
                            catch (Exception ex)
                            {
                                // A closed output port loses the frame; the log tells so.
                                to_log(ex.Message);
                            }
                            // The whole received line is logged once for each frame forwarded from
                            // it.
                            to_log(data_com1);
                        }
                        // Runs on every ')', forwarded or not. It resends the delete-all command
                        // on each ')' until a later +CMTI reports an index of 16 or less.
                        if (last_sms > 16) com1.Write("AT+CMGD=1,4\r");
                    }

                }
            }

        }

       /// <summary>
       /// Receives a frame with CTRL+T appended; 83 and 20 are the ASCII codes of 'S' and CTRL+T.
       /// Each frame is shown once, by the debug echo when Debug is ticked and otherwise in the
       /// long-frame branch. Every exception is swallowed.
       /// </summary>
       void process_message(string response)
        {
            UpdateInfo upInfo = new UpdateInfo();
            int len = response.Length;
            byte[] data = Encoding.ASCII.GetBytes(response);

            try
            {
                if (cDebug.Visible && cDebug.Checked)
                {
                    upInfo.message = response;
                    this.ShowLog(upInfo);
                }

                if (data.GetValue(0).ToString() == "83" && data.GetValue(len - 1).ToString() == "20" && len == 9)
                {
                    upInfo.message = response;  //ACK
                }

                if (data.GetValue(0).ToString() == "83" && data.GetValue(len - 1).ToString() == "20" && len > 10)
                {
                    // Fixed positions in the 20-character frame: 1–2, 3, 6–9, 12–13 and 14–17, and
                    // values that fail to parse stay 0. A frame of 11 to 17 characters throws in
                    // Substring and is not shown.
                    string account = response.Substring(6, 4);
                    string message_type = response.Substring(1, 2);
                    string work_mode = response.Substring(3, 1);
                    string zone = response.Substring(12, 2);
                    string event_code = response.Substring(14, 4);
                    int eventNumber = 0;
                    int accountNumber = 0;
                    int modeNumber = 0;
                    int.TryParse(account, out accountNumber);
                    int.TryParse(work_mode, out modeNumber);
                    int.TryParse(event_code, out eventNumber);

                    // Skipped when the debug echo has already shown this frame.
                    if (!cDebug.Visible || !cDebug.Checked)
                    {
                        upInfo.message = response;
                        ShowLog(upInfo);
                    }
                   
                }
         
            }
            catch (Exception)
            {
            }
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMStoCOM));
            this.panel1 = new System.Windows.Forms.Panel();
            this.cDebug = new System.Windows.Forms.CheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.btnHide = new System.Windows.Forms.Button();
            this.btnOK = new System.Windows.Forms.Button();
            this.tab1 = new System.Windows.Forms.TabControl();
            this.tabSettings = new System.Windows.Forms.TabPage();
            this.groupCom = new System.Windows.Forms.GroupBox();
            this.label11 = new System.Windows.Forms.Label();
            this.cb_speed = new System.Windows.Forms.ComboBox();
            this.label10 = new System.Windows.Forms.Label();
            this.cb_com = new System.Windows.Forms.ComboBox();
            this.groupGuard = new System.Windows.Forms.GroupBox();
            this.label3 = new System.Windows.Forms.Label();
            this.cb_speed2 = new System.Windows.Forms.ComboBox();
            this.label4 = new System.Windows.Forms.Label();
            this.cb_com2 = new System.Windows.Forms.ComboBox();
            this.tabLog = new System.Windows.Forms.TabPage();
            this.log = new System.Windows.Forms.RichTextBox();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.m1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.mShow = new System.Windows.Forms.ToolStripMenuItem();
            this.mHide = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.mExit = new System.Windows.Forms.ToolStripMenuItem();
            this.img = new System.Windows.Forms.ImageList(this.components);
            this.com1 = new System.IO.Ports.SerialPort(this.components);
            this.com2 = new System.IO.Ports.SerialPort(this.components);
            this.panel1.SuspendLayout();
            this.tab1.SuspendLayout();
            this.tabSettings.SuspendLayout();
            this.groupCom.SuspendLayout();
            this.groupGuard.SuspendLayout();
            this.tabLog.SuspendLayout();
            this.m1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.panel1.Controls.Add(this.cDebug);
            this.panel1.Controls.Add(this.label8);
            this.panel1.Controls.Add(this.btnHide);
            this.panel1.Controls.Add(this.btnOK);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(0, 236);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(239, 37);
            this.panel1.TabIndex = 1;
            // 
            // cDebug
            // 
            this.cDebug.AutoSize = true;
            this.cDebug.Location = new System.Drawing.Point(10, 17);
            this.cDebug.Name = "cDebug";
            this.cDebug.Size = new System.Drawing.Size(58, 17);
            this.cDebug.TabIndex = 3;
            this.cDebug.Text = "Debug";
            this.cDebug.UseVisualStyleBackColor = true;
            this.cDebug.Visible = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            this.label8.Location = new System.Drawing.Point(5, 2);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(42, 12);
            this.label8.TabIndex = 2;
            this.label8.Text = "Tortabex";
            // 
            // btnHide
            // 
            this.btnHide.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnHide.Location = new System.Drawing.Point(83, 7);
            this.btnHide.Name = "btnHide";
            this.btnHide.Size = new System.Drawing.Size(70, 23);
            this.btnHide.TabIndex = 1;
            this.btnHide.Text = "H&ide";
            this.btnHide.UseVisualStyleBackColor = true;
            this.btnHide.Click += new System.EventHandler(this.btnHide_Click);
            // 
            // btnOK
            // 
            this.btnOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnOK.Location = new System.Drawing.Point(159, 7);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(73, 23);
            this.btnOK.TabIndex = 0;
            this.btnOK.Text = "&Ok";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // tab1
            // 
            this.tab1.Controls.Add(this.tabSettings);
            this.tab1.Controls.Add(this.tabLog);
            this.tab1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tab1.Location = new System.Drawing.Point(0, 0);
            this.tab1.Name = "tab1";
            this.tab1.SelectedIndex = 0;
            this.tab1.Size = new System.Drawing.Size(239, 236);
            this.tab1.TabIndex = 2;
            this.tab1.SelectedIndexChanged += new System.EventHandler(this.tab1_SelectedIndexChanged);
            // 
            // tabSettings
            // 
            this.tabSettings.Controls.Add(this.groupCom);
            this.tabSettings.Controls.Add(this.groupGuard);
            this.tabSettings.Location = new System.Drawing.Point(4, 22);
            this.tabSettings.Name = "tabSettings";
            this.tabSettings.Padding = new System.Windows.Forms.Padding(3);
            this.tabSettings.Size = new System.Drawing.Size(231, 210);
            this.tabSettings.TabIndex = 0;
            this.tabSettings.Text = "Settings";
            this.tabSettings.UseVisualStyleBackColor = true;
            // 
            // groupCom
            // 
            this.groupCom.Controls.Add(this.label11);
            this.groupCom.Controls.Add(this.cb_speed);
            this.groupCom.Controls.Add(this.label10);
            this.groupCom.Controls.Add(this.cb_com);
            this.groupCom.Location = new System.Drawing.Point(10, 102);
            this.groupCom.Name = "groupCom";
            this.groupCom.Size = new System.Drawing.Size(211, 96);
            this.groupCom.TabIndex = 4;
            this.groupCom.TabStop = false;
            this.groupCom.Text = "SMS Received Port ";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(16, 59);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(41, 13);
            this.label11.TabIndex = 3;
            this.label11.Text = "Speed:";
            // 
            // cb_speed
            // 
            this.cb_speed.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_speed.FormattingEnabled = true;
            this.cb_speed.Items.AddRange(new object[] {
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cb_speed.Location = new System.Drawing.Point(66, 56);
            this.cb_speed.Name = "cb_speed";
            this.cb_speed.Size = new System.Drawing.Size(128, 21);
            this.cb_speed.TabIndex = 2;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(6, 32);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(55, 13);
            this.label10.TabIndex = 1;
            this.label10.Text = "COM port:";
            // 
            // cb_com
            // 
            this.cb_com.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_com.FormattingEnabled = true;
            this.cb_com.Location = new System.Drawing.Point(66, 29);
            this.cb_com.Name = "cb_com";
            this.cb_com.Size = new System.Drawing.Size(128, 21);
            this.cb_com.TabIndex = 0;
            // 
            // groupGuard
            // 
            this.groupGuard.Controls.Add(this.label3);
            this.groupGuard.Controls.Add(this.cb_speed2);
            this.groupGuard.Controls.Add(this.label4);
            this.groupGuard.Controls.Add(this.cb_com2);
            this.groupGuard.Location = new System.Drawing.Point(9, 12);
            this.groupGuard.Name = "groupGuard";
            this.groupGuard.Size = new System.Drawing.Size(212, 84);
            this.groupGuard.TabIndex = 3;
            this.groupGuard.TabStop = false;
            this.groupGuard.Text = "Sur-Gard output Port";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(16, 49);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(41, 13);
            this.label3.TabIndex = 7;
            this.label3.Text = "Speed:";
            // 
            // cb_speed2
            // 
            this.cb_speed2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_speed2.FormattingEnabled = true;
            this.cb_speed2.Items.AddRange(new object[] {
            "600",
            "1200",
            "2400",
            "4800",
            "9600",
            "19200",
            "38400",
            "57600",
            "115200"});
            this.cb_speed2.Location = new System.Drawing.Point(67, 46);
            this.cb_speed2.Name = "cb_speed2";
            this.cb_speed2.Size = new System.Drawing.Size(128, 21);
            this.cb_speed2.TabIndex = 6;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 22);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(55, 13);
            this.label4.TabIndex = 5;
            this.label4.Text = "COM port:";
            // 
            // cb_com2
            // 
            this.cb_com2.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_com2.FormattingEnabled = true;
            this.cb_com2.Location = new System.Drawing.Point(67, 19);
            this.cb_com2.Name = "cb_com2";
            this.cb_com2.Size = new System.Drawing.Size(128, 21);
            this.cb_com2.TabIndex = 4;
            // 
            // tabLog
            // 
            this.tabLog.Controls.Add(this.log);
            this.tabLog.Location = new System.Drawing.Point(4, 22);
            this.tabLog.Name = "tabLog";
            this.tabLog.Padding = new System.Windows.Forms.Padding(3);
            this.tabLog.Size = new System.Drawing.Size(231, 210);
            this.tabLog.TabIndex = 1;
            this.tabLog.Text = "Log";
            this.tabLog.UseVisualStyleBackColor = true;
            // 
            // log
            // 
            this.log.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.log.Dock = System.Windows.Forms.DockStyle.Fill;
            this.log.Location = new System.Drawing.Point(3, 3);
            this.log.Name = "log";
            this.log.Size = new System.Drawing.Size(225, 204);
            this.log.TabIndex = 1;
            this.log.Text = "";
            // 
            // notifyIcon1
            // 
            this.notifyIcon1.ContextMenuStrip = this.m1;
            this.notifyIcon1.Text = "SMS Guard 2.0";
            this.notifyIcon1.Visible = true;
            this.notifyIcon1.DoubleClick += new System.EventHandler(this.notifyIcon1_DoubleClick);
            // 
            // m1
            // 
            this.m1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.mShow,
            this.mHide,
            this.toolStripSeparator1,
            this.mExit});
            this.m1.Name = "m1";
            this.m1.Size = new System.Drawing.Size(104, 76);
            // 
            // mShow
            // 
            this.mShow.Name = "mShow";
            this.mShow.Size = new System.Drawing.Size(103, 22);
            this.mShow.Text = "Show";
            this.mShow.Click += new System.EventHandler(this.mShow_Click);
            // 
            // mHide
            // 
            this.mHide.Name = "mHide";
            this.mHide.Size = new System.Drawing.Size(103, 22);
            this.mHide.Text = "Hide";
            this.mHide.Click += new System.EventHandler(this.mHide_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(100, 6);
            // 
            // mExit
            // 
            this.mExit.Name = "mExit";
            this.mExit.Size = new System.Drawing.Size(103, 22);
            this.mExit.Text = "Exit";
            this.mExit.Click += new System.EventHandler(this.mExit_Click);
            // 
            // img
            // 
            this.img.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("img.ImageStream")));
            this.img.TransparentColor = System.Drawing.Color.Transparent;
            this.img.Images.SetKeyName(0, "blue");
            this.img.Images.SetKeyName(1, "cancel");
            this.img.Images.SetKeyName(2, "confirm");
            this.img.Images.SetKeyName(3, "green");
            this.img.Images.SetKeyName(4, "red");
            this.img.Images.SetKeyName(5, "blue1");
            this.img.Images.SetKeyName(6, "red1");
            this.img.Images.SetKeyName(7, "yes");
            this.img.Images.SetKeyName(8, "no");
            // 
            // com1
            // 
            this.com1.DataReceived += new System.IO.Ports.SerialDataReceivedEventHandler(this.com1_DataReceived);
            // 
            // SMStoCOM
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(239, 273);
            this.Controls.Add(this.tab1);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "SMStoCOM";
            this.Text = "SMS to COM";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.SMStoCOM_FormClosing);
            this.Load += new System.EventHandler(this.SMStoCOM_Load);
            this.Shown += new System.EventHandler(this.SMStoCOM_Shown);
            this.Resize += new System.EventHandler(this.SMStoCOM_Resize);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.tab1.ResumeLayout(false);
            this.tabSettings.ResumeLayout(false);
            this.groupCom.ResumeLayout(false);
            this.groupCom.PerformLayout();
            this.groupGuard.ResumeLayout(false);
            this.groupGuard.PerformLayout();
            this.tabLog.ResumeLayout(false);
            this.m1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox cDebug;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button btnHide;
        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.TabControl tab1;
        private System.Windows.Forms.TabPage tabSettings;
        private System.Windows.Forms.TabPage tabLog;
        private System.Windows.Forms.GroupBox groupGuard;
        private System.Windows.Forms.RichTextBox log;
        private System.Windows.Forms.NotifyIcon notifyIcon1;
        private System.Windows.Forms.ImageList img;
        private System.Windows.Forms.ContextMenuStrip m1;
        private System.Windows.Forms.ToolStripMenuItem mShow;
        private System.Windows.Forms.ToolStripMenuItem mHide;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem mExit;
        private System.Windows.Forms.GroupBox groupCom;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.ComboBox cb_speed;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.ComboBox cb_com;
        /// <summary>
        /// Modem port; its DataReceived event is wired to com1_DataReceived in InitializeComponent.
        /// </summary>
        private System.IO.Ports.SerialPort com1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox cb_speed2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.ComboBox cb_com2;
        /// <summary>
        /// Output port, written by timer_Tick and com1_DataReceived under lock(com2).
        /// </summary>
        private System.IO.Ports.SerialPort com2;

        /// <summary>
        /// The serial ports, tray icon, image list and context menu were created with components in
        /// InitializeComponent, so disposing it releases them.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
    /// <summary>
    /// Carries one log message as the single object argument that FormDelegate and UpdateForm take.
    /// </summary>
    class UpdateInfo
    {   
         public string message { get; set; }        
    }
}
