/*
 * Event handlers for each port's transmit table. They delete the selected row, clear the whole
 * table, or toggle whether the selected row is being sent. State is shared through the
 * CANTxFrame[port, row] array, the per-port row count CANTxDGV_RowNo, and the selected row
 * CANTxDGV_SelectedRowNo, which is -1 when nothing is selected. Array indices are zero-based
 * ports, while ModifyCANTxGrid_RowData and SetCANTx_SendBtnText take one-based port numbers.
 * Delete pauses the port's Thread_Tx_DGVDataToCAN while it shifts frames up and resumes it
 * afterwards. Clear and Send change the frames without pausing that thread.
 */
using System;
using System.Windows.Forms;
using Util;
using System.Threading;


namespace PISO_CANFD_Utility
{
    public partial class mainForm : Form
    {
        #region P2
        /// <summary>
        /// Deletes port 2's selected row. Each later frame moves up one slot and each moved grid
        /// row is rewritten, then the last row is dropped.
        /// </summary>
        private void btnSendMsg_P2_Delete_Click(object sender, EventArgs e)
        {
            byte Port = 1;

            // -1 means no row is selected, and the whole handler is then skipped.
            Int32 RowNo = CANTxDGV_SelectedRowNo[Port];

            if (RowNo >= 0)
            {
                // Suspends the port's send thread so it does not read the table while frames are
                // half shifted. Resume at the end is guarded by the same null check.
                if (Thread_Tx_DGVDataToCAN[Port] != null)
                {
                    Thread_Tx_DGVDataToCAN[Port].Suspend();
                }

                CANTxFrame[Port, RowNo] = new CANTxFrame();

                // Worked example with a count of 4 and row 1 selected: slot 1 takes a clone of 2
                // and slot 2 a clone of 3, grid rows 1 and 2 are rewritten, and slot 3 is freed
                // below. If the last row is selected, the loop does not run.
                for (Int32 i = RowNo + 1; i < CANTxDGV_RowNo[Port]; i++)
                {
                    CANTxFrame[Port, i - 1] = (CANTxFrame)CANTxFrame[Port, i].Clone();

                    string tempID;

                    // MODE 0 shows the ID as 3 hex digits (0x123 gives "123"). Any other MODE pads
                    // to 8 digits (0x1ABCDE gives "001ABCDE").
                    if (CANTxFrame[Port, i].MODE == 0)
                        tempID = string.Format("{0:X3}", CANTxFrame[Port, i].ID);
                    else
                        tempID = string.Format("{0:X8}", CANTxFrame[Port, i].ID);

                    string tempStatus;

                    // Only Sending is shown as Sending. Every other status value is shown as NONE.
                    switch (CANTxFrame[Port, i].Status)
                    {
                        case (byte)CANTxStatus.NONE:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            break;

                        case (byte)CANTxStatus.Sending:
                            tempStatus = Convert.ToString(CANTxStatus.Sending);
                            break;

                        default:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            break;
                    }

                    // The first cell is the new row index i - 1, so the displayed numbers stay
                    // consecutive after the shift.
                    ModifyCANTxGrid_RowData((byte)(Port + 1), i - 1, new object[] { Convert.ToUInt32(i - 1), CANTxFrame[Port, i].MODE, tempID, CANTxFrame[Port, i].Type, CANTxFrame[Port, i].strDLC, CANTxFrame[Port, i].strDATA, Convert.ToString(CANTxFrame[Port, i].Timer), tempStatus });
                }

                // The count drops only after the shift, because the loop bound uses the old count
                // to reach the last row. The freed slot gets a fresh frame, since the old last
                // frame still shares its Stopwatch with its clone one slot up.
                CANTxDGV_RowNo[Port]--;
                CANTxFrame[Port, CANTxDGV_RowNo[Port]] = new CANTxFrame();

                // The grid loses its last row, which now matches the reduced count. The rows above
                // it were rewritten in place by the loop.
                dgvSendMsg_P2.Rows.RemoveAt((Int32)CANTxDGV_RowNo[Port]);

                // Keeps the selection inside the table. Deleting the last of 4 rows moves the
                // selection from 3 to 2, and deleting the only row leaves -1.
                if (CANTxDGV_SelectedRowNo[Port] >= CANTxDGV_RowNo[Port])
                {
                    CANTxDGV_SelectedRowNo[Port]--;
                }

                if (Thread_Tx_DGVDataToCAN[Port] != null)
                {
                    Thread_Tx_DGVDataToCAN[Port].Resume();
                }
            }
        }
        #endregion P2

