/*
 * Updates the per-port CAN message grids, counters and Send buttons of the form for ports 1 to 4,
 * and can be called from any thread. Every method takes a 1-based port number and picks that
 * port's control. It also picks the matching 0-based slot of the shared DataTable_CANRxDGV,
 * DataTable_CANTxDGV, CANRxDGV_RowNo and CANTxDGV_RowNo arrays, and it does nothing for any other
 * number. When a method is called off the UI thread, it re-invokes itself through Invoke with its
 * own delegate. This blocks the caller until the UI thread has run the same method again, this
 * time taking the direct branch. Receive rows go only into the DataTables, while transmit rows go
 * into both the table and the grid, which must stay row-aligned for ModifyCANTxGrid_RowData.
 */
using System;
using System.Drawing;
using System.Timers;
using System.Data;
using System.Windows.Forms;
using Microsoft.Win32;
using pisocanfd_net;

namespace PISO_CANFD_Utility
{
    public partial class mainForm : System.Windows.Forms.Form
    {
        #region CANRx DataGridView
        /// <summary>
        /// Setup CAN Rx DataGridView Clear Row.
        /// </summary>
        /// <param name="CANPort">CAN#</param>
        public void SetCANRxGrid_ClearRow(byte CANPort)
        {
            // Ports 1 to 4 map to array slots 0 to 3, and any other port value matches no case, so
            // the call returns with nothing cleared and no error. Each case empties the port's
            // receive table, resets its row counter and redraws that port's grid.
            switch (CANPort)
            {
                case 1: 
                    // Off the UI thread, the same method is queued through Invoke and runs again
                    // on the UI thread, where InvokeRequired is false. Invoke waits for that run,
                    // so the rows are already gone when the caller resumes.
                    if (dgvRecvMsg_P1.InvokeRequired)
                    {
                        ClearCANRxDGVRowCallback c = new ClearCANRxDGVRowCallback(SetCANRxGrid_ClearRow);
                        Invoke(c, new object[] { CANPort });
                        break;
                    }
                    else
                    {
                        // The counter is reset together with the table so that later
                        // AddCANRxGrid_RowData increments start again from zero. For example,
                        // after 250 received rows, clearing gives 0 and the next add gives 1.
                        CANRxDGV_RowNo[0] = 0;
                        DataTable_CANRxDGV[0].Rows.Clear();
                        dgvRecvMsg_P1.PerformLayout();
                        // Rows.Count is read after the clear, so the value passed here is 0.
                        // PerformLayout just before this applies the grid's pending layout, and
                        // Refresh then repaints at once rather than waiting for a paint message.
                        EnsureVisibleRow(this.dgvRecvMsg_P1, DataTable_CANRxDGV[0].Rows.Count);
                        dgvRecvMsg_P1.Refresh();
                        break;
                    }

                case 2:
                    // Port 2 goes through the same steps on slot 1 and dgvRecvMsg_P2, with its own
                    // thread check on that grid.
                    if (dgvRecvMsg_P2.InvokeRequired)
                    {
                        ClearCANRxDGVRowCallback c = new ClearCANRxDGVRowCallback(SetCANRxGrid_ClearRow);
                        Invoke(c, new object[] { CANPort });
                        break;
                    }
                    else
                    {
                        CANRxDGV_RowNo[1] = 0;
                        DataTable_CANRxDGV[1].Rows.Clear();
                        dgvRecvMsg_P2.PerformLayout();
                        EnsureVisibleRow(this.dgvRecvMsg_P2, DataTable_CANRxDGV[1].Rows.Count);
                        dgvRecvMsg_P2.Refresh();
                        break;
                    }

                case 3:
                    // Port 3 uses slot 2 of the table and counter arrays and the dgvRecvMsg_P3
                    // grid.
                    if (dgvRecvMsg_P3.InvokeRequired)
                    {
                        ClearCANRxDGVRowCallback c = new ClearCANRxDGVRowCallback(SetCANRxGrid_ClearRow);
                        Invoke(c, new object[] { CANPort });
                        break;
                    }
                    else
                    {
                        CANRxDGV_RowNo[2] = 0;
                        DataTable_CANRxDGV[2].Rows.Clear();
                        dgvRecvMsg_P3.PerformLayout();
                        EnsureVisibleRow(this.dgvRecvMsg_P3, DataTable_CANRxDGV[2].Rows.Count);
                        dgvRecvMsg_P3.Refresh();
                        break;
                    }

                case 4:
                    // Port 4 uses slot 3 of the table and counter arrays and the dgvRecvMsg_P4
                    // grid.
                    if (dgvRecvMsg_P4.InvokeRequired)
                    {
                        ClearCANRxDGVRowCallback c = new ClearCANRxDGVRowCallback(SetCANRxGrid_ClearRow);
                        Invoke(c, new object[] { CANPort });
                        break;
                    }
                    else
                    {
                        CANRxDGV_RowNo[3] = 0;
                        DataTable_CANRxDGV[3].Rows.Clear();
                        dgvRecvMsg_P4.PerformLayout();
                        EnsureVisibleRow(this.dgvRecvMsg_P4, DataTable_CANRxDGV[3].Rows.Count);
                        dgvRecvMsg_P4.Refresh();
                        break;
                    }

            }
        }

