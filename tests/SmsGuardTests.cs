/*
 * Runs SMSGuard end to end over pseudo-terminals. socat links each port path the program sees
 * under /dev to a file in a temporary directory, and the fixture opens those far ends as the modem
 * and the receiver. The fixture writes a config naming the ports, starts the form in a second
 * AppDomain that reads that config, and waits for the modem's initialisation commands.
 * SmsGuardAgent lives in that domain and is reached through a remoting proxy, so tests drive the
 * form only by string names. All tests share the one running program, so a test that changes ports
 * puts them back.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using SMSGuard;
using Xunit;

namespace SuiteTests
{
    /// <summary>
    /// Runs SMSGuard's form in its own AppDomain with its own settings file, as the README's
    /// launcher does, with the launcher's DataReceived events.
    /// </summary>
    public class SmsGuardAgent : MarshalByRefObject
    {
        /// <summary>
        /// Flags for finding the form's private handlers and controls.
        /// </summary>
        const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;
        /// <summary>
        /// Assigned on the UI thread before created is set, so it holds the form by the time Start
        /// returns.
        /// </summary>
        SMStoCOM form;

        public void Start()
        {
            // The form shows itself, and so loads and opens its ports, while it is constructed.
            ManualResetEvent created = new ManualResetEvent(false);
            // Start returns once the form is constructed, without waiting for its message loop to
            // begin.
            Thread ui = new Thread(() =>
            {
                form = new SMStoCOM();
                created.Set();
                Application.Run(form);
            });
            // A background thread does not keep the process alive if its loop never ends.
            ui.IsBackground = true;
            ui.Start();
            created.WaitOne();
            new SerialLauncher.SerialEvents().Start();
        }

        /// <summary>
        /// Runs a private handler by name on the UI thread, with the form as sender and empty args.
        /// Invoke blocks until the handler returns, and any throw comes back wrapped by reflection.
        /// </summary>
        public void Call(string method)
        {
            form.Invoke((MethodInvoker)(() => typeof(SMStoCOM).GetMethod(method, Private).Invoke(form, new object[] { form, EventArgs.Empty })));
        }

        /// <summary>
        /// Statics are per AppDomain, so this changes the running program's field rather than the
        /// test domain's copy.
        /// </summary>
        public void SetStatic(string field, string value)
        {
            typeof(SMStoCOM).GetField(field).SetValue(null, value);
        }

        public void Choose(string combo, string item)
        {
            form.Invoke((MethodInvoker)(() => ((ComboBox)typeof(SMStoCOM).GetField(combo, Private).GetValue(form)).SelectedItem = item));
        }

        /// <summary>
        /// Sets the private _close flag first, then ends the UI thread's message loop.
        /// </summary>
        public void Stop()
        {
            typeof(SMStoCOM).GetField("_close", Private).SetValue(form, true);
            form.Invoke((MethodInvoker)Application.Exit);
        }
    }

    public class SmsGuardFixture : IDisposable
    {
        /// <summary>
        /// The process id keeps concurrent runs in separate directories.
        /// </summary>
        public readonly string Dir = Path.Combine(Path.GetTempPath(), "smsguard-test-" + Process.GetCurrentProcess().Id);
        public readonly string Config;
        /// <summary>
        /// Modem stands at the far end of the program's first port and SurGard at the far end of
        /// its second, as the config names them.
        /// </summary>
        public readonly SerialPort Modem, SurGard;
        public readonly SmsGuardAgent Agent;
        readonly Process[] pairs;
        readonly AppDomain domain;

        public SmsGuardFixture()
        {
            Directory.CreateDirectory(Dir);
            // The program's ends are linked under /dev, so they show in the Settings tab's lists.
            pairs = new[] { Pair("/dev/ttyS20", "gsm"), Pair("/dev/ttyS21", "surgard"), Pair("/dev/ttyS22", "spare") };
            // The far ends are opened before the program starts, so the start-up check below can
            // read what it sent.
            Modem = Open("gsm");
            SurGard = Open("surgard");

            Config = Path.Combine(Dir, "SMSGuard.exe.config");
            // comNAME and comSPEED set the modem port at 115200; comNAME2 and comSPEED2 set the
            // output port at 9600. Saved reads these keys back.
            File.WriteAllText(Config, "<?xml version=\"1.0\" encoding=\"utf-8\"?><configuration><appSettings>" +
                "<add key=\"comNAME\" value=\"/dev/ttyS20\" /><add key=\"comSPEED\" value=\"115200\" />" +
                "<add key=\"comNAME2\" value=\"/dev/ttyS21\" /><add key=\"comSPEED2\" value=\"9600\" />" +
                "</appSettings></configuration>");
            // ConfigurationFile makes the new domain read its app settings from this file.
            // ApplicationBase lets it load the same assemblies.
            domain = AppDomain.CreateDomain("SMSGuard", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = Config });
            Agent = (SmsGuardAgent)domain.CreateInstanceAndUnwrap(typeof(SmsGuardAgent).Assembly.FullName, typeof(SmsGuardAgent).FullName);
            Agent.Start();
            // ReadTo waits up to the 5 s timeout for the last init command. Everything sent before
            // it must begin with the expected commands, in order.
            Assert.StartsWith("AT\rAT+CRES\rAT+CMGF=1\rAT+CNMI=2,1,0,0,0\r", Modem.ReadTo("AT+CMGD=1,4\r"));
        }

        /// <summary>
        /// Starts socat, then checks for both links every 50 ms, up to 100 times (5 s). It returns
        /// the process whether or not they appeared.
        /// </summary>
        Process Pair(string program, string far)
        {
            Process p = Process.Start(new ProcessStartInfo("socat", string.Format("pty,raw,echo=0,link={0} pty,raw,echo=0,link={1}/{2}", program, Dir, far)) { UseShellExecute = false });
            for (int i = 0; i < 100 && !(File.Exists(program) && File.Exists(Path.Combine(Dir, far))); i++) Thread.Sleep(50);
            return p;
        }

        SerialPort Open(string far)
        {
            // With NewLine set to \n, ReadLine stops at the line feed, so the carriage return
            // before it stays in the line, as the forwarding asserts expect.
            SerialPort port = new SerialPort(Path.Combine(Dir, far)) { ReadTimeout = 5000, NewLine = "\n" };
            port.Open();
            return port;
        }

        /// <summary>
        /// Stops the program first, then closes the far ends, kills socat, and removes the links
        /// and the directory.
        /// </summary>
        public void Dispose()
        {
            Agent.Stop();
            Modem.Close();
            SurGard.Close();
            foreach (Process p in pairs) p.Kill();
            foreach (string link in new[] { "/dev/ttyS20", "/dev/ttyS21", "/dev/ttyS22" }) File.Delete(link);
            Directory.Delete(Dir, true);
        }
    }

    public class SmsGuardTests : IClassFixture<SmsGuardFixture>
    {
        readonly SmsGuardFixture f;

        public SmsGuardTests(SmsGuardFixture fixture)
        {
            f = fixture;
        }

        [Fact]
        public void AnSmsFrameIsFetchedRewrittenAndForwarded()
        {
            // The notice for slot 3 must make the program request that message.
            f.Modem.Write("\r\n+CMTI: \"SM\",3\r\n");
            Assert.Equal("AT+CMGR=3", f.Modem.ReadTo("\r"));

            // Only the #1234 frame is expected at the receiver, since the next line read is that
            // one: the #123 frame yields nothing. Brackets and the slash are rewritten.
            f.Modem.Write("\r\n+CMGR: \"REC UNREAD\",\"+10000000000\",,\"26/01/01,00:00:00+00\"\r\nS011(#123/R01E130)\r\nS011(#1234/R01E130)\r\n\r\nOK\r\n");
            Assert.Equal("S011[#1234|R01E130]\x14\r", f.SurGard.ReadLine());

            // Text before a frame and a second frame on the same line.
            f.Modem.Write("SOS S011(#2222/R01E130) S011(#3333/R01E130)\r\n");
            Assert.Equal("S011[#2222|R01E130]\x14\r", f.SurGard.ReadLine());
            Assert.Equal("S011[#3333|R01E130]\x14\r", f.SurGard.ReadLine());
        }

        [Fact]
        public void WithTheOutputPortClosedNothingFails()
        {
            // COM0 as the output port leaves it closed.
            f.Agent.Choose("cb_com2", "NONE");
            // With NONE chosen, Ok keeps the saved name, which is now COM0.
            f.Agent.SetStatic("comNAME2", "COM0");
            f.Agent.Call("btnOK_Click");
            // Ok reinitialises the modem; reading through its last command clears that output
            // before the next read.
            f.Modem.ReadTo("AT+CMGD=1,4\r");
            try
            {
                // A heartbeat with the output port closed must not throw, since Call would pass
                // the exception back.
                f.Agent.Call("timer_Tick");
                f.Modem.Write("+CMTI: \"SM\",4\r\n");
                Assert.Equal("AT+CMGR=4", f.Modem.ReadTo("\r"));
                // Only the log text written after this point is searched, so earlier lines for the
                // same frame cannot match.
                int logged = File.ReadAllText("sur-sms.log").Length;
                f.Modem.Write("S011(#4444/R01E130)\r\n");
                for (int i = 0; i < 100 && !File.ReadAllText("sur-sms.log").Substring(logged).Contains("S011(#4444/R01E130)"); i++) Thread.Sleep(50);
                Assert.Contains("S011(#4444/R01E130)", File.ReadAllText("sur-sms.log").Substring(logged));
            }
            finally
            {
                // Restores the output port for the other tests sharing this program.
                f.Agent.Choose("cb_com2", "/dev/ttyS21");
                f.Agent.Call("btnOK_Click");
                f.Modem.ReadTo("AT+CMGD=1,4\r");
            }
        }

        [Fact]
        public void ANoticeWithoutANumberIsLogged()
        {
            f.Modem.Write("+CMTI: \"SM\"\r\n");
            // The log may not exist yet, so its existence is checked before each read.
            for (int i = 0; i < 100 && !(File.Exists("sur-sms.log") && File.ReadAllText("sur-sms.log").Contains("Error parse sms num: +CMTI: \"SM\"")); i++) Thread.Sleep(50);
            Assert.Contains("Error parse sms num: +CMTI: \"SM\"", File.ReadAllText("sur-sms.log"));
        }

        [Fact]
        public void TheHeartbeatHasItsExactBytes()
        {
            // The heartbeat is compared whole, padding included.
            f.Agent.Call("timer_Tick");
            Assert.Equal("1011           @    \x14\r", f.SurGard.ReadLine());
        }

        [Fact]
        public void OkSavesChangedPortsAndNoneKeepsTheSavedPort()
        {
            // NONE on the modem combo leaves the saved /dev/ttyS20 in the config.
            f.Agent.Choose("cb_com", "NONE");
            f.Agent.Choose("cb_com2", "/dev/ttyS22");
            f.Agent.Choose("cb_speed2", "19200");
            f.Agent.Call("btnOK_Click");
            // Saved reads the file on disk, so Ok wrote all four values there.
            Assert.Equal(new[] { "/dev/ttyS20", "115200", "/dev/ttyS22", "19200" }, Saved());

            // A second Ok restores the original output port and speed.
            f.Agent.Choose("cb_com2", "/dev/ttyS21");
            f.Agent.Choose("cb_speed2", "9600");
            f.Agent.Call("btnOK_Click");
            Assert.Equal(new[] { "/dev/ttyS20", "115200", "/dev/ttyS21", "9600" }, Saved());
            // Each Ok reopened the modem's port and initialised it again.
            Assert.Contains("AT+CMGF=1", f.Modem.ReadTo("AT+CMGD=1,4\r"));
            Assert.Contains("AT+CMGF=1", f.Modem.ReadTo("AT+CMGD=1,4\r"));
        }

        /// <summary>
        /// Reads the four port keys by XPath from the config file. A missing key makes Value throw
        /// on the null node.
        /// </summary>
        string[] Saved()
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(f.Config);
            Func<string, string> value = key => doc.SelectSingleNode("//appSettings/add[@key='" + key + "']/@value").Value;
            return new[] { value("comNAME"), value("comSPEED"), value("comNAME2"), value("comSPEED2") };
        }
    }
}