        #region P3
        /// <summary>
        /// Port 3 version of the delete, working on array index 2 and dgvSendMsg_P3.
        /// </summary>
        private void btnSendMsg_P3_Delete_Click(object sender, EventArgs e)
        {
            byte Port = 2;

            Int32 RowNo = CANTxDGV_SelectedRowNo[Port];

            if (RowNo >= 0)
            {
                if (Thread_Tx_DGVDataToCAN[Port] != null)
                {
                    Thread_Tx_DGVDataToCAN[Port].Suspend();
                }

                // When later rows exist, the loop overwrites this slot with a clone. Otherwise the
                // freed-slot reset below clears the same slot again.
                CANTxFrame[Port, RowNo] = new CANTxFrame();

                for (Int32 i = RowNo + 1; i < CANTxDGV_RowNo[Port]; i++)
                {
                    CANTxFrame[Port, i - 1] = (CANTxFrame)CANTxFrame[Port, i].Clone();

                    string tempID;

                    if (CANTxFrame[Port, i].MODE == 0)
                        tempID = string.Format("{0:X3}", CANTxFrame[Port, i].ID);
                    else
                        tempID = string.Format("{0:X8}", CANTxFrame[Port, i].ID);

                    string tempStatus;

                    switch (CANTxFrame[Port, i].Status)
                    {
                        case (byte)CANTxStatus.NONE:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            break;

                        case (byte)CANTxStatus.Sending:
                            tempStatus = Convert.ToString(CANTxStatus.Sending);
                            break;

                        default:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            break;
                    }

                    ModifyCANTxGrid_RowData((byte)(Port + 1), i - 1, new object[] { Convert.ToUInt32(i - 1), CANTxFrame[Port, i].MODE, tempID, CANTxFrame[Port, i].Type, CANTxFrame[Port, i].strDLC, CANTxFrame[Port, i].strDATA, Convert.ToString(CANTxFrame[Port, i].Timer), tempStatus });
                }

                // Decremented only after the shift loop, whose bound needs the old count to reach
                // the last row.
                CANTxDGV_RowNo[Port]--;
                // The freed slot gets a fresh frame so it stops referring to the object just
                // cloned one slot up.
                CANTxFrame[Port, CANTxDGV_RowNo[Port]] = new CANTxFrame();

                dgvSendMsg_P3.Rows.RemoveAt((Int32)CANTxDGV_RowNo[Port]);

                if (CANTxDGV_SelectedRowNo[Port] >= CANTxDGV_RowNo[Port])
                {
                    CANTxDGV_SelectedRowNo[Port]--;
                }

                if (Thread_Tx_DGVDataToCAN[Port] != null)
                {
                    Thread_Tx_DGVDataToCAN[Port].Resume();
                }
            }
        }
        #endregion P3

