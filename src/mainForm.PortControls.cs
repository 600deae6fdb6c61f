/*
 * Per-port controls of a four-port CAN FD form: the status bar, the receive panels and the send
 * panels. Per-port arrays (PortEnable, CAN_RecvCnt, CAN_SendCnt, the ThreadFlag_Rx_* flags,
 * CANTxFrame) are indexed 0 to 3, while SetCANRx_RecvCnt, SetCANTx_SendCnt, SetCANTx_SendBtnText
 * and PISOCANFD.CANFD_SetFIFOStatus take port numbers 1 to 4. The receive handlers mostly set or
 * flip flags and counters rather than touching the grids directly. The send-panel handlers chain
 * into each other: setting a mode or type box fires its SelectedIndexChanged handler, and setting
 * an ID box's Text fires its TextChanged clamp, so the order of assignments matters.
 */
using System;
using System.Windows.Forms;
using System.Threading; 

using pisocanfd_net;

/* ----------------------------------------------------------------------------
Header with mainForm event functions.
---------------------------------------------------------------------------- */
namespace PISO_CANFD_Utility
{
    public partial class mainForm : Form
    {
        /* ------------------------------------------------
        Process when changing tab.
        ------------------------------------------------ */
        private void tabCtl_CANPort_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Tabs are matched by their TabPages key, so renaming a page key breaks the match. A
            // selected tab that is none of the four keys leaves all three status labels as they
            // were.
            if (object.ReferenceEquals(tabCtl_CANPort.SelectedTab, tabCtl_CANPort.TabPages["tabPage1"]))
            {
                // Real values are shown only when a card is open and the tab's port is enabled.
                // Otherwise the labels fall back to "??" placeholders, so stale values from
                // another port never remain.
                if (SelectedCardOpen)
                {
                    if (PortEnable[0])
                    {
                        tsslabel_ModuleName.Text = "Model: " + CardName;
                        tsslabel_PortStatus.Text = "PortStatus: Enable";
                        // Rates are stored in bit/s and shown in kbps with three decimals. For
                        // example, an arbitration rate of 500000 and a data-phase rate of 2000000
                        // display as "BR: 500.000/2000.000 kbps".
                        tsslabel_Baudrate.Text = string.Format("BR: {0:0.000}/{1:0.000} kbps", ArbitrationBaudRate[0] / 1000.0, DataPhaseBaudRate[0] / 1000.0);
                    }
                    else
                    {
                        // Covers an open card whose port 1 is disabled. The output matches the
                        // no-card branch below.
                        tsslabel_ModuleName.Text = "Model: " + "??";
                        tsslabel_PortStatus.Text = "PortStatus: Disable";
                        tsslabel_Baudrate.Text = "BR: ??/?? kbps";
                    }
                }
                else
                {
                    tsslabel_ModuleName.Text = "Model: " + "??";
                    tsslabel_PortStatus.Text = "PortStatus: Disable";
                    tsslabel_Baudrate.Text = "BR: ??/?? kbps";
                }
            }
            else if (object.ReferenceEquals(tabCtl_CANPort.SelectedTab, tabCtl_CANPort.TabPages["tabPage2"]))
            {
                // Same logic as the first tab, using array index 1 for the second port.
                if (SelectedCardOpen)
                {
                    if (PortEnable[1])
                    {
                        tsslabel_ModuleName.Text = "Model: " + CardName;
                        tsslabel_PortStatus.Text = "PortStatus: Enable";
                        // Shows index 1 of both rate arrays, scaled as in the first tab.
                        tsslabel_Baudrate.Text = string.Format("BR: {0:0.000}/{1:0.000} kbps", ArbitrationBaudRate[1] / 1000.0, DataPhaseBaudRate[1] / 1000.0);
                    }
                    else
                    {
                        tsslabel_ModuleName.Text = "Model: " + "??";
                        tsslabel_PortStatus.Text = "PortStatus: Disable";
                        tsslabel_Baudrate.Text = "BR: ??/?? kbps";
                    }
                }
                else
                {
                    tsslabel_ModuleName.Text = "Model: " + "??";
                    tsslabel_PortStatus.Text = "PortStatus: Disable";
                    tsslabel_Baudrate.Text = "BR: ??/?? kbps";
                }
            }
            else if (object.ReferenceEquals(tabCtl_CANPort.SelectedTab, tabCtl_CANPort.TabPages["tabPage3"]))
            {
                // Same logic, using array index 2 for the third port.
                if (SelectedCardOpen)
                {
                    if (PortEnable[2])
                    {
                        tsslabel_ModuleName.Text = "Model: " + CardName;
                        tsslabel_PortStatus.Text = "PortStatus: Enable";
                        tsslabel_Baudrate.Text = string.Format("BR: {0:0.000}/{1:0.000} kbps", ArbitrationBaudRate[2] / 1000.0, DataPhaseBaudRate[2] / 1000.0);
                    }
                    else
                    {
                        tsslabel_ModuleName.Text = "Model: " + "??";
                        tsslabel_PortStatus.Text = "PortStatus: Disable";
                        tsslabel_Baudrate.Text = "BR: ??/?? kbps";
                    }
                }
                else
                {
                    tsslabel_ModuleName.Text = "Model: " + "??";
                    tsslabel_PortStatus.Text = "PortStatus: Disable";
                    tsslabel_Baudrate.Text = "BR: ??/?? kbps";
                }
            }
            else if (object.ReferenceEquals(tabCtl_CANPort.SelectedTab, tabCtl_CANPort.TabPages["tabPage4"]))
            {
                // Same logic, using array index 3 for the fourth port.
                if (SelectedCardOpen)
                {
                    if (PortEnable[3])
                    {
                        tsslabel_ModuleName.Text = "Model: " + CardName;
                        tsslabel_PortStatus.Text = "PortStatus: Enable";
                        tsslabel_Baudrate.Text = string.Format("BR: {0:0.000}/{1:0.000} kbps", ArbitrationBaudRate[3] / 1000.0, DataPhaseBaudRate[3] / 1000.0);
                    }
                    else
                    {
                        tsslabel_ModuleName.Text = "Model: " + "??";
                        tsslabel_PortStatus.Text = "PortStatus: Disable";
                        tsslabel_Baudrate.Text = "BR: ??/?? kbps";
                    }
                }
                else
                {
                    tsslabel_ModuleName.Text = "Model: " + "??";
                    tsslabel_PortStatus.Text = "PortStatus: Disable";
                    tsslabel_Baudrate.Text = "BR: ??/?? kbps";
                }
            }
        }

