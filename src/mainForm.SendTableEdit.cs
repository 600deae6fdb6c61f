/*
 * Edits the per-channel CAN transmit tables. A cell click loads the selected frame into that
 * channel's editor controls. Add parses those controls into the next free slot of CANTxFrame and
 * appends a grid row, and Modify rewrites the selected slot and its row. Delete, shown for the
 * first channel, removes a row and shifts the later frames up. The shared state is the
 * CANTxFrame[channel, row] array, the row count CANTxDGV_RowNo and the selected row
 * CANTxDGV_SelectedRowNo, each indexed by a zero-based channel, while the grid and button helpers
 * take the channel plus one. Modify and Delete act only on a selected row of zero or more, and
 * Delete pauses the channel's transmit thread while frames move.
 */
using System;
using System.Windows.Forms;
using System.Threading;

namespace PISO_CANFD_Utility
{
	public partial class mainForm : System.Windows.Forms.Form
	{
#region CAN Send Event
		/// <summary>
		/// Loads the clicked row of channel index 2 (grid P3) into the P3 editor controls, so a
		/// following Modify works on that same frame.
		/// </summary>
		private void dgvSendMsg_P3_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			// The row index is stored before the sign test, so a header click (RowIndex -1) clears
			// the selection and Modify and Delete then do nothing.
			CANTxDGV_SelectedRowNo[2] = e.RowIndex;
			if(CANTxDGV_SelectedRowNo[2] < 0) return;
			byte CH = 2; //start 0
			int i = CANTxDGV_SelectedRowNo[CH];
			// Only the NONE and Sending states change the Send button caption; any other status
			// leaves the current text in place.
			switch(CANTxFrame[CH, i].Status)
			{
				case (byte)CANTxStatus.NONE: //Ready
					SetCANTx_SendBtnText((byte)(CH + 1), "Send");
					
				break;
				case (byte)CANTxStatus.Sending: //Sending
					SetCANTx_SendBtnText((byte)(CH + 1), "Pause");
				break;
			}
			// MODE 0 shows the ID as three hex digits and any other mode as eight, so ID 0x1A
			// appears as "01A" or "0000001A".
			if(CANTxFrame[CH, i].MODE == 0)
			{
				cboSendMsg_P3_Mode.SelectedIndex = 0;
				txtSendMsg_P3_ID.Text = String.Format("{0:X3}", CANTxFrame[CH, i].ID);
			}
			else
			{
				cboSendMsg_P3_Mode.SelectedIndex = 1;
				txtSendMsg_P3_ID.Text = String.Format("{0:X8}", CANTxFrame[CH, i].ID);
			}
			// Type and DLC are kept as combo indexes, so they map straight back to SelectedIndex;
			// the data text is shown as Add or Modify last formatted it.
			cboSendMsg_P3_Type.SelectedIndex = CANTxFrame[CH, i].Type;
			cboSendMsg_P3_DLC.SelectedIndex = CANTxFrame[CH, i].DLC;	
			txtSendMsg_P3_Data.Text = CANTxFrame[CH, i].strDATA;
			txtSendMsg_P3_Timer.Text = Convert.ToString(CANTxFrame[CH, i].Timer);
		}

		/// <summary>
		/// Same loading as the P3 handler, for channel index 3 with the P4 grid and controls.
		/// </summary>
		private void dgvSendMsg_P4_CellClick(object sender, System.Windows.Forms.DataGridViewCellEventArgs e)
		{
			CANTxDGV_SelectedRowNo[3] = e.RowIndex;
			if(CANTxDGV_SelectedRowNo[3] < 0) return;
			byte CH = 3; //start 0
			int i = CANTxDGV_SelectedRowNo[CH];
			switch(CANTxFrame[CH, i].Status)
			{
				case (byte)CANTxStatus.NONE: //Ready
					SetCANTx_SendBtnText((byte)(CH + 1), "Send");
					
				break;
				case (byte)CANTxStatus.Sending: //Sending
					SetCANTx_SendBtnText((byte)(CH + 1), "Pause");
				break;
			}
			if(CANTxFrame[CH, i].MODE == 0)
			{
				cboSendMsg_P4_Mode.SelectedIndex = 0;
				txtSendMsg_P4_ID.Text = String.Format("{0:X3}", CANTxFrame[CH, i].ID);
			}
			else
			{
				cboSendMsg_P4_Mode.SelectedIndex = 1;
				txtSendMsg_P4_ID.Text = String.Format("{0:X8}", CANTxFrame[CH, i].ID);
			}
			cboSendMsg_P4_Type.SelectedIndex = CANTxFrame[CH, i].Type;
			cboSendMsg_P4_DLC.SelectedIndex = CANTxFrame[CH, i].DLC;	
			txtSendMsg_P4_Data.Text = CANTxFrame[CH, i].strDATA;
			txtSendMsg_P4_Timer.Text = Convert.ToString(CANTxFrame[CH, i].Timer);
		}

