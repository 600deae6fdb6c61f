/*
 * Checks the send table's input rules, how received frames are shown and recorded, and the
 * acceptance filter, by driving the running main form through the Ui helper. Each test builds its
 * own Ui, connects the simulated card in the Connect dialog, and disposes it at the end of its
 * using block, so the next test starts with a new window. Frames come from BusSend on port 1 and
 * arrive at the other ports. Their receive tables are filled by receive threads, so a test polls
 * with WaitRxRows or WaitUntil before it reads any row.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PISO_CANFD_Utility.Tests
{
    /// <summary>
    /// The rules that the jobs rest on: input rules of the send table, how received frames are
    /// shown and recorded, the acceptance filter and the 100000-row limit.
    /// </summary>
    public class RuleTests
    {
        [Fact]
        public void SendInput_IdClampAndPaddingDlcListsDataLengthTimerMinimumAndTwentyRows()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                TextBox id = ui.C<TextBox>("txtSendMsg_P1_ID");
                // The Leave handler is called by hand because setting Text does not move focus,
                // and leaving the box is what pads a short ID.
                Action leave = () => ui.Do(() => Ui.Call(ui.Main, "txtSendMsg_P1_ID_Leave", id, EventArgs.Empty));

                // Typing clamps at once: 0x800 is past the 11-bit maximum, so the box shows 7FF.
                ui.Type("txtSendMsg_P1_ID", "800");
                Assert.Equal("7FF", ui.Text("txtSendMsg_P1_ID"));
                Func<char, bool> refused = key =>
                {
                    KeyPressEventArgs press = new KeyPressEventArgs(key);
                    ui.Do(() => Ui.Call(ui.Main, "txtSendMsg_P1_ID_KeyPress", id, press));
                    return press.Handled;
                };
                // A key is refused when its KeyPress is marked Handled: hex digits pass in either
                // case, while G, g and the comma are refused.
                Assert.Equal(new[] { false, false, true, true, true }, new[] { 'a', 'F', 'G', 'g', ',' }.Select(refused).ToArray());
                ui.Type("txtSendMsg_P1_ID", "1a");
                leave();
                // On leave the ID is upper-cased and zero-padded to three digits, so 1a becomes
                // 01A.
                Assert.Equal("01A", ui.Text("txtSendMsg_P1_ID"));
                ui.Select("cboSendMsg_P1_Mode", 1);
                // Mode index 1 re-pads the same ID to eight digits and raises the clamp to
                // 1FFFFFFF.
                Assert.Equal("0000001A", ui.Text("txtSendMsg_P1_ID"));
                ui.Type("txtSendMsg_P1_ID", "20000000");
                Assert.Equal("1FFFFFFF", ui.Text("txtSendMsg_P1_ID"));
                ui.Type("txtSendMsg_P1_ID", "5");
                leave();
                Assert.Equal("00000005", ui.Text("txtSendMsg_P1_ID"));

                ComboBox dlc = ui.C<ComboBox>("cboSendMsg_P1_DLC");
                // Type index 0 keeps nine DLC entries but disables the data box; index 1 enables
                // it again.
                ui.Select("cboSendMsg_P1_Type", 0);
                Assert.Equal(9, ui.Do(() => dlc.Items.Count));
                Assert.False(ui.C<TextBox>("txtSendMsg_P1_Data").Enabled);
                ui.Select("cboSendMsg_P1_Type", 1);
                Assert.Equal(9, ui.Do(() => dlc.Items.Count));
                Assert.True(ui.C<TextBox>("txtSendMsg_P1_Data").Enabled);
                ui.Select("cboSendMsg_P1_Type", 2);
                // Type index 2 appends the longer lengths after the first eight entries, so DLC
                // index 9 stands for 12 bytes.
                Assert.Equal(new[] { "8", "12", "16", "20", "24", "32", "48", "64" }, ui.Do(() => dlc.Items.Cast<string>().Skip(8).ToArray()));

                // Two data bytes and a 0.05 timer exercise the fill-in rules checked next.
                ui.AddFrame(1, "1", "01-02", "0.05", type: 2, dlc: 9);
                string[] row = ui.TxRows(1)[0];
                Assert.Equal("12", row[4]);
                // The two bytes are padded with zeros up to the 12 bytes of DLC index 9.
                Assert.Equal("01-02-00-00-00-00-00-00-00-00-00-00", row[5]);
                // A timer below 0.1 is raised to 0.1, while the default 0 is kept, as the last row
                // shows.
                Assert.Equal("0.1", row[6]);

                // These are twenty more Adds after the first row, but the table stops at 20 rows,
                // so the last Add is refused.
                for (int i = 1; i < 21; i++) ui.AddFrame(1, i.ToString("X3"));
                Assert.Equal(20, ui.TxRows(1).Length);
                Assert.Equal("0", ui.TxRows(1)[19][6]);
            }
        }

        [Fact]
        public void Receive_DataLengthOverWriteCountAndIntervalRecordAlignmentAndRowLimit()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                // Both frames carry DLC index 9: the FD frame shows 12 bytes, while the classic
                // frame is cut to 8.
                Ui.BusSend(1, 0x1, type: 2, dlc: 9, data: new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12 });
                Ui.BusSend(1, 0x2, type: 1, dlc: 9, data: new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 });
                ui.WaitRxRows(2, 2);
                object[] fd = ui.RxRows(2)[0], classic = ui.RxRows(2)[1];
                Assert.Equal(new object[] { "001", (byte)2, "12", "01-02-03-04-05-06-07-08-09-0A-0B-0C" }, new[] { fd[2], fd[3], fd[4], fd[5] });
                Assert.Equal(new object[] { "8", "01-02-03-04-05-06-07-08" }, new[] { classic[4], classic[5] });

                // OverWrite Mode: one row per ID, its count, and the interval since the ID's last
                // frame with the largest and smallest interval so far.
                ui.Do(() => { ui.C<RadioButton>("rdoRecvMsg_P3_OverwriteMode").Checked = true; });
                // Switching mode rebuilds the table, so waiting for the Num column and an empty
                // table keeps earlier rows out of the count.
                Assert.True(Ui.WaitUntil(() => ui.RxRows(3).Length == 0 && ui.Do(() => ui.C<DataGridView>("dgvRecvMsg_P3").Columns[0].Name) == "Num"));
                string[] before = Directory.GetFiles(Ui.AppDir, "CAN3_*.txt");
                ui.Click("btnRecordData_P3");
                // Recording creates exactly one new CAN3 file, found by comparing the folder
                // before and after the click.
                string file = Directory.GetFiles(Ui.AppDir, "CAN3_*.txt").Except(before).Single();
                try
                {
                    Ui.BusSend(1, 0x10);
                    ui.WaitRxRows(3, 1);
                    // The first frame of an ID has no interval yet, so the column shows a time
                    // stamp with seven decimals.
                    Assert.Matches(@"^\d+\.\d{7}$", (string)ui.RxRows(3)[0][6]);
                    // Gaps of about 0.1 s and then 0.3 s make the last interval the largest and
                    // the first one the smallest.
                    System.Threading.Thread.Sleep(100);
                    Ui.BusSend(1, 0x10);
                    System.Threading.Thread.Sleep(300);
                    Ui.BusSend(1, 0x10);
                    Assert.True(Ui.WaitUntil(() => (int)ui.RxRows(3)[0][0] == 3));
                    System.Text.RegularExpressions.Match cycle = System.Text.RegularExpressions.Regex.Match((string)ui.RxRows(3)[0][6], @"^(\d+\.\d{4}) \((\d+\.\d{4})/(\d+\.\d{4})\)$");
                    Assert.True(cycle.Success, (string)ui.RxRows(3)[0][6]);
                    double last = double.Parse(cycle.Groups[1].Value), max = double.Parse(cycle.Groups[2].Value), min = double.Parse(cycle.Groups[3].Value);
                    Assert.Equal(last, max);
                    Assert.InRange(min, 0.09, 0.29);
                    Assert.InRange(max, 0.3, 2.0);
                    ui.Click("btnRecordData_P3");

                    string[] lines = File.ReadAllLines(file);
                    Assert.Equal(5, lines.Length);
                    Assert.Matches(@"^""      2    0         010   1     8  \s*\d+\.\d{7}  00-00-00-00-00-00-00-00""$", lines[3]);
                    // The 8 of the length column sits under the L of the DL heading, so the column
                    // is right-aligned to its header.
                    Assert.Equal(lines[0].IndexOf("DL") + 1, lines[3].IndexOf("   8  ") + 3);
                }
                finally
                {
                    File.Delete(file);
                }

                // Scroll Mode past DGVDisplayMaxRowCount rows: the grid is cleared, memory is
                // trimmed, and receiving goes on.
                ui.Do(() => { ui.Main.CANRxDGV_RowNo[3] = mainForm.DGVDisplayMaxRowCount; });
                // Port 4's counter (index 3) is already at the limit, so this frame clears the
                // grid and lands as its only row, numbered 0.
                Ui.BusSend(1, 0x20);
                Assert.True(Ui.WaitUntil(() => ui.RxRows(4).Length == 1 && ui.RxRows(4)[0][2].Equals("020")), string.Join("|", ui.RxRows(4).Select(r => r[2])));
                Assert.Equal(0, ui.RxRows(4)[0][0]);
                Ui.BusSend(1, 0x21);
                ui.WaitRxRows(4, 2);
                // The counter restarts from the cleared table, so after two frames it reads 2.
                Assert.Equal(2u, ui.Do(() => ui.Main.CANRxDGV_RowNo[3]));
            }
        }

        [Fact]
        public void Filter_PortsReceiveOnlyAcceptedIds()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect(dlg =>
                {
                    Ui.Get<CheckBox>(dlg, "chkPassAll_P2").Checked = false;
                    Ui.Get<TextBox>(dlg, "txtAccID_P2").Text = "100";
                    Ui.Get<TextBox>(dlg, "txtAccMask_P2").Text = "7F0";
                    Ui.Get<CheckBox>(dlg, "chkPassAll_P3").Checked = false;
                    Ui.Get<RadioButton>(dlg, "rdobtnEXT_P3").Checked = true;
                    Ui.Get<TextBox>(dlg, "txtAccID_P3").Text = "1ABCDE00";
                    Ui.Get<TextBox>(dlg, "txtAccMask_P3").Text = "1FFFFF00";
                });
                // Port 2 compares only the bits set in mask 7F0: 0x105 gives 0x100 and passes,
                // while 0x205 gives 0x200 and is dropped.
                Ui.BusSend(1, 0x105);
                Ui.BusSend(1, 0x205);
                // Port 3 takes extended IDs whose bits under mask 1FFFFF00 match 1ABCDE00, leaving
                // the low byte 42 free.
                Ui.BusSend(1, 0x1ABCDE42, mode: 1);
                // Port 4 keeps pass-all, so it receives all three frames.
                ui.WaitRxRows(4, 3);
                ui.WaitRxRows(2, 1);
                ui.WaitRxRows(3, 1);
                Assert.Equal("105", ui.RxRows(2)[0][2]);
                Assert.Equal("1ABCDE42", ui.RxRows(3)[0][2]);
            }
        }
    }
}