        /* ------------------------------------------------
        Process of button clears DGV view content and reset RxMsgCnt of Port1.
        ------------------------------------------------ */
        private void btnRecvMsg_P1_Clear_Click(System.Object sender, System.EventArgs e)
        {
            // The clear is requested through a flag rather than by emptying the grid here, so the
            // grid is cleared wherever that flag is read.
            ThreadFlag_Rx_ClearDGV[0] = true;

            // The counter is zeroed before the display call so that the label shows 0.
            CAN_RecvCnt[0] = 0;
            // The helper takes the 1-based port number, while the counter array is 0-based.
            SetCANRx_RecvCnt(1, CAN_RecvCnt[0]);

            // clear the RxFifo Status (Full / Almost Full / Overflow)
            PISOCANFD.CANFD_SetFIFOStatus(SelectedBoardNo, 1, 1);
        }

        /* ------------------------------------------------
        Process of button clears DGV view content and reset RxMsgCnt of Port2.
        ------------------------------------------------ */
        private void btnRecvMsg_P2_Clear_Click(System.Object sender, System.EventArgs e)
        {
            // Port 2: flag, counter and display use index 1, while the display call and FIFO call
            // use port number 2.
            ThreadFlag_Rx_ClearDGV[1] = true;

            CAN_RecvCnt[1] = 0;
            SetCANRx_RecvCnt(2, CAN_RecvCnt[1]);

            // clear the RxFifo Status (Full / Almost Full / Overflow)
            PISOCANFD.CANFD_SetFIFOStatus(SelectedBoardNo, 2, 1);
        }

        /* ------------------------------------------------
        Process of button clears DGV view content and reset RxMsgCnt of Port3.
        ------------------------------------------------ */
        private void btnRecvMsg_P3_Clear_Click(System.Object sender, System.EventArgs e)
        {
            // Port 3: index 2 in the arrays, port number 3 in the calls.
            ThreadFlag_Rx_ClearDGV[2] = true;

            CAN_RecvCnt[2] = 0;
            SetCANRx_RecvCnt(3, CAN_RecvCnt[2]);

            // clear the RxFifo Status (Full / Almost Full / Overflow)
            PISOCANFD.CANFD_SetFIFOStatus(SelectedBoardNo, 3, 1);
        }

        /* ------------------------------------------------
        Process of button clears DGV view content and reset RxMsgCnt of Port4.
        ------------------------------------------------ */
        private void btnRecvMsg_P4_Clear_Click(System.Object sender, System.EventArgs e)
        {
            // Port 4: index 3 in the arrays, port number 4 in the calls.
            ThreadFlag_Rx_ClearDGV[3] = true;

            CAN_RecvCnt[3] = 0;
            SetCANRx_RecvCnt(4, CAN_RecvCnt[3]);

            // clear the RxFifo Status (Full / Almost Full / Overflow)
            PISOCANFD.CANFD_SetFIFOStatus(SelectedBoardNo, 4, 1);
        }

        /* ------------------------------------------------
        Process of button set flag of pause Rx thread in Port1.
        ------------------------------------------------ */
        private void btnRecvMsg_P1_RxPause_Click(System.Object sender, System.EventArgs e)
        {
            // Each click flips the pause flag, so two clicks return it to its first state.
            ThreadFlag_Rx_RxPause[0] = !ThreadFlag_Rx_RxPause[0];

            // The caption names the action the next click will take: while paused it reads "Rx
            // Start", and while running it reads "Rx Pause".
            if (ThreadFlag_Rx_RxPause[0])
            {
                btnRecvMsg_P1_RxPause.Text = "Rx Start";
            }
            else
            {
                btnRecvMsg_P1_RxPause.Text = "Rx Pause";
            }
        }

        /* ------------------------------------------------
        Process of button set flag of pause Rx thread in Port2.
        ------------------------------------------------ */
        private void btnRecvMsg_P2_RxPause_Click(System.Object sender, System.EventArgs e)
        {
            // Same toggle for port 2, index 1.
            ThreadFlag_Rx_RxPause[1] = !ThreadFlag_Rx_RxPause[1];

            if (ThreadFlag_Rx_RxPause[1])
            {
                btnRecvMsg_P2_RxPause.Text = "Rx Start";
            }
            else
            {
                btnRecvMsg_P2_RxPause.Text = "Rx Pause";
            }
        }

