using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using DevExpress.XtraBars;
using USBTools;

namespace Tests
{
    /// <summary>
    /// The program's main window as Program.Main creates it, run against the drive stand-in: its
    /// ribbon handlers are called by name, message boxes are answered and their texts kept.
    /// </summary>
    public sealed class MainWindow : IDisposable
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;

        public readonly FormMain Form;

        /// <summary>The texts of the message boxes shown, in order.</summary>
        public readonly List<string> Messages = new List<string>();

        /// <summary>How a message box that asks is answered.</summary>
        public DialogResult Answer = DialogResult.Yes;

        readonly System.Windows.Forms.Timer answering = new System.Windows.Forms.Timer { Interval = 50 };

        static MainWindow()
        {
            // An exception in a handler fails the test instead of opening a dialog.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.ThrowException);
        }

        /// <summary>
        /// Opens the main window where the program would find the drive: the working folder holds
        /// the COM link and the registry is the one the drive is registered in.
        /// </summary>
        public MainWindow(DeviceFixture device, params KeyValuePair<string, object>[] settings)
        {
            Environment.CurrentDirectory = device.Workdir;
            Environment.SetEnvironmentVariable("MONO_REGISTRY_PATH", device.RegistryPath);
            foreach (var setting in settings)
            {
                Setting(setting.Key, setting.Value);
            }
            answering.Tick += AnswerMessageBoxes;
            answering.Start();
            Form = new FormMain();
            Form.Show();
            Pump(100);
        }

        public static KeyValuePair<string, object> With(string setting, object value)
        {
            return new KeyValuePair<string, object>(setting, value);
        }

        /// <summary>Sets one of the program's settings for this run (not saved).</summary>
        public static void Setting(string name, object value)
        {
            object settings = typeof(FormMain).Assembly.GetType("USBTools.Properties.Settings").GetProperty("Default").GetValue(null);
            settings.GetType().GetProperty(name).SetValue(settings, value);
        }

        public T Field<T>(string name)
        {
            return SubForms.Field<T>(Form, name);
        }

        public object Call(string method, params object[] args)
        {
            try
            {
                return typeof(FormMain).GetMethod(method, Members).Invoke(Form, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        /// <summary>Clicks a ribbon item: its ItemClick handler runs as the ribbon runs it.</summary>
        public void Click(string item)
        {
            Call(item + "_ItemClick", Form, new ItemClickEventArgs(Field<BarItem>(item)));
            Pump(50);
        }

        public void Connect()
        {
            Click("barButtonItemConnect");
            if (!Until(() => Field<bool>("m_IsConnectionEstablished")))
            {
                throw new InvalidOperationException("not connected: " + string.Join(" / ", Messages));
            }
        }

        /// <summary>The open document whose form is a T, or null.</summary>
        public T Document<T>() where T : Form
        {
            var view = Field<DevExpress.XtraBars.Docking2010.Views.Tabbed.TabbedView>("tabbedViewMain");
            var doc = view.Documents.FindFirst(d => d.Control is T);
            return doc == null ? null : (T)doc.Control;
        }

        /// <summary>Runs the message loop until the condition holds; false after the timeout.</summary>
        public bool Until(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime due = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                if (DateTime.Now > due)
                {
                    return false;
                }
                Pump(20);
            }
            return true;
        }

        public void Pump(int ms)
        {
            DateTime due = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Application.DoEvents();
                Thread.Sleep(5);
            } while (DateTime.Now < due);
        }

        /// <summary>
        /// Answers the open file dialog (open or save) with this path, as a user fills it; false
        /// while none is open. The dialog is first shown the path's folder: Mono's dialog refuses
        /// any name while it shows a folder that does not exist, which its last-folder setting
        /// (shared by every Mono program of the user) can name.
        /// </summary>
        public static bool AnswerFileDialog(string path)
        {
            Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == "DialogForm" && f.Visible);
            if (form == null)
            {
                return false;
            }
            object dialog = form.GetType().GetField("owner", Members).GetValue(form);
            object view = typeof(FileDialog).GetField("mwfFileView", Members).GetValue(dialog);
            view.GetType().GetMethod("ChangeDirectory", new[] { typeof(object), typeof(string) }).Invoke(view, new object[] { null, System.IO.Path.GetDirectoryName(path) });
            ((ComboBox)typeof(FileDialog).GetField("fileNameComboBox", Members).GetValue(dialog)).Text = System.IO.Path.GetFileName(path);
            ((Button)typeof(FileDialog).GetField("openSaveButton", Members).GetValue(dialog)).PerformClick();
            return true;
        }

        void AnswerMessageBoxes(object sender, EventArgs e)
        {
            foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
            {
                Messages.Add((string)box.GetType().GetField("msgbox_text", Members).GetValue(box));
                var buttons = (MessageBoxButtons)box.GetType().GetField("msgbox_buttons", Members).GetValue(box);
                box.DialogResult = buttons == MessageBoxButtons.OK ? DialogResult.OK : Answer;
                box.Close();
            }
        }

        public void Dispose()
        {
            if (!Form.IsDisposed)
            {
                // Disconnect first and let the program see it: it closes its documents, whose closing
                // turns off the shared manager's watch polling, which closing the window alone leaves
                // on for the next test.
                Click("barButtonItemDisconnect");
                Until(() => !Field<bool>("m_IsConnectionEstablished"));
                Form.Close();
                Pump(50);
                Form.Dispose();
            }
            answering.Dispose();
        }
    }
}
