using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;
using System.Threading;
using System.Windows.Forms;
using MiniIMU.Public;
using SensorStandIn;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace MiniIMU.Tests
{
    /// <summary>
    /// A socat pty pair with the sensor stand-in on its far end; the program's end is listed as a serial port.
    /// </summary>
    public sealed class SensorLink : IDisposable
    {
        public const string Port = "/dev/ttyUSB8";
        private const string FarEnd = "/tmp/ttyT8";
        public Sensor Sensor;
        private Process socat;
        private TextWriter console = Console.Out;
        private StringWriter log = new StringWriter();
        private TextWriter logWriter;

        /// <summary>The register reads (FF AA 27) that have reached the stand-in, from the lines it prints.</summary>
        public int Reads
        {
            get
            {
                lock (logWriter)
                    return log.ToString().Split('\n').Count(l => l.StartsWith("< FF AA 27"));
            }
        }

        public SensorLink(string mode = "normal")
        {
            File.Delete(Port);
            File.Delete(FarEnd);
            socat = Process.Start(new ProcessStartInfo("socat", "pty,raw,echo=0,link=" + Port + " pty,raw,echo=0,link=" + FarEnd) { UseShellExecute = false });
            while (!File.Exists(Port) || !File.Exists(FarEnd))
                Thread.Sleep(20);
            logWriter = TextWriter.Synchronized(log);
            Console.SetOut(logWriter);
            Sensor = new Sensor(mode);
            new Thread(() => { try { Sensor.Run(FarEnd); } catch (Exception) { } }) { IsBackground = true }.Start();
        }

        public void Dispose()
        {
            Console.SetOut(console);
            socat.Kill();
            socat.WaitForExit();
            File.Delete(Port);
            File.Delete(FarEnd);
        }
    }

    public static class UI
    {
        private const BindingFlags Any = BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static;
        private static BlockingCollection<Action> work = new BlockingCollection<Action>();

        static UI()
        {
            Thread thread = new Thread(() => { foreach (Action action in work.GetConsumingEnumerable()) action(); }) { IsBackground = true };
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        /// <summary>Runs a test on the one thread that owns all the windows, as the program's own UI thread would.</summary>
        public static void Run(Action test)
        {
            Exception error = null;
            ManualResetEvent done = new ManualResetEvent(false);
            work.Add(() =>
            {
                try
                {
                    test();
                }
                catch (Exception e)
                {
                    error = e;
                }
                foreach (Form form in Application.OpenForms.Cast<Form>().Reverse().ToList())
                    form.Close();
                done.Set();
            });
            done.WaitOne();
            if (error != null)
                ExceptionDispatchInfo.Capture(error).Throw();
        }

        public static T Get<T>(object o, string name)
        {
            return (T)o.GetType().GetField(name, Any).GetValue(o);
        }

        public static object Call(object o, string name, params object[] args)
        {
            return o.GetType().GetMethod(name, Any).Invoke(o, args);
        }

        public static void Click(object o, string handler)
        {
            Call(o, handler, null, EventArgs.Empty);
        }

        /// <summary>Keeps the windows going until cond holds or ms pass.</summary>
        public static bool WaitFor(Func<bool> cond, int ms = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            while (!cond() && DateTime.Now < end)
                Common.DelayTimes(20);
            return cond();
        }

        public static T Open<T>() where T : Form
        {
            WaitFor(() => Application.OpenForms.OfType<T>().Any());
            return Application.OpenForms.OfType<T>().Last();
        }

        /// <summary>Runs act while a timer acts on the modal window it opens, as a user would.</summary>
        public static void WithModal(Action act, Func<Form, bool> onModal)
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                Form modal = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Modal);
                if (modal != null && onModal(modal))
                    timer.Stop();
            };
            timer.Start();
            act();
            timer.Stop();
        }

        /// <summary>The text of the message box that act shows, closed as soon as it is up.</summary>
        public static string MessageOf(Action act)
        {
            string text = null;
            WithModal(act, f =>
            {
                text = string.Join(" ", f.Controls.Cast<Control>().Select(c => c.Text));
                f.Close();
                return true;
            });
            return text;
        }

        /// <summary>A shown Main with the stand-in's port checked, as the user clicks it.</summary>
        public static Main MainOn(string port)
        {
            Main main = new Main();
            main.Show();
            CheckBox box = Get<UserControl>(main, "uHidCheckList1").Controls.Find("panel2", true)[0].Controls.Cast<CheckBox>()
                .First(c => c.Tag.ToString().StartsWith(port + "|"));
            Call(box, "OnClick", EventArgs.Empty);
            return main;
        }
    }
}
