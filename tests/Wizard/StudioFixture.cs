using System;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using Garletor.Desktop.Studio.Common;
using Garletor.ProjectApi;

namespace Garletor.Tests.NewProjectWizard
{
    /// <summary>
    /// Points the project API's data folder at a temporary folder with one local server, and
    /// connects ServerManager to it as the program does at start (once per test run: ServerManager
    /// keeps its application).
    /// </summary>
    public static class StudioFixture
    {
        private static string _root;

        public static string Root
        {
            get
            {
                if (_root == null)
                {
                    _root = Path.Combine(Path.GetTempPath(), "garletor-studio-tests-" + Guid.NewGuid().ToString("N"));
                    Directory.CreateDirectory(_root);
                    string dataHome = Environment.GetEnvironmentVariable("XDG_DATA_HOME");
                    Environment.SetEnvironmentVariable("XDG_DATA_HOME", Path.Combine(_root, "data"));
                    try
                    {
                        using (IApplication app = ApplicationFactory.CreateApplication())
                            app.AddLocalServer("Local", Path.Combine(_root, "Local"));
                        // The main window the program's dialogs and task controls report to.
                        MainWindow main = new MainWindow();
                        IntPtr handle = main.Handle;
                        AppUtil.MainForm = main;
                        ServerManager.Init();
                        ServerManager.Connect();
                        // Tested from behind the licence check (the licence stand-in refuses): the
                        // state a non-freelance workbench licence leaves, as CheckoutLicenses would
                        // set it once licensed. The program itself is not changed.
                        typeof(Licensing).GetField("_isFreelanceVersion", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, false);
                        // Mono's X11 driver is not thread-safe: a window touched by a worker
                        // thread fails the test here instead of corrupting the process.
                        Control.CheckForIllegalCrossThreadCalls = true;
                    }
                    finally
                    {
                        Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
                    }
                }
                return _root;
            }
        }

        public static ILocalServer Server
        {
            get { string root = Root; return ServerManager.LocalServer; }
        }

        /// <summary>Two small text files to add to a project.</summary>
        public static string[] SourceFiles()
        {
            string folder = Path.Combine(Root, "source-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            string a = Path.Combine(folder, "a.txt"), b = Path.Combine(folder, "b.txt");
            File.WriteAllText(a, "Hello world.");
            File.WriteAllText(b, "Good morning.");
            return new[] { a, b };
        }

        public static T Find<T>(Control parent, string name) where T : Control
        {
            Control[] found = parent.Controls.Find(name, true);
            return found.Length > 0 ? (T)found[0] : null;
        }

        public static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public)
                .Invoke(target, args);
        }

        /// <summary>Pumps messages until the condition holds or the time is up.</summary>
        public static bool Pump(Func<bool> done, int milliseconds = 20000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(milliseconds);
            while (!done() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            return done();
        }
    }

    /// <summary>The main window's part that other windows use: a form that shows status messages.</summary>
    public class MainWindow : Form, Garletor.Desktop.Common.IStatusMessenger
    {
        public string Message;

        public void SetMessage(string message, bool isTemporary, TimeSpan timeSpan)
        {
            Message = message;
        }

        public void ResetMessage(bool isTemporary)
        {
            Message = null;
        }
    }

    /// <summary>
    /// Answers Yes to the message boxes and closes the task results that open while it is active (a
    /// test can't click them), and keeps their texts.
    /// </summary>
    public sealed class MessageBoxCloser : IDisposable
    {
        private readonly Timer _timer = new Timer();
        public readonly System.Collections.Generic.List<string> Texts = new System.Collections.Generic.List<string>();

        public MessageBoxCloser()
        {
            _timer.Interval = 100;
            _timer.Tick += delegate
            {
                foreach (Form form in new System.Collections.ArrayList(Application.OpenForms))
                {
                    if (form.GetType().Name == "AutomaticTaskResultsDialog")
                    {
                        Texts.Add(form.Text);
                        form.Close();
                    }
                    if (form.GetType().Name != "MessageBoxForm")
                        continue;
                    FieldInfo text = form.GetType().GetField("msgbox_text", BindingFlags.Instance | BindingFlags.NonPublic);
                    Texts.Add(text != null ? (string)text.GetValue(form) : form.Text);
                    form.DialogResult = DialogResult.Yes;
                }
            };
            _timer.Start();
        }

        public string AllText
        {
            get { return string.Join("\n", Texts.ToArray()); }
        }

        public void Dispose()
        {
            _timer.Dispose();
        }
    }
}
