/*
 * Handles the main form's menu commands and the per-port Record buttons. Loading a configuration
 * clears the four transmit tables, rejects an INI file whose model name differs from CardName,
 * then fills the shared CANTxFrame array and adds one transmit-grid row per stored frame. Saving
 * writes the receive DataTable of the selected port tab to a text file, using the same quoted
 * column header as live recording. Each Record button toggles one port's entries in RecordFlag_Rx,
 * RecordFilePath_Rx, RecordDataIdx and twDevice; the writer is opened with a header on start and
 * closed after a blank line on stop.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using Util;


namespace PISO_CANFD_Utility
{
    /// <summary>
    /// Main
    /// </summary>
    public partial class mainForm : Form
    {
        #region "Public declaration"

        /// <summary>
        /// Each delegate type takes the target CANPort byte first, then the row data, row index,
        /// count, text or mode flags to apply to that port's grid, counter or button.
        /// </summary>
        public delegate void AddCANRxDGVRowsCallback(byte CANPort, object[] rowdata);
        public delegate void AddCANTxDGVRowsCallback(byte CANPort, object[] rowdata);
        public delegate void ClearCANRxDGVColumnCallback(byte CANPort);
        public delegate void ClearCANRxDGVRowCallback(byte CANPort);
        public delegate void ClearCANTxDGVColumnCallback(byte CANPort);
        public delegate void ModifyCANRxDGVRowsCallback(byte CANPort, int rowindex, object[] rowdata);
        public delegate void ModifyCANTxDGVRowsCallback(byte CANPort, int rowindex, object[] rowdata);
        public delegate void SetCANRxDGVDataSourceCallback(byte CANPort, object DataSource);
        public delegate void SetCANRxDGVDisplayedCellCallback(byte CANPort);
        public delegate void SetCANRxDGVEnableCallback(byte CANPort, bool EnableMode);
        public delegate void SetCANRxDGVInitializeCallback(byte CANPort, bool RealTimeMode, bool ScrollOverWriteMode);
        public delegate void SetCANRxDGVRefreshCallback(byte CANPort);
        public delegate void SetCANRxDGVRowCountCallback(byte CANPort, int RowCount);
        public delegate void SetCANRxRecvCntCallback(byte CANPort, UInt32 Cnt);
        public delegate void SetCANSendBtnTextCallback(byte CANPort, string str);
        public delegate void SetCANTxDGVDataSourceCallback(byte CANPort, object DataSource);
        public delegate void SetCANTxDGVInitializeCallback(byte CANPort, bool RealTimeMode);
        public delegate void SetCANTxDGVRowCountCallback(byte CANPort, int RowCount);
        public delegate void SetCANTxSendCntCallback(byte CANPort, UInt32 Cnt);

        #endregion

        #region "Private event method"
        /// <summary>
        /// Rebuilds every port's transmit list from an INI file the user picks; parsing failures
        /// end the load with an error box, and rows added before the failure remain in the grids.
        /// </summary>
        private void tsploadConfiguration_Click(object sender, EventArgs e)
        {
            // The dialog starts in the application folder with "config" as the suggested name and
            // shows only .ini files.
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.InitialDirectory = AppPaths.Path;
            openFileDialog.FileName = "config";
            openFileDialog.Filter = "Configuration files (*.ini)|*.ini";

            //Open configuration file
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                String strOpenPath = openFileDialog.FileName;
                // A name typed for a file that does not exist ends the handler without clearing
                // any table.
                if (System.IO.File.Exists(strOpenPath))
                {

                    //清除Table內資料
                    btnSendMsg_P1_DelTable_Click(null, null);
                    btnSendMsg_P2_DelTable_Click(null, null);
                    btnSendMsg_P3_DelTable_Click(null, null);
                    btnSendMsg_P4_DelTable_Click(null, null);

                    // All four tables were cleared above before the model check, so a rejected
                    // file still leaves them empty.
                    IniFiles iniFile = new IniFiles(strOpenPath);
                    // Errors from the model check and from any Convert call below land in the
                    // single catch, so one bad value stops the rest of the file from loading.
                    try
                    {

                        //Check model name if matched
                        String Section;
                        String Ident;
                        String strValue;
                        UInt32 uTxNum = 0;

                        Section = "ModelName";
                        Ident = "Name";

                        // A missing section or key returns null, which never equals CardName, so a
                        // file without a ModelName section is rejected too.
                        strValue = iniFile.ReadString(Section, Ident, null);
                        if (strValue != CardName)
                        {
                            throw new Exception("Illegal configuration file");
                        }

                        // Read card information
                        for (byte idx = 0; idx < SelectedCardPortNo; idx++)
                        {
                            // Reset for each port so a port with no TxNum key loads zero frames
                            // instead of reusing the previous port's count.
                            uTxNum = 0;
                            // Section names are 1-based while idx is 0-based: idx 0 reads
                            // "CAN1_TxNum".
                            Section = String.Format("CAN{0}_TxNum", idx + 1);
                            Ident = "TxNum";

                            strValue = iniFile.ReadString(Section, Ident, null);

                            // Parsed as UInt16, so a count above 65535 or a non-numeric value
                            // throws and is reported by the catch.
                            if (strValue != null)
                                uTxNum = System.Convert.ToUInt16(strValue);

                            // Frame sections are numbered from zero within each port: port idx 0,
                            // TxIdx 2 reads section "CAN1_Tx2".
                            for (int TxIdx = 0; TxIdx < uTxNum; TxIdx++)
                            {
                                Section = String.Format("CAN{0}_Tx{1}", idx + 1, TxIdx);
                                Ident = "MODE";
                                strValue = iniFile.ReadString(Section, Ident, null);
                                // Each key is optional; an absent key leaves that field of
                                // CANTxFrame as it already was, so stale values can survive into
                                // the new row.
                                if (strValue != null)
                                    CANTxFrame[idx, TxIdx].MODE = System.Convert.ToByte(strValue);

                                Ident = "ID";
                                strValue = iniFile.ReadString(Section, Ident, null);
                                if (strValue != null)
                                    CANTxFrame[idx, TxIdx].ID = System.Convert.ToUInt32(strValue);

                                Ident = "Type";
                                strValue = iniFile.ReadString(Section, Ident, null);
                                if (strValue != null)
                                    CANTxFrame[idx, TxIdx].Type = System.Convert.ToByte(strValue);

                                Ident = "DLC";
                                strValue = iniFile.ReadString(Section, Ident, null);
                                if (strValue != null)
                                    CANTxFrame[idx, TxIdx].DLC = System.Convert.ToByte(strValue);

                                Ident = "strDLC";
                                strValue = iniFile.ReadString(Section, Ident, null);
                                if (strValue != null)
                                    CANTxFrame[idx, TxIdx].strDLC = strValue;

                                Ident = "Data";
                                strValue = iniFile.ReadString(Section, Ident, null);
                                if (strValue != null)
                                    CANTxFrame[idx, TxIdx].strDATA = strValue;

                                // Reads the payload bytes as separate keys D0 to D63, so each
                                // frame's DATA array must hold at least 64 entries.
                                for (int didx = 0; didx < 64; didx++)
                                {
                                    Ident = String.Format("D{0}", didx);
                                    strValue = iniFile.ReadString(Section, Ident, null);
                                    if (strValue != null)
                                        CANTxFrame[idx, TxIdx].DATA[didx] = System.Convert.ToByte(strValue);
                                }

                                Ident = "TIMER";
                                strValue = iniFile.ReadString(Section, Ident, null);
                                if (strValue != null)
                                    CANTxFrame[idx, TxIdx].Timer = System.Convert.ToDouble(strValue);

                                String strID;
                                // MODE 0 formats the ID as three hex digits and any other MODE as
                                // eight: ID 26 gives "01A" or "0000001A"; the grid row then takes
                                // the frame index, MODE, this ID text, Type, strDLC, strDATA, the
                                // timer as text and status NONE.
                                if (CANTxFrame[idx, TxIdx].MODE == 0)        //Standard
                                    strID = String.Format("{0:X3}", CANTxFrame[idx, TxIdx].ID);
                                else
                                    strID = String.Format("{0:X8}", CANTxFrame[idx, TxIdx].ID);

                                //Write to table
                                this.AddCANTxGrid_RowData((byte)(idx + 1), new object[] { System.Convert.ToUInt32(TxIdx), CANTxFrame[idx, TxIdx].MODE, strID, CANTxFrame[idx, TxIdx].Type, CANTxFrame[idx, TxIdx].strDLC, CANTxFrame[idx, TxIdx].strDATA, System.Convert.ToString(CANTxFrame[idx, TxIdx].Timer), System.Convert.ToString(CANTxStatus.NONE) });
                            } //Reading Tx data end 
                        }//Reading CAN Card information end
                    }
                    catch (Exception ex)
                    {
                        // Shows only the exception message; the tables keep whatever rows were
                        // added before the error.
                        MessageBox.Show(ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Dumps the receive table of the port whose tab is selected into a text file chosen by the
        /// user.
        /// </summary>
        private void tspsaveReceivedData_Click(object sender, EventArgs e)
        {
            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.InitialDirectory = AppPaths.Path;
            saveFileDialog.FileName = "data";
            saveFileDialog.Filter = "Text Files (*.txt)|*.txt";
            if (saveFileDialog.ShowDialog() == DialogResult.OK)
            {

                String strSavePath = saveFileDialog.FileName;
                // The extension rules below keep the saved file ending in ".txt".
                if (strSavePath != "")
                {

                    // Only names longer than four characters are checked, which keeps Substring
                    // from getting a negative start; the check is case-sensitive, so "log.TXT"
                    // becomes "log.TXT.txt".
                    if (strSavePath.Length > 4)
                    {
                        if (strSavePath.Substring(strSavePath.Length - 4) != ".txt")
                        {
                            strSavePath += ".txt";
                        }
                    }
                    else
                    {
                        strSavePath += ".txt";
                    }

                    //Create/Open file
                    TextWriter tw = new StreamWriter(strSavePath);

                    String str;
                    // The tab index doubles as the port index; if it is not below
                    // SelectedCardPortNo the file is still created but left empty, without even
                    // the header.
                    byte idx = (byte)tabCtl_CANPort.SelectedIndex;
                    if (idx < SelectedCardPortNo)     //Check port count                
                    {
                        //Write header
                        tw.WriteLine("\"     No  MODE    ID(hex)  Type  DL    TimeStamp(sec)  DATA\"");
                        for (int i = 0; i < DataTable_CANRxDGV[idx].Rows.Count; i++)
                        {
                            // Columns 6 and 5 are swapped on output so the timestamp comes before
                            // the data, matching the header's order; the widths 7, 1, 8, 1, 2 and
                            // 16 line values up under the header text.
                            str = String.Format("\"{0,7}    {1,1}    {2,8}   {3,1}    {4,2}  {5,16}  {6}\"",
                                DataTable_CANRxDGV[idx].Rows[i][0],
                                DataTable_CANRxDGV[idx].Rows[i][1],
                                DataTable_CANRxDGV[idx].Rows[i][2],
                                DataTable_CANRxDGV[idx].Rows[i][3],
                                DataTable_CANRxDGV[idx].Rows[i][4],
                                DataTable_CANRxDGV[idx].Rows[i][6],
                                DataTable_CANRxDGV[idx].Rows[i][5]);

                            tw.WriteLine(str);
                        }

                        // A blank line ends the data block, the same closing the Record buttons
                        // write on stop.
                        tw.WriteLine("");
                    }

                    tw.Close();


                }
            }
        }

        /// <summary>
        /// Creates a new About box on every click and shows it modally with this form as owner.
        /// </summary>
        private void tspAbout_Click(object sender, EventArgs e)
        {
            frmAboutBox = new AboutBox();

            frmAboutBox.Owner = this;
            frmAboutBox.ShowDialog();
        }

        /// <summary>
        /// Disposing the main form closes its window.
        /// </summary>
        private void tspExit_Click(object sender, EventArgs e)
        {
            //將視窗關閉
            this.Dispose();
        }


        #region Control Button
        /// <summary>
        /// Toggles live recording for port 1 (index 0); the flag, path, row counter and writer at
        /// that index are the state that makes up one recording.
        /// </summary>
        private void btnRecordData_P1_Click(object sender, EventArgs e)
        {
            byte idx = 0;
            if (!RecordFlag_Rx[idx])
            {
                // Each start makes a new file in the application folder, named with the port and
                // the 14-digit yyyyMMddHHmmss start time.
                RecordFilePath_Rx[idx] = AppPaths.Path + "CAN1_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
                // The row counter restarts at zero with every new recording file.
                RecordDataIdx[idx] = 0;
                twDevice[idx] = new StreamWriter(RecordFilePath_Rx[idx]);
                // Same quoted column header as the Save Received Data output, so both files share
                // one layout.
                twDevice[idx].WriteLine("\"     No  MODE    ID(hex)  Type  DL    TimeStamp(sec)  DATA\"");
                RecordFlag_Rx[idx] = true;
                btnRecordData_P1.Text = "Stop Record";
            }
            else
            {
                // The path and flag are cleared before the writer is closed.
                RecordFilePath_Rx[idx] = null;
                RecordFlag_Rx[idx] = false;

                // The null check lets a stop proceed even when no writer is open for this port.
                if (twDevice[idx] != null)
                {
                    // A blank line ends the recording, then the writer is closed and released so
                    // the next start opens a fresh file.
                    twDevice[idx].WriteLine("");
                    twDevice[idx].Close();
                    twDevice[idx] = null;
                }

                btnRecordData_P1.Text = "Start Record";
            }
        }

        /// <summary>
        /// Same toggle as port 1, using index 1 and the "CAN2_" file prefix.
        /// </summary>
        private void btnRecordData_P2_Click(object sender, EventArgs e)
        {
            byte idx = 1;
            if (!RecordFlag_Rx[idx])
            {
                RecordFilePath_Rx[idx] = AppPaths.Path + "CAN2_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
                RecordDataIdx[idx] = 0;
                twDevice[idx] = new StreamWriter(RecordFilePath_Rx[idx]);
                twDevice[idx].WriteLine("\"     No  MODE    ID(hex)  Type  DL    TimeStamp(sec)  DATA\"");
                RecordFlag_Rx[idx] = true;
                btnRecordData_P2.Text = "Stop Record";
            }
            else
            {
                RecordFilePath_Rx[idx] = null;
                RecordFlag_Rx[idx] = false;

                if (twDevice[idx] != null)
                {
                    twDevice[idx].WriteLine("");
                    twDevice[idx].Close();
                    twDevice[idx] = null;
                }

                btnRecordData_P2.Text = "Start Record";
            }
        }

        /// <summary>
        /// Same toggle as port 1, using index 2 and the "CAN3_" file prefix.
        /// </summary>
        private void btnRecordData_P3_Click(object sender, EventArgs e)
        {
            byte idx = 2;
            if (!RecordFlag_Rx[idx])
            {
                RecordFilePath_Rx[idx] = AppPaths.Path + "CAN3_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
                RecordDataIdx[idx] = 0;
                twDevice[idx] = new StreamWriter(RecordFilePath_Rx[idx]);
                twDevice[idx].WriteLine("\"     No  MODE    ID(hex)  Type  DL    TimeStamp(sec)  DATA\"");
                RecordFlag_Rx[idx] = true;
                btnRecordData_P3.Text = "Stop Record";
            }
            else
            {
                RecordFilePath_Rx[idx] = null;
                RecordFlag_Rx[idx] = false;

                if (twDevice[idx] != null)
                {
                    twDevice[idx].WriteLine("");
                    twDevice[idx].Close();
                    twDevice[idx] = null;
                }

                btnRecordData_P3.Text = "Start Record";
            }
        }

        /// <summary>
        /// Same toggle as port 1, using index 3 and the "CAN4_" file prefix.
        /// </summary>
        private void btnRecordData_P4_Click(object sender, EventArgs e)
        {
            byte idx = 3;
            if (!RecordFlag_Rx[idx])
            {
                RecordFilePath_Rx[idx] = AppPaths.Path + "CAN4_" + System.DateTime.Now.ToString("yyyyMMddHHmmss") + ".txt";
                RecordDataIdx[idx] = 0;
                twDevice[idx] = new StreamWriter(RecordFilePath_Rx[idx]);
                twDevice[idx].WriteLine("\"     No  MODE    ID(hex)  Type  DL    TimeStamp(sec)  DATA\"");
                RecordFlag_Rx[idx] = true;
                btnRecordData_P4.Text = "Stop Record";
            }
            else
            {
                RecordFilePath_Rx[idx] = null;
                RecordFlag_Rx[idx] = false;

                if (twDevice[idx] != null)
                {
                    twDevice[idx].WriteLine("");
                    twDevice[idx].Close();
                    twDevice[idx] = null;
                }

                btnRecordData_P4.Text = "Start Record";
            }
        }

        #endregion

        /// <summary>
        /// Disposes any bus monitor window opened earlier before creating a new one, so this menu
        /// keeps at most one instance alive; the new window is modeless and owned by this form.
        /// </summary>
        private void tspBusStatusMonitor_Click(object sender, EventArgs e)
        {
            if (this.frmBusMonitor != null)
                this.frmBusMonitor.Dispose();

            frmBusMonitor = new frmBusMonitor();
            frmBusMonitor.Owner = this;
            frmBusMonitor.Show();
        }

        #region Language Menu
        /// <summary>
        /// Each language item passes the same code ("EN", "TC" or "SC") first to ChangeLanguage and
        /// then to LanguageInit, in that order, and reacts on MouseUp rather than Click.
        /// </summary>
        private void tspLanguage_EN_MouseUp(object sender, MouseEventArgs e)
        {
            ChangeLanguage("EN");
            LanguageInit("EN");
        }

        private void tspLanguage_TC_MouseUp(object sender, MouseEventArgs e)
        {
            ChangeLanguage("TC");
            LanguageInit("TC");
        }

        private void tspLanguage_SC_MouseUp(object sender, MouseEventArgs e)
        {
            ChangeLanguage("SC");
            LanguageInit("SC");
        }

        #endregion
        #endregion
    }
}
