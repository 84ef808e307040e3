// Stand-in for Windows' serial driver events: Mono's SerialPort never raises DataReceived. This
// launcher runs a program (SMSGuard.exe) in its own AppDomain, with the program's .exe.config as
// its configuration file, and raises DataReceived for every open SerialPort field of the
// program's open forms while bytes wait, as Windows does. The program's code is not touched.
// Usage: mono SerialLauncher.exe path/to/Program.exe [arguments]
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;

namespace SerialLauncher
{
    public class SerialEvents : MarshalByRefObject
    {
        const BindingFlags Members = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance;

        /// <summary>Starts raising the events in this AppDomain, on a background thread.</summary>
        public void Start()
        {
            new Thread(Pump) { IsBackground = true }.Start();
        }

        static void Pump()
        {
            MethodInfo raise = typeof(SerialPort).GetMethod("OnDataReceived", Members, null, new[] { typeof(SerialDataReceivedEventArgs) }, null);
            ConstructorInfo eventArgs = typeof(SerialDataReceivedEventArgs).GetConstructor(Members, null, new[] { typeof(SerialData) }, null);
            for (;;)
            {
                Thread.Sleep(20);
                Form[] forms;
                try { forms = Application.OpenForms.Cast<Form>().ToArray(); }
                catch (InvalidOperationException) { continue; }
                foreach (Form form in forms)
                    foreach (FieldInfo field in form.GetType().GetFields(Members).Where(f => f.FieldType == typeof(SerialPort)))
                    {
                        SerialPort port = (SerialPort)field.GetValue(form);
                        try
                        {
                            if (port != null && port.IsOpen && port.BytesToRead > 0)
                                raise.Invoke(port, new[] { eventArgs.Invoke(new object[] { SerialData.Chars }) });
                        }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine("SerialLauncher: " + e.Message);
                        }
                    }
            }
        }

        static int Main(string[] args)
        {
            string exe = Path.GetFullPath(args[0]);
            AppDomainSetup setup = new AppDomainSetup { ApplicationBase = Path.GetDirectoryName(exe), ConfigurationFile = exe + ".config" };
            AppDomain domain = AppDomain.CreateDomain(Path.GetFileName(exe), null, setup);
            ((SerialEvents)domain.CreateInstanceFromAndUnwrap(typeof(SerialEvents).Assembly.Location, typeof(SerialEvents).FullName)).Start();
            return domain.ExecuteAssembly(exe, args.Skip(1).ToArray());
        }
    }
}
