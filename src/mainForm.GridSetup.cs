/*
 * Rebuilds the transmit or receive message grid of one of four CAN ports. Each rebuild resets that
 * port's counters, column layout, DataTable and frame buffers in one pass. Both methods map
 * CANPort 1 to 4 onto array index 0 to 3 and change nothing for any other value. A call from a
 * thread other than the one that owns the grid is passed to that thread with Control.Invoke and
 * runs again there, so the grid work itself runs only on the owning thread. The transmit grid goes
 * into virtual mode when RealTimeMode is false, and the receive grid goes into virtual mode when
 * it is true.
 */
using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;

namespace PISO_CANFD_Utility
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// Resets the transmit grid of CANPort (1 to 4) to eight empty columns, clears its row
        /// counter and selection, builds a new eight-column DataTable, and puts a new CANTxFrame in
        /// every slot of that port. RealTimeMode false turns virtual mode on with the port's
        /// CellValueNeeded handler; true turns virtual mode off and detaches the handler. For
        /// example, CANPort 0x02 works on dgvSendMsg_P2 and on index 1 of CANTxDGV_RowNo,
        /// CANTxDGV_SelectedRowNo, DataTable_CANTxDGV and CANTxFrame. There is no default case, so
        /// a port outside 1 to 4 changes nothing.
        /// </summary>
        public void SetCANTxDGV_Initialize(byte CANPort, Boolean RealTimeMode)
        {
            // The four cases repeat the same steps, each for one port's grid and array index. A
            // change to the column layout or to the mode handling must be made in all four cases,
            // or the ports will differ.
            switch (CANPort)
            {
                // Port 1 uses dgvSendMsg_P1, index 0 of every per-port array, and
                // dgvTxCAN1_CellValueNeeded as its virtual-mode handler.
                case 0x01:
                    {
                        // InvokeRequired is true when the caller is not on the thread that created
                        // the grid. In that case nothing is changed on this pass; the work happens
                        // in the forwarded call instead.
                        if (dgvSendMsg_P1.InvokeRequired)
                        {
                            // The delegate points back at this same method, so the forwarded call
                            // runs on the grid's thread, sees InvokeRequired as false, and takes
                            // the else branch.
                            SetCANTxDGVInitializeCallback d = new SetCANTxDGVInitializeCallback(SetCANTxDGV_Initialize);
                            // Invoke waits until the forwarded call has finished, so the grid is
                            // already rebuilt when the caller returns. The argument array must
                            // follow the parameter order, port first and mode second.
                            this.Invoke(d, new object[] { CANPort, RealTimeMode });
                        }
                        else
                        {
                            // Removing the old columns first means that ColumnCount below builds a
                            // new layout and keeps nothing from the previous mode.
                            dgvSendMsg_P1.Columns.Clear();
                            // The transmit row counter of port 1 starts again from zero for the
                            // rebuilt grid.
                            CANTxDGV_RowNo[0] = 0x00;
                            // -1 stands for "no row selected". Zero cannot be used for that,
                            // because it is the index of the first row.
                            CANTxDGV_SelectedRowNo[0] = -1;
                            // Setting ColumnCount on a grid with no columns adds that many
                            // text-box columns, indexed 0 to 7. The lines below name those
                            // columns.
                            dgvSendMsg_P1.ColumnCount = 8;

                            // These names are the same as the column names of
                            // DataTable_CANTxDGV[0] further down, in the same order. When a column
                            // is added, renamed or moved, both lists must change together.
                            dgvSendMsg_P1.Columns[0].Name = "No";
                            dgvSendMsg_P1.Columns[0].HeaderText = "No";
                            dgvSendMsg_P1.Columns[1].Name = "MODE";
                            dgvSendMsg_P1.Columns[1].HeaderText = "MODE";
                            dgvSendMsg_P1.Columns[2].Name = "ID(hex)";
                            dgvSendMsg_P1.Columns[2].HeaderText = "ID(hex)";
                            dgvSendMsg_P1.Columns[3].Name = "Type";
                            dgvSendMsg_P1.Columns[3].HeaderText = "Type";
                            dgvSendMsg_P1.Columns[4].Name = "DL";
                            dgvSendMsg_P1.Columns[4].HeaderText = "DL";
                            dgvSendMsg_P1.Columns[5].Name = "Data";
                            dgvSendMsg_P1.Columns[5].HeaderText = "Data";
                            dgvSendMsg_P1.Columns[6].Name = "Timer";
                            dgvSendMsg_P1.Columns[6].HeaderText = "Timer";
                            dgvSendMsg_P1.Columns[7].Name = "Status";
                            dgvSendMsg_P1.Columns[7].HeaderText = "Status";

                            // With AutoSizeMode None each column keeps its set width, so the grid
                            // does not measure cell contents to resize columns as rows arrive.
                            for (int iIndex = 0; iIndex < 8; iIndex++)
                            {
                                dgvSendMsg_P1.Columns[iIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            }

                            // Repaints the grid so the new empty layout shows before the data
                            // source and mode are set.
                            dgvSendMsg_P1.Refresh();
                            // Passes null as the data source of this port to
                            // SetCANTxGrid_DataSource. That setter takes the port number 1 to 4,
                            // not the zero-based index.
                            SetCANTxGrid_DataSource(CANPort, null);

                            // For the transmit grids, virtual mode goes with RealTimeMode false.
                            // The receive grids further down make the opposite choice.
                            if (RealTimeMode == false)
                            {
                                dgvSendMsg_P1.VirtualMode = true;
                                // In virtual mode the grid holds no values. It asks this handler
                                // for each cell it draws, so the handler must be attached for the
                                // grid to show anything. An earlier subscription is detached
                                // first, so every call leaves exactly one.
                                dgvSendMsg_P1.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvTxCAN1_CellValueNeeded);
                                dgvSendMsg_P1.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvTxCAN1_CellValueNeeded);
                            }
                            else
                            {
                                // With virtual mode off the handler is removed, so the grid no
                                // longer asks it for values. Removing a handler that was never
                                // attached has no effect, so this is harmless on a first call.
                                dgvSendMsg_P1.VirtualMode = false;
                                dgvSendMsg_P1.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvTxCAN1_CellValueNeeded);
                            }

                            // A new table takes the place of any earlier port 1 table, so rows
                            // added before this call are not carried over into it.
                            DataTable_CANTxDGV[0] = new System.Data.DataTable();

                            // No is an Int32, MODE and Type are Bytes, and the other six columns
                            // are strings. Code that fills rows must supply values of these types.
                            DataTable_CANTxDGV[0].Columns.Add("No", System.Type.GetType("System.Int32"));
                            DataTable_CANTxDGV[0].Columns.Add("MODE", System.Type.GetType("System.Byte"));
                            DataTable_CANTxDGV[0].Columns.Add("ID(hex)", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[0].Columns.Add("Type", System.Type.GetType("System.Byte"));
                            DataTable_CANTxDGV[0].Columns.Add("DL", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[0].Columns.Add("Data", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[0].Columns.Add("Timer", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[0].Columns.Add("Status", System.Type.GetType("System.String"));

                            // Slots 0 to MaxSuppCANTxCmdNum - 1 of port 1 each get a new
                            // CANTxFrame. Frames prepared before this call are dropped, and no
                            // slot in that range is left null.
                            for (int iIndex = 0; iIndex < MaxSuppCANTxCmdNum; iIndex++)
                                CANTxFrame[0, iIndex] = new CANTxFrame();
                        }
                        // The case ends here whether the work ran on this pass or in the forwarded
                        // call.
                        break;
                    }
                // Port 2 uses dgvSendMsg_P2, index 1 of every per-port array, and
                // dgvTxCAN2_CellValueNeeded.
                case 0x02:
                    {
                        // If the caller is a worker thread, the call for port 2 is sent to the
                        // grid's thread and enters this method again there.
                        if (dgvSendMsg_P2.InvokeRequired)
                        {
                            // This is the same self-referencing delegate as for port 1; only the
                            // grid checked above differs.
                            SetCANTxDGVInitializeCallback d = new SetCANTxDGVInitializeCallback(SetCANTxDGV_Initialize);
                            this.Invoke(d, new object[] { CANPort, RealTimeMode });
                        }
                        else
                        {
                            // Clearing the columns first lets the eight columns below be built
                            // from scratch for port 2.
                            dgvSendMsg_P2.Columns.Clear();
                            // The row counter at index 1 restarts at zero, and on the next line
                            // the selection at index 1 goes back to -1.
                            CANTxDGV_RowNo[1] = 0x00;
                            CANTxDGV_SelectedRowNo[1] = -1;
                            // Eight columns, indexed 0 to 7, matching the eight DataTable columns
                            // added further down.
                            dgvSendMsg_P2.ColumnCount = 8;

                            // Each column's Name and HeaderText are the same text, so a column can
                            // be looked up by the label the user sees.
                            dgvSendMsg_P2.Columns[0].Name = "No";
                            dgvSendMsg_P2.Columns[0].HeaderText = "No";
                            dgvSendMsg_P2.Columns[1].Name = "MODE";
                            dgvSendMsg_P2.Columns[1].HeaderText = "MODE";
                            dgvSendMsg_P2.Columns[2].Name = "ID(hex)";
                            dgvSendMsg_P2.Columns[2].HeaderText = "ID(hex)";
                            dgvSendMsg_P2.Columns[3].Name = "Type";
                            dgvSendMsg_P2.Columns[3].HeaderText = "Type";
                            dgvSendMsg_P2.Columns[4].Name = "DL";
                            dgvSendMsg_P2.Columns[4].HeaderText = "DL";
                            dgvSendMsg_P2.Columns[5].Name = "Data";
                            dgvSendMsg_P2.Columns[5].HeaderText = "Data";
                            dgvSendMsg_P2.Columns[6].Name = "Timer";
                            dgvSendMsg_P2.Columns[6].HeaderText = "Timer";
                            dgvSendMsg_P2.Columns[7].Name = "Status";
                            dgvSendMsg_P2.Columns[7].HeaderText = "Status";

                            // Fixed widths for all eight columns of port 2.
                            for (int iIndex = 0; iIndex < 8; iIndex++)
                            {
                                dgvSendMsg_P2.Columns[iIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            }

                            // The repaint shows the empty port 2 layout at once.
                            dgvSendMsg_P2.Refresh();
                            // Passes the port number 2, not index 1, to the shared data-source
                            // setter.
                            SetCANTxGrid_DataSource(CANPort, null);

                            // The port 2 handler is attached only when RealTimeMode is false.
                            if (RealTimeMode == false)
                            {
                                dgvSendMsg_P2.VirtualMode = true;
                                // An earlier subscription to the port 2 handler is detached
                                // first, so every call leaves exactly one.
                                dgvSendMsg_P2.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvTxCAN2_CellValueNeeded);
                                dgvSendMsg_P2.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvTxCAN2_CellValueNeeded);
                            }
                            else
                            {
                                // In real-time mode, port 2's grid keeps its own cell values, and
                                // its handler is detached.
                                dgvSendMsg_P2.VirtualMode = false;
                                dgvSendMsg_P2.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvTxCAN2_CellValueNeeded);
                            }

                            // Only index 1 is replaced; the tables of the other ports keep their
                            // contents.
                            DataTable_CANTxDGV[1] = new System.Data.DataTable();

                            // The column names and types are the same as for port 1, so code that
                            // fills rows can treat every port's table alike.
                            DataTable_CANTxDGV[1].Columns.Add("No", System.Type.GetType("System.Int32"));
                            DataTable_CANTxDGV[1].Columns.Add("MODE", System.Type.GetType("System.Byte"));
                            DataTable_CANTxDGV[1].Columns.Add("ID(hex)", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[1].Columns.Add("Type", System.Type.GetType("System.Byte"));
                            DataTable_CANTxDGV[1].Columns.Add("DL", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[1].Columns.Add("Data", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[1].Columns.Add("Timer", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[1].Columns.Add("Status", System.Type.GetType("System.String"));

                            // Row 1 of the two-dimensional CANTxFrame array gets new objects in
                            // all of its MaxSuppCANTxCmdNum slots.
                            for (int iIndex = 0; iIndex < MaxSuppCANTxCmdNum; iIndex++)
                                CANTxFrame[1, iIndex] = new CANTxFrame();
                        }
                        // Ends the port 2 case.
                        break;
                    }
                // Port 3 uses dgvSendMsg_P3, index 2 of every per-port array, and
                // dgvTxCAN3_CellValueNeeded.
                case 0x03:
                    {
                        // The thread check is made on the port 3 grid, because that is the control
                        // this case changes.
                        if (dgvSendMsg_P3.InvokeRequired)
                        {
                            SetCANTxDGVInitializeCallback d = new SetCANTxDGVInitializeCallback(SetCANTxDGV_Initialize);
                            // The port number 0x03 is passed on as it is, so the forwarded call
                            // comes back into this same case.
                            this.Invoke(d, new object[] { CANPort, RealTimeMode });
                        }
                        else
                        {
                            // The old port 3 columns are removed before new ones are created.
                            dgvSendMsg_P3.Columns.Clear();
                            // The row counter at index 2 starts again from zero.
                            CANTxDGV_RowNo[2] = 0x00;
                            // -1 again marks port 3 as having no selected row.
                            CANTxDGV_SelectedRowNo[2] = -1;
                            // Setting ColumnCount adds eight text-box columns for port 3.
                            dgvSendMsg_P3.ColumnCount = 8;

                            // The same eight names are used as on the other ports, matching
                            // DataTable_CANTxDGV[2] below position by position.
                            dgvSendMsg_P3.Columns[0].Name = "No";
                            dgvSendMsg_P3.Columns[0].HeaderText = "No";
                            dgvSendMsg_P3.Columns[1].Name = "MODE";
                            dgvSendMsg_P3.Columns[1].HeaderText = "MODE";
                            dgvSendMsg_P3.Columns[2].Name = "ID(hex)";
                            dgvSendMsg_P3.Columns[2].HeaderText = "ID(hex)";
                            dgvSendMsg_P3.Columns[3].Name = "Type";
                            dgvSendMsg_P3.Columns[3].HeaderText = "Type";
                            dgvSendMsg_P3.Columns[4].Name = "DL";
                            dgvSendMsg_P3.Columns[4].HeaderText = "DL";
                            dgvSendMsg_P3.Columns[5].Name = "Data";
                            dgvSendMsg_P3.Columns[5].HeaderText = "Data";
                            dgvSendMsg_P3.Columns[6].Name = "Timer";
                            dgvSendMsg_P3.Columns[6].HeaderText = "Timer";
                            dgvSendMsg_P3.Columns[7].Name = "Status";
                            dgvSendMsg_P3.Columns[7].HeaderText = "Status";

                            // Turns off auto-sizing for each port 3 column.
                            for (int iIndex = 0; iIndex < 8; iIndex++)
                            {
                                dgvSendMsg_P3.Columns[iIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            }

                            dgvSendMsg_P3.Refresh();
                            // Passes port 3 to the shared setter with a null data source.
                            SetCANTxGrid_DataSource(CANPort, null);

                            // As for the other transmit grids, port 3 goes virtual only outside
                            // real-time mode.
                            if (RealTimeMode == false)
                            {
                                dgvSendMsg_P3.VirtualMode = true;
                                // An earlier subscription to the port 3 handler is detached
                                // first, so every call leaves exactly one.
                                dgvSendMsg_P3.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvTxCAN3_CellValueNeeded);
                                dgvSendMsg_P3.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvTxCAN3_CellValueNeeded);
                            }
                            else
                            {
                                // Detaches the port 3 handler when the grid keeps its own values.
                                dgvSendMsg_P3.VirtualMode = false;
                                dgvSendMsg_P3.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvTxCAN3_CellValueNeeded);
                            }

                            // The table at index 2 is replaced with an empty one.
                            DataTable_CANTxDGV[2] = new System.Data.DataTable();

                            // The column order and types match the grid columns named above.
                            DataTable_CANTxDGV[2].Columns.Add("No", System.Type.GetType("System.Int32"));
                            DataTable_CANTxDGV[2].Columns.Add("MODE", System.Type.GetType("System.Byte"));
                            DataTable_CANTxDGV[2].Columns.Add("ID(hex)", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[2].Columns.Add("Type", System.Type.GetType("System.Byte"));
                            DataTable_CANTxDGV[2].Columns.Add("DL", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[2].Columns.Add("Data", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[2].Columns.Add("Timer", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[2].Columns.Add("Status", System.Type.GetType("System.String"));

                            // Every slot of row 2 in CANTxFrame is given a new object.
                            for (int iIndex = 0; iIndex < MaxSuppCANTxCmdNum; iIndex++)
                                CANTxFrame[2, iIndex] = new CANTxFrame();
                        }
                        break;
                    }
                // Port 4 uses dgvSendMsg_P4 and index 3, the last index used by this method. Every
                // per-port array therefore needs at least four entries.
                case 0x04:
                    {
                        // If the caller is a worker thread, the call is handed to the port 4
                        // grid's thread.
                        if (dgvSendMsg_P4.InvokeRequired)
                        {
                            SetCANTxDGVInitializeCallback d = new SetCANTxDGVInitializeCallback(SetCANTxDGV_Initialize);
                            // The forwarded call runs this method again with port 4 and the same
                            // mode.
                            this.Invoke(d, new object[] { CANPort, RealTimeMode });
                        }
                        else
                        {
                            // The port 4 column layout is cleared before it is rebuilt.
                            dgvSendMsg_P4.Columns.Clear();
                            // The row counter at index 3 restarts at zero.
                            CANTxDGV_RowNo[3] = 0x00;
                            // No row of port 4 is selected after the rebuild.
                            CANTxDGV_SelectedRowNo[3] = -1;
                            // Eight text-box columns are created for port 4.
                            dgvSendMsg_P4.ColumnCount = 8;

                            // The names and headers are the same as on the other three ports.
                            dgvSendMsg_P4.Columns[0].Name = "No";
                            dgvSendMsg_P4.Columns[0].HeaderText = "No";
                            dgvSendMsg_P4.Columns[1].Name = "MODE";
                            dgvSendMsg_P4.Columns[1].HeaderText = "MODE";
                            dgvSendMsg_P4.Columns[2].Name = "ID(hex)";
                            dgvSendMsg_P4.Columns[2].HeaderText = "ID(hex)";
                            dgvSendMsg_P4.Columns[3].Name = "Type";
                            dgvSendMsg_P4.Columns[3].HeaderText = "Type";
                            dgvSendMsg_P4.Columns[4].Name = "DL";
                            dgvSendMsg_P4.Columns[4].HeaderText = "DL";
                            dgvSendMsg_P4.Columns[5].Name = "Data";
                            dgvSendMsg_P4.Columns[5].HeaderText = "Data";
                            dgvSendMsg_P4.Columns[6].Name = "Timer";
                            dgvSendMsg_P4.Columns[6].HeaderText = "Timer";
                            dgvSendMsg_P4.Columns[7].Name = "Status";
                            dgvSendMsg_P4.Columns[7].HeaderText = "Status";

                            // This loop has the same effect as the braced loops of the other
                            // ports: fixed widths for columns 0 to 7.
                            for (int iIndex = 0; iIndex < 8; iIndex++)
                                dgvSendMsg_P4.Columns[iIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;

                            dgvSendMsg_P4.Refresh();
                            // Passes port 4 and a null data source to the shared setter.
                            SetCANTxGrid_DataSource(CANPort, null);

                            // Port 4 attaches its handler only when RealTimeMode is false.
                            if (RealTimeMode == false)
                            {
                                dgvSendMsg_P4.VirtualMode = true;
                                // An earlier subscription to the port 4 handler is detached
                                // first, so every call leaves exactly one.
                                dgvSendMsg_P4.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvTxCAN4_CellValueNeeded);
                                dgvSendMsg_P4.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvTxCAN4_CellValueNeeded);
                            }
                            else
                            {
                                // Virtual mode off, and the port 4 handler removed.
                                dgvSendMsg_P4.VirtualMode = false;
                                dgvSendMsg_P4.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvTxCAN4_CellValueNeeded);
                            }

                            // Index 3 gets a new, empty table.
                            DataTable_CANTxDGV[3] = new System.Data.DataTable();

                            // The layout matches the eight grid columns named above.
                            DataTable_CANTxDGV[3].Columns.Add("No", System.Type.GetType("System.Int32"));
                            DataTable_CANTxDGV[3].Columns.Add("MODE", System.Type.GetType("System.Byte"));
                            DataTable_CANTxDGV[3].Columns.Add("ID(hex)", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[3].Columns.Add("Type", System.Type.GetType("System.Byte"));
                            DataTable_CANTxDGV[3].Columns.Add("DL", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[3].Columns.Add("Data", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[3].Columns.Add("Timer", System.Type.GetType("System.String"));
                            DataTable_CANTxDGV[3].Columns.Add("Status", System.Type.GetType("System.String"));

                            // All MaxSuppCANTxCmdNum slots of row 3 in CANTxFrame are filled with
                            // new frames.
                            for (int iIndex = 0; iIndex < MaxSuppCANTxCmdNum; iIndex++)
                                CANTxFrame[3, iIndex] = new CANTxFrame();
                        }
                        // Ends the last transmit case.
                        break;
                    }
            }
        }
        /// <summary>
        /// Resets the receive grid of CANPort (1 to 4) to seven columns, restarts its row counter,
        /// builds a matching DataTable, and puts a new CANRxFrame in every slot of that port.
        /// ScrollMode sets the names of the first and last columns: No and TimeStamp(sec) when
        /// true, Num and CycleTime(sec) when false. RealTimeMode true turns virtual mode on,
        /// attaches the port's handler and presets RowCount; false turns virtual mode off and
        /// detaches the handler. Unlike the transmit method, this one resets no selected-row value.
        /// </summary>
        public void SetCANRxDGV_Initialize(byte CANPort, Boolean RealTimeMode, Boolean ScrollMode)
        {
            // The receive cases follow the same pattern as the transmit ones, and a port outside 1
            // to 4 falls through with no change.
            switch (CANPort)
            {
                // Port 1 uses dgvRecvMsg_P1, index 0 of the receive arrays, and
                // dgvRxCAN1_CellValueNeeded.
                case 0x01:
                    {
                        // A call from another thread is forwarded, so the grid is changed only on
                        // the thread that owns it.
                        if (dgvRecvMsg_P1.InvokeRequired)
                        {
                            // The delegate has three parameters here, because ScrollMode must
                            // reach the forwarded call as well.
                            SetCANRxDGVInitializeCallback d = new SetCANRxDGVInitializeCallback(SetCANRxDGV_Initialize);
                            // Invoke waits for the rebuild to finish on the grid's thread. The
                            // arguments follow the parameter order: port, real-time mode, then
                            // scroll mode.
                            this.Invoke(d, new object[] { CANPort, RealTimeMode, ScrollMode });
                        }
                        else
                        {
                            // Removing the old columns lets the first and last column names change
                            // when ScrollMode changes between calls.
                            dgvRecvMsg_P1.Columns.Clear();
                            // The receive row counter of port 1 restarts at zero.
                            CANRxDGV_RowNo[0] = 0x00;
                            // Seven text-box columns, indexed 0 to 6. There is one fewer column
                            // than on the transmit grid, with no Timer or Status column.
                            dgvRecvMsg_P1.ColumnCount = 7;

                            // In scroll mode the first column is named No; otherwise it is named
                            // Num. The DataTable below uses the same choice, so the two stay
                            // matched in both modes.
                            if (ScrollMode == true)
                            {
                                dgvRecvMsg_P1.Columns[0].Name = "No";
                                dgvRecvMsg_P1.Columns[0].HeaderText = "No";
                            }
                            else
                            {
                                dgvRecvMsg_P1.Columns[0].Name = "Num";
                                dgvRecvMsg_P1.Columns[0].HeaderText = "Num";
                            }
                            dgvRecvMsg_P1.Columns[1].Name = "MODE";
                            dgvRecvMsg_P1.Columns[1].HeaderText = "MODE";
                            dgvRecvMsg_P1.Columns[2].Name = "ID(hex)";
                            dgvRecvMsg_P1.Columns[2].HeaderText = "ID(hex)";
                            dgvRecvMsg_P1.Columns[3].Name = "Type";
                            dgvRecvMsg_P1.Columns[3].HeaderText = "Type";
                            dgvRecvMsg_P1.Columns[4].Name = "DL";
                            dgvRecvMsg_P1.Columns[4].HeaderText = "DL";
                            dgvRecvMsg_P1.Columns[5].Name = "Data";
                            dgvRecvMsg_P1.Columns[5].HeaderText = "Data";

                            // Column 6 holds TimeStamp(sec) in scroll mode and CycleTime(sec)
                            // otherwise. The DataTable's last column follows the same rule.
                            if (ScrollMode == true)
                            {
                                dgvRecvMsg_P1.Columns[6].Name = "TimeStamp(sec)";
                                dgvRecvMsg_P1.Columns[6].HeaderText = "TimeStamp(sec)";
                            }
                            else
                            {
                                dgvRecvMsg_P1.Columns[6].Name = "CycleTime(sec)";
                                dgvRecvMsg_P1.Columns[6].HeaderText = "CycleTime(sec)";
                            }

                            // Fixed widths for columns 0 to 6, so the grid does not measure cell
                            // contents to resize them.
                            for (int iIndex = 0; iIndex < 7; iIndex++)
                            {
                                dgvRecvMsg_P1.Columns[iIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            }

                            // Repaints the empty seven-column layout.
                            dgvRecvMsg_P1.Refresh();
                            // Passes port 1, as a port number rather than an index, with a null
                            // data source to the receive setter.
                            SetCANRxGrid_DataSource(CANPort, null);

                            // The receive grids use virtual mode when RealTimeMode is true, the
                            // opposite of the transmit grids.
                            if (RealTimeMode == true)
                            {
                                dgvRecvMsg_P1.VirtualMode = true;
                                // An earlier subscription is detached first, so every call leaves
                                // exactly one. RowCount is set after the handler is attached, so
                                // the rows it creates can already ask for their values.
                                dgvRecvMsg_P1.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvRxCAN1_CellValueNeeded);
                                dgvRecvMsg_P1.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvRxCAN1_CellValueNeeded);
                                // The preset row count depends on ScrollMode. With true it is
                                // DGVDisplayMaxRowCount; with false it is MaxSuppCANRxCmdNum, the
                                // same count as the CANRxFrame slots filled at the end of this
                                // case.
                                if (ScrollMode == true)
                                {
                                    //因為是用ScrollBar的方式看資料，因此分配數量比較大
                                    dgvRecvMsg_P1.RowCount = (int)DGVDisplayMaxRowCount;
                                }
                                else
                                {
                                    //因為是用指穩的方式看收到的資料，因此分配數量比較少
                                    dgvRecvMsg_P1.RowCount = MaxSuppCANRxCmdNum;
                                }
                            }
                            else
                            {
                                // Outside real-time mode no RowCount is preset here, and the port
                                // 1 handler is removed.
                                dgvRecvMsg_P1.VirtualMode = false;
                                dgvRecvMsg_P1.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvRxCAN1_CellValueNeeded);
                            }

                            // A new table takes the place of the earlier port 1 receive table.
                            DataTable_CANRxDGV[0] = new System.Data.DataTable();

                            // The first table column takes the same name as grid column 0, so the
                            // names stay matched in both modes.
                            if (ScrollMode == true)
                            {
                                DataTable_CANRxDGV[0].Columns.Add("No", System.Type.GetType("System.Int32"));
                            }
                            else
                            {
                                DataTable_CANRxDGV[0].Columns.Add("Num", System.Type.GetType("System.Int32"));
                            }
                            // MODE and Type are Bytes; ID, DL and Data are strings. Row values
                            // must match these types.
                            DataTable_CANRxDGV[0].Columns.Add("MODE", System.Type.GetType("System.Byte"));
                            DataTable_CANRxDGV[0].Columns.Add("ID(hex)", System.Type.GetType("System.String"));
                            DataTable_CANRxDGV[0].Columns.Add("Type", System.Type.GetType("System.Byte"));
                            DataTable_CANRxDGV[0].Columns.Add("DL", System.Type.GetType("System.String"));
                            DataTable_CANRxDGV[0].Columns.Add("Data", System.Type.GetType("System.String"));
                            // The last table column is a string in both modes; only its name
                            // follows ScrollMode.
                            if (ScrollMode == true)
                            {
                                DataTable_CANRxDGV[0].Columns.Add("TimeStamp(sec)", System.Type.GetType("System.String"));
                            }
                            else
                            {
                                DataTable_CANRxDGV[0].Columns.Add("CycleTime(sec)", System.Type.GetType("System.String"));
                            }


                            // Slots 0 to MaxSuppCANRxCmdNum - 1 of port 1 each get a new
                            // CANRxFrame, so earlier received frames are dropped.
                            for (int iIndex = 0; iIndex < MaxSuppCANRxCmdNum; iIndex++)
                                CANRxFrame[0, iIndex] = new CANRxFrame();
                        }
                        // Ends the port 1 receive case, whether the work ran here or in the
                        // forwarded call.
                        break;
                    }
                // Port 2 uses dgvRecvMsg_P2, index 1 of the receive arrays, and
                // dgvRxCAN2_CellValueNeeded.
                case 0x02:
                    {
                        // The call is forwarded when it comes from a thread other than the port 2
                        // grid's owner.
                        if (dgvRecvMsg_P2.InvokeRequired)
                        {
                            SetCANRxDGVInitializeCallback d = new SetCANRxDGVInitializeCallback(SetCANRxDGV_Initialize);
                            // All three arguments pass unchanged, so the forwarded call lands in
                            // this same case.
                            this.Invoke(d, new object[] { CANPort, RealTimeMode, ScrollMode });
                        }
                        else
                        {
                            // The old layout is cleared before the port 2 columns are rebuilt.
                            dgvRecvMsg_P2.Columns.Clear();
                            // The receive row counter at index 1 restarts at zero.
                            CANRxDGV_RowNo[1] = 0x00;
                            // Seven columns for port 2, indexed 0 to 6.
                            dgvRecvMsg_P2.ColumnCount = 7;

                            // No or Num, following ScrollMode as on port 1.
                            if (ScrollMode == true)
                            {
                                dgvRecvMsg_P2.Columns[0].Name = "No";
                                dgvRecvMsg_P2.Columns[0].HeaderText = "No";
                            }
                            else
                            {
                                dgvRecvMsg_P2.Columns[0].Name = "Num";
                                dgvRecvMsg_P2.Columns[0].HeaderText = "Num";
                            }
                            dgvRecvMsg_P2.Columns[1].Name = "MODE";
                            dgvRecvMsg_P2.Columns[1].HeaderText = "MODE";
                            dgvRecvMsg_P2.Columns[2].Name = "ID(hex)";
                            dgvRecvMsg_P2.Columns[2].HeaderText = "ID(hex)";
                            dgvRecvMsg_P2.Columns[3].Name = "Type";
                            dgvRecvMsg_P2.Columns[3].HeaderText = "Type";
                            dgvRecvMsg_P2.Columns[4].Name = "DL";
                            dgvRecvMsg_P2.Columns[4].HeaderText = "DL";
                            dgvRecvMsg_P2.Columns[5].Name = "Data";
                            dgvRecvMsg_P2.Columns[5].HeaderText = "Data";
                            // TimeStamp(sec) or CycleTime(sec), following ScrollMode.
                            if (ScrollMode == true)
                            {
                                dgvRecvMsg_P2.Columns[6].Name = "TimeStamp(sec)";
                                dgvRecvMsg_P2.Columns[6].HeaderText = "TimeStamp(sec)";
                            }
                            else
                            {
                                dgvRecvMsg_P2.Columns[6].Name = "CycleTime(sec)";
                                dgvRecvMsg_P2.Columns[6].HeaderText = "CycleTime(sec)";
                            }

                            // Fixed widths for the seven port 2 columns.
                            for (int iIndex = 0; iIndex < 7; iIndex++)
                            {
                                dgvRecvMsg_P2.Columns[iIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            }

                            dgvRecvMsg_P2.Refresh();
                            // A null data source for port 2 through the receive setter.
                            SetCANRxGrid_DataSource(CANPort, null);

                            // Port 2 turns virtual mode on only in real-time mode.
                            if (RealTimeMode == true)
                            {
                                dgvRecvMsg_P2.VirtualMode = true;
                                // An earlier subscription to the port 2 handler is detached
                                // first, so every call leaves exactly one.
                                dgvRecvMsg_P2.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvRxCAN2_CellValueNeeded);
                                dgvRecvMsg_P2.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvRxCAN2_CellValueNeeded);
                                // DGVDisplayMaxRowCount rows in scroll mode, and one row per frame
                                // slot otherwise.
                                if (ScrollMode == true)
                                {
                                    //因為是用ScrollBar的方式看資料，因此分配數量比較大
                                    dgvRecvMsg_P2.RowCount = (int)DGVDisplayMaxRowCount;
                                }
                                else
                                {
                                    //因為是用指穩的方式看收到的資料，因此分配數量比較少
                                    dgvRecvMsg_P2.RowCount = MaxSuppCANRxCmdNum;
                                }
                            }
                            else
                            {
                                // Outside real-time mode the port 2 handler is removed and no row
                                // count is preset.
                                dgvRecvMsg_P2.VirtualMode = false;
                                dgvRecvMsg_P2.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvRxCAN2_CellValueNeeded);
                            }

                            // Index 1 gets a new, empty receive table.
                            DataTable_CANRxDGV[1] = new System.Data.DataTable();

                            // The table's first and last column names follow ScrollMode in the
                            // same way as the grid's.
                            if (ScrollMode == true)
                            {
                                DataTable_CANRxDGV[1].Columns.Add("No", System.Type.GetType("System.Int32"));
                            }
                            else
                            {
                                DataTable_CANRxDGV[1].Columns.Add("Num", System.Type.GetType("System.Int32"));
                            }
                            DataTable_CANRxDGV[1].Columns.Add("MODE", System.Type.GetType("System.Byte"));
                            DataTable_CANRxDGV[1].Columns.Add("ID(hex)", System.Type.GetType("System.String"));
                            DataTable_CANRxDGV[1].Columns.Add("Type", System.Type.GetType("System.Byte"));
                            DataTable_CANRxDGV[1].Columns.Add("DL", System.Type.GetType("System.String"));
                            DataTable_CANRxDGV[1].Columns.Add("Data", System.Type.GetType("System.String"));
                            if (ScrollMode == true)
                            {
                                DataTable_CANRxDGV[1].Columns.Add("TimeStamp(sec)", System.Type.GetType("System.String"));
                            }
                            else
                            {
                                DataTable_CANRxDGV[1].Columns.Add("CycleTime(sec)", System.Type.GetType("System.String"));
                            }

                            // Row 1 of CANRxFrame is filled with new objects in all
                            // MaxSuppCANRxCmdNum slots.
                            for (int iIndex = 0; iIndex < MaxSuppCANRxCmdNum; iIndex++)
                                CANRxFrame[1, iIndex] = new CANRxFrame();
                        }
                        // Ends the port 2 receive case.
                        break;
                    }
                // Port 3 uses dgvRecvMsg_P3, index 2, and dgvRxCAN3_CellValueNeeded.
                case 0x03:
                    {
                        // The thread check is made on the port 3 receive grid.
                        if (dgvRecvMsg_P3.InvokeRequired)
                        {
                            SetCANRxDGVInitializeCallback d = new SetCANRxDGVInitializeCallback(SetCANRxDGV_Initialize);
                            // Forwards port 3 with both mode flags to the grid's thread.
                            this.Invoke(d, new object[] { CANPort, RealTimeMode, ScrollMode });
                        }
                        else
                        {
                            // The port 3 columns are removed before the new ones are created.
                            dgvRecvMsg_P3.Columns.Clear();
                            // The row counter at index 2 restarts at zero.
                            CANRxDGV_RowNo[2] = 0x00;
                            // Seven text-box columns for port 3.
                            dgvRecvMsg_P3.ColumnCount = 7;

                            // The first column name follows ScrollMode.
                            if (ScrollMode == true)
                            {
                                dgvRecvMsg_P3.Columns[0].Name = "No";
                                dgvRecvMsg_P3.Columns[0].HeaderText = "No";
                            }
                            else
                            {
                                dgvRecvMsg_P3.Columns[0].Name = "Num";
                                dgvRecvMsg_P3.Columns[0].HeaderText = "Num";
                            }
                            dgvRecvMsg_P3.Columns[1].Name = "MODE";
                            dgvRecvMsg_P3.Columns[1].HeaderText = "MODE";
                            dgvRecvMsg_P3.Columns[2].Name = "ID(hex)";
                            dgvRecvMsg_P3.Columns[2].HeaderText = "ID(hex)";
                            dgvRecvMsg_P3.Columns[3].Name = "Type";
                            dgvRecvMsg_P3.Columns[3].HeaderText = "Type";
                            dgvRecvMsg_P3.Columns[4].Name = "DL";
                            dgvRecvMsg_P3.Columns[4].HeaderText = "DL";
                            dgvRecvMsg_P3.Columns[5].Name = "Data";
                            dgvRecvMsg_P3.Columns[5].HeaderText = "Data";
                            // The last column name follows ScrollMode.
                            if (ScrollMode == true)
                            {
                                dgvRecvMsg_P3.Columns[6].Name = "TimeStamp(sec)";
                                dgvRecvMsg_P3.Columns[6].HeaderText = "TimeStamp(sec)";
                            }
                            else
                            {
                                dgvRecvMsg_P3.Columns[6].Name = "CycleTime(sec)";
                                dgvRecvMsg_P3.Columns[6].HeaderText = "CycleTime(sec)";
                            }

                            // Turns off auto-sizing for each of the seven port 3 columns.
                            for (int iIndex = 0; iIndex < 7; iIndex++)
                            {
                                dgvRecvMsg_P3.Columns[iIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            }

                            dgvRecvMsg_P3.Refresh();
                            // Port 3, with a null data source, through the receive setter.
                            SetCANRxGrid_DataSource(CANPort, null);

                            // Virtual mode and the handler are turned on for port 3 only in
                            // real-time mode.
                            if (RealTimeMode == true)
                            {
                                dgvRecvMsg_P3.VirtualMode = true;
                                // An earlier subscription to the port 3 handler is detached
                                // first, so every call leaves exactly one.
                                dgvRecvMsg_P3.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvRxCAN3_CellValueNeeded);
                                dgvRecvMsg_P3.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvRxCAN3_CellValueNeeded);
                                // The row count depends on ScrollMode, as on the other receive
                                // ports.
                                if (ScrollMode == true)
                                {
                                    //因為是用ScrollBar的方式看資料，因此分配數量比較大
                                    dgvRecvMsg_P3.RowCount = (int)DGVDisplayMaxRowCount;
                                }
                                else
                                {
                                    //因為是用指穩的方式看收到的資料，因此分配數量比較少
                                    dgvRecvMsg_P3.RowCount = MaxSuppCANRxCmdNum;
                                }
                            }
                            else
                            {
                                // The port 3 handler is detached and virtual mode turned off.
                                dgvRecvMsg_P3.VirtualMode = false;
                                dgvRecvMsg_P3.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvRxCAN3_CellValueNeeded);
                            }

                            // Index 2 gets a new receive table.
                            DataTable_CANRxDGV[2] = new System.Data.DataTable();

                            // Column names match the grid's for the current ScrollMode.
                            if (ScrollMode == true)
                            {
                                DataTable_CANRxDGV[2].Columns.Add("No", System.Type.GetType("System.Int32"));
                            }
                            else
                            {
                                DataTable_CANRxDGV[2].Columns.Add("Num", System.Type.GetType("System.Int32"));
                            }
                            DataTable_CANRxDGV[2].Columns.Add("MODE", System.Type.GetType("System.Byte"));
                            DataTable_CANRxDGV[2].Columns.Add("ID(hex)", System.Type.GetType("System.String"));
                            DataTable_CANRxDGV[2].Columns.Add("Type", System.Type.GetType("System.Byte"));
                            DataTable_CANRxDGV[2].Columns.Add("DL", System.Type.GetType("System.String"));
                            DataTable_CANRxDGV[2].Columns.Add("Data", System.Type.GetType("System.String"));
                            if (ScrollMode == true)
                            {
                                DataTable_CANRxDGV[2].Columns.Add("TimeStamp(sec)", System.Type.GetType("System.String"));
                            }
                            else
                            {
                                DataTable_CANRxDGV[2].Columns.Add("CycleTime(sec)", System.Type.GetType("System.String"));
                            }

                            // Every slot of row 2 in CANRxFrame gets a new frame.
                            for (int iIndex = 0; iIndex < MaxSuppCANRxCmdNum; iIndex++)
                                CANRxFrame[2, iIndex] = new CANRxFrame();
                        }
                        // Ends the port 3 receive case.
                        break;
                    }
                // Port 4 uses dgvRecvMsg_P4 and index 3, the highest index this method writes. The
                // receive arrays therefore need at least four entries.
                case 0x04:
                    {
                        // Forwards the call when it comes from a thread other than the port 4
                        // grid's owner.
                        if (dgvRecvMsg_P4.InvokeRequired)
                        {
                            SetCANRxDGVInitializeCallback d = new SetCANRxDGVInitializeCallback(SetCANRxDGV_Initialize);
                            // The forwarded call comes back into this case with the same three
                            // values.
                            this.Invoke(d, new object[] { CANPort, RealTimeMode, ScrollMode });
                        }
                        else
                        {
                            // The port 4 receive layout is cleared.
                            dgvRecvMsg_P4.Columns.Clear();
                            // The row counter at index 3 restarts at zero.
                            CANRxDGV_RowNo[3] = 0x00;
                            // Seven columns for port 4.
                            dgvRecvMsg_P4.ColumnCount = 7;

                            // No in scroll mode, Num otherwise.
                            if (ScrollMode == true)
                            {
                                dgvRecvMsg_P4.Columns[0].Name = "No";
                                dgvRecvMsg_P4.Columns[0].HeaderText = "No";
                            }
                            else
                            {
                                dgvRecvMsg_P4.Columns[0].Name = "Num";
                                dgvRecvMsg_P4.Columns[0].HeaderText = "Num";
                            }
                            dgvRecvMsg_P4.Columns[1].Name = "MODE";
                            dgvRecvMsg_P4.Columns[1].HeaderText = "MODE";
                            dgvRecvMsg_P4.Columns[2].Name = "ID(hex)";
                            dgvRecvMsg_P4.Columns[2].HeaderText = "ID(hex)";
                            dgvRecvMsg_P4.Columns[3].Name = "Type";
                            dgvRecvMsg_P4.Columns[3].HeaderText = "Type";
                            dgvRecvMsg_P4.Columns[4].Name = "DL";
                            dgvRecvMsg_P4.Columns[4].HeaderText = "DL";
                            dgvRecvMsg_P4.Columns[5].Name = "Data";
                            dgvRecvMsg_P4.Columns[5].HeaderText = "Data";
                            // TimeStamp(sec) in scroll mode, CycleTime(sec) otherwise.
                            if (ScrollMode == true)
                            {
                                dgvRecvMsg_P4.Columns[6].Name = "TimeStamp(sec)";
                                dgvRecvMsg_P4.Columns[6].HeaderText = "TimeStamp(sec)";
                            }
                            else
                            {
                                dgvRecvMsg_P4.Columns[6].Name = "CycleTime(sec)";
                                dgvRecvMsg_P4.Columns[6].HeaderText = "CycleTime(sec)";
                            }

                            // Fixed widths for the port 4 columns.
                            for (int iIndex = 0; iIndex < 7; iIndex++)
                            {
                                dgvRecvMsg_P4.Columns[iIndex].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                            }

                            dgvRecvMsg_P4.Refresh();
                            // Port 4, with a null data source, through the receive setter.
                            SetCANRxGrid_DataSource(CANPort, null);

                            // Port 4 turns virtual mode on only when RealTimeMode is true.
                            if (RealTimeMode == true)
                            {
                                dgvRecvMsg_P4.VirtualMode = true;
                                // An earlier subscription to the port 4 handler is detached
                                // first, so every call leaves exactly one.
                                dgvRecvMsg_P4.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvRxCAN4_CellValueNeeded);
                                dgvRecvMsg_P4.CellValueNeeded += new DataGridViewCellValueEventHandler(dgvRxCAN4_CellValueNeeded);
                                // Scroll mode presets DGVDisplayMaxRowCount rows; otherwise it
                                // presets MaxSuppCANRxCmdNum rows, one per frame slot.
                                if (ScrollMode == true)
                                {
                                    //因為是用ScrollBar的方式看資料，因此分配數量比較大
                                    dgvRecvMsg_P4.RowCount = (int)DGVDisplayMaxRowCount;
                                }
                                else
                                {
                                    //因為是用指穩的方式看收到的資料，因此分配數量比較少
                                    dgvRecvMsg_P4.RowCount = MaxSuppCANRxCmdNum;
                                }
                            }
                            else
                            {
                                // Virtual mode off, and the port 4 handler removed.
                                dgvRecvMsg_P4.VirtualMode = false;
                                dgvRecvMsg_P4.CellValueNeeded -= new DataGridViewCellValueEventHandler(dgvRxCAN4_CellValueNeeded);
                            }

                            // Index 3 gets a new receive table.
                            DataTable_CANRxDGV[3] = new System.Data.DataTable();

                            // The table's column names follow the same ScrollMode choice as the
                            // grid's.
                            if (ScrollMode == true)
                            {
                                DataTable_CANRxDGV[3].Columns.Add("No", System.Type.GetType("System.Int32"));
                            }
                            else
                            {
                                DataTable_CANRxDGV[3].Columns.Add("Num", System.Type.GetType("System.Int32"));
                            }
                            DataTable_CANRxDGV[3].Columns.Add("MODE", System.Type.GetType("System.Byte"));
                            DataTable_CANRxDGV[3].Columns.Add("ID(hex)", System.Type.GetType("System.String"));
                            DataTable_CANRxDGV[3].Columns.Add("Type", System.Type.GetType("System.Byte"));
                            DataTable_CANRxDGV[3].Columns.Add("DL", System.Type.GetType("System.String"));
                            DataTable_CANRxDGV[3].Columns.Add("Data", System.Type.GetType("System.String"));
                            if (ScrollMode == true)
                            {
                                DataTable_CANRxDGV[3].Columns.Add("TimeStamp(sec)", System.Type.GetType("System.String"));
                            }
                            else
                            {
                                DataTable_CANRxDGV[3].Columns.Add("CycleTime(sec)", System.Type.GetType("System.String"));
                            }

                            // All MaxSuppCANRxCmdNum slots of row 3 in CANRxFrame get new frames.
                            for (int iIndex = 0; iIndex < MaxSuppCANRxCmdNum; iIndex++)
                                CANRxFrame[3, iIndex] = new CANRxFrame();
                        }
                        // Ends the last receive case.
                        break;
                    }
            }
        }
    }
}