        /// <summary>
        /// Setup CAN Rx DataGridView Clear Column.
        /// </summary>
        /// <param name="CANPort">CAN#</param>
        private void SetCANRxGrid_ClearColumn(byte CANPort)
        {
            // Removes every column of the chosen receive grid and resets that port's row counter.
            // The rows held in DataTable_CANRxDGV for that port are not touched here, so only the
            // grid's column set and the counter change. Ports outside 1 to 4 are ignored.
            switch (CANPort)
            {
                case 1: 
                    // Columns.Clear changes the control, so the call is marshalled to the UI
                    // thread before it runs.
                    if (dgvRecvMsg_P1.InvokeRequired)
                    {
                        ClearCANRxDGVColumnCallback c = new ClearCANRxDGVColumnCallback(SetCANRxGrid_ClearColumn);
                        Invoke(c, new object[] { CANPort });
                        break;
                    }
                    else
                    {
                        // The columns are cleared before the counter is zeroed, so if
                        // Columns.Clear throws, the counter keeps its old value.
                        dgvRecvMsg_P1.Columns.Clear();
                        CANRxDGV_RowNo[0] = 0;
                        break;
                    }

                case 2: 
                    if (dgvRecvMsg_P2.InvokeRequired)
                    {
                        ClearCANRxDGVColumnCallback c = new ClearCANRxDGVColumnCallback(SetCANRxGrid_ClearColumn);
                        Invoke(c, new object[] { CANPort });
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P2.Columns.Clear();
                        CANRxDGV_RowNo[1] = 0;
                        break;
                    }

                case 3: 
                    if (dgvRecvMsg_P3.InvokeRequired)
                    {
                        // Port 3 marshals in the same way and clears dgvRecvMsg_P3 and slot 2 of
                        // the counter.
                        ClearCANRxDGVColumnCallback c = new ClearCANRxDGVColumnCallback(SetCANRxGrid_ClearColumn);
                        Invoke(c, new object[] { CANPort });
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P3.Columns.Clear();
                        CANRxDGV_RowNo[2] = 0;
                        break;
                    }

                case 4: 
                    if (dgvRecvMsg_P4.InvokeRequired)
                    {
                        // Port 4 marshals in the same way and clears dgvRecvMsg_P4 and slot 3 of
                        // the counter.
                        ClearCANRxDGVColumnCallback c = new ClearCANRxDGVColumnCallback(SetCANRxGrid_ClearColumn);
                        Invoke(c, new object[] { CANPort });
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P4.Columns.Clear();
                        CANRxDGV_RowNo[3] = 0;
                        break;
                    }

            }
        }

        /// <summary>
        /// Setup the row data at CAN Rx DataGridView.
        /// </summary>
        /// <param name="CANPort">CAN#</param>
        /// <param name="rowdata">the row data</param>
        public void AddCANRxGrid_RowData(byte CANPort, object[] rowdata)
        {
            // Appends one received message as a new row of the port's DataTable and counts it. The
            // grid control itself is not written here and no repaint is forced;
            // SetCANRxGrid_AutoScroll and SetCANRxGrid_Refresh are the calls that repaint. The
            // rowdata values fill the table's columns by position, so their order must match the
            // table's column order.
            switch (CANPort)
            {
                case 1:
                    // Invoke blocks until the UI thread has added the row. The table write
                    // therefore happens on the thread that owns the grid, and the row is in place
                    // when the caller continues.
                    if (dgvRecvMsg_P1.InvokeRequired)
                    {
                        AddCANRxDGVRowsCallback c = new AddCANRxDGVRowsCallback(AddCANRxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowdata });
                        break;
                    }
                    else
                    {
                        DataTable_CANRxDGV[0].Rows.Add(rowdata);
                        // The counter is bumped only after Rows.Add succeeds. A row the table
                        // rejects, such as a value its column type cannot take, leaves the count
                        // equal to the rows actually added since the last clear.
                        CANRxDGV_RowNo[0]++;
                        break;
                    }

                case 2:
                    // Port 2 adds to slot 1 of both arrays and uses dgvRecvMsg_P2 for the thread
                    // check.
                    if (dgvRecvMsg_P2.InvokeRequired)
                    {
                        AddCANRxDGVRowsCallback c = new AddCANRxDGVRowsCallback(AddCANRxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowdata });
                        break;
                    }
                    else
                    {
                        DataTable_CANRxDGV[1].Rows.Add(rowdata);
                        CANRxDGV_RowNo[1]++;
                        break;
                    }

