/*
 * Restarts a port's receive-display thread whenever the user picks overwrite or scroll mode for
 * that port's received-message grid. Each handler aborts the thread stored in
 * Thread_Rx_RTimeDataToDGV at the zero-based port index and detaches the grid through
 * SetCANRxGrid_DataSource. It then starts a new background thread running ReadCANRxData, passing
 * false for overwrite or true for scroll. The thread array is zero-based, but the grid helper and
 * ReadCANRxData take one-based port numbers, so each call passes PortNo + 1. The port's scroll
 * checkbox is enabled only while scroll mode is selected.
 */
using System;
using System.Windows.Forms;
using Util;
using System.Threading;


namespace PISO_CANFD_Utility
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Handles port 1's overwrite button. The seven handlers below differ only in the port
        /// index, the radio button, the boolean given to ReadCANRxData and the checkbox state.
        /// </summary>
        private void rdoRecvMsg_P1_OverwriteMode_CheckedChanged(object sender, EventArgs e)
        {
            // Zero-based index into the thread array, so port 1 is index 0.
            byte PortNo = 0;

            // CheckedChanged also fires on the button that is being cleared, so only the button
            // turning on restarts the reader.
            if (rdoRecvMsg_P1_OverwriteMode.Checked)
            {
                try
                {
                    // If the slot holds no thread yet, calling Abort on null throws, and the empty
                    // catch lets the handler go on to start a fresh thread.
                    Thread_Rx_RTimeDataToDGV[PortNo].Abort();
                }
                catch { }

                // Unbinds the grid so that rows shown in the previous mode are dropped before the
                // new reader begins.
                SetCANRxGrid_DataSource((byte)(PortNo + 1), null);

                // The lambda reads SelectedBoardNo when the new thread runs, not when the thread
                // is created. false selects overwrite mode.
                Thread_Rx_RTimeDataToDGV[PortNo] = new Thread(() => ReadCANRxData(SelectedBoardNo, (byte)(PortNo + 1), false));
                Thread_Rx_RTimeDataToDGV[PortNo].Priority = ThreadPriority.Normal;
                // As a background thread, it does not keep the process alive after the form
                // closes.
                Thread_Rx_RTimeDataToDGV[PortNo].IsBackground = true;
                Thread_Rx_RTimeDataToDGV[PortNo].Start();

                // The scroll checkbox only matters in scroll mode, so it is disabled here.
                chkRecvMsg_P1_Scroll.Enabled = false;
            }
        }

        private void rdoRecvMsg_P1_ScrollMode_CheckedChanged(object sender, EventArgs e)
        {
            byte PortNo = 0;

            if (rdoRecvMsg_P1_ScrollMode.Checked)
            {
                try
                {
                    Thread_Rx_RTimeDataToDGV[PortNo].Abort();
                }
                catch { }

                SetCANRxGrid_DataSource((byte)(PortNo + 1), null);

                // Same reader method, with true selecting scroll mode.
                Thread_Rx_RTimeDataToDGV[PortNo] = new Thread(() => ReadCANRxData(SelectedBoardNo, (byte)(PortNo + 1), true));
                Thread_Rx_RTimeDataToDGV[PortNo].Priority = ThreadPriority.Normal;
                Thread_Rx_RTimeDataToDGV[PortNo].IsBackground = true;
                Thread_Rx_RTimeDataToDGV[PortNo].Start();

                // Scroll mode makes the checkbox usable again.
                chkRecvMsg_P1_Scroll.Enabled = true;
            }
        }

        private void rdoRecvMsg_P2_OverwriteMode_CheckedChanged(object sender, EventArgs e)
        {
            // Index 1 is port 2, so the grid helper and the reader receive 2.
            byte PortNo = 1;

            if (rdoRecvMsg_P2_OverwriteMode.Checked)
            {
                try
                {
                    Thread_Rx_RTimeDataToDGV[PortNo].Abort();
                }
                catch { }

                SetCANRxGrid_DataSource((byte)(PortNo + 1), null);

                Thread_Rx_RTimeDataToDGV[PortNo] = new Thread(() => ReadCANRxData(SelectedBoardNo, (byte)(PortNo + 1), false));
                Thread_Rx_RTimeDataToDGV[PortNo].Priority = ThreadPriority.Normal;
                Thread_Rx_RTimeDataToDGV[PortNo].IsBackground = true;
                Thread_Rx_RTimeDataToDGV[PortNo].Start();

                chkRecvMsg_P2_Scroll.Enabled = false;
            }
        }

        private void rdoRecvMsg_P2_ScrollMode_CheckedChanged(object sender, EventArgs e)
        {
            byte PortNo = 1;

            if (rdoRecvMsg_P2_ScrollMode.Checked)
            {
                try
                {
                    Thread_Rx_RTimeDataToDGV[PortNo].Abort();
                }
                catch { }

                SetCANRxGrid_DataSource((byte)(PortNo + 1), null);

                Thread_Rx_RTimeDataToDGV[PortNo] = new Thread(() => ReadCANRxData(SelectedBoardNo, (byte)(PortNo + 1), true));
                Thread_Rx_RTimeDataToDGV[PortNo].Priority = ThreadPriority.Normal;
                Thread_Rx_RTimeDataToDGV[PortNo].IsBackground = true;
                Thread_Rx_RTimeDataToDGV[PortNo].Start();

                chkRecvMsg_P2_Scroll.Enabled = true;
            }
        }

        private void rdoRecvMsg_P3_OverwriteMode_CheckedChanged(object sender, EventArgs e)
        {
            // Index 2 is port 3, so 3 is passed to the helper and the reader.
            byte PortNo = 2;

            if (rdoRecvMsg_P3_OverwriteMode.Checked)
            {
                try
                {
                    Thread_Rx_RTimeDataToDGV[PortNo].Abort();
                }
                catch { }

                SetCANRxGrid_DataSource((byte)(PortNo + 1), null);

                Thread_Rx_RTimeDataToDGV[PortNo] = new Thread(() => ReadCANRxData(SelectedBoardNo, (byte)(PortNo + 1), false));
                Thread_Rx_RTimeDataToDGV[PortNo].Priority = ThreadPriority.Normal;
                Thread_Rx_RTimeDataToDGV[PortNo].IsBackground = true;
                Thread_Rx_RTimeDataToDGV[PortNo].Start();

                chkRecvMsg_P3_Scroll.Enabled = false;
            }
        }

        private void rdoRecvMsg_P3_ScrollMode_CheckedChanged(object sender, EventArgs e)
        {
            byte PortNo = 2;

            if (rdoRecvMsg_P3_ScrollMode.Checked)
            {
                try
                {
                    Thread_Rx_RTimeDataToDGV[PortNo].Abort();
                }
                catch { }

                SetCANRxGrid_DataSource((byte)(PortNo + 1), null);

                Thread_Rx_RTimeDataToDGV[PortNo] = new Thread(() => ReadCANRxData(SelectedBoardNo, (byte)(PortNo + 1), true));
                Thread_Rx_RTimeDataToDGV[PortNo].Priority = ThreadPriority.Normal;
                Thread_Rx_RTimeDataToDGV[PortNo].IsBackground = true;
                Thread_Rx_RTimeDataToDGV[PortNo].Start();

                chkRecvMsg_P3_Scroll.Enabled = true;
            }
        }

        private void rdoRecvMsg_P4_OverwriteMode_CheckedChanged(object sender, EventArgs e)
        {
            // Index 3 is port 4, the last entry of the thread array used here.
            byte PortNo = 3;

            if (rdoRecvMsg_P4_OverwriteMode.Checked)
            {
                try
                {
                    Thread_Rx_RTimeDataToDGV[PortNo].Abort();
                }
                catch { }

                SetCANRxGrid_DataSource((byte)(PortNo + 1), null);

                Thread_Rx_RTimeDataToDGV[PortNo] = new Thread(() => ReadCANRxData(SelectedBoardNo, (byte)(PortNo + 1), false));
                Thread_Rx_RTimeDataToDGV[PortNo].Priority = ThreadPriority.Normal;
                Thread_Rx_RTimeDataToDGV[PortNo].IsBackground = true;
                Thread_Rx_RTimeDataToDGV[PortNo].Start();

                chkRecvMsg_P4_Scroll.Enabled = false;
            }
        }

        private void rdoRecvMsg_P4_ScrollMode_CheckedChanged(object sender, EventArgs e)
        {
            byte PortNo = 3;

            if (rdoRecvMsg_P4_ScrollMode.Checked)
            {
                try
                {
                    Thread_Rx_RTimeDataToDGV[PortNo].Abort();
                }
                catch { }

                SetCANRxGrid_DataSource((byte)(PortNo + 1), null);

                // The port 4 scroll reader replaces whatever thread the slot held before.
                Thread_Rx_RTimeDataToDGV[PortNo] = new Thread(() => ReadCANRxData(SelectedBoardNo, (byte)(PortNo + 1), true));
                Thread_Rx_RTimeDataToDGV[PortNo].Priority = ThreadPriority.Normal;
                Thread_Rx_RTimeDataToDGV[PortNo].IsBackground = true;
                Thread_Rx_RTimeDataToDGV[PortNo].Start();

                chkRecvMsg_P4_Scroll.Enabled = true;
            }
        }
    }
}