        #region P4
        /// <summary>
        /// Port 4 version of the delete, working on array index 3 and dgvSendMsg_P4.
        /// </summary>
        private void btnSendMsg_P4_Delete_Click(object sender, EventArgs e)
        {
            byte Port = 3;

            Int32 RowNo = CANTxDGV_SelectedRowNo[Port];

            if (RowNo >= 0)
            {
                if (Thread_Tx_DGVDataToCAN[Port] != null)
                {
                    Thread_Tx_DGVDataToCAN[Port].Suspend();
                }

                CANTxFrame[Port, RowNo] = new CANTxFrame();

                // Each moved row is cloned into the slot above and its grid row is rewritten with
                // its new index.
                for (Int32 i = RowNo + 1; i < CANTxDGV_RowNo[Port]; i++)
                {
                    CANTxFrame[Port, i - 1] = (CANTxFrame)CANTxFrame[Port, i].Clone();

                    string tempID;

                    if (CANTxFrame[Port, i].MODE == 0)
                        tempID = string.Format("{0:X3}", CANTxFrame[Port, i].ID);
                    else
                        tempID = string.Format("{0:X8}", CANTxFrame[Port, i].ID);

                    string tempStatus;

                    switch (CANTxFrame[Port, i].Status)
                    {
                        case (byte)CANTxStatus.NONE:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            break;

                        case (byte)CANTxStatus.Sending:
                            tempStatus = Convert.ToString(CANTxStatus.Sending);
                            break;

                        default:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            break;
                    }

                    ModifyCANTxGrid_RowData((byte)(Port + 1), i - 1, new object[] { Convert.ToUInt32(i - 1), CANTxFrame[Port, i].MODE, tempID, CANTxFrame[Port, i].Type, CANTxFrame[Port, i].strDLC, CANTxFrame[Port, i].strDATA, Convert.ToString(CANTxFrame[Port, i].Timer), tempStatus });
                }

                CANTxDGV_RowNo[Port]--;
                CANTxFrame[Port, CANTxDGV_RowNo[Port]] = new CANTxFrame();

                // RemoveAt uses the reduced count, which is the index of the old last row.
                dgvSendMsg_P4.Rows.RemoveAt((Int32)CANTxDGV_RowNo[Port]);

                if (CANTxDGV_SelectedRowNo[Port] >= CANTxDGV_RowNo[Port])
                {
                    CANTxDGV_SelectedRowNo[Port]--;
                }

                if (Thread_Tx_DGVDataToCAN[Port] != null)
                {
                    Thread_Tx_DGVDataToCAN[Port].Resume();
                }
            }
        }
        #endregion P4

        #region P1
        /// <summary>
        /// Clears port 1's whole transmit table by replacing every slot up to MaxSuppCANTxCmdNum,
        /// not just the used ones, then resetting the count, the selection and the grid.
        /// </summary>
        private void btnSendMsg_P1_DelTable_Click(object sender, EventArgs e)
        {
            for (Int32 i = 0; i < MaxSuppCANTxCmdNum; i++)
            {
                CANTxFrame[0, i] = new CANTxFrame();
            }

            // -1 marks no selection, so later Delete and Send clicks do nothing until a row is
            // selected.
            CANTxDGV_SelectedRowNo[0] = -1;
            CANTxDGV_RowNo[0] = 0;

            // The grid is cleared after the arrays, so the row count and the grid agree once the
            // handler returns.
            dgvSendMsg_P1.Rows.Clear();
        }
        #endregion P1

        #region P2
        /// <summary>
        /// Same reset for port 2, array index 1.
        /// </summary>
        private void btnSendMsg_P2_DelTable_Click(object sender, EventArgs e)
        {
            for (Int32 i = 0; i < MaxSuppCANTxCmdNum; i++)
            {
                CANTxFrame[1, i] = new CANTxFrame();
            }

            CANTxDGV_SelectedRowNo[1] = -1;
            CANTxDGV_RowNo[1] = 0;

            dgvSendMsg_P2.Rows.Clear();
        }
        #endregion P2

        #region P3
        /// <summary>
        /// Same reset for port 3, array index 2.
        /// </summary>
        private void btnSendMsg_P3_DelTable_Click(object sender, EventArgs e)
        {
            for (Int32 i = 0; i < MaxSuppCANTxCmdNum; i++)
            {
                CANTxFrame[2, i] = new CANTxFrame();
            }

            CANTxDGV_SelectedRowNo[2] = -1;
            CANTxDGV_RowNo[2] = 0;

            dgvSendMsg_P3.Rows.Clear();
        }
        #endregion P3