		/// <summary>
		/// Appends a frame for channel index 0 built from the P1 editor controls. The slot used is
		/// the current row count CANTxDGV_RowNo[0], and once that count reaches MaxSuppCANTxCmdNum
		/// no frame or row is added.
		/// </summary>
		private void btnSendMsg_P1_Add_Click(object sender, System.EventArgs e)
		{
			byte CH = 0; //start 0
			uint i = CANTxDGV_RowNo[CH];
			try
			{
				if(i < MaxSuppCANTxCmdNum)
				{
					CANTxFrame[CH, i].MODE = (byte)cboSendMsg_P1_Mode.SelectedIndex;
					// The ID text is read as hexadecimal, so "7FF" gives 2047. Text that is not
					// hex throws and goes to the catch, and no grid row is added.
					CANTxFrame[CH, i].ID = Convert.ToUInt32(txtSendMsg_P1_ID.Text, 16);
					CANTxFrame[CH, i].Type = (byte)cboSendMsg_P1_Type.SelectedIndex;
					// DLC keeps the combo index while strDLC keeps the combo text. The text, not
					// the index, sets how many bytes strDATA shows below.
					CANTxFrame[CH, i].DLC = (byte)cboSendMsg_P1_DLC.SelectedIndex;
					CANTxFrame[CH, i].strDLC = cboSendMsg_P1_DLC.Text;
					// Data is typed as hex bytes joined by dashes. For example, "01-A2-FF" puts
					// 0x01, 0xA2 and 0xFF into DATA[0] to DATA[2]. At most 64 tokens are parsed
					// and any beyond that are ignored.
					string[] Data = txtSendMsg_P1_Data.Text.Split('-');
					int MaxSize = ((Data.Length > 64)?64:Data.Length);
					CANTxFrame[CH, i].strDATA = "";
					for(int k = 0; k < MaxSize; k++)
					{
						CANTxFrame[CH, i].DATA[k] = Convert.ToByte(Data[k], 16);
					}
					// BitConverter.ToString renders strDLC-many bytes of DATA as dash-joined hex,
					// so strDLC "3" with the input above gives "01-A2-FF". A non-numeric strDLC,
					// or a count past the end of DATA, throws here.
					CANTxFrame[CH, i].strDATA = BitConverter.ToString(CANTxFrame[CH, i].DATA, 0, Convert.ToInt32(CANTxFrame[CH, i].strDLC));
					CANTxFrame[CH, i].Timer = Convert.ToDouble(txtSendMsg_P1_Timer.Text);
					// A nonzero period below 0.1 is raised to 0.1, so 0.05 and any negative value
					// both become 0.1, while 0 is kept as is.
					if((CANTxFrame[CH, i].Timer != 0)&&(CANTxFrame[CH, i].Timer < 0.1))
					{
						CANTxFrame[CH, i].Timer = 0.1;
					}
					// A new frame starts in NONE, which matches the status text written to its
					// grid row.
					CANTxFrame[CH, i].Status = (byte)CANTxStatus.NONE;

					string strID;
					if(CANTxFrame[CH, i].MODE == 0)
					{
						strID = String.Format("{0:X3}", CANTxFrame[CH, i].ID);
					}
					else
					{
						strID = String.Format("{0:X8}", CANTxFrame[CH, i].ID);
					}
					// The row values are the slot index, mode, formatted ID, type, DLC text, data
					// text, period and status, in the order AddCANTxGrid_RowData receives them.
					// The channel is passed as CH + 1.
					AddCANTxGrid_RowData((byte)(CH + 1), new object[] {
																		  i, 
																		  CANTxFrame[CH, i].MODE, 
																		  strID,
																		  CANTxFrame[CH, i].Type,
																		  CANTxFrame[CH, i].strDLC,
																		  CANTxFrame[CH, i].strDATA,
																		  Convert.ToString(CANTxFrame[CH, i].Timer),
																		  Convert.ToString(CANTxStatus.NONE)
																	  });
				}
			}
			catch(Exception Err) 
			{
				// Any parse or format failure above is reported here, and no row is appended for
				// it.
				MessageBox.Show(Err.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			// When the grid holds exactly one row, that row becomes the selection, so Modify and
			// Delete work on it without a click first.
			if(dgvSendMsg_P1.RowCount == 1)
			{
				CANTxDGV_SelectedRowNo[CH] = 0;
			}
		}
		/// <summary>
		/// Same as the P1 Add handler, for channel index 1 with the P2 controls and grid.
		/// </summary>
		private void btnSendMsg_P2_Add_Click(object sender, System.EventArgs e)
		{
			byte CH = 1; //start 0
			uint i = CANTxDGV_RowNo[CH];
			try
			{
				if(i < MaxSuppCANTxCmdNum)
				{
					CANTxFrame[CH, i].MODE = (byte)cboSendMsg_P2_Mode.SelectedIndex;
					CANTxFrame[CH, i].ID = Convert.ToUInt32(txtSendMsg_P2_ID.Text, 16);
					CANTxFrame[CH, i].Type = (byte)cboSendMsg_P2_Type.SelectedIndex;
					CANTxFrame[CH, i].DLC = (byte)cboSendMsg_P2_DLC.SelectedIndex;
					CANTxFrame[CH, i].strDLC = cboSendMsg_P2_DLC.Text;
					string[] Data = txtSendMsg_P2_Data.Text.Split('-');
					int MaxSize = ((Data.Length > 64)?64:Data.Length);
					CANTxFrame[CH, i].strDATA = "";
					for(int k = 0; k < MaxSize; k++)
					{
						CANTxFrame[CH, i].DATA[k] = Convert.ToByte(Data[k], 16);
					}
					CANTxFrame[CH, i].strDATA = BitConverter.ToString(CANTxFrame[CH, i].DATA, 0, Convert.ToInt32(CANTxFrame[CH, i].strDLC));
					CANTxFrame[CH, i].Timer = Convert.ToDouble(txtSendMsg_P2_Timer.Text);
					if((CANTxFrame[CH, i].Timer != 0)&&(CANTxFrame[CH, i].Timer < 0.1))
					{
						CANTxFrame[CH, i].Timer = 0.1;
					}
					CANTxFrame[CH, i].Status = (byte)CANTxStatus.NONE;

					string strID;
					if(CANTxFrame[CH, i].MODE == 0)
					{
						strID = String.Format("{0:X3}", CANTxFrame[CH, i].ID);
					}
					else
					{
						strID = String.Format("{0:X8}", CANTxFrame[CH, i].ID);
					}
					AddCANTxGrid_RowData((byte)(CH + 1), new object[] {
																		  i, 
																		  CANTxFrame[CH, i].MODE, 
																		  strID,
																		  CANTxFrame[CH, i].Type,
																		  CANTxFrame[CH, i].strDLC,
																		  CANTxFrame[CH, i].strDATA,
																		  Convert.ToString(CANTxFrame[CH, i].Timer),
																		  Convert.ToString(CANTxStatus.NONE)
																	  });
				}
			}
			catch(Exception Err) 
			{
				MessageBox.Show(Err.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			if(dgvSendMsg_P2.RowCount == 1)
			{
				CANTxDGV_SelectedRowNo[CH] = 0;
			}
		}
		/// <summary>
		/// Same as the P1 Add handler, for channel index 2 with the P3 controls and grid.
		/// </summary>
		private void btnSendMsg_P3_Add_Click(object sender, System.EventArgs e)
		{
			byte CH = 2; //start 0
			uint i = CANTxDGV_RowNo[CH];
			try
			{
				if(i < MaxSuppCANTxCmdNum)
				{
					CANTxFrame[CH, i].MODE = (byte)cboSendMsg_P3_Mode.SelectedIndex;
					CANTxFrame[CH, i].ID = Convert.ToUInt32(txtSendMsg_P3_ID.Text, 16);
					CANTxFrame[CH, i].Type = (byte)cboSendMsg_P3_Type.SelectedIndex;
					CANTxFrame[CH, i].DLC = (byte)cboSendMsg_P3_DLC.SelectedIndex;
					CANTxFrame[CH, i].strDLC = cboSendMsg_P3_DLC.Text;
					string[] Data = txtSendMsg_P3_Data.Text.Split('-');
					int MaxSize = ((Data.Length > 64)?64:Data.Length);
					CANTxFrame[CH, i].strDATA = "";
					for(int k = 0; k < MaxSize; k++)
					{
						CANTxFrame[CH, i].DATA[k] = Convert.ToByte(Data[k], 16);
					}
					CANTxFrame[CH, i].strDATA = BitConverter.ToString(CANTxFrame[CH, i].DATA, 0, Convert.ToInt32(CANTxFrame[CH, i].strDLC));
					CANTxFrame[CH, i].Timer = Convert.ToDouble(txtSendMsg_P3_Timer.Text);
					if((CANTxFrame[CH, i].Timer != 0)&&(CANTxFrame[CH, i].Timer < 0.1))
					{
						CANTxFrame[CH, i].Timer = 0.1;
					}
					CANTxFrame[CH, i].Status = (byte)CANTxStatus.NONE;

					string strID;
					if(CANTxFrame[CH, i].MODE == 0)
					{
						strID = String.Format("{0:X3}", CANTxFrame[CH, i].ID);
					}
					else
					{
						strID = String.Format("{0:X8}", CANTxFrame[CH, i].ID);
					}
					AddCANTxGrid_RowData((byte)(CH + 1), new object[] {
						i, 
						CANTxFrame[CH, i].MODE, 
						strID,
						CANTxFrame[CH, i].Type,
						CANTxFrame[CH, i].strDLC,
						CANTxFrame[CH, i].strDATA,
						Convert.ToString(CANTxFrame[CH, i].Timer),
						Convert.ToString(CANTxStatus.NONE)
					});
				}
			}
			catch(Exception Err) 
			{
				MessageBox.Show(Err.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			if(dgvSendMsg_P3.RowCount == 1)
			{
				CANTxDGV_SelectedRowNo[CH] = 0;
			}
		}
		/// <summary>
		/// Same as the P1 Add handler, for channel index 3 with the P4 controls and grid.
		/// </summary>
		private void btnSendMsg_P4_Add_Click(object sender, System.EventArgs e)
		{
			byte CH = 3; //start 0
			uint i = CANTxDGV_RowNo[CH];
			try
			{
				if(i < MaxSuppCANTxCmdNum)
				{
					CANTxFrame[CH, i].MODE = (byte)cboSendMsg_P4_Mode.SelectedIndex;
					CANTxFrame[CH, i].ID = Convert.ToUInt32(txtSendMsg_P4_ID.Text, 16);
					CANTxFrame[CH, i].Type = (byte)cboSendMsg_P4_Type.SelectedIndex;
					CANTxFrame[CH, i].DLC = (byte)cboSendMsg_P4_DLC.SelectedIndex;
					CANTxFrame[CH, i].strDLC = cboSendMsg_P4_DLC.Text;
					string[] Data = txtSendMsg_P4_Data.Text.Split('-');
					int MaxSize = ((Data.Length > 64)?64:Data.Length);
					CANTxFrame[CH, i].strDATA = "";
					for(int k = 0; k < MaxSize; k++)
					{
						CANTxFrame[CH, i].DATA[k] = Convert.ToByte(Data[k], 16);
					}
					CANTxFrame[CH, i].strDATA = BitConverter.ToString(CANTxFrame[CH, i].DATA, 0, Convert.ToInt32(CANTxFrame[CH, i].strDLC));
					CANTxFrame[CH, i].Timer = Convert.ToDouble(txtSendMsg_P4_Timer.Text);
					if((CANTxFrame[CH, i].Timer != 0)&&(CANTxFrame[CH, i].Timer < 0.1))
					{
						CANTxFrame[CH, i].Timer = 0.1;
					}
					CANTxFrame[CH, i].Status = (byte)CANTxStatus.NONE;

					string strID;
					if(CANTxFrame[CH, i].MODE == 0)
					{
						strID = String.Format("{0:X3}", CANTxFrame[CH, i].ID);
					}
					else
					{
						strID = String.Format("{0:X8}", CANTxFrame[CH, i].ID);
					}
					AddCANTxGrid_RowData((byte)(CH + 1), new object[] {
																		  i, 
																		  CANTxFrame[CH, i].MODE, 
																		  strID,
																		  CANTxFrame[CH, i].Type,
																		  CANTxFrame[CH, i].strDLC,
																		  CANTxFrame[CH, i].strDATA,
																		  Convert.ToString(CANTxFrame[CH, i].Timer),
																		  Convert.ToString(CANTxStatus.NONE)
																	  });
				}
			}
			catch(Exception Err) 
			{
				MessageBox.Show(Err.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
			if(dgvSendMsg_P4.RowCount == 1)
			{
				CANTxDGV_SelectedRowNo[CH] = 0;
			}
		}
		/// <summary>
		/// Rewrites the selected frame of channel index 0 from the P1 controls, then its grid row.
		/// With no selection (-1), it does nothing. Parsing follows the Add handler: hex ID,
		/// dash-joined hex data capped at 64 tokens, data text sized by strDLC, and the 0.1 floor
		/// on nonzero periods.
		/// </summary>
		private void btnSendMsg_P1_Modify_Click(object sender, System.EventArgs e)
		{
			byte CH = 0; //start 0
			int i = CANTxDGV_SelectedRowNo[CH];
			// The row as it was, put back if any field fails to parse, so the frame never keeps
			// half of an edit.
			CANTxFrame OldFrame = (i >= 0) ? (CANTxFrame)CANTxFrame[CH, i].Clone() : null;
			try
			{
				if(i >= 0)
				{
					CANTxFrame[CH, i].MODE = (byte)cboSendMsg_P1_Mode.SelectedIndex;
					CANTxFrame[CH, i].ID = Convert.ToUInt32(txtSendMsg_P1_ID.Text, 16);
					CANTxFrame[CH, i].Type = (byte)cboSendMsg_P1_Type.SelectedIndex;
					CANTxFrame[CH, i].DLC = (byte)cboSendMsg_P1_DLC.SelectedIndex;
					CANTxFrame[CH, i].strDLC = cboSendMsg_P1_DLC.Text;
					string[] Data = txtSendMsg_P1_Data.Text.Split('-');
					int MaxSize = ((Data.Length > 64)?64:Data.Length);
					CANTxFrame[CH, i].strDATA = "";
					for(int k = 0; k < MaxSize; k++)
					{
						CANTxFrame[CH, i].DATA[k] = Convert.ToByte(Data[k], 16);
					}
					CANTxFrame[CH, i].strDATA = BitConverter.ToString(CANTxFrame[CH, i].DATA, 0, Convert.ToInt32(CANTxFrame[CH, i].strDLC));
					CANTxFrame[CH, i].Timer = Convert.ToDouble(txtSendMsg_P1_Timer.Text);
					if((CANTxFrame[CH, i].Timer != 0)&&(CANTxFrame[CH, i].Timer < 0.1))
					{
						CANTxFrame[CH, i].Timer = 0.1;
					}
					// Modify resets Status to NONE, so an edited row shows NONE even if it was
					// sending before.
					CANTxFrame[CH, i].Status = (byte)CANTxStatus.NONE;
					
					string strID;
					if(CANTxFrame[CH, i].MODE == 0)
					{
						strID = String.Format("{0:X3}", CANTxFrame[CH, i].ID);
					}
					else
					{
						strID = String.Format("{0:X8}", CANTxFrame[CH, i].ID);
					}
					// The index is passed as a uint, matching the uint slot index that Add writes
					// into the first column.
					ModifyCANTxGrid_RowData((byte)(CH + 1), i, new object[] {
																		  Convert.ToUInt32(i), 
																		  CANTxFrame[CH, i].MODE, 
																		  strID,
																		  CANTxFrame[CH, i].Type,
																		  CANTxFrame[CH, i].strDLC,
																		  CANTxFrame[CH, i].strDATA,
																		  Convert.ToString(CANTxFrame[CH, i].Timer),
																		  Convert.ToString(CANTxStatus.NONE)
																	  });
					
					// Status was just set to NONE, so this is expected to put the Send caption
					// back on the channel's button.
					switch(CANTxFrame[CH, i].Status)
					{
						case (byte)CANTxStatus.NONE: //Ready
							SetCANTx_SendBtnText((byte)(CH + 1), "Send");
							break;
						case (byte)CANTxStatus.Sending: //Sending
							SetCANTx_SendBtnText((byte)(CH + 1), "Pause");
							break;
					}
				}
			}
			catch(Exception Err) 
			{
				// The clone replaces the whole array element, so every field edited before the
				// failure goes back to its earlier value at once.
				if(OldFrame != null) CANTxFrame[CH, i] = OldFrame;
				MessageBox.Show(Err.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same as the P1 Modify handler, for channel index 1 with the P2 controls and grid.
		/// </summary>
		private void btnSendMsg_P2_Modify_Click(object sender, System.EventArgs e)
		{
			byte CH = 1; //start 0
			int i = CANTxDGV_SelectedRowNo[CH];
			CANTxFrame OldFrame = (i >= 0) ? (CANTxFrame)CANTxFrame[CH, i].Clone() : null;
			try
			{
				if(i >= 0)
				{
					CANTxFrame[CH, i].MODE = (byte)cboSendMsg_P2_Mode.SelectedIndex;
					CANTxFrame[CH, i].ID = Convert.ToUInt32(txtSendMsg_P2_ID.Text, 16);
					CANTxFrame[CH, i].Type = (byte)cboSendMsg_P2_Type.SelectedIndex;
					CANTxFrame[CH, i].DLC = (byte)cboSendMsg_P2_DLC.SelectedIndex;
					CANTxFrame[CH, i].strDLC = cboSendMsg_P2_DLC.Text;
					string[] Data = txtSendMsg_P2_Data.Text.Split('-');
					int MaxSize = ((Data.Length > 64)?64:Data.Length);
					CANTxFrame[CH, i].strDATA = "";
					for(int k = 0; k < MaxSize; k++)
					{
						CANTxFrame[CH, i].DATA[k] = Convert.ToByte(Data[k], 16);
					}
					CANTxFrame[CH, i].strDATA = BitConverter.ToString(CANTxFrame[CH, i].DATA, 0, Convert.ToInt32(CANTxFrame[CH, i].strDLC));
					CANTxFrame[CH, i].Timer = Convert.ToDouble(txtSendMsg_P2_Timer.Text);
					if((CANTxFrame[CH, i].Timer != 0)&&(CANTxFrame[CH, i].Timer < 0.1))
					{
						CANTxFrame[CH, i].Timer = 0.1;
					}
					CANTxFrame[CH, i].Status = (byte)CANTxStatus.NONE;
					
					string strID;
					if(CANTxFrame[CH, i].MODE == 0)
					{
						strID = String.Format("{0:X3}", CANTxFrame[CH, i].ID);
					}
					else
					{
						strID = String.Format("{0:X8}", CANTxFrame[CH, i].ID);
					}
					ModifyCANTxGrid_RowData((byte)(CH + 1), i, new object[] {
																		  Convert.ToUInt32(i), 
																		  CANTxFrame[CH, i].MODE, 
																		  strID,
																		  CANTxFrame[CH, i].Type,
																		  CANTxFrame[CH, i].strDLC,
																		  CANTxFrame[CH, i].strDATA,
																		  Convert.ToString(CANTxFrame[CH, i].Timer),
																		  Convert.ToString(CANTxStatus.NONE)
																	  });
					
					switch(CANTxFrame[CH, i].Status)
					{
						case (byte)CANTxStatus.NONE: //Ready
							SetCANTx_SendBtnText((byte)(CH + 1), "Send");
							break;
						case (byte)CANTxStatus.Sending: //Sending
							SetCANTx_SendBtnText((byte)(CH + 1), "Pause");
							break;
					}
				}
			}
			catch(Exception Err) 
			{
				if(OldFrame != null) CANTxFrame[CH, i] = OldFrame;
				MessageBox.Show(Err.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same as the P1 Modify handler, for channel index 2 with the P3 controls and grid.
		/// </summary>
		private void btnSendMsg_P3_Modify_Click(object sender, System.EventArgs e)
		{
			byte CH = 2; //start 0
			int i = CANTxDGV_SelectedRowNo[CH];
			CANTxFrame OldFrame = (i >= 0) ? (CANTxFrame)CANTxFrame[CH, i].Clone() : null;
			try
			{
				if(i >= 0)
				{
					CANTxFrame[CH, i].MODE = (byte)cboSendMsg_P3_Mode.SelectedIndex;
					CANTxFrame[CH, i].ID = Convert.ToUInt32(txtSendMsg_P3_ID.Text, 16);
					CANTxFrame[CH, i].Type = (byte)cboSendMsg_P3_Type.SelectedIndex;
					CANTxFrame[CH, i].DLC = (byte)cboSendMsg_P3_DLC.SelectedIndex;
					CANTxFrame[CH, i].strDLC = cboSendMsg_P3_DLC.Text;
					string[] Data = txtSendMsg_P3_Data.Text.Split('-');
					int MaxSize = ((Data.Length > 64)?64:Data.Length);
					CANTxFrame[CH, i].strDATA = "";
					for(int k = 0; k < MaxSize; k++)
					{
						CANTxFrame[CH, i].DATA[k] = Convert.ToByte(Data[k], 16);
					}
					CANTxFrame[CH, i].strDATA = BitConverter.ToString(CANTxFrame[CH, i].DATA, 0, Convert.ToInt32(CANTxFrame[CH, i].strDLC));
					CANTxFrame[CH, i].Timer = Convert.ToDouble(txtSendMsg_P3_Timer.Text);
					if((CANTxFrame[CH, i].Timer != 0)&&(CANTxFrame[CH, i].Timer < 0.1))
					{
						CANTxFrame[CH, i].Timer = 0.1;
					}
					CANTxFrame[CH, i].Status = (byte)CANTxStatus.NONE;

					
					string strID;
					if(CANTxFrame[CH, i].MODE == 0)
					{
						strID = String.Format("{0:X3}", CANTxFrame[CH, i].ID);
					}
					else
					{
						strID = String.Format("{0:X8}", CANTxFrame[CH, i].ID);
					}
					ModifyCANTxGrid_RowData((byte)(CH + 1), i, new object[] {
																				Convert.ToUInt32(i), 
																				CANTxFrame[CH, i].MODE, 
																				strID,
																				CANTxFrame[CH, i].Type,
																				CANTxFrame[CH, i].strDLC,
																				CANTxFrame[CH, i].strDATA,
																				Convert.ToString(CANTxFrame[CH, i].Timer),
																				Convert.ToString(CANTxStatus.NONE)
																			 });
					
					switch(CANTxFrame[CH, i].Status)
					{
						case (byte)CANTxStatus.NONE: //Ready
							SetCANTx_SendBtnText((byte)(CH + 1), "Send");
							break;
						case (byte)CANTxStatus.Sending: //Sending
							SetCANTx_SendBtnText((byte)(CH + 1), "Pause");
							break;
					}
				}

			}
			catch(Exception Err) 
			{
				if(OldFrame != null) CANTxFrame[CH, i] = OldFrame;
				MessageBox.Show(Err.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Same as the P1 Modify handler, for channel index 3 with the P4 controls and grid.
		/// </summary>
		private void btnSendMsg_P4_Modify_Click(object sender, System.EventArgs e)
		{
			byte CH = 3; //start 0
			int i = CANTxDGV_SelectedRowNo[CH];
			CANTxFrame OldFrame = (i >= 0) ? (CANTxFrame)CANTxFrame[CH, i].Clone() : null;
			try
			{
				if(i >= 0)
				{
					CANTxFrame[CH, i].MODE = (byte)cboSendMsg_P4_Mode.SelectedIndex;
					CANTxFrame[CH, i].ID = Convert.ToUInt32(txtSendMsg_P4_ID.Text, 16);
					CANTxFrame[CH, i].Type = (byte)cboSendMsg_P4_Type.SelectedIndex;
					CANTxFrame[CH, i].DLC = (byte)cboSendMsg_P4_DLC.SelectedIndex;
					CANTxFrame[CH, i].strDLC = cboSendMsg_P4_DLC.Text;
					string[] Data = txtSendMsg_P4_Data.Text.Split('-');
					int MaxSize = ((Data.Length > 64)?64:Data.Length);
					CANTxFrame[CH, i].strDATA = "";
					for(int k = 0; k < MaxSize; k++)
					{
						CANTxFrame[CH, i].DATA[k] = Convert.ToByte(Data[k], 16);
					}
					CANTxFrame[CH, i].strDATA = BitConverter.ToString(CANTxFrame[CH, i].DATA, 0, Convert.ToInt32(CANTxFrame[CH, i].strDLC));
					CANTxFrame[CH, i].Timer = Convert.ToDouble(txtSendMsg_P4_Timer.Text);
					if((CANTxFrame[CH, i].Timer != 0)&&(CANTxFrame[CH, i].Timer < 0.1))
					{
						CANTxFrame[CH, i].Timer = 0.1;
					}
					CANTxFrame[CH, i].Status = (byte)CANTxStatus.NONE;

					
					string strID;
					if(CANTxFrame[CH, i].MODE == 0)
					{
						strID = String.Format("{0:X3}", CANTxFrame[CH, i].ID);
					}
					else
					{
						strID = String.Format("{0:X8}", CANTxFrame[CH, i].ID);
					}
					ModifyCANTxGrid_RowData((byte)(CH + 1), i, new object[] {
																		  Convert.ToUInt32(i), 
																		  CANTxFrame[CH, i].MODE, 
																		  strID,
																		  CANTxFrame[CH, i].Type,
																		  CANTxFrame[CH, i].strDLC,
																		  CANTxFrame[CH, i].strDATA,
																		  Convert.ToString(CANTxFrame[CH, i].Timer),
																		  Convert.ToString(CANTxStatus.NONE)
																	  });
					
					switch(CANTxFrame[CH, i].Status)
					{
						case (byte)CANTxStatus.NONE: //Ready
							SetCANTx_SendBtnText((byte)(CH + 1), "Send");
							break;
						case (byte)CANTxStatus.Sending: //Sending
							SetCANTx_SendBtnText((byte)(CH + 1), "Pause");
							break;
					}
				}

			}
			catch(Exception Err) 
			{
				if(OldFrame != null) CANTxFrame[CH, i] = OldFrame;
				MessageBox.Show(Err.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Removes the selected row of channel index 0. Every later frame moves up one slot and its
		/// grid row is rewritten, then the last grid row is removed. For example, with four rows
		/// and row 1 selected, frame 2 moves to slot 1 and frame 3 to slot 2. The count then drops
		/// to 3, slot 3 gets a fresh frame and grid row 3 is removed.
		/// </summary>
		private void btnSendMsg_P1_Delete_Click(object sender, System.EventArgs e)
		{
			byte CH = 0; //start 0
			int DeleteRowIndex = CANTxDGV_SelectedRowNo[CH];
			if(DeleteRowIndex >= 0)
			{
				// When the channel has a transmit thread, it is suspended for the whole shift and
				// resumed after it, so the frames it reads do not move while slots are rewritten.
				if(Thread_Tx_DGVDataToCAN[CH] != null)
				{  
					Thread_Tx_DGVDataToCAN[CH].Suspend();
				}

				// Clearing the deleted slot matters when it is the last row. Otherwise, the first
				// loop pass replaces it with a copy of the next frame.
				CANTxFrame[CH, DeleteRowIndex] = new CANTxFrame();
				
				// The bound is the row count before deletion, so deleting the last row skips the
				// loop entirely.
				for(int i = DeleteRowIndex+1; i < CANTxDGV_RowNo[CH]; i++)
				{
					// Slot i - 1 gets a copy of frame i. The grid row i - 1 is then filled from
					// frame i's values, which the copy matches.
					CANTxFrame[CH, i - 1] = (CANTxFrame)CANTxFrame[CH, i].Clone();
					
					string strID;
					if(CANTxFrame[CH, i].MODE == 0)
					{
						strID = String.Format("{0:X3}", CANTxFrame[CH, i].ID);
					}
					else
					{
						strID = String.Format("{0:X8}", CANTxFrame[CH, i].ID);
					}

					// The status column keeps Sending for a frame being sent and shows NONE for
					// any other value.
					string tmpStatus;
					switch(CANTxFrame[CH, i].Status)
					{
						case (byte)CANTxStatus.NONE: //Ready
							tmpStatus = Convert.ToString(CANTxStatus.NONE);
							break;
						case (byte)CANTxStatus.Sending: //Sending
							tmpStatus = Convert.ToString(CANTxStatus.Sending);
							break;
						default:
							tmpStatus = Convert.ToString(CANTxStatus.NONE);
							break;
					}
					// Row i - 1 is renumbered to i - 1, so the first column keeps matching the
					// slot index after the shift.
					ModifyCANTxGrid_RowData((byte)(CH + 1), i - 1, new object[] {
																		  Convert.ToUInt32(i - 1), 
																		  CANTxFrame[CH, i].MODE, 
																		  strID,
																		  CANTxFrame[CH, i].Type,
																		  CANTxFrame[CH, i].strDLC,
																		  CANTxFrame[CH, i].strDATA,
																		  Convert.ToString(CANTxFrame[CH, i].Timer),
																		  tmpStatus
																	  });
				}

				// After the shift the last grid row is a duplicate, so the count drops first and
				// that index is the row removed. Its frame still shares a Stopwatch with its clone
				// one slot up, so the freed slot gets a fresh frame for the next Add.
				CANTxDGV_RowNo[CH]--;
				CANTxFrame[CH, CANTxDGV_RowNo[CH]] = new CANTxFrame();
				dgvSendMsg_P1.Rows.RemoveAt((int)(CANTxDGV_RowNo[CH]));
				// A selection that now points past the last row moves back one. Deleting the only
				// row takes it from 0 to -1, which leaves nothing selected.
				if(CANTxDGV_SelectedRowNo[CH] >= CANTxDGV_RowNo[CH])
				{
					CANTxDGV_SelectedRowNo[CH]--;
				}

				if(Thread_Tx_DGVDataToCAN[CH] != null)
				{
					Thread_Tx_DGVDataToCAN[CH].Resume();
				}
			}
		}
#endregion
	}
}