        /* ------------------------------------------------
        Process of button set flag of pause Rx thread in Port3.
        ------------------------------------------------ */
        private void btnRecvMsg_P3_RxPause_Click(System.Object sender, System.EventArgs e)
        {
            // Same toggle for port 3, index 2.
            ThreadFlag_Rx_RxPause[2] = !ThreadFlag_Rx_RxPause[2];

            if (ThreadFlag_Rx_RxPause[2])
            {
                btnRecvMsg_P3_RxPause.Text = "Rx Start";
            }
            else
            {
                btnRecvMsg_P3_RxPause.Text = "Rx Pause";
            }
        }

        /* ------------------------------------------------
        Process of button set flag of pause Rx thread in Port4.
        ------------------------------------------------ */
        private void btnRecvMsg_P4_RxPause_Click(System.Object sender, System.EventArgs e)
        {
            // Same toggle for port 4, index 3.
            ThreadFlag_Rx_RxPause[3] = !ThreadFlag_Rx_RxPause[3];

            if (ThreadFlag_Rx_RxPause[3])
            {
                btnRecvMsg_P4_RxPause.Text = "Rx Start";
            }
            else
            {
                btnRecvMsg_P4_RxPause.Text = "Rx Pause";
            }
        }

        /* ------------------------------------------------
        Process when clicking checkbox.
        ------------------------------------------------ */
        private void chkRecvMsg_P1_Scroll_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // The flag is flipped rather than copied from Checked. It stays in step with the
            // checkbox only if both start out matching and this event fires exactly once per
            // change, which includes changes made from code.
            ThreadFlag_Rx_Scrolling[0] = !ThreadFlag_Rx_Scrolling[0];
        }

        /* ------------------------------------------------
        Process when clicking checkbox.
        ------------------------------------------------ */
        private void chkRecvMsg_P2_Scroll_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Same toggle for port 2, index 1.
            ThreadFlag_Rx_Scrolling[1] = !ThreadFlag_Rx_Scrolling[1];
        }

        /* ------------------------------------------------
        Process when clicking checkbox.
        ------------------------------------------------ */
        private void chkRecvMsg_P3_Scroll_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Same toggle for port 3, index 2.
            ThreadFlag_Rx_Scrolling[2] = !ThreadFlag_Rx_Scrolling[2];
        }

        /* ------------------------------------------------
        Process when clicking checkbox.
        ------------------------------------------------ */
        private void chkRecvMsg_P4_Scroll_CheckedChanged(System.Object sender, System.EventArgs e)
        {
            // Same toggle for port 4, index 3.
            ThreadFlag_Rx_Scrolling[3] = !ThreadFlag_Rx_Scrolling[3];
        }

        /* ------------------------------------------------
        Process when operate combobox.
        ------------------------------------------------ */
        private void cboSendMsg_P1_Mode_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // The current ID text is read as hex before the mode change, so the value is kept
            // while its width changes.
            uint TempID = Convert.ToUInt32(txtSendMsg_P1_ID.Text, 16);

            // Index 0 uses 3 hex digits, enough for the 11-bit maximum 7FF. Any other index uses 8
            // digits, enough for the 29-bit maximum 1FFFFFFF.
            if (cboSendMsg_P1_Mode.SelectedIndex == 0)
            {
                txtSendMsg_P1_ID.MaxLength = 3;
                // Convert.ToString in base 16 yields lower case, so 0x1A becomes "01a"; assigning
                // Text then fires the TextChanged handler, which turns it into "01A". Going from 8
                // digits to this mode with "12345678" keeps 8 characters, because MaxLength does
                // not trim text set from code, and the TextChanged clamp then replaces it with
                // "7FF".
                txtSendMsg_P1_ID.Text = Convert.ToString(TempID, 16).PadLeft(3, '0');
            }
            else
            {
                txtSendMsg_P1_ID.MaxLength = 8;
                // For example, "7FF" becomes "000007ff" here and is upper-cased by the TextChanged
                // handler.
                txtSendMsg_P1_ID.Text = Convert.ToString(TempID, 16).PadLeft(8, '0');
            }
        }

        /* ------------------------------------------------
        Process when operate combobox.
        ------------------------------------------------ */
        private void cboSendMsg_P2_Mode_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Port 2 version of the mode switch above.
            uint TempID = Convert.ToUInt32(txtSendMsg_P2_ID.Text, 16);

            if (cboSendMsg_P2_Mode.SelectedIndex == 0)
            {
                txtSendMsg_P2_ID.MaxLength = 3;
                txtSendMsg_P2_ID.Text = Convert.ToString(TempID, 16).PadLeft(3, '0');
            }
            else
            {
                txtSendMsg_P2_ID.MaxLength = 8;
                txtSendMsg_P2_ID.Text = Convert.ToString(TempID, 16).PadLeft(8, '0');
            }
        }

        /* ------------------------------------------------
        Process when operate combobox.
        ------------------------------------------------ */
        private void cboSendMsg_P3_Mode_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Port 3 version of the mode switch above.
            uint TempID = Convert.ToUInt32(txtSendMsg_P3_ID.Text, 16);

            if (cboSendMsg_P3_Mode.SelectedIndex == 0)
            {
                txtSendMsg_P3_ID.MaxLength = 3;
                txtSendMsg_P3_ID.Text = Convert.ToString(TempID, 16).PadLeft(3, '0');
            }
            else
            {
                txtSendMsg_P3_ID.MaxLength = 8;
                txtSendMsg_P3_ID.Text = Convert.ToString(TempID, 16).PadLeft(8, '0');
            }
        }

        /* ------------------------------------------------
        Process when operate combobox.
        ------------------------------------------------ */
        private void cboSendMsg_P4_Mode_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Port 4 version of the mode switch above.
            uint TempID = Convert.ToUInt32(txtSendMsg_P4_ID.Text, 16);

            if (cboSendMsg_P4_Mode.SelectedIndex == 0)
            {
                txtSendMsg_P4_ID.MaxLength = 3;
                txtSendMsg_P4_ID.Text = Convert.ToString(TempID, 16).PadLeft(3, '0');
            }
            else
            {
                txtSendMsg_P4_ID.MaxLength = 8;
                txtSendMsg_P4_ID.Text = Convert.ToString(TempID, 16).PadLeft(8, '0');
            }
        }

        /* ------------------------------------------------
        Mainform Event Functions that press key for textbox.
        ------------------------------------------------ */
        private void txtSendMsg_P1_ID_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Filters keys for the ID box so that only hex digits can be typed.
            char Key = e.KeyChar;

            // Character 8 is backspace, which is always allowed through so that digits can be
            // deleted.
            if (Key != 8)
            {
                // Keys that fail every accepted range are swallowed by setting Handled. The
                // accepted ranges cover the digits 0-9 and the letters A-F and a-f.
                if ((Key > 102 || Key < 97) && (Key > 70 || Key < 65) && (Key < 48 || Key > 57)) e.Handled = true;
            }
        }

        /* ------------------------------------------------
        Mainform Event Functions when text is changed for textbox.
        ------------------------------------------------ */
        private void txtSendMsg_P1_ID_TextChanged(System.Object sender, System.EventArgs e)
        {
            // An empty box is not parsed. It only passes through the upper-casing and caret steps
            // below.
            if (txtSendMsg_P1_ID.Text != "")
            {
                // The input is limited to hex characters by the KeyPress filter, so the text
                // parses as base-16.
                uint tempValue = Convert.ToUInt32(txtSendMsg_P1_ID.Text, 16);
                if (cboSendMsg_P1_Mode.SelectedIndex == 0)
                {
                    // Standard IDs are capped at 7FF. For example, typing "800" replaces the text
                    // with "7FF", and assigning Text re-enters this handler.
                    if (tempValue > 0x7FF)
                        txtSendMsg_P1_ID.Text = "7FF";
                }
                else
                {
                    // Extended IDs are capped at 1FFFFFFF. For example, "20000000" becomes
                    // "1FFFFFFF".
                    if (tempValue > 0x1FFFFFFF)
                        txtSendMsg_P1_ID.Text = "1FFFFFFF";
                }
            }
            // Typed lower-case letters are stored upper-case, so "abc" shows as "ABC".
            txtSendMsg_P1_ID.Text = txtSendMsg_P1_ID.Text.ToUpper();
            // Assigning Text moves the caret to the start, so it is put back at the end to let
            // typing continue in place.
            txtSendMsg_P1_ID.SelectionStart = txtSendMsg_P1_ID.Text.Length;
        }

        /* ------------------------------------------------
        Mainform Event Functions when leave out textbox.
        ------------------------------------------------ */
        private void txtSendMsg_P1_ID_Leave(System.Object sender, System.EventArgs e)
        {
            // On leaving the box, the ID is zero-filled to the width of the current mode.
            if (cboSendMsg_P1_Mode.SelectedIndex == 0)
            {
                // For example, "5" becomes "005". An empty box becomes "000", and longer text is
                // left as is.
                txtSendMsg_P1_ID.Text = txtSendMsg_P1_ID.Text.PadLeft(3, '0');
            }
            else
            {
                // For example, "5" becomes "00000005" in extended mode.
                txtSendMsg_P1_ID.Text = txtSendMsg_P1_ID.Text.PadLeft(8, '0');
            }
        }

        /* ------------------------------------------------
        Mainform Event Functions when text is changed for textbox.
        ------------------------------------------------ */
        private void txtSendMsg_P2_ID_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Port 2 version of the ID clamp and upper-casing above.
            if (txtSendMsg_P2_ID.Text != "")
            {
                uint tempValue = Convert.ToUInt32(txtSendMsg_P2_ID.Text, 16);
                if (cboSendMsg_P2_Mode.SelectedIndex == 0)
                {
                    if (tempValue > 0x7FF)
                        txtSendMsg_P2_ID.Text = "7FF";
                }
                else
                {
                    if (tempValue > 0x1FFFFFFF)
                        txtSendMsg_P2_ID.Text = "1FFFFFFF";
                }
            }
            // Same upper-casing and caret reset as port 1.
            txtSendMsg_P2_ID.Text = txtSendMsg_P2_ID.Text.ToUpper();
            txtSendMsg_P2_ID.SelectionStart = txtSendMsg_P2_ID.Text.Length;
        }

        /* ------------------------------------------------
        Mainform Event Functions when leave out textbox.
        ------------------------------------------------ */
        private void txtSendMsg_P2_ID_Leave(System.Object sender, System.EventArgs e)
        {
            // Port 2 version of the zero-fill on leave.
            if (cboSendMsg_P2_Mode.SelectedIndex == 0)
            {
                txtSendMsg_P2_ID.Text = txtSendMsg_P2_ID.Text.PadLeft(3, '0');
            }
            else
            {
                txtSendMsg_P2_ID.Text = txtSendMsg_P2_ID.Text.PadLeft(8, '0');
            }
        }

        /* ------------------------------------------------
        Mainform Event Functions when text is changed for textbox.
        ------------------------------------------------ */
        private void txtSendMsg_P3_ID_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Port 3 version of the ID clamp and upper-casing above.
            if (txtSendMsg_P3_ID.Text != "")
            {
                uint tempValue = Convert.ToUInt32(txtSendMsg_P3_ID.Text, 16);
                if (cboSendMsg_P3_Mode.SelectedIndex == 0)
                {
                    if (tempValue > 0x7FF)
                        txtSendMsg_P3_ID.Text = "7FF";
                }
                else
                {
                    if (tempValue > 0x1FFFFFFF)
                        txtSendMsg_P3_ID.Text = "1FFFFFFF";
                }
            }
            // Same upper-casing and caret reset as port 1.
            txtSendMsg_P3_ID.Text = txtSendMsg_P3_ID.Text.ToUpper();
            txtSendMsg_P3_ID.SelectionStart = txtSendMsg_P3_ID.Text.Length;
        }

        /* ------------------------------------------------
        Mainform Event Functions when leave out textbox.
        ------------------------------------------------ */
        private void txtSendMsg_P3_ID_Leave(System.Object sender, System.EventArgs e)
        {
            // Port 3 version of the zero-fill on leave.
            if (cboSendMsg_P3_Mode.SelectedIndex == 0)
            {
                txtSendMsg_P3_ID.Text = txtSendMsg_P3_ID.Text.PadLeft(3, '0');
            }
            else
            {
                txtSendMsg_P3_ID.Text = txtSendMsg_P3_ID.Text.PadLeft(8, '0');
            }
        }

        /* ------------------------------------------------
        Mainform Event Functions when text is changed for textbox.
        ------------------------------------------------ */
        private void txtSendMsg_P4_ID_TextChanged(System.Object sender, System.EventArgs e)
        {
            // Port 4 version of the ID clamp and upper-casing above.
            if (txtSendMsg_P4_ID.Text != "")
            {
                uint tempValue = Convert.ToUInt32(txtSendMsg_P4_ID.Text, 16);
                if (cboSendMsg_P4_Mode.SelectedIndex == 0)
                {
                    if (tempValue > 0x7FF)
                        txtSendMsg_P4_ID.Text = "7FF";
                }
                else
                {
                    if (tempValue > 0x1FFFFFFF)
                        txtSendMsg_P4_ID.Text = "1FFFFFFF";
                }
            }
            // Same upper-casing and caret reset as port 1.
            txtSendMsg_P4_ID.Text = txtSendMsg_P4_ID.Text.ToUpper();
            txtSendMsg_P4_ID.SelectionStart = txtSendMsg_P4_ID.Text.Length;
        }

        /* ------------------------------------------------
        Mainform Event Functions when leave out textbox.
        ------------------------------------------------ */
        private void txtSendMsg_P4_ID_Leave(System.Object sender, System.EventArgs e)
        {
            // Port 4 version of the zero-fill on leave.
            if (cboSendMsg_P4_Mode.SelectedIndex == 0)
            {
                txtSendMsg_P4_ID.Text = txtSendMsg_P4_ID.Text.PadLeft(3, '0');
            }
            else
            {
                txtSendMsg_P4_ID.Text = txtSendMsg_P4_ID.Text.PadLeft(8, '0');
            }
        }

        /* ------------------------------------------------
        Process when operate combobox.
        ------------------------------------------------ */
        private void cboSendMsg_P1_Type_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Type indices 0 and 1 get the classic length list 0 to 8, and every other index gets
            // the longer list. The DLC list is rebuilt on every type change, which discards the
            // earlier selection.
            if ((cboSendMsg_P1_Type.SelectedIndex == 0) || (cboSendMsg_P1_Type.SelectedIndex == 1))
            {
                cboSendMsg_P1_DLC.Items.Clear();
                cboSendMsg_P1_DLC.Items.Add("0");
                cboSendMsg_P1_DLC.Items.Add("1");
                cboSendMsg_P1_DLC.Items.Add("2");
                cboSendMsg_P1_DLC.Items.Add("3");
                cboSendMsg_P1_DLC.Items.Add("4");
                cboSendMsg_P1_DLC.Items.Add("5");
                cboSendMsg_P1_DLC.Items.Add("6");
                cboSendMsg_P1_DLC.Items.Add("7");
                cboSendMsg_P1_DLC.Items.Add("8");

                // Only type index 0 disables the data box. Index 1 keeps the same 0 to 8 lengths
                // but allows a payload.
                if ((cboSendMsg_P1_Type.SelectedIndex) == 0) txtSendMsg_P1_Data.Enabled = false; else txtSendMsg_P1_Data.Enabled = true;
            }
            else
            {
                // These are the CAN FD payload sizes. List position equals the DLC code, so code 9
                // gives 12 bytes and code 15 gives 64 bytes.
                cboSendMsg_P1_DLC.Items.Clear();
                cboSendMsg_P1_DLC.Items.Add("0");
                cboSendMsg_P1_DLC.Items.Add("1");
                cboSendMsg_P1_DLC.Items.Add("2");
                cboSendMsg_P1_DLC.Items.Add("3");
                cboSendMsg_P1_DLC.Items.Add("4");
                cboSendMsg_P1_DLC.Items.Add("5");
                cboSendMsg_P1_DLC.Items.Add("6");
                cboSendMsg_P1_DLC.Items.Add("7");
                cboSendMsg_P1_DLC.Items.Add("8");
                cboSendMsg_P1_DLC.Items.Add("12");
                cboSendMsg_P1_DLC.Items.Add("16");
                cboSendMsg_P1_DLC.Items.Add("20");
                cboSendMsg_P1_DLC.Items.Add("24");
                cboSendMsg_P1_DLC.Items.Add("32");
                cboSendMsg_P1_DLC.Items.Add("48");
                cboSendMsg_P1_DLC.Items.Add("64");

                // All types in this branch carry data, so the data box is re-enabled after an
                // index 0 selection.
                txtSendMsg_P1_Data.Enabled = true;
            }

            // Position 8 is the entry "8" in both lists, so each type change resets the length to
            // 8 bytes.
            cboSendMsg_P1_DLC.SelectedIndex = 8;
        }

        /* ------------------------------------------------
        Process when operate combobox.
        ------------------------------------------------ */
        private void cboSendMsg_P2_Type_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Port 2 version of the type-driven DLC list.
            if ((cboSendMsg_P2_Type.SelectedIndex == 0) || (cboSendMsg_P2_Type.SelectedIndex == 1))
            {
                cboSendMsg_P2_DLC.Items.Clear();
                cboSendMsg_P2_DLC.Items.Add("0");
                cboSendMsg_P2_DLC.Items.Add("1");
                cboSendMsg_P2_DLC.Items.Add("2");
                cboSendMsg_P2_DLC.Items.Add("3");
                cboSendMsg_P2_DLC.Items.Add("4");
                cboSendMsg_P2_DLC.Items.Add("5");
                cboSendMsg_P2_DLC.Items.Add("6");
                cboSendMsg_P2_DLC.Items.Add("7");
                cboSendMsg_P2_DLC.Items.Add("8");

                // As for port 1, only type index 0 disables the port 2 data box.
                if ((cboSendMsg_P2_Type.SelectedIndex) == 0) txtSendMsg_P2_Data.Enabled = false; else txtSendMsg_P2_Data.Enabled = true;
            }
            else
            {
                cboSendMsg_P2_DLC.Items.Clear();
                cboSendMsg_P2_DLC.Items.Add("0");
                cboSendMsg_P2_DLC.Items.Add("1");
                cboSendMsg_P2_DLC.Items.Add("2");
                cboSendMsg_P2_DLC.Items.Add("3");
                cboSendMsg_P2_DLC.Items.Add("4");
                cboSendMsg_P2_DLC.Items.Add("5");
                cboSendMsg_P2_DLC.Items.Add("6");
                cboSendMsg_P2_DLC.Items.Add("7");
                cboSendMsg_P2_DLC.Items.Add("8");
                cboSendMsg_P2_DLC.Items.Add("12");
                cboSendMsg_P2_DLC.Items.Add("16");
                cboSendMsg_P2_DLC.Items.Add("20");
                cboSendMsg_P2_DLC.Items.Add("24");
                cboSendMsg_P2_DLC.Items.Add("32");
                cboSendMsg_P2_DLC.Items.Add("48");
                cboSendMsg_P2_DLC.Items.Add("64");

                txtSendMsg_P2_Data.Enabled = true;
            }

            // Resets port 2 to the "8" entry, as for port 1.
            cboSendMsg_P2_DLC.SelectedIndex = 8;
        }

        /* ------------------------------------------------
        Process when operate combobox.
        ------------------------------------------------ */
        private void cboSendMsg_P3_Type_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Port 3 version of the type-driven DLC list.
            if ((cboSendMsg_P3_Type.SelectedIndex == 0) || (cboSendMsg_P3_Type.SelectedIndex == 1))
            {
                cboSendMsg_P3_DLC.Items.Clear();
                cboSendMsg_P3_DLC.Items.Add("0");
                cboSendMsg_P3_DLC.Items.Add("1");
                cboSendMsg_P3_DLC.Items.Add("2");
                cboSendMsg_P3_DLC.Items.Add("3");
                cboSendMsg_P3_DLC.Items.Add("4");
                cboSendMsg_P3_DLC.Items.Add("5");
                cboSendMsg_P3_DLC.Items.Add("6");
                cboSendMsg_P3_DLC.Items.Add("7");
                cboSendMsg_P3_DLC.Items.Add("8");

                // As for port 1, only type index 0 disables the port 3 data box.
                if ((cboSendMsg_P3_Type.SelectedIndex) == 0) txtSendMsg_P3_Data.Enabled = false; else txtSendMsg_P3_Data.Enabled = true;
            }
            else
            {
                cboSendMsg_P3_DLC.Items.Clear();
                cboSendMsg_P3_DLC.Items.Add("0");
                cboSendMsg_P3_DLC.Items.Add("1");
                cboSendMsg_P3_DLC.Items.Add("2");
                cboSendMsg_P3_DLC.Items.Add("3");
                cboSendMsg_P3_DLC.Items.Add("4");
                cboSendMsg_P3_DLC.Items.Add("5");
                cboSendMsg_P3_DLC.Items.Add("6");
                cboSendMsg_P3_DLC.Items.Add("7");
                cboSendMsg_P3_DLC.Items.Add("8");
                cboSendMsg_P3_DLC.Items.Add("12");
                cboSendMsg_P3_DLC.Items.Add("16");
                cboSendMsg_P3_DLC.Items.Add("20");
                cboSendMsg_P3_DLC.Items.Add("24");
                cboSendMsg_P3_DLC.Items.Add("32");
                cboSendMsg_P3_DLC.Items.Add("48");
                cboSendMsg_P3_DLC.Items.Add("64");

                txtSendMsg_P3_Data.Enabled = true;
            }

            // Resets port 3 to the "8" entry, as for port 1.
            cboSendMsg_P3_DLC.SelectedIndex = 8;
        }

        /* ------------------------------------------------
        Process when operate combobox.
        ------------------------------------------------ */
        private void cboSendMsg_P4_Type_SelectedIndexChanged(System.Object sender, System.EventArgs e)
        {
            // Port 4 version of the type-driven DLC list.
            if ((cboSendMsg_P4_Type.SelectedIndex == 0) || (cboSendMsg_P4_Type.SelectedIndex == 1))
            {
                cboSendMsg_P4_DLC.Items.Clear();
                cboSendMsg_P4_DLC.Items.Add("0");
                cboSendMsg_P4_DLC.Items.Add("1");
                cboSendMsg_P4_DLC.Items.Add("2");
                cboSendMsg_P4_DLC.Items.Add("3");
                cboSendMsg_P4_DLC.Items.Add("4");
                cboSendMsg_P4_DLC.Items.Add("5");
                cboSendMsg_P4_DLC.Items.Add("6");
                cboSendMsg_P4_DLC.Items.Add("7");
                cboSendMsg_P4_DLC.Items.Add("8");

                // As for port 1, only type index 0 disables the port 4 data box.
                if ((cboSendMsg_P4_Type.SelectedIndex) == 0) txtSendMsg_P4_Data.Enabled = false; else txtSendMsg_P4_Data.Enabled = true;
            }
            else
            {
                cboSendMsg_P4_DLC.Items.Clear();
                cboSendMsg_P4_DLC.Items.Add("0");
                cboSendMsg_P4_DLC.Items.Add("1");
                cboSendMsg_P4_DLC.Items.Add("2");
                cboSendMsg_P4_DLC.Items.Add("3");
                cboSendMsg_P4_DLC.Items.Add("4");
                cboSendMsg_P4_DLC.Items.Add("5");
                cboSendMsg_P4_DLC.Items.Add("6");
                cboSendMsg_P4_DLC.Items.Add("7");
                cboSendMsg_P4_DLC.Items.Add("8");
                cboSendMsg_P4_DLC.Items.Add("12");
                cboSendMsg_P4_DLC.Items.Add("16");
                cboSendMsg_P4_DLC.Items.Add("20");
                cboSendMsg_P4_DLC.Items.Add("24");
                cboSendMsg_P4_DLC.Items.Add("32");
                cboSendMsg_P4_DLC.Items.Add("48");
                cboSendMsg_P4_DLC.Items.Add("64");

                txtSendMsg_P4_Data.Enabled = true;
            }

            // Resets port 4 to the "8" entry, as for port 1.
            cboSendMsg_P4_DLC.SelectedIndex = 8;
        }

        /* ------------------------------------------------ 
        Mainform Event Functions that press key for textbox.
        ------------------------------------------------ */
        private void txtSendMsg_P1_Data_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Filters keys for the payload box.
            char Key = e.KeyChar;

            // Backspace (8) always passes, as in the ID box.
            if (Key != 8)
            {
                // The hex digits of the ID box, with ',' and '-' added as extra allowed characters
                // in the payload.
                if ((Key > 102 || Key < 97) && (Key > 70 || Key < 65) && ((Key < 48 || Key > 57) && Key != ',' && Key != '-')) e.Handled = true;
            }
        }

        /* ------------------------------------------------ 
        Mainform Event Functions that press key for textbox.
        ------------------------------------------------ */
        private void txtSendMsg_P1_Timer_KeyPress(System.Object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            // Filters keys for the timer box.
            char Key = e.KeyChar;

            // Backspace (8) always passes.
            if (Key != 8)
            {
                // Only digits and '.' pass, so a decimal value such as "10.5" can be typed.
                if ((Key < 48 || Key > 57) && Key != '.') e.Handled = true;
            }
        }

        /* ------------------------------------------------
        Mainform Event Functions when leave out textbox.
        ------------------------------------------------ */
        private void txtSendMsg_P1_Timer_Leave(System.Object sender, System.EventArgs e)
        {
            (sender as TextBox).Text = (sender as TextBox).Text.PadLeft(1, '0');
        }

        /* ------------------------------------------------
        Process when clicking button.
        ------------------------------------------------ */
        private void btnSendMsg_P1_ClrCnt_Click(System.Object sender, System.EventArgs e)
        {
            // Only the send counter is reset. Transmit rows and their states are untouched.
            CAN_SendCnt[0] = 0;
            // The display helper takes the 1-based port number.
            SetCANTx_SendCnt(1, CAN_SendCnt[0]);
        }

        /* ------------------------------------------------
        Process when clicking button.
        ------------------------------------------------ */
        private void btnSendMsg_P2_ClrCnt_Click(System.Object sender, System.EventArgs e)
        {
            // Port 2 uses index 1 and port number 2.
            CAN_SendCnt[1] = 0;
            SetCANTx_SendCnt(2, CAN_SendCnt[1]);
        }

        /* ------------------------------------------------
        Process when clicking button.
        ------------------------------------------------ */
        private void btnSendMsg_P3_ClrCnt_Click(System.Object sender, System.EventArgs e)
        {
            // Port 3 uses index 2 and port number 3.
            CAN_SendCnt[2] = 0;
            SetCANTx_SendCnt(3, CAN_SendCnt[2]); 
        }

        /* ------------------------------------------------
        Process when clicking button.
        ------------------------------------------------ */
        private void btnSendMsg_P4_ClrCnt_Click(System.Object sender, System.EventArgs e)
        {
            // Port 4 uses index 3 and port number 4.
            CAN_SendCnt[3] = 0;
            SetCANTx_SendCnt(4, CAN_SendCnt[3]);
        }

        /* ------------------------------------------------
        Process when clicking selectcell.
        ------------------------------------------------ */
        private void dgvSendMsg_P1_CellClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // The index is stored before the check below. A header click gives -1, which stays
            // stored as the selection.
            CANTxDGV_SelectedRowNo[0] = e.RowIndex;

            // A negative row (header) would be an invalid CANTxFrame index, so it returns before
            // any lookup.
            if (CANTxDGV_SelectedRowNo[0] < 0) return;

            byte PortNo = 0;
            int SelectedRowNo = CANTxDGV_SelectedRowNo[PortNo];

            // The button shows "Send" for an idle row and "Pause" for one that is sending. Any
            // other status leaves the caption unchanged.
            switch (CANTxFrame[PortNo, SelectedRowNo].Status)
            {
                case (byte)CANTxStatus.NONE:
                    // The caption helper takes the 1-based port, hence PortNo + 1.
                    SetCANTx_SendBtnText((byte)(PortNo + 1), "Send");
                    break;
                case (byte)CANTxStatus.Sending:
                    SetCANTx_SendBtnText((byte)(PortNo + 1), "Pause");
                    break;
            }

            // The mode is set before the ID text so that the mode handler and the TextChanged
            // clamp work with the frame's own mode. For example, a 29-bit ID is not cut down to
            // 7FF.
            if (CANTxFrame[PortNo, SelectedRowNo].MODE == 0)
            {
                cboSendMsg_P1_Mode.SelectedIndex = 0;
                // For example, ID 0x123 shows as "123", and in the branch below ID 0x1ABCDEF shows
                // as "01ABCDEF".
                txtSendMsg_P1_ID.Text = string.Format("{0:X3}", CANTxFrame[PortNo, SelectedRowNo].ID);
            }
            else
            {
                cboSendMsg_P1_Mode.SelectedIndex = 1;
                txtSendMsg_P1_ID.Text = string.Format("{0:X8}", CANTxFrame[PortNo, SelectedRowNo].ID);
            }

            // The type is set before the DLC because a type change rebuilds the DLC list and
            // selects position 8. Setting the DLC afterwards restores the frame's own value.
            cboSendMsg_P1_Type.SelectedIndex = CANTxFrame[PortNo, SelectedRowNo].Type;

            // DLC is used as a list position. A stored 9 selects "12" in the FD list, and stored
            // values above 8 need an FD type to be valid.
            cboSendMsg_P1_DLC.SelectedIndex = CANTxFrame[PortNo, SelectedRowNo].DLC;

            // The payload is restored from the frame's stored text form, not rebuilt from bytes.
            txtSendMsg_P1_Data.Text = CANTxFrame[PortNo, SelectedRowNo].strDATA;

            // The frame's Timer value goes back into the timer box as text.
            txtSendMsg_P1_Timer.Text = Convert.ToString(CANTxFrame[PortNo, SelectedRowNo].Timer);
        }

        /* ------------------------------------------------
        Process when clicking selectcell.
        ------------------------------------------------ */
        private void dgvSendMsg_P2_CellClick(System.Object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
        {
            // Port 2 version of the row selection. The index is stored before the header check, as
            // for port 1.
            CANTxDGV_SelectedRowNo[1] = e.RowIndex;

            // As for port 1, a header click returns before the frame lookup.
            if (CANTxDGV_SelectedRowNo[1] < 0) return;

            // PortNo 1 selects row data of the second port in CANTxFrame.
            byte PortNo = 1;
            int SelectedRowNo = CANTxDGV_SelectedRowNo[PortNo];

            // Same caption rule as port 1, applied to port number 2.
            switch (CANTxFrame[PortNo, SelectedRowNo].Status)
            {
                case (byte)CANTxStatus.NONE:
                    SetCANTx_SendBtnText((byte)(PortNo + 1), "Send");
                    break;
                case (byte)CANTxStatus.Sending:
                    SetCANTx_SendBtnText((byte)(PortNo + 1), "Pause");
                    break;
            }

            // As for port 1, the mode is set before the ID text.
            if (CANTxFrame[PortNo, SelectedRowNo].MODE == 0)
            {
                cboSendMsg_P2_Mode.SelectedIndex = 0;
                txtSendMsg_P2_ID.Text = string.Format("{0:X3}", CANTxFrame[PortNo, SelectedRowNo].ID);
            }
            else
            {
                cboSendMsg_P2_Mode.SelectedIndex = 1;
                txtSendMsg_P2_ID.Text = string.Format("{0:X8}", CANTxFrame[PortNo, SelectedRowNo].ID);
            }

            // As for port 1, the type is set before the DLC.
            cboSendMsg_P2_Type.SelectedIndex = CANTxFrame[PortNo, SelectedRowNo].Type;

            // The stored DLC code is used as the list position, as for port 1.
            cboSendMsg_P2_DLC.SelectedIndex = CANTxFrame[PortNo, SelectedRowNo].DLC;

            // The stored payload text is restored, as for port 1.
            txtSendMsg_P2_Data.Text = CANTxFrame[PortNo, SelectedRowNo].strDATA;

            // The timer box is refilled from the frame, as for port 1.
            txtSendMsg_P2_Timer.Text = Convert.ToString(CANTxFrame[PortNo, SelectedRowNo].Timer);
        }
    }
}
