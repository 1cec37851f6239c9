using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

// The printer stand-in serves one fixed pipe name, and the forms share one display: one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CardPrint.Tests
{
    /// <summary>Starts the printer stand-in (stubs/PrinterStub) and reads the lines it prints.</summary>
    public sealed class Stub : IDisposable
    {
        private readonly Process process;
        private readonly List<string> lines = new List<string>();
        public readonly int Port;

        public Stub(params string[] options)
        {
            TcpListener free = new TcpListener(IPAddress.Loopback, 0);
            free.Start();
            Port = ((IPEndPoint)free.LocalEndpoint).Port;
            free.Stop();
            string exe = Path.Combine(Root, "stubs", "PrinterStub", "bin", "Debug", "net48", "PrinterStub.exe");
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" " + Port + " " + string.Join(" ", options));
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            process = Process.Start(info);
            process.OutputDataReceived += (s, e) => { if (e.Data != null) lock (lines) lines.Add(e.Data); };
            process.BeginOutputReadLine();
            WaitForLine("ready");
        }

        public static string Root
        {
            get
            {
                string dir = AppDomain.CurrentDomain.BaseDirectory;
                while (!File.Exists(Path.Combine(dir, "CardPrint.sln"))) dir = Path.GetDirectoryName(dir.TrimEnd('/', '\\'));
                return dir;
            }
        }

        /// <summary>The first line printed that starts with prefix, waiting up to 20 s.</summary>
        public string WaitForLine(string prefix)
        {
            return Ui.WaitFor(() => { lock (lines) return lines.Find(l => l.StartsWith(prefix)); }, 20000);
        }

        public string[] Lines
        {
            get { lock (lines) return lines.ToArray(); }
        }

        public void Dispose()
        {
            if (!process.HasExited) process.Kill();
            process.WaitForExit();
        }
    }

    /// <summary>Closes each message box the program shows and keeps its text.</summary>
    public sealed class Dialogs : IDisposable
    {
        private static readonly Type boxType = typeof(Form).Assembly.GetType("System.Windows.Forms.MessageBox+MessageBoxForm");
        private readonly List<string> texts = new List<string>();
        private readonly Func<Form, bool> other;
        private volatile bool running = true;
        private readonly Thread thread;

        /// <param name="other">Called for any other form that opens; returns true once it has dealt with it.</param>
        public Dialogs(Func<Form, bool> other = null)
        {
            this.other = other;
            thread = new Thread(Watch);
            thread.IsBackground = true;
            thread.Start();
        }

        private void Watch()
        {
            HashSet<Form> done = new HashSet<Form>();
            while (running)
            {
                Form[] open;
                try
                {
                    open = new Form[Application.OpenForms.Count];
                    ((System.Collections.ICollection)Application.OpenForms).CopyTo(open, 0);
                }
                catch (Exception)
                {
                    continue;
                }
                foreach (Form form in open)
                {
                    if (form == null || done.Contains(form) || !form.Visible) continue;
                    if (form.GetType() == boxType)
                    {
                        done.Add(form);
                        lock (texts) texts.Add((string)boxType.GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form));
                        form.BeginInvoke(new MethodInvoker(() => form.DialogResult = DialogResult.OK));
                    }
                    else if (other != null && other(form))
                    {
                        done.Add(form);
                    }
                }
                Thread.Sleep(100);
            }
        }

        public string[] Texts
        {
            get { lock (texts) return texts.ToArray(); }
        }

        /// <summary>Waits (pumping this thread's messages) until a box with text containing part has been shown.</summary>
        public string WaitFor(string part, int ms = 20000)
        {
            return Ui.WaitFor(() => Array.Find(Texts, t => t.Contains(part)), ms);
        }

        public void Dispose()
        {
            running = false;
            thread.Join();
        }
    }

    public static class Ui
    {
        /// <summary>A field of owner's class or of a base class.</summary>
        public static T Get<T>(object owner, string field)
        {
            for (Type type = owner.GetType(); ; type = type.BaseType)
            {
                FieldInfo info = type.GetField(field, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.DeclaredOnly);
                if (info != null) return (T)info.GetValue(owner);
            }
        }

        /// <summary>Calls a private method, such as an event handler, as the control's event would.</summary>
        public static object Call(object owner, string method, params object[] args)
        {
            try
            {
                return owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).Invoke(owner, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static void Click(object owner, string handler)
        {
            Call(owner, handler, owner, EventArgs.Empty);
        }

        /// <summary>Pumps this thread's messages until get returns non-null, or fails after ms.</summary>
        public static T WaitFor<T>(Func<T> get, int ms) where T : class
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                T value = get();
                if (value != null) return value;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            throw new TimeoutException("Nothing came within " + ms + " ms.");
        }

        /// <summary>Pumps this thread's messages for ms.</summary>
        public static void Pump(int ms)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (watch.ElapsedMilliseconds < ms)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
        }

        /// <summary>Writes Config.ini beside the program (the test's base folder), or deletes it for null.</summary>
        public static void WriteConfig(string text)
        {
            string path = AppDomain.CurrentDomain.BaseDirectory + "Config.ini";
            if (text == null) File.Delete(path);
            else File.WriteAllText(path, text);
        }
    }

    /// <summary>The program's own texts, for the current UI culture.</summary>
    public static class Texts
    {
        public static string My(string key)
        {
            return new System.Resources.ResourceManager("CardPrint.MyResource", typeof(FrmMain).Assembly).GetString(key);
        }
    }
}
