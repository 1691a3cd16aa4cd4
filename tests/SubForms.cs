using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using USB_VCP_V1;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Reaches into the main window's documents and dialogs the way their own controls do: a
    /// handler is called by name with the sender its control gives, and a modal dialog the program
    /// opens is answered by a timer while the call that opened it runs.
    /// </summary>
    static class SubForms
    {
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>A field of the object, declared by its type or a base type.</summary>
        public static T Field<T>(object owner, string name)
        {
            Type type = owner.GetType();
            while (type.GetField(name, Members) == null)
            {
                type = type.BaseType;
            }
            return (T)type.GetField(name, Members).GetValue(owner);
        }

        /// <summary>Runs a form's event handler as its control raises it.</summary>
        public static void Call(Form form, string handler, object sender = null, EventArgs e = null)
        {
            try
            {
                form.GetType().GetMethod(handler, Members).Invoke(form, new[] { sender ?? form, e ?? EventArgs.Empty });
            }
            catch (TargetInvocationException ex)
            {
                throw ex.InnerException;
            }
        }

        /// <summary>
        /// Runs the action; the first form of type T that opens meanwhile (a modal dialog) is handed
        /// to answer on the message loop of that dialog.
        /// </summary>
        public static void WhileOpen<T>(Action<T> answer, Action action) where T : Form
        {
            bool answered = false;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate
                {
                    T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f.Visible);
                    if (dialog != null && !answered)
                    {
                        answered = true;
                        try
                        {
                            answer(dialog);
                        }
                        catch
                        {
                            // A failed answer must not leave the dialog open for the next test.
                            dialog.Close();
                            throw;
                        }
                    }
                };
                timer.Start();
                action();
            }
            if (!answered)
            {
                throw new InvalidOperationException(typeof(T).Name + " did not open");
            }
        }

        /// <summary>Reads an object of the drive through the program's library.</summary>
        public static int Read(string obj)
        {
            int value = 0;
            Assert.True(VCPComm_Manager.Instance.Comm.Command_ReadObject(VCPComm_Manager.Instance.Objects.FindObject(obj).ID, ref value));
            return value;
        }

        public static void Write(string obj, int value)
        {
            byte result;
            Assert.True(VCPComm_Manager.Instance.Comm.Command_WriteObject(VCPComm_Manager.Instance.Objects.FindObject(obj).ID, value, out result), obj + " refused: " + result);
        }

        /// <summary>Answers the program's open or save file dialog with the given file.</summary>
        public static void WithFileDialog(string file, Action action)
        {
            bool answered = false;
            using (var timer = new Timer { Interval = 50 })
            {
                timer.Tick += delegate { answered = answered || MainWindow.AnswerFileDialog(file); };
                timer.Start();
                action();
            }
            if (!answered)
            {
                throw new InvalidOperationException("no file dialog opened");
            }
        }
    }
}
