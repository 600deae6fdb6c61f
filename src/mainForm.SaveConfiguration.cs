/*
 * Writes the transmit tables of the first SelectedCardPortNo ports to an INI-style text file
 * chosen through a save dialog. The file begins with a [ModelName] section holding CardName. For
 * each port it then has a [CANn_TxNum] section with that port's row count from CANTxDGV_RowNo. One
 * [CANn_Txm] section follows for each row, listing that CANTxFrame's fields, all 64 data bytes and
 * its timer.
 */
using System;
using System.Windows.Forms;
using Util;
using System.IO;

namespace PISO_CANFD_Utility
{
    public partial class mainForm : Form
    {
        /****************************************************
         *執行"儲存設定"功能
         *產生Config.ini檔並存於執行檔同一目錄下
        ****************************************************/
        private void tspsaveConfiguration_Click(object sender, EventArgs e)
        {
            // Kept disabled while the dialog and the write run, so a second click cannot start
            // another save. It is re-enabled after both the success path and the catch.
            tspsaveConfiguration.Enabled = false;

            try
            {
                SaveFileDialog saveDialog = new SaveFileDialog();
                saveDialog.InitialDirectory = AppPaths.Path;
                saveDialog.FileName = "config";
                saveDialog.Filter = "Configuration Files (*.ini)|*.ini";

                if (saveDialog.ShowDialog() == DialogResult.OK)
                {
                    string strFName = saveDialog.FileName;

                    // An empty name produces the warning instead of a file.
                    if (strFName != "")
                    {
                        // The extension test is case-sensitive: "can.txt" becomes "can.txt.ini",
                        // "setup.ini" is kept as is, and "SETUP.INI" becomes "SETUP.INI.ini".
                        // Names of four characters or fewer always get the suffix.
                        if (strFName.Length > 4)
                        {
                            if (strFName.Substring(strFName.Length - 4) != ".ini")
                            {
                                strFName += ".ini";
                            }
                        }
                        else
                        {
                            strFName += ".ini";
                        }

                        // StreamWriter creates the file, or overwrites it if it already exists.
                        TextWriter wt = new StreamWriter(strFName);

                        wt.WriteLine("[ModelName]");
                        wt.WriteLine("Name=" + CardName);
                        wt.WriteLine("");

                        // Port numbers in section names are one-based and row numbers zero-based,
                        // so port index 0, row 2 is written as [CAN1_Tx2].
                        for (byte i = 0; i < SelectedCardPortNo; i++)
                        {
                            wt.WriteLine(string.Format("[CAN{0}_TxNum]", i + 1));
                            wt.WriteLine("TxNum=" + Convert.ToString(CANTxDGV_RowNo[i]));
                            wt.WriteLine("");

                            for (Int32 j = 0; j < CANTxDGV_RowNo[i]; j++)
                            {
                                wt.WriteLine(string.Format("[CAN{0}_Tx{1}]", i + 1, j));
                                wt.WriteLine("MODE=" + Convert.ToString(CANTxFrame[i, j].MODE));
                                wt.WriteLine("ID=" + Convert.ToString(CANTxFrame[i, j].ID));
                                wt.WriteLine("Type=" + Convert.ToString(CANTxFrame[i, j].Type));
                                wt.WriteLine("DLC=" + Convert.ToString(CANTxFrame[i, j].DLC));

                                wt.WriteLine("strDLC=" + Convert.ToString(CANTxFrame[i, j].strDLC));
                                wt.WriteLine("Data=" + Convert.ToString(CANTxFrame[i, j].strDATA));
                                
                                // All 64 bytes are written as D0= through D63=, whatever the
                                // frame's DLC says.
                                for (Int32 k = 0; k < 64; k++)
                                {
                                    wt.WriteLine(string.Format("D{0}={1}", k, Convert.ToString(CANTxFrame[i, j].DATA[k])));
                                }

                                wt.WriteLine("TIMER=" + Convert.ToString(CANTxFrame[i, j].Timer));
                                wt.WriteLine("");
                            }
                        }

                        wt.Close();

                        MessageBox.Show(string.Format("Save data into {0} successfully.", strFName), "Info.", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    }
                    else
                    {
                        MessageBox.Show("Illegal file name.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the dialog, the writer or a frame access lands here, and its
                // full text is shown, including the stack trace.
                MessageBox.Show(string.Format("Fail to save data, {0}", ex.ToString()));
            }
            
            tspsaveConfiguration.Enabled = true;
        }
    }
}