                case 3:
                    if (dgvRecvMsg_P3.InvokeRequired)
                    {
                        // Port 3 adds to slot 2 and checks dgvRecvMsg_P3.
                        AddCANRxDGVRowsCallback c = new AddCANRxDGVRowsCallback(AddCANRxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowdata });
                        break;
                    }
                    else
                    {
                        DataTable_CANRxDGV[2].Rows.Add(rowdata);
                        CANRxDGV_RowNo[2]++;
                        break;
                    }

                case 4:
                    if (dgvRecvMsg_P4.InvokeRequired)
                    {
                        // Port 4 adds to slot 3 and checks dgvRecvMsg_P4.
                        AddCANRxDGVRowsCallback c = new AddCANRxDGVRowsCallback(AddCANRxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowdata });
                        break;
                    }
                    else
                    {
                        DataTable_CANRxDGV[3].Rows.Add(rowdata);
                        CANRxDGV_RowNo[3]++;
                        break;
                    }

            }

        }
                
        /// <summary>
        /// Setup the row data at CAN Tx DataGridView.
        /// </summary>
        /// <param name="CANPort">CAN#</param>
        /// <param name="rowdata">the row data</param>
        public void AddCANTxGrid_RowData(byte CANPort, object[] rowdata)
        {
            // Appends one transmit row to both the port's DataTable and its send grid, and counts
            // it in CANTxDGV_RowNo. Unlike the receive path, grid rows are added directly, which
            // DataGridView allows only while the grid has no DataSource. The table and the grid
            // are therefore two copies that are kept in step by hand.
            switch (CANPort)
            {
                case 1:
                    if (dgvSendMsg_P1.InvokeRequired)
                    {
                        AddCANTxDGVRowsCallback c = new AddCANTxDGVRowsCallback(AddCANTxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowdata });
                        break;
                    }
                    else
                    {
                        // The table is written first, then the grid. If the table rejects rowdata,
                        // neither copy grows. If the grid add throws after the table add, the
                        // table holds one more row than the grid, and later index-based edits no
                        // longer line up.
                        DataTable_CANTxDGV[0].Rows.Add(rowdata);
                        dgvSendMsg_P1.Rows.Add(rowdata);
                        // The counter is bumped after both adds. With both copies empty and the
                        // counter at 0, the fifth row lands at index 4 in the table and in the
                        // grid and leaves the counter at 5.
                        CANTxDGV_RowNo[0]++;
                        break;
                    }

                case 2:
                    // Port 2 makes the same pair of writes to DataTable_CANTxDGV[1] and
                    // dgvSendMsg_P2.
                    if (dgvSendMsg_P2.InvokeRequired)
                    {
                        AddCANTxDGVRowsCallback c = new AddCANTxDGVRowsCallback(AddCANTxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowdata });
                        break;
                    }
                    else
                    {
                        DataTable_CANTxDGV[1].Rows.Add(rowdata);
                        dgvSendMsg_P2.Rows.Add(rowdata);
                        CANTxDGV_RowNo[1]++;
                        break;
                    }

                case 3:
                    // Port 3 makes the same pair of writes to DataTable_CANTxDGV[2] and
                    // dgvSendMsg_P3.
                    if (dgvSendMsg_P3.InvokeRequired)
                    {
                        AddCANTxDGVRowsCallback c = new AddCANTxDGVRowsCallback(AddCANTxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowdata });
                        break;
                    }
                    else
                    {
                        DataTable_CANTxDGV[2].Rows.Add(rowdata);
                        dgvSendMsg_P3.Rows.Add(rowdata);
                        CANTxDGV_RowNo[2]++;
                        break;
                    }

                case 4:
                    // Port 4 makes the same pair of writes to DataTable_CANTxDGV[3] and
                    // dgvSendMsg_P4.
                    if (dgvSendMsg_P4.InvokeRequired)
                    {
                        AddCANTxDGVRowsCallback c = new AddCANTxDGVRowsCallback(AddCANTxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowdata });
                        break;
                    }
                    else
                    {
                        DataTable_CANTxDGV[3].Rows.Add(rowdata);
                        dgvSendMsg_P4.Rows.Add(rowdata);
                        CANTxDGV_RowNo[3]++;
                        break;
                    }

            }

        }
        /// <summary>
        /// Setup modify the row data at CAN Rx DataGridView.
        /// </summary>
        /// <param name="CANPort">CAN#</param>
        /// <param name="rowdata">the row data</param>
        public void ModifyCANRxGrid_RowData(byte CANPort, int rowindex, object[] rowdata)
        {
            // Overwrites the fields of an existing receive row in place. rowindex is the 0-based
            // position in the port's DataTable, and an index outside 0 to Rows.Count - 1 throws
            // from the row indexer. The row count and CANRxDGV_RowNo stay unchanged.
            switch (CANPort)
            {
                case 1:
                    // The port, index and values are all forwarded through Invoke so that the
                    // UI-thread pass edits the same row.
                    if (dgvRecvMsg_P1.InvokeRequired)
                    {
                        ModifyCANRxDGVRowsCallback c = new ModifyCANRxDGVRowsCallback(ModifyCANRxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowindex, rowdata });
                        break;
                    }
                    else
                    {
                        // Assigning ItemArray sets the columns from rowdata by position in one
                        // assignment, rather than column by column as the transmit version does.
                        DataTable_CANRxDGV[0].Rows[rowindex].ItemArray = rowdata;
                        break;
                    }

                case 2:
                    if (dgvRecvMsg_P2.InvokeRequired)
                    {
                        ModifyCANRxDGVRowsCallback c = new ModifyCANRxDGVRowsCallback(ModifyCANRxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowindex, rowdata });
                        break;
                    }
                    else
                    {
                        DataTable_CANRxDGV[1].Rows[rowindex].ItemArray = rowdata;
                        break;
                    }

                case 3:
                    // Port 3 edits row rowindex of DataTable_CANRxDGV[2].
                    if (dgvRecvMsg_P3.InvokeRequired)
                    {
                        ModifyCANRxDGVRowsCallback c = new ModifyCANRxDGVRowsCallback(ModifyCANRxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowindex, rowdata });
                        break;
                    }
                    else
                    {
                        DataTable_CANRxDGV[2].Rows[rowindex].ItemArray = rowdata;
                        break;
                    }

                case 4:
                    if (dgvRecvMsg_P4.InvokeRequired)
                    {
                        ModifyCANRxDGVRowsCallback c = new ModifyCANRxDGVRowsCallback(ModifyCANRxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowindex, rowdata });
                        break;
                    }
                    else
                    {
                        DataTable_CANRxDGV[3].Rows[rowindex].ItemArray = rowdata;
                        break;
                    }

            }

        }
        /// <summary>
        /// Setup modify the row data at CAN Tx DataGridView.
        /// </summary>
        /// <param name="CANPort">CAN#</param>
        /// <param name="rowdata">the row data</param>
        public void ModifyCANTxGrid_RowData(byte CANPort, int rowindex, object[] rowdata)
        {
            // Updates one transmit row in both copies, column by column, using the same rowindex
            // for the DataTable row and the grid row. It relies on AddCANTxGrid_RowData having
            // kept both copies in the same order. Only the first rowdata.Length columns are
            // written; for example, a 3-value array on a 6-column row changes columns 0 to 2 and
            // leaves 3 to 5 as they were.
            switch (CANPort)
            {
                case 1:
                    if (dgvSendMsg_P1.InvokeRequired)
                    {
                        ModifyCANTxDGVRowsCallback c = new ModifyCANTxDGVRowsCallback(ModifyCANTxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowindex, rowdata });
                        break;
                    }
                    else
                    {
                        // Both rows are fetched before any write, so a bad rowindex throws before
                        // either copy changes.
                        DataRow DataTable_DataRow = DataTable_CANTxDGV[0].Rows[rowindex];
                        DataGridViewRow DataViewRow = dgvSendMsg_P1.Rows[rowindex];               

                        // Each column is written to the table and the cell together. If rowdata is
                        // longer than the column count, an indexer throws part way, after the
                        // earlier columns have already been updated in both copies.
                        for (int i = 0; i < rowdata.Length; i++)
                        {
                            DataTable_DataRow[i] = rowdata[i];
                            DataViewRow.Cells[i].Value = rowdata[i];
                        }
                        break;
                    }

                case 2:
                    // Port 2 repeats the loop on DataTable_CANTxDGV[1] and dgvSendMsg_P2.
                    if (dgvSendMsg_P2.InvokeRequired)
                    {
                        ModifyCANTxDGVRowsCallback c = new ModifyCANTxDGVRowsCallback(ModifyCANTxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowindex, rowdata });
                        break;
                    }
                    else
                    {
                        DataRow DataTable_DataRow = DataTable_CANTxDGV[1].Rows[rowindex];
                        DataGridViewRow DataViewRow = dgvSendMsg_P2.Rows[rowindex];

                        for (int i = 0; i < rowdata.Length; i++)
                        {
                            DataTable_DataRow[i] = rowdata[i];
                            DataViewRow.Cells[i].Value = rowdata[i];
                        }
                        break;
                    }

                case 3:
                    // Port 3 repeats the loop on DataTable_CANTxDGV[2] and dgvSendMsg_P3.
                    if (dgvSendMsg_P3.InvokeRequired)
                    {
                        ModifyCANTxDGVRowsCallback c = new ModifyCANTxDGVRowsCallback(ModifyCANTxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowindex, rowdata });
                        break;
                    }
                    else
                    {
                        DataRow DataTable_DataRow = DataTable_CANTxDGV[2].Rows[rowindex];
                        DataGridViewRow DataViewRow = dgvSendMsg_P3.Rows[rowindex];

                        for (int i = 0; i < rowdata.Length; i++)
                        {
                            DataTable_DataRow[i] = rowdata[i];
                            DataViewRow.Cells[i].Value = rowdata[i];
                        }
                        break;
                    }

                case 4:
                    // Port 4 repeats the loop on DataTable_CANTxDGV[3] and dgvSendMsg_P4.
                    if (dgvSendMsg_P4.InvokeRequired)
                    {
                        ModifyCANTxDGVRowsCallback c = new ModifyCANTxDGVRowsCallback(ModifyCANTxGrid_RowData);
                        Invoke(c, new object[] { CANPort, rowindex, rowdata });
                        break;
                    }
                    else
                    {
                        DataRow DataTable_DataRow = DataTable_CANTxDGV[3].Rows[rowindex];
                        DataGridViewRow DataViewRow = dgvSendMsg_P4.Rows[rowindex];

                        for (int i = 0; i < rowdata.Length; i++)
                        {
                            DataTable_DataRow[i] = rowdata[i];
                            DataViewRow.Cells[i].Value = rowdata[i];
                        }
                        break;
                    }

            }

        }
        /// <summary>
        /// Setup CAN Rx DataGridView auto scroll row element.
        /// </summary>
        /// <param name="CANPort">CAN#</param>
        public void SetCANRxGrid_AutoScroll(byte CANPort)
        {
            // Brings the port's receive grid to its newest row and repaints it. This is one of the
            // two methods here that repaint after AddCANRxGrid_RowData has appended rows to the
            // table.
            switch (CANPort)
            {
                case 1:
                    if (dgvRecvMsg_P1.InvokeRequired)
                    {
                        SetCANRxDGVDisplayedCellCallback c = new SetCANRxDGVDisplayedCellCallback(SetCANRxGrid_AutoScroll);
                        Invoke(c, new object[] { CANPort});
                        break;
                    }
                    else
                    {
                        // PerformLayout applies the grid's pending layout before the scroll
                        // request is made.
                        dgvRecvMsg_P1.PerformLayout();
                        // The target is the last row's index, Rows.Count - 1: with 10 rows in the
                        // table it is 9. An empty table gives -1, so EnsureVisibleRow receives a
                        // negative index in that case.
                        EnsureVisibleRow(this.dgvRecvMsg_P1, DataTable_CANRxDGV[0].Rows.Count-1);
                        // Refresh repaints immediately instead of waiting for the next paint
                        // message, so the new position shows even while the UI thread keeps
                        // running further invoked calls.
                        dgvRecvMsg_P1.Refresh();
                        break;
                    }
                
                case 2:
                    // Port 2 scrolls dgvRecvMsg_P2 to the last row of DataTable_CANRxDGV[1].
                    if (dgvRecvMsg_P2.InvokeRequired)
                    {
                        SetCANRxDGVDisplayedCellCallback c = new SetCANRxDGVDisplayedCellCallback(SetCANRxGrid_AutoScroll);
                        Invoke(c, new object[] {CANPort });
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P2.PerformLayout();
                        EnsureVisibleRow(this.dgvRecvMsg_P2, DataTable_CANRxDGV[1].Rows.Count-1);
                        dgvRecvMsg_P2.Refresh();
                        break;
                    }
                
                case 3:
                    // Port 3 scrolls dgvRecvMsg_P3 to the last row of DataTable_CANRxDGV[2].
                    if (dgvRecvMsg_P3.InvokeRequired)
                    {
                        SetCANRxDGVDisplayedCellCallback c = new SetCANRxDGVDisplayedCellCallback(SetCANRxGrid_AutoScroll);
                        Invoke(c, new object[] { CANPort});
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P3.PerformLayout();
                        EnsureVisibleRow(this.dgvRecvMsg_P3, DataTable_CANRxDGV[2].Rows.Count-1);
                        dgvRecvMsg_P3.Refresh();
                        break;
                    }

                case 4:
                    // Port 4 scrolls dgvRecvMsg_P4 to the last row of DataTable_CANRxDGV[3].
                    if (dgvRecvMsg_P4.InvokeRequired)
                    {
                        SetCANRxDGVDisplayedCellCallback c = new SetCANRxDGVDisplayedCellCallback(SetCANRxGrid_AutoScroll);
                        Invoke(c, new object[] { CANPort});
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P4.PerformLayout();
                        EnsureVisibleRow(this.dgvRecvMsg_P4, DataTable_CANRxDGV[3].Rows.Count-1);
                        dgvRecvMsg_P4.Refresh();
                        break;
                    }

            }
        }

        /// <summary>
        /// Setup CAN Rx DataGridView enable/disable.
        /// </summary>
        /// <param name="CANPort">CAN#</param>
        /// <param name="EnableMode">true/false</param>
        public void SetCANRxGrid_Enable(byte CANPort, bool EnableMode)
        {
            // Turns user interaction with one receive grid on or off, without changing its rows or
            // counter. Ports outside 1 to 4 change nothing.
            switch (CANPort)
            {
                case 1:
                    // EnableMode travels with the port through Invoke so that the UI-thread pass
                    // applies the same state.
                    if (dgvRecvMsg_P1.InvokeRequired)
                    {
                        SetCANRxDGVEnableCallback c = new SetCANRxDGVEnableCallback(SetCANRxGrid_Enable);
                        Invoke(c, new object[] { CANPort, EnableMode });
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P1.Enabled = EnableMode;
                        break;
                    }

                case 2:
                    if (dgvRecvMsg_P2.InvokeRequired)
                    {
                        SetCANRxDGVEnableCallback c = new SetCANRxDGVEnableCallback(SetCANRxGrid_Enable);
                        Invoke(c, new object[] { CANPort, EnableMode });
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P2.Enabled = EnableMode;
                        break;
                    }

                case 3:
                    // Port 3 sets Enabled on dgvRecvMsg_P3.
                    if (dgvRecvMsg_P3.InvokeRequired)
                    {
                        SetCANRxDGVEnableCallback c = new SetCANRxDGVEnableCallback(SetCANRxGrid_Enable);
                        Invoke(c, new object[] { CANPort, EnableMode });
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P3.Enabled = EnableMode;
                        break;
                    }

                case 4:
                    // Port 4 sets Enabled on dgvRecvMsg_P4.
                    if (dgvRecvMsg_P4.InvokeRequired)
                    {
                        SetCANRxDGVEnableCallback c = new SetCANRxDGVEnableCallback(SetCANRxGrid_Enable);
                        Invoke(c, new object[] { CANPort, EnableMode });
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P4.Enabled = EnableMode;
                        break;
                    }

            }
        }
        /// <summary>
        /// Setup CAN Rx DataGridView refresh.
        /// </summary>
        /// <param name="CANPort">CAN#</param>
        public void SetCANRxGrid_Refresh(byte CANPort)
        {
            // Repaints a receive grid immediately. Unlike SetCANRxGrid_AutoScroll, it neither lays
            // out nor scrolls, so the visible position stays where it was.
            switch (CANPort)
            {
                case 1:
                    // Refresh acts on the control, so it too must run on the UI thread.
                    if (dgvRecvMsg_P1.InvokeRequired)
                    {
                        SetCANRxDGVRefreshCallback c = new SetCANRxDGVRefreshCallback(SetCANRxGrid_Refresh);
                        Invoke(c, new object[] { CANPort });
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P1.Refresh();
                        break;
                    }

                case 2:
                    if (dgvRecvMsg_P2.InvokeRequired)
                    {
                        SetCANRxDGVRefreshCallback c = new SetCANRxDGVRefreshCallback(SetCANRxGrid_Refresh);
                        Invoke(c, new object[] { CANPort });
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P2.Refresh();
                        break;
                    }

                case 3:
                    // Port 3 repaints dgvRecvMsg_P3.
                    if (dgvRecvMsg_P3.InvokeRequired)
                    {
                        SetCANRxDGVRefreshCallback c = new SetCANRxDGVRefreshCallback(SetCANRxGrid_Refresh);
                        Invoke(c, new object[] { CANPort });
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P3.Refresh();
                        break;
                    }

                case 4:
                    if (dgvRecvMsg_P4.InvokeRequired)
                    {
                        SetCANRxDGVRefreshCallback c = new SetCANRxDGVRefreshCallback(SetCANRxGrid_Refresh);
                        Invoke(c, new object[] { CANPort });
                        break;
                    }
                    else
                    {
                        dgvRecvMsg_P4.Refresh();
                        break;
                    }

            }
        }        
        #endregion CANRx DataGridView

        #region CANTx status
        /// <summary>
        /// Setup CANTx data.
        /// </summary>
        /// <param name="CANPort">Port #</param>
        /// <param name="Cnt">send count</param>
        public void SetCANTx_SendCnt(byte CANPort, uint Cnt)
        {
            // Shows a port's transmit count as decimal text; for example, 1234 becomes "1234".
            // Being a uint, the count runs from 0 up to 4294967295. Here the break sits after the
            // if/else, which ends each case just as the breaks inside the branches do in the grid
            // methods.
            switch (CANPort)
            {
                case 1:
                    // Invoke blocks the caller until the text box has been updated on the UI
                    // thread.
                    if (txtSendMsg_P1_SendCnt.InvokeRequired)
                    {
                        SetCANTxSendCntCallback c = new SetCANTxSendCntCallback(SetCANTx_SendCnt);
                        Invoke(c, new object[] { CANPort, Cnt });
                    }
                    else
                    {
                        txtSendMsg_P1_SendCnt.Text = Cnt.ToString();
                    }
                    break;

                case 2:
                    if (txtSendMsg_P2_SendCnt.InvokeRequired)
                    {
                        SetCANTxSendCntCallback c = new SetCANTxSendCntCallback(SetCANTx_SendCnt);
                        Invoke(c, new object[] { CANPort, Cnt });
                    }
                    else
                    {
                        txtSendMsg_P2_SendCnt.Text = Cnt.ToString();
                    }
                    break;
                case 3:
                    // Port 3 writes the count to txtSendMsg_P3_SendCnt.
                    if (txtSendMsg_P3_SendCnt.InvokeRequired)
                    {
                        SetCANTxSendCntCallback c = new SetCANTxSendCntCallback(SetCANTx_SendCnt);
                        Invoke(c, new object[] { CANPort, Cnt });
                    }
                    else
                    {
                        txtSendMsg_P3_SendCnt.Text = Cnt.ToString();
                    }
                    break;
                // Port 4 writes the count to txtSendMsg_P4_SendCnt.
                case 4:
                    if (txtSendMsg_P4_SendCnt.InvokeRequired)
                    {
                        SetCANTxSendCntCallback c = new SetCANTxSendCntCallback(SetCANTx_SendCnt);
                        Invoke(c, new object[] { CANPort, Cnt });
                    }
                    else
                    {
                        txtSendMsg_P4_SendCnt.Text = Cnt.ToString();
                    }
                    break;
            }
        }
        #endregion CANTx Status

        #region CANRx status
        /// <summary>
        /// Setup CANRx data.
        /// </summary>
        /// <param name="CANPort">Port #</param>
        /// <param name="Cnt">receive count</param>
        public void SetCANRx_RecvCnt(byte CANPort, uint Cnt)
        {
            // Writes the port's receive count to its receive-count text box, with the same
            // UI-thread marshalling and decimal formatting as SetCANTx_SendCnt.
            switch (CANPort)
            {
                case 1:
                    if (txtRecvMsg_P1_RecvCnt.InvokeRequired)
                    {
                        SetCANRxRecvCntCallback c = new SetCANRxRecvCntCallback(SetCANRx_RecvCnt);
                        Invoke(c, new object[] { CANPort, Cnt });
                    }
                    else
                    {
                        txtRecvMsg_P1_RecvCnt.Text = Cnt.ToString();
                    }
                    break;

                case 2:
                    if (txtRecvMsg_P2_RecvCnt.InvokeRequired)
                    {
                        SetCANRxRecvCntCallback c = new SetCANRxRecvCntCallback(SetCANRx_RecvCnt);
                        Invoke(c, new object[] { CANPort, Cnt });
                    }
                    else
                    {
                        txtRecvMsg_P2_RecvCnt.Text = Cnt.ToString();
                    }
                    break;

                case 3:
                    // Port 3 writes the count to txtRecvMsg_P3_RecvCnt.
                    if (txtRecvMsg_P3_RecvCnt.InvokeRequired)
                    {
                        SetCANRxRecvCntCallback c = new SetCANRxRecvCntCallback(SetCANRx_RecvCnt);
                        Invoke(c, new object[] { CANPort, Cnt });
                    }
                    else
                    {
                        txtRecvMsg_P3_RecvCnt.Text = Cnt.ToString();
                    }
                    break;

                case 4:
                    // Port 4 writes the count to txtRecvMsg_P4_RecvCnt.
                    if (txtRecvMsg_P4_RecvCnt.InvokeRequired)
                    {
                        SetCANRxRecvCntCallback c = new SetCANRxRecvCntCallback(SetCANRx_RecvCnt);
                        Invoke(c, new object[] { CANPort, Cnt });
                    }
                    else
                    {
                        txtRecvMsg_P4_RecvCnt.Text = Cnt.ToString();
                    }
                    break;
            }
        }
        #endregion CANRx Status

        #region CANTx status
        /// <summary>
        /// Setup button send.
        /// </summary>
        /// <param name="CANPort">Port #</param>
        /// <param name="str">button text</param>
        public void SetCANTx_SendBtnText(byte CANPort, string str)
        {
            // Sets the Send button's caption for a port and, for the two captions the code
            // recognises, its colour. Ports outside 1 to 4 leave every button as it is.
            switch (CANPort)
            {
                case 1:
                    // The caption string is forwarded through Invoke so that the UI-thread pass
                    // applies the same text and colour rule.
                    if (btnSendMsg_P1_Send.InvokeRequired)
                    {
                        SetCANSendBtnTextCallback c = new SetCANSendBtnTextCallback(SetCANTx_SendBtnText);
                        Invoke(c, new object[] { CANPort, str });
                    }
                    else
                    {
                        btnSendMsg_P1_Send.Text = str;
                        // The comparison is exact and case-sensitive. "Send" gives an opaque
                        // colour with blue highest (ARGB ff, c0, c0, ff), and "Pause" gives one
                        // with red highest (ff, ff, c0, c0). Any other caption, such as "send",
                        // keeps whatever BackColor the button already had.
                        if (str == "Send") btnSendMsg_P1_Send.BackColor = System.Drawing.Color.FromArgb(0xff, 0xc0, 0xc0, 0xff);
                        if (str == "Pause") btnSendMsg_P1_Send.BackColor = System.Drawing.Color.FromArgb(0xff, 0xff, 0xc0, 0xc0);
                    }
                    break;

                case 2:
                    // Port 2 applies the same caption and colour rule to btnSendMsg_P2_Send.
                    if (btnSendMsg_P2_Send.InvokeRequired)
                    {
                        SetCANSendBtnTextCallback c = new SetCANSendBtnTextCallback(SetCANTx_SendBtnText);
                        Invoke(c, new object[] { CANPort, str });
                    }
                    else
                    {
                        btnSendMsg_P2_Send.Text = str;
                        if (str == "Send") btnSendMsg_P2_Send.BackColor = System.Drawing.Color.FromArgb(0xff, 0xc0, 0xc0, 0xff);
                        if (str == "Pause") btnSendMsg_P2_Send.BackColor = System.Drawing.Color.FromArgb(0xff, 0xff, 0xc0, 0xc0);
                    }
                    break;
                case 3:
                    // Port 3 applies the same caption and colour rule to btnSendMsg_P3_Send.
                    if (btnSendMsg_P3_Send.InvokeRequired)
                    {
                        SetCANSendBtnTextCallback c = new SetCANSendBtnTextCallback(SetCANTx_SendBtnText);
                        Invoke(c, new object[] { CANPort, str });
                    }
                    else
                    {
                        btnSendMsg_P3_Send.Text = str;
                        if (str == "Send") btnSendMsg_P3_Send.BackColor = System.Drawing.Color.FromArgb(0xff, 0xc0, 0xc0, 0xff);
                        if (str == "Pause") btnSendMsg_P3_Send.BackColor = System.Drawing.Color.FromArgb(0xff, 0xff, 0xc0, 0xc0);
                    }
                    break;
                case 4:
                    // Port 4 applies the same caption and colour rule to btnSendMsg_P4_Send.
                    if (btnSendMsg_P4_Send.InvokeRequired)
                    {
                        SetCANSendBtnTextCallback c = new SetCANSendBtnTextCallback(SetCANTx_SendBtnText);
                        Invoke(c, new object[] { CANPort, str });
                    }
                    else
                    {
                        btnSendMsg_P4_Send.Text = str;
                        if (str == "Send") btnSendMsg_P4_Send.BackColor = System.Drawing.Color.FromArgb(0xff, 0xc0, 0xc0, 0xff);
                        if (str == "Pause") btnSendMsg_P4_Send.BackColor = System.Drawing.Color.FromArgb(0xff, 0xff, 0xc0, 0xc0);
                    }
                    break;
            }
        }
        #endregion CANTx Status
    }
}
