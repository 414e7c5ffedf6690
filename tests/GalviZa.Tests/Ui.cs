using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GalviZa.CsmaDemo;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GalviZa.Tests
{
    /// <summary>
    /// One WinForms thread for the whole test process, as the program has one; tests hand their
    /// UI work to it and wait for what the program shows.
    /// </summary>
    internal static class Ui
    {
        private static readonly Control marshal;

        static Ui()
        {
            Control created = null;
            ManualResetEvent ready = new ManualResetEvent(false);
            Thread thread = new Thread(() =>
            {
                created = new Control();
                IntPtr handle = created.Handle;
                ready.Set();
                Application.Run();
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            ready.WaitOne();
            marshal = created;
        }

        public static T Get<T>(Func<T> read) { return (T)marshal.Invoke(read); }

        public static void Do(Action act) { marshal.Invoke(act); }

        /// <summary>Starts work that may open a modal window, without waiting for it.</summary>
        public static void Start(Action act) { marshal.BeginInvoke(act); }

        public static void WaitFor(Func<bool> condition, string what, int timeoutMs = 20000)
        {
            Stopwatch waited = Stopwatch.StartNew();
            while (!Get(condition))
            {
                if (waited.ElapsedMilliseconds > timeoutMs) throw new TimeoutException("waited in vain for " + what);
                Thread.Sleep(100);
            }
        }

        public static Form[] OpenForms() { return Get(() => Application.OpenForms.Cast<Form>().ToArray()); }

        public static bool MessageBoxOpen() { return OpenForms().Any(f => f.GetType().Name == "MessageBoxForm"); }

        /// <summary>Waits for a message box, closes it and returns its text.</summary>
        public static string CloseMessageBox(int timeoutMs = 20000)
        {
            Form box = null;
            WaitFor(() => (box = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "MessageBoxForm")) != null, "a message box", timeoutMs);
            return Get(() => { string text = (string)Field(box, "msgbox_text"); box.Close(); return text; });
        }

        public static Arction.LightningChartUltimate.LightningChartUltimate ChartControl(Form chartForm)
        {
            return chartForm.Controls.OfType<Arction.LightningChartUltimate.LightningChartUltimate>().First();
        }

        public static List<double> Samples(Form chartForm, int series)
        {
            return Get(() => ChartControl(chartForm).ViewXY.SampleDataSeries[series].Samples.ToList());
        }

        public static T Find<T>(Control parent, string text) where T : Control
        {
            return parent.Controls.OfType<T>().FirstOrDefault(c => c.Text == text);
        }

        public static void Click(Control parent, string text) { Do(() => Find<Button>(parent, text).PerformClick()); }

        public static object Field(object target, string name)
        {
            return Member(target, name, (t, f) => f.GetValue(t));
        }

        public static void SetField(object target, string name, object value)
        {
            Member<object>(target, name, (t, f) => { f.SetValue(t, value); return null; });
        }

        public static object Call(object target, string name, params object[] args)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                MethodInfo method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                if (method != null) return method.Invoke(target, args);
            }
            throw new MissingMethodException(target.GetType().Name, name);
        }

        private static T Member<T>(object target, string name, Func<object, FieldInfo, T> use)
        {
            for (Type type = target.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);
                if (field != null) return use(target, field);
            }
            throw new MissingFieldException(target.GetType().Name, name);
        }
    }

    /// <summary>
    /// The GalviZa program's main form, built once on the UI thread and driven through the hub
    /// stand-in: each test writes the frames the hub will deliver and reconnects the form.
    /// </summary>
    internal static class App
    {
        public static GalviZaGuiForm Form;
        public static HubApi Hub;
        public static string FirstFrequencyShown;
        public static readonly string Dir = Path.Combine(Path.GetTempPath(), "galviza-tests-" + Process.GetCurrentProcess().Id);
        private static readonly Stopwatch hubClock = new Stopwatch();
        private static int framesFiles;

        /// <summary>Builds and shows the form once per process and waits until it found the hub.</summary>
        public static void Start()
        {
            if (Form != null) return;
            Directory.CreateDirectory(Dir);
            Environment.SetEnvironmentVariable("GALVIZA_HUB", Frames(0));
            // The stand-in counts frame times from the first hub open in the process.
            HubApi first = new HubApi();
            string err = "";
            first.init(HubApi.INIT_ERR_AND_CONNECT, ref err);
            hubClock.Start();
            first.close(ref err);

            Type settings = typeof(GalviZaGuiForm).Assembly.GetType("GalviZa.CsmaDemoGui.Properties.Settings");
            ((ApplicationSettingsBase)settings.GetProperty("Default").GetValue(null)).Reset();
            Form = Ui.Get(() => { GalviZaGuiForm form = new GalviZaGuiForm(); form.Show(); return form; });
            Ui.WaitFor(() => Text("txtOpState") == "Listening for Data", "the hub to be found");
            FirstFrequencyShown = Ui.Get(() => Text("txtOperFreq"));
            Hub = (HubApi)Ui.Field(Form, "hubApi");
        }

        public static Control Control(string name) { return Form.Controls.Find(name, true)[0]; }

        public static string Text(string name) { return Control(name).Text; }

        /// <summary>A frames file whose frames fall due one after another from 3.5 s on (the form reopens the hub after 2 s).</summary>
        public static string Frames(int everyMs, params byte[][] frames)
        {
            string path = Path.Combine(Dir, "hub" + (framesFiles++) + ".frames");
            long first = hubClock.ElapsedMilliseconds + 3500;
            File.WriteAllLines(path, frames.Select((f, i) => (first + i * everyMs) + " " + BitConverter.ToString(f).Replace("-", " ")));
            return path;
        }

        /// <summary>The form drops its hub and finds it again on the given traffic (null: no hub).</summary>
        public static void Connect(string framesPath)
        {
            Environment.SetEnvironmentVariable("GALVIZA_HUB", framesPath);
            Ui.Do(() => Ui.Call(Form, "freshConnectToHub"));
            if (framesPath != null)
            {
                Ui.WaitFor(() => Text("txtOpState") == "Listening for Data", "the hub");
            }
        }

        public static byte[] Frame(int src, int seq, byte[] payload, int type = 13, int dlen = -1)
        {
            return new byte[] { (byte)type, 7, (byte)seq, 0, (byte)src, 1, 0, 0, 0, (byte)(dlen < 0 ? payload.Length : dlen) }.Concat(payload).ToArray();
        }

        public static byte[][] Stream(int src, int count, Func<int, byte[]> payload, int firstSeq = 0)
        {
            return Enumerable.Range(0, count).Select(k => Frame(src, firstSeq + k, payload(k))).ToArray();
        }

        /// <summary>Accelerometer payload: 20 samples of X, Y, Z, then battery and node RSSI.</summary>
        public static byte[] Acc(sbyte x, sbyte y, sbyte z, byte batt = 200, byte rssi = 30)
        {
            return Enumerable.Repeat(new[] { (byte)x, (byte)y, (byte)z }, 20).SelectMany(b => b).Concat(new[] { batt, rssi }).ToArray();
        }

        /// <summary>PulseOx payload: four little-endian floats, SpO2, HR, battery and node RSSI.</summary>
        public static byte[] PulseOx(float value, byte spo2, byte hr)
        {
            return Enumerable.Repeat(BitConverter.GetBytes(value), 4).SelectMany(b => b).Concat(new byte[] { spo2, hr, 180, 22 }).ToArray();
        }

        /// <summary>The node boxes the form added (the three design-time samples have names).</summary>
        public static GroupBox[] Boxes()
        {
            return Ui.Get(() => Control("panel1").Controls.OfType<GroupBox>().Where(g => g.Name == "" && !g.IsDisposed).ToArray());
        }

        public static GroupBox WaitBox(string nodeName, int timeoutMs = 20000)
        {
            Ui.WaitFor(() => Boxes().Any(b => b.Text == nodeName), "the " + nodeName + " box", timeoutMs);
            return Boxes().First(b => b.Text == nodeName);
        }

        public static MouseEventArgs CornerClick(GroupBox box)
        {
            return new MouseEventArgs(MouseButtons.Left, 1, box.DisplayRectangle.Width - 5, 5, 0);
        }

        /// <summary>Removes every node box through its corner image while polling is paused.</summary>
        public static void RemoveAllNodes()
        {
            foreach (GroupBox box in Boxes())
            {
                Ui.Do(() =>
                {
                    ((System.Windows.Forms.Timer)Ui.Field(Form, "tmrPollHub")).Enabled = false;
                    Form.nodeGroupBox_MouseUp(box, CornerClick(box));
                });
            }
        }

        public static LightningChart.LCProPopUpForm Chart(string nodeName)
        {
            return (LightningChart.LCProPopUpForm)Ui.OpenForms().FirstOrDefault(f => f is LightningChart.LCProPopUpForm && f.Text == nodeName);
        }

    }
}
