// Test helpers: answer the dialogs that the program opens, find its controls and fields by name,
// raise the events that have no PerformClick, and make folders of files.
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using System.Xml;
using Microsoft.Win32;
using RalmeTix.hotcopy;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace hotcopy.Tests
{
    static class Ui
    {
        const BindingFlags Any = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        /// Runs body; each window that opens meanwhile is handed to the next answer (or closed when
        /// none is left). Returns the message (or title) of each window, in order.
        public static List<string> Run(Action body, params Action<Form>[] answers)
        {
            var seen = new HashSet<Form>(Application.OpenForms.Cast<Form>());
            var texts = new List<string>();
            var timer = new Timer { Interval = 50 };
            timer.Tick += (s, e) => {
                Form f = Application.OpenForms.Cast<Form>().FirstOrDefault(o => o.Visible && !seen.Contains(o));
                if (f == null) return;
                seen.Add(f);
                texts.Add((string)f.GetType().GetField("msgbox_text", Any)?.GetValue(f) ?? f.Text);
                if (texts.Count <= answers.Length) answers[texts.Count - 1](f); else f.Close();
            };
            timer.Start();
            try { body(); } finally { timer.Dispose(); }
            return texts;
        }

        public static readonly Action<Form> Ok = f => f.DialogResult = DialogResult.OK;
        public static readonly Action<Form> Cancel = f => f.DialogResult = DialogResult.Cancel;
        public static Action<Form> Click(string button) => f => Get<Button>(f, button).PerformClick();

        public static T Get<T>(Control form, string name) where T : class =>
            form.Controls.Find(name, true).FirstOrDefault() as T ?? (T)form.GetType().GetField(name, Any).GetValue(form);

        public static void Raise(object target, string method, EventArgs args) =>
            target.GetType().GetMethod(method, Any, null, new[] { args.GetType() }, null).Invoke(target, new object[] { args });

        /// The program's entry point, StartUp.Main, as a user starts it.
        public static void Main() => typeof(StartUp).GetMethod("Main", Any).Invoke(null, new object[] { new string[0] });

        /// The starts that the licence check has counted for hotcopy.
        public static int StartCount()
        {
            using (RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\RalmeTix\hotcopy"))
                return Convert.ToInt32("0" + key?.GetValue("COUNT"));
        }

        public static MainWindow Open()
        {
            var w = new MainWindow();
            w.Show();
            return w;
        }

        public static List<string> Refresh(MainWindow w, string from, string to, params Action<Form>[] answers)
        {
            Get<ComboBox>(w, "cboFromAddress").Text = from;
            Get<ComboBox>(w, "cboToAddress").Text = to;
            return Run(Get<Button>(w, "cmdRefresh").PerformClick, answers);
        }

        public static IEnumerable<string> Names(ListView list, bool checkedOnly = false) =>
            list.Items.Cast<ListViewItem>().Where(i => i.Checked || !checkedOnly).Select(i => i.Text);

        public static string NewDir()
        {
            string dir = Path.Combine(Path.GetTempPath(), "hotcopy-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }

        /// Writes a file of the given size and last write time (default: a fixed day).
        public static void Put(string dir, string name, int bytes, DateTime? time = null)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllBytes(path, Enumerable.Repeat((byte)name[0], bytes).ToArray());
            File.SetLastWriteTime(path, time ?? Day);
        }

        public static readonly DateTime Day = new DateTime(2020, 1, 1, 12, 0, 0);

        /// The file that WriteConfig writes: hotcopy.exe.config beside hotcopy.exe.
        public static string ConfigFile => typeof(MainWindow).Assembly.Location + ".config";

        /// Makes AppSettingsReader read the test host's config file again (Mono's RefreshSection
        /// keeps its cached copy, so that is dropped too).
        public static void ReloadConfig()
        {
            ConfigurationManager.RefreshSection("appSettings");
            object system = typeof(ConfigurationManager).GetField("configSystem", Any)?.GetValue(null);
            system?.GetType().GetField("cfg", Any)?.SetValue(system, null);
        }

        public static string Setting(string key)
        {
            var doc = new XmlDocument();
            doc.Load(ConfigFile);
            return ((XmlElement)doc.SelectSingleNode("/configuration/appSettings/add[@key='" + key + "']"))?.GetAttribute("value");
        }
    }

    /// Starts the program once, as a user does, before any test: StartUp.Main shows the licence
    /// dialog, OK with an empty ID (limited mode) shows the remaining count and opens the main
    /// window, which is then closed. The tests begin behind that check.
    public class Started
    {
        public readonly List<string> Seen;
        public readonly int CountBefore, CountAfter;

        public Started()
        {
            CountBefore = Ui.StartCount();
            Seen = Ui.Run(Ui.Main, Ui.Click("cmdOK"), Ui.Ok, f => f.Close());
            CountAfter = Ui.StartCount();
        }
    }

    [CollectionDefinition("started")]
    public class StartedCollection : ICollectionFixture<Started> { }
}