        #region P4
        /// <summary>
        /// Same reset for port 4, array index 3.
        /// </summary>
        private void btnSendMsg_P4_DelTable_Click(object sender, EventArgs e)
        {
            for (Int32 i = 0; i < MaxSuppCANTxCmdNum; i++)
            {
                CANTxFrame[3, i] = new CANTxFrame();
            }

            CANTxDGV_SelectedRowNo[3] = -1;
            CANTxDGV_RowNo[3] = 0;

            dgvSendMsg_P4.Rows.Clear();
        }
        #endregion P4

        #region P1
        /// <summary>
        /// Toggles sending of port 1's selected row, then redraws that row with the status text
        /// chosen here.
        /// </summary>
        private void btnSendMsg_P1_Send_Click(object sender, EventArgs e)
        {
            byte Port = 0;

            Int32 RowNo = CANTxDGV_SelectedRowNo[Port];

            if (RowNo >= 0)
            {
                string tempStatus;

                // A Timer above zero means a repeating frame, handled as a start/pause toggle.
                // Zero takes the single-send branch below.
                if (CANTxFrame[Port, RowNo].Timer > 0)
                {
                    switch (CANTxFrame[Port, RowNo].Status)
                    {
                        // NONE to Sending: the button offers "Pause" and the frame's stopwatch
                        // restarts from zero. For example, with Timer 100 one click starts sending
                        // and the next click stops it.
                        case (byte)CANTxStatus.NONE:
                            tempStatus = Convert.ToString(CANTxStatus.Sending);
                            SetCANTx_SendBtnText((byte)(Port + 1), "Pause");
                            CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.Sending;
                            CANTxFrame[Port, RowNo].elapsedWatch.Reset();
                            CANTxFrame[Port, RowNo].elapsedWatch.Start();
                            break;

                        // Sending to NONE: the button goes back to "Send". The stopwatch is left
                        // as it is.
                        case (byte)CANTxStatus.Sending:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_SendBtnText((byte)(Port + 1), "Send");
                            CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.NONE;
                            break;

                        // Any other status value is treated as stopped.
                        default:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_SendBtnText((byte)(Port + 1), "Send");
                            CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.NONE;
                            break;
                    }
                }
                else
                {
                    // With Timer 0, each click sets Status to Sending and restarts the stopwatch,
                    // but the grid text is NONE and the button stays "Send". The row therefore
                    // never shows as sending.
                    tempStatus = Convert.ToString(CANTxStatus.NONE);
                    SetCANTx_SendBtnText((byte)(Port + 1), "Send");
                    CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.Sending;
                    CANTxFrame[Port, RowNo].elapsedWatch.Reset();
                    CANTxFrame[Port, RowNo].elapsedWatch.Start();
                }

                string tempID;

                // Same ID formatting as in Delete: 3 hex digits for MODE 0 and 8 digits otherwise.
                if (CANTxFrame[Port, RowNo].MODE == 0)
                    tempID = string.Format("{0:X3}", CANTxFrame[Port, RowNo].ID);
                else
                    tempID = string.Format("{0:X8}", CANTxFrame[Port, RowNo].ID);

                // Only the selected row is rewritten. The status cell takes tempStatus, which can
                // differ from the frame's Status in the Timer 0 case.
                ModifyCANTxGrid_RowData((byte)(Port + 1), RowNo, new object[] { Convert.ToUInt32(RowNo), CANTxFrame[Port, RowNo].MODE, tempID, CANTxFrame[Port, RowNo].Type, CANTxFrame[Port, RowNo].strDLC, CANTxFrame[Port, RowNo].strDATA, Convert.ToString(CANTxFrame[Port, RowNo].Timer), tempStatus });

            }
        }
        #endregion End of Port1

