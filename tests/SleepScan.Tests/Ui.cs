/*
 * Test helpers. Ui finds controls by name, raises their Click, reads private fields, properties
 * and methods by reflection, and polls while pumping messages so timers and modal windows keep
 * running. App gives each test its own PC folder through XDG_CONFIG_HOME, an optional copy of the
 * sample card, and the program's SdCardPath and SleepTime settings; it shows Form1 on request and
 * undoes all of this on Dispose. Parallel tests are turned off because these helpers change
 * process-wide state: an environment variable, settings, statics and the one UI message loop.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using SleepScan;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace SleepScan.Tests
{
    // Drives Form1 the way a user does: finds controls by Name, raises their Click, pumps messages.
    static class Ui
    {
        /// <summary>
        /// Including NonPublic and Static lets Get and Call reach private and static members as
        /// well as public ones.
        /// </summary>
        const BindingFlags All = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Static;

        public static void WaitFor(Func<bool> done, int ms = 30000)
        {
            // Polls done about every 10 ms, pumping messages in between, and throws
            // TimeoutException after ms (30 s by default).
            var end = DateTime.Now.AddMilliseconds(ms);
            while (!done())
            {
                if (DateTime.Now > end) throw new TimeoutException();
                Application.DoEvents();
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// The condition never holds, so this just pumps messages for ms and swallows the timeout.
        /// </summary>
        public static void Pump(int ms = 200) { try { WaitFor(() => false, ms); } catch (TimeoutException) { } }

        public static Control Find(Control root, string name)
        {
            // Depth-first: a child is checked, then its whole subtree, before the next sibling,
            // and the first name match wins. Null means no control has that name.
            foreach (Control c in root.Controls)
            {
                if (c.Name == name) return c;
                var inner = Find(c, name);
                if (inner != null) return inner;
            }
            return null;
        }

        public static bool Has(Control root, string name) { return Find(root, name) != null; }

        public static void Click(Control c)
        {
            typeof(Control).GetMethod("OnClick", All).Invoke(c, new object[] { EventArgs.Empty });
        }

        public static void Click(Control root, string name)
        {
            var c = Find(root, name);
            if (c == null) throw new InvalidOperationException("no control " + name);
            Click(c);
        }

        public static object Get(object o, string name)
        {
            // o may be a Type, for static members with a null target. BaseType is walked because
            // GetField and GetProperty do not return private members declared on base classes. At
            // each level a field wins over a property of the same name.
            var t = o as Type ?? o.GetType();
            var target = o is Type ? null : o;
            for (; t != null; t = t.BaseType)
            {
                var f = t.GetField(name, All);
                if (f != null) return f.GetValue(target);
                var p = t.GetProperty(name, All);
                if (p != null) return p.GetValue(target);
            }
            throw new MissingMemberException(name);
        }

        public static object Call(object o, string name, params object[] args)
        {
            var t = o as Type ?? o.GetType();
            // The first method with that name and argument count is taken, so overloads with the
            // same count are not told apart.
            return t.GetMethods(All).First(m => m.Name == name && m.GetParameters().Length == args.Length)
                .Invoke(o is Type ? null : o, args);
        }

        public static void SetSetting(string name, object value)
        {
            // Settings is reached by type name, and its indexer sets a value on the shared Default
            // instance; nothing here saves it.
            var settings = typeof(Form1).Assembly.GetType("SleepScan.Properties.Settings");
            var d = settings.GetProperty("Default").GetValue(null);
            settings.GetProperty("Item", new[] { typeof(string) }).SetValue(d, value, new object[] { name });
        }

        public static string RepoDir(string sub)
        {
            // Walks up from the test binary's folder and returns the first ancestor path that
            // contains sub.
            for (var d = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory); d != null; d = d.Parent)
                if (Directory.Exists(Path.Combine(d.FullName, sub))) return Path.Combine(d.FullName, sub);
            throw new DirectoryNotFoundException(sub);
        }

        public static string TempDir()
        {
            // A GUID in the name gives a new, empty folder on every call.
            var dir = Path.Combine(Path.GetTempPath(), "sleepscan-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(dir);
            return dir;
        }
    }

    // A fresh PC folder (XDG_CONFIG_HOME), optionally a copy of the sample card, and Form1 shown
    // as Program.Main shows it.
    class App : IDisposable
    {
        /// <summary>
        /// Fresh folder that XDG_CONFIG_HOME points at, so each App starts with no stored users or
        /// nights.
        /// </summary>
        public readonly string Pc = Ui.TempDir();
        public string Card;
        public Form1 Form;

        public App(bool card = true)
        {
            Environment.SetEnvironmentVariable("XDG_CONFIG_HOME", Pc);
            Ui.SetSetting("SleepTime", 0);
            // Without a card, Card stays "", so SdCardPath is empty and Dispose skips deleting it.
            Card = "";
            if (card)
            {
                Card = Ui.TempDir();
                foreach (var f in Directory.GetFiles(Ui.RepoDir("stubs/sdcard")))
                    File.Copy(f, Path.Combine(Card, Path.GetFileName(f)));
            }
            Ui.SetSetting("SdCardPath", Card);
        }

        public Form1 Start()
        {
            Form = new Form1();
            Form.Show();
            // Pumping lets messages queued while the form was shown run before the test starts
            // clicking.
            Ui.Pump();
            return Form;
        }

        public bool Has(string name) { return Ui.Has(Form, name); }
        /// <summary>
        /// Pumping after the click lets any messages the handlers posted run before the next step.
        /// </summary>
        public void Click(string name) { Ui.Click(Form, name); Ui.Pump(); }
        public Control this[string name] { get { return Ui.Find(Form, name); } }
        public void WaitFor(string name, int ms = 30000) { Ui.WaitFor(() => Has(name), ms); }

        public void Dispose()
        {
            // Order: the form first, then the card path setting is reset, then both folders are
            // deleted. An IOException from a file still in use is ignored.
            if (Form != null) Form.Dispose();
            Ui.SetSetting("SdCardPath", "");
            foreach (var dir in new[] { Pc, Card })
                try { if (dir != "") Directory.Delete(dir, true); } catch (IOException) { }
        }
    }
}
