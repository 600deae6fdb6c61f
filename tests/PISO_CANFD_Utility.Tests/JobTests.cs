/*
 * Each test starts the program and does one job through the program's own menus, buttons, dialogs
 * and handlers, then checks captions, table rows, counters or written files. Most tests connect
 * first and rely on the simulated card. Board 0 is the four-port model and board 1 the two-port
 * one, and a frame from one port reaches the other ready ports of the same board. That is why
 * frames sent on port 1 are looked for in port 2's receive table. Files written by a test are
 * deleted in finally blocks, and the language test puts Language.xml back, because the chosen
 * language carries over to the next start.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PISO_CANFD_Utility.Tests
{
    /// <summary>
    /// One test per job of the program, each started the way a user starts it.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Start_OpensMainWindowWithTitleCaptionsAndConnectDialog()
        {
            using (Ui ui = new Ui())
            {
                // The title joins the same product name and version that the About box shows, and
                // the connect dialog is expected without any click, owned by the main window.
                Assert.Equal("CAN FD Utility v1.0.0.0", ui.Do(() => ui.Main.Text));
                Assert.Equal("Load Configuration", ui.C<ToolStripMenuItem>("tsploadConfiguration").Text);
                Form dlg = ui.Dialog("frmConnect");
                Assert.Same(ui.Main, ui.Do(() => dlg.Owner));
            }
        }

        [Fact]
        public void Connect_ListsBoardsRefusesBadBitRateAndCancels()
        {
            using (Ui ui = new Ui())
            {
                Form dlg = ui.Dialog("frmConnect");
                ComboBox boards = ui.Do(() => Ui.Get<ComboBox>(dlg, "cboModuleName"));
                string[] items = ui.Do(() => boards.Items.Cast<object>().Select(o => o.ToString()).ToArray());
                // The board list always has 16 entries, one for each board number from 00 to 15.
                // Numbers without a card show NONE, while 00 and 01 name the four-port and
                // two-port models.
                Assert.Equal(16, items.Length);
                Assert.Equal("BoardNo: 00, PISO-CAN400U-FD", items[0]);
                Assert.Equal("BoardNo: 01, PISO-CAN200U-FD", items[1]);
                Assert.Equal("BoardNo: 15, NONE", items[15]);

                // 1.000 kbps is refused as port 1's arbitration rate: a message box appears, the
                // dialog stays open and the card stays closed.
                ui.Do(() => { Ui.Get<TextBox>(dlg, "txtArbitration_P1").Text = "1.000"; });
                ui.Post(() => Ui.Get<Button>(dlg, "btnActive").PerformClick());
                Assert.Equal("Port 1 arbitration or data phase baudrate set error.", ui.AnswerMessageBox());
                Assert.False(ui.Do(() => dlg.IsDisposed || !dlg.Visible));
                Assert.False(ui.Do(() => ui.Main.SelectedCardOpen));

                // A sample point that does not fit is refused the same way, and a comma is not
                // taken into an acceptance ID.
                ui.Do(() => { Ui.Get<TextBox>(dlg, "txtArbitration_P1").Text = "500.000"; Ui.Get<TextBox>(dlg, "txtArbitrationSP_P1").Text = "700"; });
                ui.Post(() => Ui.Get<Button>(dlg, "btnActive").PerformClick());
                Assert.Equal("Port 1 arbitration or data phase baudrate set error.", ui.AnswerMessageBox());
                Assert.False(ui.Do(() => dlg.IsDisposed || !dlg.Visible));
                // A KeyPress handler refuses a character by setting Handled to true, so this
                // checks that the comma is dropped rather than typed.
                KeyPressEventArgs comma = new KeyPressEventArgs(',');
                ui.Do(() => Ui.Call(dlg, "txtAccID_P1_KeyPress", Ui.Get<TextBox>(dlg, "txtAccID_P1"), comma));
                Assert.True(comma.Handled);

                ui.Do(() => Ui.Get<Button>(dlg, "btnCancel").PerformClick());
                // After Cancel only the main form remains open, and Connect stays enabled because
                // no card was opened.
                Assert.True(Ui.WaitUntil(() => ui.Do(() => Application.OpenForms.Count == 1)));
                Assert.False(ui.Do(() => ui.Main.SelectedCardOpen));
                Assert.True(ui.C<ToolStripMenuItem>("tspConnect").Enabled);
            }
        }

        [Fact]
        public void AfterConnect_TabsPerPortStatusBarAndGroupsFollowPortSettings()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(dlg =>
                {
                    // Index 1 picks board 01, the two-port card, so two tabs are expected. Port 1
                    // is disabled, and port 2 is set to listen only with a 250 kbps arbitration
                    // rate.
                    Ui.Get<ComboBox>(dlg, "cboModuleName").SelectedIndex = 1;
                    Ui.Get<CheckBox>(dlg, "chkEnable_P1").Checked = false;
                    Ui.Get<RadioButton>(dlg, "rdobtnListen_P2").Checked = true;
                    Ui.Get<TextBox>(dlg, "txtArbitration_P2").Text = "250.000";
                });
                TabControl tabs = ui.C<TabControl>("tabCtl_CANPort");
                Assert.Equal(2, ui.Do(() => tabs.TabPages.Count));

                ui.Do(() => { tabs.SelectedIndex = 0; });
                // A disabled port shows Disable in the status bar and hides both its send and
                // receive groups.
                Assert.Equal("PortStatus: Disable", ui.Do(() => ui.C<ToolStripStatusLabel>("tsslabel_PortStatus").Text));
                Assert.False(ui.C<GroupBox>("grpSendMsg_P1").Visible);
                Assert.False(ui.C<GroupBox>("grpRecvMsg_P1").Visible);

                ui.Do(() => { tabs.SelectedIndex = 1; });
                Assert.Equal("Model: PISO-CAN200U-FD", ui.Do(() => ui.C<ToolStripStatusLabel>("tsslabel_ModuleName").Text));
                Assert.Equal("PortStatus: Enable", ui.Do(() => ui.C<ToolStripStatusLabel>("tsslabel_PortStatus").Text));
                // The status bar shows the arbitration and data phase rates in kbps; 2000.000 is
                // the data phase rate, which was left unchanged in the dialog.
                Assert.Equal("BR: 250.000/2000.000 kbps", ui.Do(() => ui.C<ToolStripStatusLabel>("tsslabel_Baudrate").Text));
                // Listen only hides the send group but keeps the receive group, in line with the
                // simulated card refusing to send in mode 2.
                Assert.False(ui.C<GroupBox>("grpSendMsg_P2").Visible);
                Assert.True(ui.C<GroupBox>("grpRecvMsg_P2").Visible);
            }
        }

        [Fact]
        public void SendTable_AddClickModifyDeleteAndDelTable()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.AddFrame(1, "123");
                ui.AddFrame(1, "456", "0A-0B", dlc: 2);
                ui.AddFrame(1, "789");

                // Selecting the second send row, index 1, copies that frame's ID, data and DLC
                // into the edit boxes.
                ui.ClickSendRow(1, 1);
                Assert.Equal("456", ui.Text("txtSendMsg_P1_ID"));
                Assert.Equal("0A-0B", ui.Text("txtSendMsg_P1_Data"));
                Assert.Equal("2", ui.Text("cboSendMsg_P1_DLC"));

                ui.Type("txtSendMsg_P1_ID", "4AB");
                ui.Click("btnSendMsg_P1_Modify");
                // Column 2 of a send row holds the ID, so Modify changed only the selected row's
                // ID to 4AB.
                Assert.Equal("4AB", ui.TxRows(1)[1][2]);

                // A Modify that fails on the timer leaves the whole frame as it was.
                ui.Type("txtSendMsg_P1_ID", "555");
                ui.Type("txtSendMsg_P1_Timer", "1.2.3");
                ui.Post(() => ui.C<Button>("btnSendMsg_P1_Modify").PerformClick());
                ui.AnswerMessageBox();
                ui.ClickSendRow(1, 1);
                Assert.Equal("4AB", ui.Text("txtSendMsg_P1_ID"));

                ui.ClickSendRow(1, 0);
                ui.Click("btnSendMsg_P1_Delete");
                // Deleting row 0 renumbers the rest from 0, so 4AB moves to row 0 and 789 to row
                // 1. Column 0 is the row number and column 5 the data.
                string[][] rows = ui.TxRows(1);
                Assert.Equal(new[] { "0", "4AB", "0A-0B" }, new[] { rows[0][0], rows[0][2], rows[0][5] });
                Assert.Equal(new[] { "1", "789" }, new[] { rows[1][0], rows[1][2] });
                Assert.Equal(2, rows.Length);

                // A row added after the delete does not change the bytes of the row that moved up.
                ui.AddFrame(1, "7AB", "55");
                ui.ClickSendRow(1, 1);
                ui.Click("btnSendMsg_P1_Send");
                ui.WaitRxRows(2, 1);
                // The moved-up 789 row must still send its own eight bytes, not the single 55 of
                // the row added last, and port 2 receives it over the shared bus.
                Assert.Equal(new object[] { "789", "11-22-33-44-55-66-77-88" }, new[] { ui.RxRows(2)[0][2], ui.RxRows(2)[0][5] });

                ui.Click("btnSendMsg_P1_DelTable");
                Assert.Empty(ui.TxRows(1));
                // Clearing the table also sets the main form's row count for port 1, held at index
                // 0, back to 0.
                Assert.Equal(0u, ui.Do(() => ui.Main.CANTxDGV_RowNo[0]));
            }
        }

        [Fact]
        public void Send_OnceAndPeriodicWithCounters()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.AddFrame(1, "100", "01-02-03-04-05-06-07-08");
                // Frame 200 is given a timer value of 20, which makes its Send start a repeated
                // send instead of a single one.
                ui.AddFrame(1, "200", timer: "20");

                ui.ClickSendRow(1, 0);
                ui.Click("btnSendMsg_P1_Send");
                // The send count changes outside the click, so it is polled until it reads 1.
                Assert.True(Ui.WaitUntil(() => ui.Text("txtSendMsg_P1_SendCnt") == "1"));
                ui.WaitRxRows(2, 1);
                Assert.Equal("100", ui.RxRows(2)[0][2]);
                Assert.Equal("01-02-03-04-05-06-07-08", ui.RxRows(2)[0][5]);

                ui.ClickSendRow(1, 1);
                ui.Click("btnSendMsg_P1_Send");
                // Starting a timed row turns Send into Pause and marks column 7 of that row
                // Sending. A second click restores Send and NONE.
                Assert.Equal("Pause", ui.Text("btnSendMsg_P1_Send"));
                Assert.Equal("Sending", ui.TxRows(1)[1][7]);
                Assert.True(Ui.WaitUntil(() => int.Parse(ui.Text("txtSendMsg_P1_SendCnt")) >= 4));

                ui.Click("btnSendMsg_P1_Send");
                Assert.Equal("Send", ui.Text("btnSendMsg_P1_Send"));
                Assert.Equal("NONE", ui.TxRows(1)[1][7]);
                // The count is read again 300 ms after a 200 ms settle; equal readings show that
                // the repeated send really stopped.
                System.Threading.Thread.Sleep(200);
                string stopped = ui.Text("txtSendMsg_P1_SendCnt");
                System.Threading.Thread.Sleep(300);
                Assert.Equal(stopped, ui.Text("txtSendMsg_P1_SendCnt"));

                ui.Click("btnSendMsg_P1_ClrCnt");
                Assert.Equal("0", ui.Text("txtSendMsg_P1_SendCnt"));
            }
        }

        [Fact]
        public void Receive_ScrollAndOverWriteModesPauseAndClear()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                // Frames 0x10, 0x10 and 0x20 from port 1 arrive on port 2. In the default scroll
                // mode each frame gets its own row, numbered 0, 1 and 2 in column 0.
                Ui.BusSend(1, 0x10);
                Ui.BusSend(1, 0x10);
                Ui.BusSend(1, 0x20);
                ui.WaitRxRows(2, 3);
                Assert.Equal(new object[] { 0, 1, 2 }, ui.RxRows(2).Select(r => (object)r[0]).ToArray());
                Assert.True(Ui.WaitUntil(() => ui.Text("txtRecvMsg_P2_RecvCnt") == "3"));

                ui.Click("btnRecvMsg_P2_RxPause");
                Assert.Equal("Rx Start", ui.Text("btnRecvMsg_P2_RxPause"));
                // While receiving is paused, a frame sent on the bus adds no row within 300 ms.
                // After resuming, the next frame brings the table to four rows.
                Ui.BusSend(1, 0x30);
                System.Threading.Thread.Sleep(300);
                Assert.Equal(3, ui.RxRows(2).Length);
                ui.Click("btnRecvMsg_P2_RxPause");
                Ui.BusSend(1, 0x30);
                ui.WaitRxRows(2, 4);

                ui.Click("btnRecvMsg_P2_Clear");
                ui.WaitRxRows(2, 0);
                Assert.Equal("0", ui.Text("txtRecvMsg_P2_RecvCnt"));

                // Overwrite mode greys out the scroll check box and keeps one row per ID.
                ui.Do(() => { ui.C<RadioButton>("rdoRecvMsg_P2_OverwriteMode").Checked = true; });
                Assert.False(ui.C<CheckBox>("chkRecvMsg_P2_Scroll").Enabled);
                Ui.BusSend(1, 0x10);
                Ui.BusSend(1, 0x20);
                Ui.BusSend(1, 0x10);
                // After 0x10, 0x20 and 0x10, two rows remain. The 0x10 row, sent twice, shows 2 in
                // column 0 and the 0x20 row shows 1, with IDs written as three hex digits, 010 and
                // 020.
                Assert.True(Ui.WaitUntil(() => ui.RxRows(2).Length == 2 && (int)ui.RxRows(2)[0][0] == 2));
                Assert.Equal(new object[] { 2, "010" }, ui.RxRows(2)[0].Take(3).Where((v, i) => i != 1).ToArray());
                Assert.Equal(new object[] { 1, "020" }, ui.RxRows(2)[1].Take(3).Where((v, i) => i != 1).ToArray());
            }
        }

        [Fact]
        public void Record_WritesReceivedFramesToTimestampedFile()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                // The CAN2_*.txt files that already exist are collected first, so the single file
                // that the click creates can be picked out.
                string[] before = Directory.GetFiles(Ui.AppDir, "CAN2_*.txt");
                ui.Click("btnRecordData_P2");
                Assert.Equal("Stop Record", ui.Text("btnRecordData_P2"));
                string file = Directory.GetFiles(Ui.AppDir, "CAN2_*.txt").Except(before).Single();
                try
                {
                    // The file name is CAN2_ followed by 14 digits.
                    Assert.Matches(@"CAN2_\d{14}\.txt$", file);
                    Ui.BusSend(1, 0x123, data: new byte[] { 0xAB });
                    ui.WaitRxRows(2, 1);
                    ui.Click("btnRecordData_P2");
                    Assert.Equal("Start Record", ui.Text("btnRecordData_P2"));

                    string[] lines = File.ReadAllLines(file);
                    Assert.Equal("\"     No  MODE    ID(hex)  Type  DL    TimeStamp(sec)  DATA\"", lines[0]);
                    // Each record line is quoted and right-aligned: number 0, mode 0, ID 123, type
                    // 1, DL 8 and a timestamp with seven decimals. The one byte AB is padded with
                    // zeros to eight bytes.
                    Assert.Matches(@"^""      0    0         123   1     8  \s*\d+\.\d{7}  AB-00-00-00-00-00-00-00""$", lines[1]);
                    Assert.Equal("", lines[2]);
                }
                finally
                {
                    File.Delete(file);
                }
            }
        }

        [Fact]
        public void SaveConfiguration_WritesModelAndEveryPortsSendTable()
        {
            string file = Path.Combine(Path.GetTempPath(), "cfg_save_test.ini");
            using (Ui ui = new Ui())
            {
                ui.Connect();
                // ID 123 is hex, so the file stores decimal 291. Data 0A-0B is stored both as text
                // and as D0=10 and D1=11, followed by D2=0.
                ui.AddFrame(1, "123", "0A-0B", timer: "5", dlc: 2);
                ui.AddFrame(3, "1ABCDEF0", "01", mode: 1, type: 3, dlc: 1);

                ui.Post(() => ui.C<ToolStripMenuItem>("tspsaveConfiguration").PerformClick());
                ui.AnswerFileDialog(file);
                Assert.Equal(string.Format("Save data into {0} successfully.", file), ui.AnswerMessageBox());
            }
            try
            {
                string text = File.ReadAllText(file);
                // Carriage returns are stripped so that the checks hold whichever line break the
                // file uses.
                Assert.Contains("[ModelName]\nName=PISO-CAN400U-FD\n", text.Replace("\r", ""));
                Assert.Contains("[CAN1_TxNum]\nTxNum=1\n", text.Replace("\r", ""));
                Assert.Contains("[CAN1_Tx0]\nMODE=0\nID=291\nType=1\nDLC=2\nstrDLC=2\nData=0A-0B\nD0=10\nD1=11\nD2=0\n", text.Replace("\r", ""));
                Assert.Contains("TIMER=5\n", text.Replace("\r", ""));
                // Ports 2 and 4 have no frames but still get a TxNum=0 section.
                Assert.Contains("[CAN2_TxNum]\nTxNum=0\n", text.Replace("\r", ""));
                // 1ABCDEF0 hex is 448585456 decimal, and the frame keeps its mode 1 and type 3.
                Assert.Contains("[CAN3_Tx0]\nMODE=1\nID=448585456\nType=3\n", text.Replace("\r", ""));
                Assert.Contains("[CAN4_TxNum]\nTxNum=0\n", text.Replace("\r", ""));
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void LoadConfiguration_FillsEachPortsTableOnceAndRefusesOtherModels()
        {
            string file = Path.Combine(Path.GetTempPath(), "cfg_load_test.ini");
            string other = Path.Combine(Path.GetTempPath(), "cfg_other_test.ini");
            // The file holds one frame for each port except port 2, with ID 0x100 plus the port
            // number, written as decimal 257, 259 and 260. Each frame has one data byte equal to
            // the port number.
            File.WriteAllText(file, "[ModelName]\nName=PISO-CAN400U-FD\n\n"
                + string.Concat(Enumerable.Range(1, 4).Select(p => string.Format(
                    "[CAN{0}_TxNum]\nTxNum={1}\n\n", p, p == 2 ? 0 : 1)
                    + (p == 2 ? "" : string.Format("[CAN{0}_Tx0]\nMODE=0\nID={1}\nType=1\nDLC=1\nstrDLC=1\nData=0{0}\nD0={0}\nTIMER=0\n\n", p, 0x100 + p)))));
            File.WriteAllText(other, "[ModelName]\nName=PISO-CAN200U-FD\n");
            try
            {
                using (Ui ui = new Ui())
                {
                    ui.Connect();
                    // A frame already on port 3 before loading must be gone afterwards, so loading
                    // replaces a table rather than adding to it.
                    ui.AddFrame(3, "555");
                    // Loading the same file twice must still leave exactly one row per loaded
                    // port.
                    for (int n = 0; n < 2; n++)
                    {
                        ui.Post(() => ui.C<ToolStripMenuItem>("tsploadConfiguration").PerformClick());
                        ui.AnswerFileDialog(file);
                        Assert.True(Ui.WaitUntil(() => ui.TxRows(4).Length == 1));
                    }
                    Assert.Equal(new[] { "0", "101", "01" }, new[] { ui.TxRows(1)[0][0], ui.TxRows(1)[0][2], ui.TxRows(1)[0][5] });
                    Assert.Empty(ui.TxRows(2));
                    Assert.Equal(new[] { "0", "103" }, new[] { ui.TxRows(3)[0][0], ui.TxRows(3)[0][2] });
                    Assert.Single(ui.TxRows(1));
                    Assert.Single(ui.TxRows(3));
                    Assert.Equal("104", ui.TxRows(4)[0][2]);

                    ui.Do(() => { ui.C<TabControl>("tabCtl_CANPort").SelectedIndex = 3; });
                    ui.ClickSendRow(4, 0);
                    ui.Click("btnSendMsg_P4_Send");
                    // Port 4's loaded frame reaches port 1, whose receive table must show ID 104
                    // with data 04.
                    Assert.True(Ui.WaitUntil(() => ui.RxRows(1).Any(r => (string)r[2] == "104" && (string)r[5] == "04")));

                    ui.Post(() => ui.C<ToolStripMenuItem>("tsploadConfiguration").PerformClick());
                    ui.AnswerFileDialog(other);
                    // A file naming the two-port model is refused, and the send tables are empty
                    // afterwards.
                    Assert.Equal("Illegal configuration file", ui.AnswerMessageBox());
                    Assert.Empty(ui.TxRows(1));
                    Assert.Empty(ui.TxRows(4));
                }
            }
            finally
            {
                File.Delete(file);
                File.Delete(other);
            }
        }

        [Fact]
        public void SaveReceivedData_WritesSelectedPortsReceiveTable()
        {
            string file = Path.Combine(Path.GetTempPath(), "rx_save_test.txt");
            using (Ui ui = new Ui())
            {
                ui.Connect();
                Ui.BusSend(1, 0x7FF, data: new byte[] { 1, 2 });
                ui.WaitRxRows(2, 1);
                // Tab index 1 selects port 2, whose receive table is the one written to the file.
                ui.Do(() => { ui.C<TabControl>("tabCtl_CANPort").SelectedIndex = 1; });

                ui.Post(() => ui.C<ToolStripMenuItem>("tspsaveReceivedData").PerformClick());
                ui.AnswerFileDialog(file);
                // The file is polled until it has three lines: the header, one record and one more
                // line.
                Assert.True(Ui.WaitUntil(() => File.Exists(file) && File.ReadAllLines(file).Length == 3));
            }
            try
            {
                string[] lines = File.ReadAllLines(file);
                Assert.Equal("\"     No  MODE    ID(hex)  Type  DL    TimeStamp(sec)  DATA\"", lines[0]);
                // 0x7FF with bytes 01 and 02 gives ID 7FF and those two bytes padded with zeros to
                // eight.
                Assert.Matches(@"^""      0    0         7FF   1     8  \s*\d+\.\d{7}  01-02-00-00-00-00-00-00""$", lines[1]);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void DisconnectThenConnectAgain()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(dlg =>
                {
                    // Port 3 gets an extended-ID filter with acceptance ID 1ABCDE00, which must
                    // still be there when the connect dialog opens again.
                    Ui.Get<CheckBox>(dlg, "chkPassAll_P3").Checked = false;
                    Ui.Get<RadioButton>(dlg, "rdobtnEXT_P3").Checked = true;
                    Ui.Get<TextBox>(dlg, "txtAccID_P3").Text = "1ABCDE00";
                });
                // A user's click on Port 2's Clear leaves that button as the focused control.
                ui.Click("btnRecvMsg_P2_Clear");
                ui.Do(() => Ui.Get<Button>(ui.Main, "btnRecvMsg_P2_Clear").Select());
                ui.Do(() => ui.C<ToolStripMenuItem>("tspDisconnect").PerformClick());
                Assert.False(ui.Do(() => ui.Main.SelectedCardOpen));
                Assert.True(ui.C<ToolStripMenuItem>("tspConnect").Enabled);
                Assert.False(ui.C<ToolStripMenuItem>("tspsaveConfiguration").Enabled);
                // A nonzero result from CANFD_InstallIrq on board 0 shows that Disconnect closed
                // the simulated board.
                Assert.NotEqual(0, pisocanfd_net.PISOCANFD.CANFD_InstallIrq(0));

                ui.Post(() => ui.C<ToolStripMenuItem>("tspConnect").PerformClick());
                Form again = ui.Dialog("frmConnect");
                Assert.Equal("1ABCDE00", ui.Do(() => Ui.Get<TextBox>(again, "txtAccID_P3").Text));
                ui.Connect();
                Assert.True(ui.C<ToolStripMenuItem>("tspDisconnect").Enabled);
                // Opening a board leaves its ports uninitialised in the simulated card, so port 2
                // receiving from port 1 shows that the new connect set the ports up again.
                Ui.BusSend(1, 0x42);
                ui.WaitRxRows(2, 1);
            }
        }

        [Fact]
        public void BusStatusMonitor_ListsPortsAndFollowsCounts()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(dlg => { Ui.Get<RadioButton>(dlg, "rdobtnCAN20_P3").Checked = true; });
                ui.Do(() => ui.C<ToolStripMenuItem>("tspBusStatusMonitor").PerformClick());
                Form monitor = ui.Dialog("frmBusMonitor");
                ListView list = ui.Do(() => Ui.Get<ListView>(monitor, "lvwPortStatus"));
                Func<int, string[]> row = i => ui.Do(() => list.Items[i].SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());
                Assert.Equal(4, ui.Do(() => list.Items.Count));
                // Row index 2 is CAN3, set to CAN 2.0, with arbitration and data phase rates of
                // 500 and 2000 kbps and both counts at 0.
                Assert.Equal(new[] { "CAN3", "Enable", "CAN 2.0", "500.000", "2000.000", "0", "0" }, row(2));

                Ui.BusSend(1, 0x10);
                Ui.BusSend(1, 0x11);
                // Two frames from port 1 must raise port 2's receive count, in column 6 of row 1,
                // to 2.
                Assert.True(Ui.WaitUntil(() => row(1)[6] == "2"));
            }
        }

        [Fact]
        public void Language_SwitchChangesCaptionsAndIsKeptForNextStart()
        {
            string xml = Path.Combine(Ui.AppDir, "Language.xml");
            // Language.xml is saved here and written back in finally, because switching language
            // changes that file and the change is kept for the next start.
            string saved = File.ReadAllText(xml);
            try
            {
                using (Ui ui = new Ui())
                {
                    ui.Connect();
                    // The TC handler gives the Traditional Chinese captions asserted here, and the
                    // SC handler below gives Simplified Chinese ones.
                    ui.Do(() => Ui.Call(ui.Main, "tspLanguage_TC_MouseUp", null, null));
                    Assert.Equal("CAN1 傳送訊息", ui.Text("grpSendMsg_P1"));
                    Assert.Equal("載入設定", ui.C<ToolStripMenuItem>("tsploadConfiguration").Text);
                }
                using (Ui ui = new Ui())
                {
                    // The second start makes no switch, yet the main window and the connect
                    // dialog's Active button must already show the language chosen before.
                    Assert.Equal("CAN1 傳送訊息", ui.Text("grpSendMsg_P1"));
                    Form dlg = ui.Dialog("frmConnect");
                    Assert.Equal("啟動", ui.Do(() => Ui.Get<Button>(dlg, "btnActive").Text));
                    ui.Connect();
                    ui.Do(() => Ui.Call(ui.Main, "tspLanguage_SC_MouseUp", null, null));
                    Assert.Equal("CAN1 发送消息", ui.Text("grpSendMsg_P1"));
                }
            }
            finally
            {
                File.WriteAllText(xml, saved);
            }
        }

        [Fact]
        public void About_ShowsProductAndVersionAndOkCloses()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Post(() => ui.C<ToolStripMenuItem>("tspAbout").PerformClick());
                Form about = ui.Dialog("AboutBox");
                // The labels show the same product name and version that the main window's title
                // is built from.
                Assert.Equal("CAN FD Utility", ui.Do(() => Ui.Get<Label>(about, "lblProductName").Text));
                Assert.Equal("Version 1.0.0.0", ui.Do(() => Ui.Get<Label>(about, "lblVersion").Text));
                ui.Do(() => Ui.Get<Button>(about, "btnOK").PerformClick());
                Assert.True(Ui.WaitUntil(() => ui.Do(() => Application.OpenForms.Count == 1)));
                // After OK only the main form is open, and it must be usable again.
                Assert.True(ui.Do(() => ui.Main.Enabled));
            }
        }

        [Fact]
        public void Exit_ClosesTheProgram()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                ui.Post(() => ui.C<ToolStripMenuItem>("tspExit").PerformClick());
                // Exit is used while a card is connected, and the main window must end up
                // disposed.
                Assert.True(Ui.WaitUntil(() => ui.Main.IsDisposed, 30000));
            }
        }
    }
}