        #region P2
        /// <summary>
        /// Port 2 version of the send toggle, working on array index 1.
        /// </summary>
        private void btnSendMsg_P2_Send_Click(object sender, EventArgs e)
        {
            byte Port = 1;

            Int32 RowNo = CANTxDGV_SelectedRowNo[Port];

            if (RowNo >= 0)
            {
                string tempStatus;

                // Timer above zero toggles between sending and paused. Zero takes the single-send
                // branch.
                if (CANTxFrame[Port, RowNo].Timer > 0)
                {
                    switch (CANTxFrame[Port, RowNo].Status)
                    {
                        case (byte)CANTxStatus.NONE:
                            tempStatus = Convert.ToString(CANTxStatus.Sending);
                            SetCANTx_SendBtnText((byte)(Port + 1), "Pause");
                            CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.Sending;
                            CANTxFrame[Port, RowNo].elapsedWatch.Reset();
                            CANTxFrame[Port, RowNo].elapsedWatch.Start();
                            break;

                        case (byte)CANTxStatus.Sending:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_SendBtnText((byte)(Port + 1), "Send");
                            CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.NONE;
                            break;

                        default:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_SendBtnText((byte)(Port + 1), "Send");
                            CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.NONE;
                            break;
                    }
                }
                else
                {
                    // Single send: Status becomes Sending, while the grid and button keep showing
                    // NONE and "Send".
                    tempStatus = Convert.ToString(CANTxStatus.NONE);
                    SetCANTx_SendBtnText((byte)(Port + 1), "Send");
                    CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.Sending;
                    CANTxFrame[Port, RowNo].elapsedWatch.Reset();
                    CANTxFrame[Port, RowNo].elapsedWatch.Start();
                }

                string tempID;

                if (CANTxFrame[Port, RowNo].MODE == 0)
                    tempID = string.Format("{0:X3}", CANTxFrame[Port, RowNo].ID);
                else
                    tempID = string.Format("{0:X8}", CANTxFrame[Port, RowNo].ID);

                ModifyCANTxGrid_RowData((byte)(Port + 1), RowNo, new object[] { Convert.ToUInt32(RowNo), CANTxFrame[Port, RowNo].MODE, tempID, CANTxFrame[Port, RowNo].Type, CANTxFrame[Port, RowNo].strDLC, CANTxFrame[Port, RowNo].strDATA, Convert.ToString(CANTxFrame[Port, RowNo].Timer), tempStatus });
            }
        }
        #endregion End of Port2

        #region P3
        /// <summary>
        /// Port 3 version of the send toggle, working on array index 2.
        /// </summary>
        private void btnSendMsg_P3_Send_Click(object sender, EventArgs e)
        {
            byte Port = 2;

            Int32 RowNo = CANTxDGV_SelectedRowNo[Port];

            if (RowNo >= 0)
            {
                string tempStatus;

                if (CANTxFrame[Port, RowNo].Timer > 0)
                {
                    switch (CANTxFrame[Port, RowNo].Status)
                    {
                        case (byte)CANTxStatus.NONE:
                            tempStatus = Convert.ToString(CANTxStatus.Sending);
                            SetCANTx_SendBtnText((byte)(Port + 1), "Pause");
                            CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.Sending;
                            // The stopwatch is reset before Start, so elapsed time counts from
                            // this click.
                            CANTxFrame[Port, RowNo].elapsedWatch.Reset();
                            CANTxFrame[Port, RowNo].elapsedWatch.Start();
                            break;

                        case (byte)CANTxStatus.Sending:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_SendBtnText((byte)(Port + 1), "Send");
                            CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.NONE;
                            break;

                        default:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_SendBtnText((byte)(Port + 1), "Send");
                            CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.NONE;
                            break;
                    }
                }
                else
                {
                    // Single send for port 3, with the same split between the stored Status and
                    // the displayed text.
                    tempStatus = Convert.ToString(CANTxStatus.NONE);
                    SetCANTx_SendBtnText((byte)(Port + 1), "Send");
                    CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.Sending;
                    CANTxFrame[Port, RowNo].elapsedWatch.Reset();
                    CANTxFrame[Port, RowNo].elapsedWatch.Start();
                }

                string tempID;

                if (CANTxFrame[Port, RowNo].MODE == 0)
                    tempID = string.Format("{0:X3}", CANTxFrame[Port, RowNo].ID);
                else
                    tempID = string.Format("{0:X8}", CANTxFrame[Port, RowNo].ID);

                ModifyCANTxGrid_RowData((byte)(Port + 1), RowNo, new object[] { Convert.ToUInt32(RowNo), CANTxFrame[Port, RowNo].MODE, tempID, CANTxFrame[Port, RowNo].Type, CANTxFrame[Port, RowNo].strDLC, CANTxFrame[Port, RowNo].strDATA, Convert.ToString(CANTxFrame[Port, RowNo].Timer), tempStatus });
            }
        }
        #endregion End of Port3

