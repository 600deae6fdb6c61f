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
        /// <summary>
        /// The program's own folder (AppPaths.Path), where it keeps Language.xml and record files.
        /// </summary>
        public static readonly string AppDir = System.IO.Path.GetDirectoryName(new Uri(typeof(mainForm).Assembly.CodeBase).LocalPath);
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

        /// <summary>
        /// Brings the button's tab to the front, as a user must before clicking it, and clicks it.
        /// </summary>
        public void Click(string name)
        {
            Do(() =>
            {
                Button button = Get<Button>(Main, name);
                Control page = button.Parent;
                while (page != null && !(page is TabPage)) page = page.Parent;
                if (page != null) Get<TabControl>(Main, "tabCtl_CANPort").SelectedTab = (TabPage)page;
                button.PerformClick();
            });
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
            Assert.True(WaitUntil(() => Do(() => Main.SelectedCardOpen && Application.OpenForms.Count == 1)), "Active did not connect");
            // Each enabled port gets a new receive thread, which clears its table once after
            // connecting; frames sent before that first pass would be wiped with it.
            Thread[] rx = Do(() => Get<Thread[]>(Main, "Thread_Rx_RTimeDataToDGV"));
            Assert.True(WaitUntil(() => Do(() => Enumerable.Range(0, Main.SelectedCardPortNo).All(i => !Main.PortEnable[i]
                || (rx[i] != null && rx[i].IsAlive && !Get<bool[]>(Main, "ThreadFlag_Rx_ClearDGV")[i]))), 60000), "receive threads did not start");
            // Under Mono a control's InvokeRequired stays false until its handle exists, so the
            // receive threads would fill the tables of never-shown tabs directly. Showing each
            // port's tab once, as a user looking round does, creates those handles.
            Do(() =>
            {
                TabControl tabs = Get<TabControl>(Main, "tabCtl_CANPort");
                for (int i = tabs.TabCount - 1; i >= 0; i--) tabs.SelectedIndex = i;
            });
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
        /// The rows of a port's receive table (port 1..4), read on the UI thread.
        /// </summary>
        public object[][] RxRows(int port)
        {
            return Do(() => Get<System.Data.DataTable[]>(Main, "DataTable_CANRxDGV")[port - 1].Rows.Cast<System.Data.DataRow>().Select(r => r.ItemArray).ToArray());
        }

        /// <summary>
        /// Waits until a port's receive table holds count rows.
        /// </summary>
        public void WaitRxRows(int port, int count)
        {
            Assert.True(WaitUntil(() => RxRows(port).Length == count),
                string.Format("port {0} rows: {1}", port, string.Join(" | ", RxRows(port).Select(r => string.Join(",", r)))));
        }

        /// <summary>
        /// The cells of a port's send table as the user sees them (port 1..4).
        /// </summary>
        public string[][] TxRows(int port)
        {
            return Do(() => Get<DataGridView>(Main, string.Format("dgvSendMsg_P{0}", port)).Rows.Cast<DataGridViewRow>()
                .Select(r => r.Cells.Cast<DataGridViewCell>().Select(c => Convert.ToString(c.Value)).ToArray()).ToArray());
        }

        /// <summary>
        /// Another node on the bus of board 0: sends a frame from port fromPort of the simulated
        /// card, which the card's other ports receive.
        /// </summary>
        public static void BusSend(byte fromPort, uint id, byte mode = 0, byte type = 1, byte dlc = 8, params byte[] data)
        {
            byte[] buffer = new byte[64];
            data.CopyTo(buffer, 0);
            Assert.Equal(0, pisocanfd_net.PISOCANFD.CANFD_SendCANMsg(0, fromPort, mode, id, type, dlc, buffer));
        }

        /// <summary>
        /// Fills in a port's send configuration as a user types it and presses Add.
        /// </summary>
        public void AddFrame(int port, string id, string data = "11-22-33-44-55-66-77-88", string timer = "0", int mode = 0, int type = 1, int dlc = 8)
        {
            string p = string.Format("_P{0}_", port);
            Select("cboSendMsg" + p + "Mode", mode);
            Select("cboSendMsg" + p + "Type", type);
            Select("cboSendMsg" + p + "DLC", dlc);
            Type("txtSendMsg" + p + "ID", id);
            Type("txtSendMsg" + p + "Data", data);
            Type("txtSendMsg" + p + "Timer", timer);
            Click("btnSendMsg" + p + "Add");
        }

        public void Dispose()
        {
            // Dialogs left open are closed first: Application.OpenForms is shared by every test
            // of the run. Disconnect stops the port threads, which would otherwise go on reading
            // the simulated card's queues.
            Action[] steps =
            {
                () => { foreach (Form f in Application.OpenForms.Cast<Form>().Where(f => f != Main).ToArray()) f.Close(); },
                () => Call(Main, "tspDisconnect_Click", null, null),
                () => Main.Dispose(),
            };
            foreach (Action step in steps)
            {
                try
                {
                    if (!Main.IsDisposed) Do(step);
                }
                catch (Exception)
                {
                }
            }
            thread.Join(5000);
        }
    }
}
