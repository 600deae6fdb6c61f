using System;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using PISO_CANFD_Utility;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace PISO_CANFD_Utility.Tests
{
    /// <summary>
    /// Runs the program's main form on its own UI thread, as Program.Main does, and drives it
    /// from the test thread the way a user would: through its controls, menus and dialogs.
    /// </summary>
    internal sealed class Ui : IDisposable
    {
        private const BindingFlags All = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
        public mainForm Main;
        private readonly Thread thread;

        /// <summary>
        /// Starts the program and waits for the Connect dialog that it opens by itself.
        /// </summary>
        public Ui()
        {
            thread = new Thread(() =>
            {
                Main = new mainForm();
                Application.Run(Main);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.IsBackground = true;
            thread.Start();
            Assert.True(WaitUntil(() => Main != null && Main.IsHandleCreated), "main window did not open");
            Dialog("frmConnect");
        }

        public T Do<T>(Func<T> f)
        {
            return (T)Main.Invoke(f);
        }

        public void Do(Action a)
        {
            Main.Invoke(a);
        }

        /// <summary>
        /// For an action that opens a modal dialog: it runs on the UI thread without waiting.
        /// </summary>
        public void Post(Action a)
        {
            Main.BeginInvoke(a);
        }

        public static bool WaitUntil(Func<bool> condition, int timeoutMs = 10000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (DateTime.Now < end)
            {
                if (condition()) return true;
                Thread.Sleep(20);
            }
            return condition();
        }

        /// <summary>
        /// Waits for an open form whose type name is typeName.
        /// </summary>
        public Form Dialog(string typeName)
        {
            Form found = null;
            Assert.True(WaitUntil(() => (found = Do(() => Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.GetType().Name == typeName))) != null),
                typeName + " did not open");
            return found;
        }

        public static T Get<T>(object o, string name)
        {
            FieldInfo f = o.GetType().GetField(name, All);
            if (f != null) return (T)f.GetValue(o);
            return (T)o.GetType().GetProperty(name, All).GetValue(o, null);
        }

        public static object Call(object o, string method, params object[] args)
        {
            return o.GetType().GetMethod(method, All).Invoke(o, args);
        }

        /// <summary>
        /// A control or menu item of the main window, read on the UI thread.
        /// </summary>
        public T C<T>(string name)
        {
            return Do(() => Get<T>(Main, name));
        }

        public string Text(string name)
        {
            return Do(() => Get<Control>(Main, name).Text);
        }

        public void Click(string name)
        {
            Do(() => Get<Button>(Main, name).PerformClick());
        }

        public void Type(string name, string text)
        {
            Do(() => { Get<Control>(Main, name).Text = text; });
        }

        public void Select(string comboName, int index)
        {
            Do(() => { Get<ComboBox>(Main, comboName).SelectedIndex = index; });
        }

        /// <summary>
        /// Clicks a row of a port's send table (port 1..4).
        /// </summary>
        public void ClickSendRow(int port, int row)
        {
            Do(() => Call(Main, string.Format("dgvSendMsg_P{0}_CellClick", port), null, new DataGridViewCellEventArgs(0, row)));
        }

        /// <summary>
        /// In the open Connect dialog, lets setup change its controls, then presses Active.
        /// </summary>
        public void Connect(Action<Form> setup = null)
        {
            Form dlg = Dialog("frmConnect");
            Do(() =>
            {
                if (setup != null) setup(dlg);
                Get<Button>(dlg, "btnActive").PerformClick();
            });
            Assert.True(WaitUntil(() => Do(() => Main.SelectedCardOpen && Application.OpenForms.Count == 1)), "Active did not connect: " + Do(() => string.Join(",", Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name + ":" + f.Text))));
        }

        /// <summary>
        /// Waits for a message box, presses its first button and returns its text.
        /// </summary>
        public string AnswerMessageBox()
        {
            Form box = Dialog("MessageBoxForm");
            return Do(() =>
            {
                string text = Get<string>(box, "msgbox_text");
                Get<Button[]>(box, "buttons")[0].PerformClick();
                return text;
            });
        }

        /// <summary>
        /// Answers an open or save file dialog as a user does: types the file name and presses the
        /// dialog's Open or Save button.
        /// </summary>
        public void AnswerFileDialog(string path)
        {
            Form dlg = Dialog("DialogForm");
            Do(() =>
            {
                Control[] controls = dlg.Controls.Cast<Control>().ToArray();
                ComboBox name = controls.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown);
                name.Text = path;
                controls.OfType<Button>().First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
            });
        }

        /// <summary>
        /// Number of rows a port's receive table holds (port 1..4).
        /// </summary>
        public System.Data.DataTable RxTable(int port)
        {
            return Do(() => Get<System.Data.DataTable[]>(Main, "DataTable_CANRxDGV")[port - 1]);
        }

        public void Dispose()
        {
            try
            {
                // Dialogs left open are closed first: Application.OpenForms is shared by every
                // test of the run.
                Do(() =>
                {
                    foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Main).ToArray()) f.Close();
                });
                Do(() => Main.Dispose());
            }
            catch (Exception)
            {
            }
            thread.Join(5000);
        }
    }
}