        #region P4
        /// <summary>
        /// Port 4 version of the send toggle, working on array index 3.
        /// </summary>
        private void btnSendMsg_P4_Send_Click(object sender, EventArgs e)
        {
            byte Port = 3;

            Int32 RowNo = CANTxDGV_SelectedRowNo[Port];

            if (RowNo >= 0)
            {
                string tempStatus;

                if (CANTxFrame[Port, RowNo].Timer > 0)
                {
                    switch (CANTxFrame[Port, RowNo].Status)
                    {
                        case (byte)CANTxStatus.NONE:
                            tempStatus = Convert.ToString(CANTxStatus.Sending);
                            // The button label for port 4 changes to "Pause" only when a repeating
                            // frame starts.
                            SetCANTx_SendBtnText((byte)(Port + 1), "Pause");
                            CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.Sending;
                            CANTxFrame[Port, RowNo].elapsedWatch.Reset();
                            CANTxFrame[Port, RowNo].elapsedWatch.Start();
                            break;

                        case (byte)CANTxStatus.Sending:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_SendBtnText((byte)(Port + 1), "Send");
                            CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.NONE;
                            break;

                        default:
                            tempStatus = Convert.ToString(CANTxStatus.NONE);
                            SetCANTx_SendBtnText((byte)(Port + 1), "Send");
                            CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.NONE;
                            break;
                    }
                }
                else
                {
                    // Single send for port 4: Status is set to Sending and the stopwatch is
                    // restarted, while the grid shows NONE.
                    tempStatus = Convert.ToString(CANTxStatus.NONE);
                    SetCANTx_SendBtnText((byte)(Port + 1), "Send");
                    CANTxFrame[Port, RowNo].Status = (byte)CANTxStatus.Sending;
                    CANTxFrame[Port, RowNo].elapsedWatch.Reset();
                    CANTxFrame[Port, RowNo].elapsedWatch.Start();
                }

                string tempID;

                if (CANTxFrame[Port, RowNo].MODE == 0)
                    tempID = string.Format("{0:X3}", CANTxFrame[Port, RowNo].ID);
                else
                    tempID = string.Format("{0:X8}", CANTxFrame[Port, RowNo].ID);

                // Redraws port 4's selected row with the index, fields and status text set above.
                ModifyCANTxGrid_RowData((byte)(Port + 1), RowNo, new object[] { Convert.ToUInt32(RowNo), CANTxFrame[Port, RowNo].MODE, tempID, CANTxFrame[Port, RowNo].Type, CANTxFrame[Port, RowNo].strDLC, CANTxFrame[Port, RowNo].strDATA, Convert.ToString(CANTxFrame[Port, RowNo].Timer), tempStatus });
            }
        }
        #endregion P4
    }
}
