/*
 * Runs the per-port background loops that move CAN frames between the board and the on-screen
 * grids, plus the toolbar handlers that open and close the board. Connecting shows a modal connect
 * dialog. Then, for each enabled port, it resets that port's receive and send panels, aborts any
 * earlier worker threads and starts one receive thread (ReadCANRxData) and one send thread
 * (WriteCANTxData). The workers and the UI share per-port arrays indexed by port number minus one:
 * pause, scroll and clear flags, row counters, frame tables, counters and record writers.
 * Disconnecting aborts every worker, closes the board, hides all panels and calls each record
 * button handler after setting its record flag.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace PISO_CANFD_Utility
{
    public partial class mainForm : Form
    {      
        #region MultiThread for Receive CAN Frame

        /// <summary>
        /// Endless receive loop for one port, run on its own thread; CANPort is 1-based and every
        /// shared array is indexed with CANPort - 1. With ScrollMode true each received frame is
        /// appended as a new grid row. With ScrollMode false there is one row per CAN ID, which is
        /// updated in place with a receive count and the interval since the previous frame of that
        /// ID.
        /// </summary>
        private void ReadCANRxData(byte BoardID, byte CANPort, bool ScrollMode)
        {
            int Status;
            ushort uShort_Temp1;
            ushort uShort_Temp2;
            uint RecvID = 0;
            byte RecvMode = 0;
            byte RecvType = 0;
            byte RecvDLC = 0;
            // One 64-byte buffer is reused for every frame; only the first CAN_DBN bytes of it are
            // shown or recorded.
            byte[] RecvDATA = new byte[64];
            uint RecvH_Time = 0;
            uint RecvL_Time = 0;

            byte DispModeType = 0;
            uint CANRxDGV_RowNo_Temp;
            byte CAN_DispMode;
            byte CAN_Type;
            byte CAN_DBN;
            string CAN_DATA;
            UInt64 Time;
            string CAN_ID;
            string CAN_Time = "";

            System.Diagnostics.Stopwatch TimeCounter = new System.Diagnostics.Stopwatch();
            // The shared flags are copied once per pass, so every frame in a batch is handled with
            // the same pause, scroll and clear state.
            bool ThreadFlag_Rx_ClearDGV_Temp = false;
            bool ThreadFlag_Rx_Scrolling_Temp = true;
            bool ThreadFlag_Rx_RxPause_Temp = false;
            ushort MsgCnt = 0;
            byte NowTimeNo;

            // The grid is prepared for the chosen display mode before any rows are added by either
            // loop below.
            SetCANRxDGV_Initialize(CANPort, true, ScrollMode);

            if (ScrollMode)
            {
                // The stopwatch paces grid scrolling and refreshing so the UI is not redrawn for
                // every frame.
                TimeCounter.Reset(); TimeCounter.Start();
                while (true)
                {
                    // A port number above MaxSupp_PortNo skips all work; the loop then only sleeps
                    // and never exits.
                    if (CANPort <= MaxSupp_PortNo)
                    {
                        ThreadFlag_Rx_Scrolling_Temp = ThreadFlag_Rx_Scrolling[CANPort - 1];
                        ThreadFlag_Rx_RxPause_Temp = ThreadFlag_Rx_RxPause[CANPort - 1];
                        ThreadFlag_Rx_ClearDGV_Temp = ThreadFlag_Rx_ClearDGV[CANPort - 1];
                        // The board is first asked how many frames are waiting. A nonzero status
                        // or a count of zero skips the read for this pass.
                        Status = pisocanfd_net.PISOCANFD.CANFD_RecvCANMsgCnt(BoardID, CANPort, ref MsgCnt);
                        if ((Status == 0) && (MsgCnt > 0))
                        {
                            // At most 1000 frames are read per pass, so scrolling, refresh and
                            // clear requests are still handled during heavy traffic. Any frames
                            // left over are read on a later pass.
                            if (MsgCnt > 1000) MsgCnt = 1000;
                            for (uShort_Temp1 = 0; uShort_Temp1 < MsgCnt; uShort_Temp1++)
                            {
                                // An exception from the receive call is turned into status -1, so
                                // that frame is dropped and the batch carries on.
                                try
                                {
                                    Status = pisocanfd_net.PISOCANFD.CANFD_RecvCANMsg(BoardID,
                                        CANPort, ref RecvMode, ref RecvID, ref RecvType, ref RecvDLC, RecvDATA,
                                        ref RecvH_Time, ref RecvL_Time);
                                }
                                catch
                                {
                                    Status = -1;
                                }
                                if (Status == 0)
                                {
                                    // If the next row would go past DGVDisplayMaxRowCount, the
                                    // grid is cleared and memory compacted first. The grid
                                    // therefore never grows past that limit; it restarts instead
                                    // of trimming old rows.
                                    if ((CANRxDGV_RowNo[CANPort - 1] + 1) > DGVDisplayMaxRowCount)
                                    {
                                        SetCANRxGrid_ClearRow(CANPort);
                                        CompressMemory();
                                    }
                                    CANRxDGV_RowNo_Temp = CANRxDGV_RowNo[CANPort - 1];
                                    // While paused, frames are still read so the board's queue is
                                    // drained, but they are not counted, shown or recorded.
                                    if (!ThreadFlag_Rx_RxPause_Temp) CAN_RecvCnt[CANPort - 1]++;
                                    if (!ThreadFlag_Rx_RxPause_Temp)
                                    {
                                        CAN_DispMode = RecvMode;
                                        CAN_Type = RecvType;
                                        // RecvDLC is an index into the CANFD_DLC2DBN table, which
                                        // gives the number of data bytes to show.
                                        CAN_DBN = CANFD_DLC2DBN[RecvDLC];
                                        // Type 1 frames are limited to 8 data bytes even when the
                                        // table gives more.
                                        if ((RecvType == 1) && (CAN_DBN > 8)) CAN_DBN = 8;
                                        // Type 0 frames show no data. Mode 0 IDs use three hex
                                        // digits and other modes use eight, so ID 0x1A shows as
                                        // "01A" or "0000001A".
                                        if (RecvType == 0)
                                        {
                                            if (RecvMode == 0) CAN_ID = RecvID.ToString("X3");
                                            else CAN_ID = RecvID.ToString("X8");
                                            CAN_DATA = "";
                                        }
                                        else
                                        {
                                            if (RecvMode == 0) CAN_ID = RecvID.ToString("X3");
                                            else CAN_ID = RecvID.ToString("X8");
                                            // BitConverter writes hyphen-separated hex pairs, so
                                            // the bytes 0x01 0xAB become "01-AB".
                                            CAN_DATA = System.BitConverter.ToString(RecvDATA, 0, CAN_DBN);
                                        }
                                        // The two 32-bit halves form a 64-bit timestamp. Dividing
                                        // by 10,000,000 gives whole seconds, and the remainder
                                        // gives seven fractional digits: H=0, L=12,345,678 gives
                                        // "1.2345678".
                                        Time = (((UInt64)RecvH_Time) << 32) + RecvL_Time;
                                        CAN_Time = (Time / 10000000).ToString() + "." + (Time % 10000000).ToString("0000000");
                                        // The value order must match the grid columns: row number,
                                        // mode, ID, type, byte count, data and time.
                                        AddCANRxGrid_RowData(CANPort, new object[] { CANRxDGV_RowNo_Temp,
                                        CAN_DispMode,CAN_ID,CAN_Type,CAN_DBN,CAN_DATA,
                                        CAN_Time });

                                        // A line is recorded only while recording is on and the
                                        // port's writer exists.
                                        if (RecordFlag_Rx[CANPort - 1] && (twDevice[CANPort - 1] != null))
                                        {
                                            // Fixed-width fields line up under the header line
                                            // written when a new record file is opened.
                                            string dataString = String.Format("\"{0,7}    {1,1}    {2,8}   {3,1}    {4,2}  {5,16}  {6}\""
                                                , RecordDataIdx[CANPort - 1], CAN_DispMode, CAN_ID, CAN_Type, CAN_DBN, CAN_Time, CAN_DATA);
                                            twDevice[CANPort - 1].WriteLine(dataString);
                                            RecordDataIdx[CANPort - 1]++;

                                            // Flushing after every line keeps BaseStream.Length
                                            // equal to what has been written, which the size check
                                            // below relies on.
                                            twDevice[CANPort - 1].Flush();
                                            // Once the file reaches MaxRecordFileSize, it is
                                            // closed and a new file named with the port and the
                                            // current time is opened under AppPaths.Path. The new
                                            // file gets the header line, and its line index
                                            // restarts at 0.
                                            if (twDevice[CANPort - 1].BaseStream.Length >= MaxRecordFileSize)
                                            {
                                                twDevice[CANPort - 1].Close();
                                                twDevice[CANPort - 1] = null;

                                                RecordFilePath_Rx[CANPort - 1] = AppPaths.Path + "CAN" + CANPort + "_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
                                                RecordDataIdx[CANPort - 1] = 0;

                                                twDevice[CANPort - 1] = new StreamWriter(RecordFilePath_Rx[CANPort - 1]);
                                                twDevice[CANPort - 1].WriteLine("\"     No  MODE    ID(hex)  Type  DL    TimeStamp(sec)  DATA\"");
                                            }
                                        }
                                    }
                                }
                            }
                            // The receive counter is pushed to the UI once per batch, not once per
                            // frame.
                            SetCANRx_RecvCnt(CANPort, CAN_RecvCnt[CANPort - 1]);
                        }

                        // In scroll mode the grid auto-scrolls at most every 100 ms; otherwise it
                        // is only refreshed every 500 ms. The stopwatch restarts only when one of
                        // these actions runs.
                        if (ThreadFlag_Rx_Scrolling_Temp)
                        {
                            TimeSpan Interval = TimeCounter.Elapsed;
                            if (Interval.TotalMilliseconds > 100)
                            {
                                SetCANRxGrid_AutoScroll(CANPort);
                                TimeCounter.Reset(); TimeCounter.Start();
                            }
                        }
                        else
                        {
                            TimeSpan Interval = TimeCounter.Elapsed;
                            if (Interval.TotalMilliseconds > 500)
                            {
                                SetCANRxGrid_Refresh(CANPort);
                                TimeCounter.Reset(); TimeCounter.Start();
                            }
                        }
                        // The UI sets the clear flag and this worker clears the grid and resets
                        // the flag at the end of the pass, so rows added in this pass are cleared
                        // too.
                        if (ThreadFlag_Rx_ClearDGV_Temp)
                        {
                            SetCANRxGrid_ClearRow(CANPort);
                            ThreadFlag_Rx_ClearDGV[CANPort - 1] = false;
                        }
                    }
                    // The 1 ms sleep keeps the endless loop from using a whole CPU core when no
                    // frames arrive.
                    System.Threading.Thread.Sleep(1);
                }
            }
            //Normal Mode(Not Scrolling)
            else
            {
                // Per-ID mode: the CANRxFrame table for this port keeps one slot per distinct ID,
                // holding its receive count, last timestamp and its longest and shortest
                // intervals.
                TimeCounter.Reset(); TimeCounter.Start();
                while (true)
                {
                    if (CANPort <= MaxSupp_PortNo)
                    {
                        // The scroll flag is not read here, because this mode only refreshes the
                        // grid.
                        ThreadFlag_Rx_RxPause_Temp = ThreadFlag_Rx_RxPause[CANPort - 1];
                        ThreadFlag_Rx_ClearDGV_Temp = ThreadFlag_Rx_ClearDGV[CANPort - 1];
                        Status = pisocanfd_net.PISOCANFD.CANFD_RecvCANMsgCnt(BoardID, CANPort, ref MsgCnt);
                        if ((Status == 0) && (MsgCnt > 0))
                        {
                            if (MsgCnt > 1000) MsgCnt = 1000;
                            for (uShort_Temp1 = 0; uShort_Temp1 < MsgCnt; uShort_Temp1++)
                            {
                                try
                                {
                                    Status = pisocanfd_net.PISOCANFD.CANFD_RecvCANMsg(BoardID,
                                        CANPort, ref RecvMode, ref RecvID, ref RecvType, ref RecvDLC, RecvDATA,
                                        ref RecvH_Time, ref RecvL_Time);
                                }
                                catch
                                {
                                    Status = -1;
                                }
                                if (Status == 0)
                                {
                                    // The port's row counter is used here only as the upper bound
                                    // for the slot search below.
                                    CANRxDGV_RowNo_Temp = CANRxDGV_RowNo[CANPort - 1];
                                    if (!ThreadFlag_Rx_RxPause_Temp) CAN_RecvCnt[CANPort - 1]++;
                                    if (!ThreadFlag_Rx_RxPause_Temp)
                                    {
                                        CAN_DispMode = RecvMode;
                                        CAN_Type = RecvType;
                                        CAN_DBN = CANFD_DLC2DBN[RecvDLC];
                                        if (RecvType == 0)
                                        {
                                            if (RecvMode == 0) CAN_ID = RecvID.ToString("X3");
                                            else CAN_ID = RecvID.ToString("X8");
                                            CAN_DATA = "";
                                        }
                                        else
                                        {
                                            if (RecvMode == 0) CAN_ID = RecvID.ToString("X3");
                                            else CAN_ID = RecvID.ToString("X8");
                                            CAN_DATA = System.BitConverter.ToString(RecvDATA, 0, CAN_DBN);
                                        }

                                        // DispModeType 0 means the frame matched no slot and is
                                        // not shown, 1 means a new ID took a free slot, and 2
                                        // means a known ID was updated.
                                        DispModeType = 0;
                                        NowTimeNo = 0;
                                        // The search bound is clamped to the last slot so the
                                        // index never leaves the table.
                                        if (CANRxDGV_RowNo_Temp >= MaxSuppCANRxCmdNum)
                                        {
                                            CANRxDGV_RowNo_Temp = MaxSuppCANRxCmdNum - 1;
                                        }
                                        // Slots are filled in order, because the search stops at
                                        // the first free one. A free slot therefore means the ID
                                        // was not seen earlier. If every searched slot is taken by
                                        // other IDs, nothing is shown, but the frame is still
                                        // counted and recorded.
                                        for (uShort_Temp2 = 0; uShort_Temp2 <= CANRxDGV_RowNo_Temp; uShort_Temp2++)
                                        {
                                            if (CANRxFrame[CANPort - 1, uShort_Temp2].MsgValid == false)
                                            {
                                                DispModeType = 1;
                                                // For a new ID, the first column holds the receive
                                                // count, which starts at 1, and the time column
                                                // shows the absolute timestamp.
                                                CANRxDGV_RowNo_Temp = 1;
                                                Time = (((UInt64)RecvH_Time) << 32) + RecvL_Time;
                                                CAN_Time = (Time / 10000000).ToString() + "." + (Time % 10000000).ToString("0000000");
                                                CANRxFrame[CANPort - 1, uShort_Temp2].MsgValid = true;
                                                CANRxFrame[CANPort - 1, uShort_Temp2].Num = CANRxDGV_RowNo_Temp;
                                                CANRxFrame[CANPort - 1, uShort_Temp2].ID = RecvID;
                                                CANRxFrame[CANPort - 1, uShort_Temp2].H_Time = RecvH_Time;
                                                CANRxFrame[CANPort - 1, uShort_Temp2].L_Time = RecvL_Time;
                                                break;
                                            }
                                            else if (CANRxFrame[CANPort - 1, uShort_Temp2].ID == RecvID)
                                            {
                                                DispModeType = 2;
                                                CANRxDGV_RowNo_Temp = CANRxFrame[CANPort - 1, uShort_Temp2].Num + 1;
                                                // The interval is this frame's 64-bit timestamp
                                                // minus the one stored for the same ID, in the same
                                                // 1/10,000,000-second units. The stored maximum and
                                                // minimum are then widened to include it.
                                                double diffTime = ((((UInt64)RecvH_Time) << 32) + RecvL_Time)
                                                    - ((((UInt64)(CANRxFrame[CANPort - 1, uShort_Temp2].H_Time)) << 32)
                                                        + CANRxFrame[CANPort - 1, uShort_Temp2].L_Time);
                                                if (diffTime > CANRxFrame[CANPort - 1, uShort_Temp2].Time_MaxDiff)
                                                {
                                                    CANRxFrame[CANPort - 1, uShort_Temp2].Time_MaxDiff = diffTime;
                                                }
                                                if (diffTime < CANRxFrame[CANPort - 1, uShort_Temp2].Time_MinDiff)
                                                {
                                                    CANRxFrame[CANPort - 1, uShort_Temp2].Time_MinDiff = diffTime;
                                                }
                                                // The time column shows the interval, then the
                                                // maximum and minimum intervals, in seconds to four
                                                // decimals. A gap of 5,000,000 units shows as
                                                // "0.5000" followed by the maximum and minimum in
                                                // brackets.
                                                CAN_Time = (diffTime / 10000000).ToString("0.0000") + " ("
                                                    + (CANRxFrame[CANPort - 1, uShort_Temp2].Time_MaxDiff / 10000000.0).ToString("0.0000") + "/"
                                                    + (CANRxFrame[CANPort - 1, uShort_Temp2].Time_MinDiff / 10000000.0).ToString("0.0000") + ")";
                                                CANRxFrame[CANPort - 1, uShort_Temp2].MsgValid = true;
                                                CANRxFrame[CANPort - 1, uShort_Temp2].Num = CANRxDGV_RowNo_Temp;
                                                CANRxFrame[CANPort - 1, uShort_Temp2].ID = RecvID;
                                                CANRxFrame[CANPort - 1, uShort_Temp2].H_Time = RecvH_Time;
                                                CANRxFrame[CANPort - 1, uShort_Temp2].L_Time = RecvL_Time;
                                                // The slot index is used as the grid row to update,
                                                // since rows are added in the same order that slots
                                                // are filled.
                                                NowTimeNo = (byte)uShort_Temp2;
                                                break;
                                            }
                                        }

                                        // Case 0 (no slot found) adds and changes nothing in the
                                        // grid.
                                        switch (DispModeType)
                                        {
                                            case 1:
                                                AddCANRxGrid_RowData(CANPort, new object[] { CANRxDGV_RowNo_Temp,
                                                CAN_DispMode,CAN_ID,CAN_Type,CAN_DBN,CAN_DATA,
                                                CAN_Time });
                                                break;
                                            case 2:
                                                ModifyCANRxGrid_RowData(CANPort, NowTimeNo, new object[] { CANRxDGV_RowNo_Temp,
                                                CAN_DispMode,CAN_ID,CAN_Type,CAN_DBN,CAN_DATA,
                                                CAN_Time });
                                                break;
                                        }

                                        // The absolute timestamp is rebuilt for recording, since
                                        // CAN_Time may hold the interval text shown on screen.
                                        Time = (((UInt64)RecvH_Time) << 32) + RecvL_Time;
                                        CAN_Time = (Time / 10000000).ToString() + "." + (Time % 10000000).ToString("0000000");
                                        // In this mode each line is written without the flush and
                                        // size rollover done in scroll mode.
                                        if (RecordFlag_Rx[CANPort - 1] && (twDevice[CANPort - 1] != null))
                                        {
                                            string dataString = String.Format("\"{0,7}    {1,1}    {2,8}   {3,1}    {4,2}  {5,16}  {6}\""
                                                , RecordDataIdx[CANPort - 1], CAN_DispMode, CAN_ID, CAN_Type, CAN_DBN, CAN_Time, CAN_DATA);
                                            twDevice[CANPort - 1].WriteLine(dataString);
                                            RecordDataIdx[CANPort - 1]++;
                                        }
                                    }
                                }
                            }
                            SetCANRx_RecvCnt(CANPort, CAN_RecvCnt[CANPort - 1]);
                        }

                        // Per-ID mode only refreshes the grid every 500 ms and never auto-scrolls.
                        TimeSpan Interval = TimeCounter.Elapsed;
                        if (Interval.TotalMilliseconds > 500)
                        {
                            SetCANRxGrid_Refresh(CANPort);
                            TimeCounter.Reset(); TimeCounter.Start();
                        }
                        // Clearing also replaces every slot with a new CANRxFrame, so IDs, counts
                        // and interval limits all start again from scratch.
                        if (ThreadFlag_Rx_ClearDGV_Temp)
                        {
                            SetCANRxGrid_ClearRow(CANPort);
                            ThreadFlag_Rx_ClearDGV[CANPort - 1] = false;
                            for (uShort_Temp1 = 0; uShort_Temp1 < MaxSuppCANRxCmdNum; uShort_Temp1++)
                            {
                                CANRxFrame[CANPort - 1, uShort_Temp1] = new CANRxFrame();
                            }
                        }
                    }
                    System.Threading.Thread.Sleep(1);
                }
            }
        }

        #endregion

        #region MultiThread for Send CAN Frame

        /// <summary>
        /// Endless send loop for one port. Each pass scans the port's send table for rows marked
        /// Sending. A row with Timer 0 is sent once and returned to NONE. A row with a nonzero
        /// Timer is sent again every Timer milliseconds, measured by its own stopwatch.
        /// </summary>
        private void WriteCANTxData(byte BoardID, byte CANPort)
        {
            int Status;
            // The empty flag decides between a 1 ms sleep and a Sleep(0) yield after each pass. It
            // is rewritten for each row, so its final value comes from the last row in the pass
            // that set it.
            bool empty = true;

            while (true)
            {
                if (CANPort <= MaxSupp_PortNo)
                {
                    // Only rows below the port's current send-grid row count are scanned.
                    for (int i = 0; i < CANTxDGV_RowNo[CANPort - 1]; i++)
                    {
                        if (CANTxFrame[CANPort - 1, i].Status == (byte)CANTxStatus.Sending)
                        {
                            // A one-shot row goes back to NONE whether or not the send succeeded;
                            // only a status of 0 adds to the send counter.
                            if (CANTxFrame[CANPort - 1, i].Timer == 0)
                            {
                                Status = pisocanfd_net.PISOCANFD.CANFD_SendCANMsg(BoardID,
                                    CANPort, CANTxFrame[CANPort - 1, i].MODE, CANTxFrame[CANPort - 1, i].ID,
                                    CANTxFrame[CANPort - 1, i].Type, CANTxFrame[CANPort - 1, i].DLC, CANTxFrame[CANPort - 1, i].DATA);
                                if (Status == 0)
                                {
                                    CAN_SendCnt[CANPort - 1]++;
                                    SetCANTx_SendCnt(CANPort, CAN_SendCnt[CANPort - 1]);
                                }
                                CANTxFrame[CANPort - 1, i].Status = (byte)CANTxStatus.NONE;
                                empty = true;
                            }
                            else
                            {
                                // A periodic row fires once its stopwatch reaches Timer
                                // milliseconds. For example, with Timer 100 it fires on the first
                                // pass at or after 100 ms. The stopwatch restarts after the send,
                                // so the period is measured from each send.
                                if (CANTxFrame[CANPort - 1, i].elapsedWatch.Elapsed.TotalMilliseconds
                                    >= CANTxFrame[CANPort - 1, i].Timer)
                                {
                                    Status = pisocanfd_net.PISOCANFD.CANFD_SendCANMsg(BoardID,
                                        CANPort, CANTxFrame[CANPort - 1, i].MODE, CANTxFrame[CANPort - 1, i].ID,
                                        CANTxFrame[CANPort - 1, i].Type, CANTxFrame[CANPort - 1, i].DLC, CANTxFrame[CANPort - 1, i].DATA);
                                    if (Status == 0)
                                    {
                                        CAN_SendCnt[CANPort - 1]++;
                                        SetCANTx_SendCnt(CANPort, CAN_SendCnt[CANPort - 1]);
                                    }
                                    CANTxFrame[CANPort - 1, i].elapsedWatch.Reset(); CANTxFrame[CANPort - 1, i].elapsedWatch.Start();
                                    empty = false;         
                                }
                            }
                        }
                        else
                        {
                            empty = true;
                        }
                    }
                }

                if (empty)
                {
                    System.Threading.Thread.Sleep(1);
                }
                else
                {
                    System.Threading.Thread.Sleep(0);
                }
            }
        }

        #endregion

        #region Switch to Utility Page

        /// <summary>
        /// Resets the module by running the disconnect handler, which stops all port threads and
        /// closes the board.
        /// </summary>
        public void ReInitModule()
        {
            tspDisconnect_Click(null, null);
        }

        #endregion

        #region mainForm Control

        /// <summary>
        /// Closes any board that is already open, then shows the connect dialog modally. After the
        /// dialog returns, SelectedCardOpen decides whether the port tabs, panels and worker
        /// threads are set up or everything is disabled.
        /// </summary>
        private void tspConnect_Click(object sender, EventArgs e)
        {
            byte i;
            
            if (SelectedCardOpen)
            {
                pisocanfd_net.PISOCANFD.CANFD_CloseBoard(SelectedBoardNo);
                SelectedCardOpen = false;
            }
            frmConnect = new frmConnect();
            frmConnect.Owner = this;
            frmConnect.ShowDialog();

            tabCtl_CANPort.Focus();
            // Tabs are rebuilt from scratch. A port count of 2 adds two tabs and 4 adds four; any
            // other count adds none.
            tabCtl_CANPort.TabPages.Clear();
            if (SelectedCardOpen)
            {
                tspConnect.Enabled = false;
                tspDisconnect.Enabled = true; 
                tspBusStatusMonitor.Enabled = true;
                switch (SelectedCardPortNo)
                {
                    case 2:
                        tabCtl_CANPort.TabPages.Add(tabPage1);
                        tabCtl_CANPort.TabPages.Add(tabPage2);
                        break;
                    case 4:
                        tabCtl_CANPort.TabPages.Add(tabPage1);
                        tabCtl_CANPort.TabPages.Add(tabPage2);
                        tabCtl_CANPort.TabPages.Add(tabPage3);
                        tabCtl_CANPort.TabPages.Add(tabPage4);
                        break;
                }
                // The switch covers port indexes 0 to 3. Each case repeats the same setup for its
                // own controls and passes its fixed 1-based port number to the workers.
                for (i = 0; i < MaxSupp_PortNo; i++)  //Max 4 Port On One Board
                {
                    switch (i)
                    {
                        case 0:
                            if (PortEnable[i])
                            {
                                // Listen-only ports hide the send panel, since they do not
                                // transmit; normal and loopback ports show it.
                                if (OperationMode[i] == (byte)CAN_OP_MODE.CAN_FD_LISTEN)  //ListenOnly mode
                                {
                                    grpSendMsg_P1.Visible = false;
                                }
                                else  //Normal,Loopback mode
                                {
                                    grpSendMsg_P1.Visible = true;
                                }
                                grpRecvMsg_P1.Visible = true;
                                SetCANRxGrid_DataSource((byte)(i+1), null);
                                chkRecvMsg_P1_Scroll.Checked = true;
                                rdoRecvMsg_P1_ScrollMode.Checked = true;
                                // The pause flag is set to true just before the pause handler is
                                // called, so the handler starts from a fixed state whatever the
                                // port was doing before.
                                btnRecvMsg_P1_Clear_Click(null, null);
                                ThreadFlag_Rx_RxPause[i] = true;
                                btnRecvMsg_P1_RxPause_Click(null, null);
                                SetCANTxGrid_DataSource((byte)(i + 1), null);
                                SetCANTxDGV_Initialize((byte)(i + 1), true);
                                SetCANTx_SendBtnText((byte)(i + 1), "Send");
                                btnSendMsg_P1_ClrCnt_Click(null, null);
                                // In the same way, the record flag is set before the record
                                // handler is called, so every connect starts the port from a known
                                // recording state.
                                RecordFlag_Rx[i] = true;
                                btnRecordData_P1_Click(null, null);
                                // Any earlier worker threads for this port are aborted. The empty
                                // catch also covers a slot that has never held a thread, where the
                                // call would throw on null.
                                try
                                {
                                    Thread_Rx_RTimeDataToDGV[i].Abort();
                                }
                                catch
                                {
                                }
                                try
                                {
                                    Thread_Tx_DGVDataToCAN[i].Abort();
                                }
                                catch
                                {
                                }
                                // The lambda reads SelectedBoardNo when the thread runs. Port 1
                                // always starts in scroll mode here.
                                Thread_Rx_RTimeDataToDGV[i] = new System.Threading.Thread(() => ReadCANRxData(SelectedBoardNo, 1, true));
                                Thread_Rx_RTimeDataToDGV[i].Priority = System.Threading.ThreadPriority.Normal;
                                // Background threads do not keep the process alive when the form
                                // closes.
                                Thread_Rx_RTimeDataToDGV[i].IsBackground = true;
                                Thread_Rx_RTimeDataToDGV[i].Start();
                                Thread_Tx_DGVDataToCAN[i] = new System.Threading.Thread(() => WriteCANTxData(SelectedBoardNo, 1));
                                Thread_Tx_DGVDataToCAN[i].Priority = System.Threading.ThreadPriority.Normal;
                                Thread_Tx_DGVDataToCAN[i].IsBackground = true;
                                Thread_Tx_DGVDataToCAN[i].Start();
                            }
                            else
                            {
                                grpRecvMsg_P1.Visible = false;
                                grpSendMsg_P1.Visible = false;
                            }
                            break;
                        // Port 2: same setup as port 1, using the P2 controls and port number 2.
                        case 1:
                            if (PortEnable[i])
                            {
                                if (OperationMode[i] == (byte)CAN_OP_MODE.CAN_FD_LISTEN)  //ListenOnly mode
                                {
                                    grpSendMsg_P2.Visible = false;
                                }
                                else  //Normal,Loopback mode
                                {
                                    grpSendMsg_P2.Visible = true;
                                }
                                grpRecvMsg_P2.Visible = true;
                                SetCANRxGrid_DataSource((byte)(i + 1), null);
                                chkRecvMsg_P2_Scroll.Checked = true;
                                rdoRecvMsg_P2_ScrollMode.Checked = true;
                                btnRecvMsg_P2_Clear_Click(null, null);
                                ThreadFlag_Rx_RxPause[i] = true;
                                btnRecvMsg_P2_RxPause_Click(null, null);
                                SetCANTxGrid_DataSource((byte)(i + 1), null);
                                SetCANTxDGV_Initialize((byte)(i + 1), true);
                                SetCANTx_SendBtnText((byte)(i + 1), "Send");
                                btnSendMsg_P2_ClrCnt_Click(null, null);
                                RecordFlag_Rx[i] = true;
                                btnRecordData_P2_Click(null, null);
                                try
                                {
                                    Thread_Rx_RTimeDataToDGV[i].Abort();
                                }
                                catch
                                {
                                }
                                try
                                {
                                    Thread_Tx_DGVDataToCAN[i].Abort();
                                }
                                catch
                                {
                                }
                                Thread_Rx_RTimeDataToDGV[i] = new System.Threading.Thread(() => ReadCANRxData(SelectedBoardNo, 2, true));
                                Thread_Rx_RTimeDataToDGV[i].Priority = System.Threading.ThreadPriority.Normal;
                                Thread_Rx_RTimeDataToDGV[i].IsBackground = true;
                                Thread_Rx_RTimeDataToDGV[i].Start();
                                Thread_Tx_DGVDataToCAN[i] = new System.Threading.Thread(() => WriteCANTxData(SelectedBoardNo, 2));
                                Thread_Tx_DGVDataToCAN[i].Priority = System.Threading.ThreadPriority.Normal;
                                Thread_Tx_DGVDataToCAN[i].IsBackground = true;
                                Thread_Tx_DGVDataToCAN[i].Start();
                            }
                            else
                            {
                                grpRecvMsg_P2.Visible = false;
                                grpSendMsg_P2.Visible = false;
                            }
                            break;
                        // Port 3: same setup, using the P3 controls and port number 3.
                        case 2:
                            if (PortEnable[i])
                            {
                                if (OperationMode[i] == (byte)CAN_OP_MODE.CAN_FD_LISTEN)  //ListenOnly mode
                                {
                                    grpSendMsg_P3.Visible = false;
                                }
                                else  //Normal,Loopback mode
                                {
                                    grpSendMsg_P3.Visible = true;
                                }
                                grpRecvMsg_P3.Visible = true;
                                SetCANRxGrid_DataSource((byte)(i + 1), null);
                                chkRecvMsg_P3_Scroll.Checked = true;
                                rdoRecvMsg_P3_ScrollMode.Checked = true;
                                btnRecvMsg_P3_Clear_Click(null, null);
                                ThreadFlag_Rx_RxPause[i] = true;
                                btnRecvMsg_P3_RxPause_Click(null, null);
                                SetCANTxGrid_DataSource((byte)(i + 1), null);
                                SetCANTxDGV_Initialize((byte)(i + 1), true);
                                SetCANTx_SendBtnText((byte)(i + 1), "Send");
                                btnSendMsg_P3_ClrCnt_Click(null, null);
                                RecordFlag_Rx[i] = true;
                                btnRecordData_P3_Click(null, null);
                                try
                                {
                                    Thread_Rx_RTimeDataToDGV[i].Abort();
                                }
                                catch
                                {
                                }
                                try
                                {
                                    Thread_Tx_DGVDataToCAN[i].Abort();
                                }
                                catch
                                {
                                }
                                Thread_Rx_RTimeDataToDGV[i] = new System.Threading.Thread(() => ReadCANRxData(SelectedBoardNo, 3, true));
                                Thread_Rx_RTimeDataToDGV[i].Priority = System.Threading.ThreadPriority.Normal;
                                Thread_Rx_RTimeDataToDGV[i].IsBackground = true;
                                Thread_Rx_RTimeDataToDGV[i].Start();
                                Thread_Tx_DGVDataToCAN[i] = new System.Threading.Thread(() => WriteCANTxData(SelectedBoardNo, 3));
                                Thread_Tx_DGVDataToCAN[i].Priority = System.Threading.ThreadPriority.Normal;
                                Thread_Tx_DGVDataToCAN[i].IsBackground = true;
                                Thread_Tx_DGVDataToCAN[i].Start();
                            }
                            else
                            {
                                grpRecvMsg_P3.Visible = false;
                                grpSendMsg_P3.Visible = false;
                            }
                            break;
                        // Port 4: same setup, using the P4 controls and port number 4.
                        case 3:
                            if (PortEnable[i])
                            {
                                if (OperationMode[i] == (byte)CAN_OP_MODE.CAN_FD_LISTEN)  //ListenOnly mode
                                {
                                    grpSendMsg_P4.Visible = false;
                                }
                                else  //Normal,Loopback mode
                                {
                                    grpSendMsg_P4.Visible = true;
                                }
                                grpRecvMsg_P4.Visible = true;
                                SetCANRxGrid_DataSource((byte)(i + 1), null);
                                chkRecvMsg_P4_Scroll.Checked = true;
                                rdoRecvMsg_P4_ScrollMode.Checked = true;
                                btnRecvMsg_P4_Clear_Click(null, null);
                                ThreadFlag_Rx_RxPause[i] = true;
                                btnRecvMsg_P4_RxPause_Click(null, null);
                                SetCANTxGrid_DataSource((byte)(i + 1), null);
                                SetCANTxDGV_Initialize((byte)(i + 1), true);
                                SetCANTx_SendBtnText((byte)(i + 1), "Send");
                                btnSendMsg_P4_ClrCnt_Click(null, null);
                                RecordFlag_Rx[i] = true;
                                btnRecordData_P4_Click(null, null);
                                try
                                {
                                    Thread_Rx_RTimeDataToDGV[i].Abort();
                                }
                                catch
                                {
                                }
                                try
                                {
                                    Thread_Tx_DGVDataToCAN[i].Abort();
                                }
                                catch
                                {
                                }
                                Thread_Rx_RTimeDataToDGV[i] = new System.Threading.Thread(() => ReadCANRxData(SelectedBoardNo, 4, true));
                                Thread_Rx_RTimeDataToDGV[i].Priority = System.Threading.ThreadPriority.Normal;
                                Thread_Rx_RTimeDataToDGV[i].IsBackground = true;
                                Thread_Rx_RTimeDataToDGV[i].Start();
                                Thread_Tx_DGVDataToCAN[i] = new System.Threading.Thread(() => WriteCANTxData(SelectedBoardNo, 4));
                                Thread_Tx_DGVDataToCAN[i].Priority = System.Threading.ThreadPriority.Normal;
                                Thread_Tx_DGVDataToCAN[i].IsBackground = true;
                                Thread_Tx_DGVDataToCAN[i].Start();
                            }
                            else
                            {
                                grpRecvMsg_P4.Visible = false;
                                grpSendMsg_P4.Visible = false;
                            }
                            break;
                    }
                }

                // Loading and saving configuration and received data are only available while a
                // board is open.
                tsploadConfiguration.Enabled = true;
                tspsaveConfiguration.Enabled = true;
                tspsaveReceivedData.Enabled = true;
            }
            else
            {
                // If the dialog did not leave a board open, all panels are hidden and only Connect
                // stays enabled.
                tspConnect.Enabled = true;
                tspDisconnect.Enabled = false; 
                tspBusStatusMonitor.Enabled = false;
                grpSendMsg_P1.Visible = false;
                grpRecvMsg_P1.Visible = false;
                grpSendMsg_P2.Visible = false;
                grpRecvMsg_P2.Visible = false;
                grpSendMsg_P3.Visible = false;
                grpRecvMsg_P3.Visible = false;
                grpSendMsg_P4.Visible = false;
                grpRecvMsg_P4.Visible = false;

                tsploadConfiguration.Enabled = false;
                tspsaveConfiguration.Enabled = false;
                tspsaveReceivedData.Enabled = false;
            }
            // The tab-change handler is called directly so the rest of the form matches the tab
            // set that was just built.
            tabCtl_CANPort_SelectedIndexChanged(null, null);
        }
        /// <summary>
        /// Stops every port's send and receive threads before the board is closed, so no worker
        /// loop calls into a closed board. It then hides all panels and resets the toolbar and
        /// recording state.
        /// </summary>
        private void tspDisconnect_Click(object sender, EventArgs e)
        {
            byte i = 0;
            for (i = 0; i < MaxSupp_PortNo; i++)
            {
                // The empty catches ignore ports whose thread slots were never filled.
                try
                {
                    Thread_Tx_DGVDataToCAN[i].Abort();
                }
                catch
                {
                }
                try
                {
                    Thread_Rx_RTimeDataToDGV[i].Abort();
                }
                catch
                {
                }
            }

            if (SelectedCardOpen)
            {
                pisocanfd_net.PISOCANFD.CANFD_CloseBoard(SelectedBoardNo);
                SelectedCardOpen = false;
            }            
            grpSendMsg_P1.Visible = false;
            grpRecvMsg_P1.Visible = false;
            grpSendMsg_P2.Visible = false;
            grpRecvMsg_P2.Visible = false;
            grpSendMsg_P3.Visible = false;
            grpRecvMsg_P3.Visible = false;
            grpSendMsg_P4.Visible = false;
            grpRecvMsg_P4.Visible = false;

            // The board was closed just above, so SelectedCardOpen is false here and the else
            // branch runs.
            if (SelectedCardOpen)
            {
                tspConnect.Enabled = false;
                tspDisconnect.Enabled = true;
                tsploadConfiguration.Enabled = true;
                tspsaveConfiguration.Enabled = true;
                tspsaveReceivedData.Enabled = true;
                tspBusStatusMonitor.Enabled = true;
            }    
            else
            {
                tspConnect.Enabled = true;
                tspDisconnect.Enabled = false;
                tsploadConfiguration.Enabled = false;
                tspsaveConfiguration.Enabled = false;
                tspsaveReceivedData.Enabled = false;
                tspBusStatusMonitor.Enabled = false;
            }

            // Child forms are disposed only if they were created.
            if (frmBusMonitor != null) frmBusMonitor.Dispose();
            if (frmAboutBox != null) frmAboutBox.Dispose();   
            tabCtl_CANPort_SelectedIndexChanged(null, null);

            // Each record flag is set before its record handler is called, matching what connect
            // does for each port, so all four ports end in the same recording state.
            RecordFlag_Rx[0] = true;
            RecordFlag_Rx[1] = true;
            RecordFlag_Rx[2] = true;
            RecordFlag_Rx[3] = true;
            btnRecordData_P1_Click(null, null);
            btnRecordData_P2_Click(null, null);
            btnRecordData_P3_Click(null, null);
            btnRecordData_P4_Click(null, null);
        }


        #endregion

    }
}
