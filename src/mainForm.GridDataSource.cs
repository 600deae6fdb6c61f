/*
 * Binds data sources to the per-port send and receive DataGridViews for CAN ports 1 to 4, then
 * gives the columns that binding produced fixed widths, read-only cells and no sorting. It also
 * empties a send grid's columns on request. Each method picks its grid from the CANPort byte and
 * does nothing for values outside 1 to 4. When called off the UI thread, each method re-enters
 * itself through a delegate passed to the form's Invoke, so the grid work runs on the UI thread
 * while the caller waits. Clearing a send grid also zeroes that port's entry in the shared
 * CANTxDGV_RowNo array, at index CANPort minus one.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using System.Threading;
using pisocanfd_net;

namespace PISO_CANFD_Utility
{
	public partial class mainForm : Form
	{
		#region Direction for setting CAN Send GridView DataSource
		/// <summary>
		/// Binds DataSource to the send grid of port 1 to 4 and lays out its columns. The styling
		/// loop works on the columns the binding creates, so the assignment has to come before it.
		/// A CANPort of 0 or above 4 matches no branch, and the call returns without effect.
		/// </summary>
		private void SetCANTxGrid_DataSource(byte CANPort, object DataSource){
			if(CANPort == 1){
				// Off the UI thread the grid may not be touched directly, so the call is handed
				// over to the UI thread instead of running here.
				if (dgvSendMsg_P1.InvokeRequired) {
					// The delegate points back at this same method, so the re-entered call takes
					// this same branch with InvokeRequired now false and reaches the else part.
					SetCANTxDGVDataSourceCallback d = new SetCANTxDGVDataSourceCallback(SetCANTxGrid_DataSource);
					// Invoke is synchronous: the calling thread blocks until the UI thread has
					// bound and styled the grid, and an exception thrown there comes back to this
					// caller.
					this.Invoke(d, new object[] { CANPort, DataSource});
				} else {
					// Set DataSource
					dgvSendMsg_P1.DataSource = DataSource;
					
					// Set DataGridView columns visuals properties
					dgvSendMsg_P1.AutoSize = false;
					// With automatic column sizing off, the Width values set in the switch hold
					// instead of being recomputed from cell content. FillWeight only counts in
					// Fill mode, so under None it has no visible effect.
					dgvSendMsg_P1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
					// Row heights likewise stay at their defaults rather than growing with long
					// Data strings.
					dgvSendMsg_P1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
					
					// Every column first gets the same three settings, and only then does the
					// switch size it by name. A column whose name matches no case keeps its
					// default width but is still read-only, fixed-size and unsortable.
					for (int index = 0; index < dgvSendMsg_P1.Columns.Count; index++){
						// Disable sorting for every columns
						dgvSendMsg_P1.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
						
						// Disable resizable for every columns, except Data column
						dgvSendMsg_P1.Columns[index].Resizable = DataGridViewTriState.False;
						
						// Set all columns to Read-only
						dgvSendMsg_P1.Columns[index].ReadOnly = true;
						
						switch(	dgvSendMsg_P1.Columns[index].Name ){
							// MinimumWidth, FillWeight and Width get the same value, so the column
							// opens at exactly that width and, not being resizable, stays there.
							// For example, "No" is 30 pixels wide here against 65 in the receive
							// grids.
							case "No": 			dgvSendMsg_P1.Columns[index].MinimumWidth = 30;
												dgvSendMsg_P1.Columns[index].FillWeight = 30;
												dgvSendMsg_P1.Columns[index].Width = 30;
												break;
							case "MODE": 		dgvSendMsg_P1.Columns[index].MinimumWidth = 45;
												dgvSendMsg_P1.Columns[index].FillWeight = 45;
												dgvSendMsg_P1.Columns[index].Width = 45;
												break;
							case "ID(hex)":		dgvSendMsg_P1.Columns[index].MinimumWidth = 90;
												dgvSendMsg_P1.Columns[index].FillWeight = 90;
												dgvSendMsg_P1.Columns[index].Width = 90;
												break;
							case "Type": 		dgvSendMsg_P1.Columns[index].MinimumWidth = 35;
												dgvSendMsg_P1.Columns[index].FillWeight = 35;
												dgvSendMsg_P1.Columns[index].Width = 35;
												break;
							case "DL": 			dgvSendMsg_P1.Columns[index].MinimumWidth = 35;
												dgvSendMsg_P1.Columns[index].FillWeight = 35;
												dgvSendMsg_P1.Columns[index].Width = 35;
												break;
							case "Data": 		dgvSendMsg_P1.Columns[index].MinimumWidth = 275;
												dgvSendMsg_P1.Columns[index].FillWeight = 275;
												dgvSendMsg_P1.Columns[index].Width = 275;
												// This case runs after the Resizable False
												// assignment above, which is what lets the Data
												// column alone be dragged wider. Moving that general
												// assignment below the switch would lock Data too.
												// Its 275-pixel MinimumWidth still stops the user
												// making it narrower.
												dgvSendMsg_P1.Columns[index].Resizable = DataGridViewTriState.True;
												break;
							
							// "Timer" and "Status" share 85 pixels. These two names only exist in
							// the send table; the receive table has time columns instead.
							case "Timer": 		dgvSendMsg_P1.Columns[index].MinimumWidth = 85;
												dgvSendMsg_P1.Columns[index].FillWeight = 85;
												dgvSendMsg_P1.Columns[index].Width = 85;
												break;
							case "Status": 		dgvSendMsg_P1.Columns[index].MinimumWidth = 85;
												dgvSendMsg_P1.Columns[index].FillWeight = 85;
												dgvSendMsg_P1.Columns[index].Width = 85;
												break;
						}
					}
					
					// Forces an immediate repaint so the new binding and column layout show at
					// once.
					dgvSendMsg_P1.Refresh();
				}
			}else if(CANPort == 2){
				// Port 2 repeats the port 1 steps on dgvSendMsg_P2, including the Invoke hand-off.
				// A change to widths or settings has to be made in all four send branches to keep
				// the grids alike.
				if (dgvSendMsg_P2.InvokeRequired) {
					SetCANTxDGVDataSourceCallback d = new SetCANTxDGVDataSourceCallback(SetCANTxGrid_DataSource);
					this.Invoke(d, new object[] { CANPort, DataSource});
				} else {
					// Set DataSource
					dgvSendMsg_P2.DataSource = DataSource;
					
					// Set DataGridView columns visuals properties
					dgvSendMsg_P2.AutoSize = false;
					// Automatic sizing is turned off so the widths below stick, as for port 1.
					dgvSendMsg_P2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
					dgvSendMsg_P2.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
					
					for (int index = 0; index < dgvSendMsg_P2.Columns.Count; index++){
						// Disable sorting for every columns
						dgvSendMsg_P2.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
						
						// Disable resizable for every columns, except Data column
						dgvSendMsg_P2.Columns[index].Resizable = DataGridViewTriState.False;
						
						// Set all columns to Read-only
						dgvSendMsg_P2.Columns[index].ReadOnly = true;
						
						// Same name-to-width table as port 1: No 30, MODE 45, ID(hex) 90, Type and
						// DL 35, Data 275, Timer and Status 85.
						switch(	dgvSendMsg_P2.Columns[index].Name ){
							case "No": 			dgvSendMsg_P2.Columns[index].MinimumWidth = 30;
												dgvSendMsg_P2.Columns[index].FillWeight = 30;
												dgvSendMsg_P2.Columns[index].Width = 30;
												break;
							case "MODE": 		dgvSendMsg_P2.Columns[index].MinimumWidth = 45;
												dgvSendMsg_P2.Columns[index].FillWeight = 45;
												dgvSendMsg_P2.Columns[index].Width = 45;
												break;
							case "ID(hex)":		dgvSendMsg_P2.Columns[index].MinimumWidth = 90;
												dgvSendMsg_P2.Columns[index].FillWeight = 90;
												dgvSendMsg_P2.Columns[index].Width = 90;
												break;
							case "Type": 		dgvSendMsg_P2.Columns[index].MinimumWidth = 35;
												dgvSendMsg_P2.Columns[index].FillWeight = 35;
												dgvSendMsg_P2.Columns[index].Width = 35;
												break;
							case "DL": 			dgvSendMsg_P2.Columns[index].MinimumWidth = 35;
												dgvSendMsg_P2.Columns[index].FillWeight = 35;
												dgvSendMsg_P2.Columns[index].Width = 35;
												break;
							case "Data": 		dgvSendMsg_P2.Columns[index].MinimumWidth = 275;
												dgvSendMsg_P2.Columns[index].FillWeight = 275;
												dgvSendMsg_P2.Columns[index].Width = 275;
												// Data is made resizable again after the general
												// False above, as on port 1.
												dgvSendMsg_P2.Columns[index].Resizable = DataGridViewTriState.True;
												break;
							
							case "Timer": 		dgvSendMsg_P2.Columns[index].MinimumWidth = 85;
												dgvSendMsg_P2.Columns[index].FillWeight = 85;
												dgvSendMsg_P2.Columns[index].Width = 85;
												break;
							case "Status": 		dgvSendMsg_P2.Columns[index].MinimumWidth = 85;
												dgvSendMsg_P2.Columns[index].FillWeight = 85;
												dgvSendMsg_P2.Columns[index].Width = 85;
												break;
						}
					}
					
					// Repaints the port 2 grid with its new layout.
					dgvSendMsg_P2.Refresh();
				}
			}else if(CANPort == 3){
				// Port 3 runs the same bind-then-style sequence on dgvSendMsg_P3.
				if (dgvSendMsg_P3.InvokeRequired) {
					SetCANTxDGVDataSourceCallback d = new SetCANTxDGVDataSourceCallback(SetCANTxGrid_DataSource);
					this.Invoke(d, new object[] { CANPort, DataSource});
				} else {
					// Set DataSource
					dgvSendMsg_P3.DataSource = DataSource;
					
					// Set DataGridView columns visuals properties
					dgvSendMsg_P3.AutoSize = false;
					dgvSendMsg_P3.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
					dgvSendMsg_P3.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
					
					for (int index = 0; index < dgvSendMsg_P3.Columns.Count; index++){
						// Disable sorting for every columns
						dgvSendMsg_P3.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
						
						// Disable resizable for every columns, except Data column
						dgvSendMsg_P3.Columns[index].Resizable = DataGridViewTriState.False;
						
						// Set all columns to Read-only
						dgvSendMsg_P3.Columns[index].ReadOnly = true;
						
						// Same width table as ports 1 and 2; unmatched names keep default widths.
						switch(	dgvSendMsg_P3.Columns[index].Name ){
							case "No": 			dgvSendMsg_P3.Columns[index].MinimumWidth = 30;
												dgvSendMsg_P3.Columns[index].FillWeight = 30;
												dgvSendMsg_P3.Columns[index].Width = 30;
												break;
							case "MODE": 		dgvSendMsg_P3.Columns[index].MinimumWidth = 45;
												dgvSendMsg_P3.Columns[index].FillWeight = 45;
												dgvSendMsg_P3.Columns[index].Width = 45;
												break;
							case "ID(hex)":		dgvSendMsg_P3.Columns[index].MinimumWidth = 90;
												dgvSendMsg_P3.Columns[index].FillWeight = 90;
												dgvSendMsg_P3.Columns[index].Width = 90;
												break;
							case "Type": 		dgvSendMsg_P3.Columns[index].MinimumWidth = 35;
												dgvSendMsg_P3.Columns[index].FillWeight = 35;
												dgvSendMsg_P3.Columns[index].Width = 35;
												break;
							case "DL": 			dgvSendMsg_P3.Columns[index].MinimumWidth = 35;
												dgvSendMsg_P3.Columns[index].FillWeight = 35;
												dgvSendMsg_P3.Columns[index].Width = 35;
												break;
							case "Data": 		dgvSendMsg_P3.Columns[index].MinimumWidth = 275;
												dgvSendMsg_P3.Columns[index].FillWeight = 275;
												dgvSendMsg_P3.Columns[index].Width = 275;
												// Only Data stays user-resizable on this grid.
												dgvSendMsg_P3.Columns[index].Resizable = DataGridViewTriState.True;
												break;
							
							case "Timer": 		dgvSendMsg_P3.Columns[index].MinimumWidth = 85;
												dgvSendMsg_P3.Columns[index].FillWeight = 85;
												dgvSendMsg_P3.Columns[index].Width = 85;
												break;
							case "Status": 		dgvSendMsg_P3.Columns[index].MinimumWidth = 85;
												dgvSendMsg_P3.Columns[index].FillWeight = 85;
												dgvSendMsg_P3.Columns[index].Width = 85;
												break;
						}
					}
					
					dgvSendMsg_P3.Refresh();
				}
			}else if(CANPort == 4){
				// Port 4 is the last branch; any higher CANPort falls through the chain and
				// nothing happens.
				if (dgvSendMsg_P4.InvokeRequired) {
					SetCANTxDGVDataSourceCallback d = new SetCANTxDGVDataSourceCallback(SetCANTxGrid_DataSource);
					this.Invoke(d, new object[] { CANPort, DataSource});
				} else {
					// Set DataSource
					dgvSendMsg_P4.DataSource = DataSource;
					
					// Set DataGridView columns visuals properties
					dgvSendMsg_P4.AutoSize = false;
					dgvSendMsg_P4.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
					dgvSendMsg_P4.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
					
					for (int index = 0; index < dgvSendMsg_P4.Columns.Count; index++){
						// Disable sorting for every columns
						dgvSendMsg_P4.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
						
						// Disable resizable for every columns, except Data column
						dgvSendMsg_P4.Columns[index].Resizable = DataGridViewTriState.False;
						
						// Set all columns to Read-only
						dgvSendMsg_P4.Columns[index].ReadOnly = true;
						
						// Same width table as the other send grids.
						switch(	dgvSendMsg_P4.Columns[index].Name ){
							case "No": 			dgvSendMsg_P4.Columns[index].MinimumWidth = 30;
												dgvSendMsg_P4.Columns[index].FillWeight = 30;
												dgvSendMsg_P4.Columns[index].Width = 30;
												break;
							case "MODE": 		dgvSendMsg_P4.Columns[index].MinimumWidth = 45;
												dgvSendMsg_P4.Columns[index].FillWeight = 45;
												dgvSendMsg_P4.Columns[index].Width = 45;
												break;
							case "ID(hex)":		dgvSendMsg_P4.Columns[index].MinimumWidth = 90;
												dgvSendMsg_P4.Columns[index].FillWeight = 90;
												dgvSendMsg_P4.Columns[index].Width = 90;
												break;
							case "Type": 		dgvSendMsg_P4.Columns[index].MinimumWidth = 35;
												dgvSendMsg_P4.Columns[index].FillWeight = 35;
												dgvSendMsg_P4.Columns[index].Width = 35;
												break;
							case "DL": 			dgvSendMsg_P4.Columns[index].MinimumWidth = 35;
												dgvSendMsg_P4.Columns[index].FillWeight = 35;
												dgvSendMsg_P4.Columns[index].Width = 35;
												break;
							case "Data": 		dgvSendMsg_P4.Columns[index].MinimumWidth = 275;
												dgvSendMsg_P4.Columns[index].FillWeight = 275;
												dgvSendMsg_P4.Columns[index].Width = 275;
												// Data is resizable here as on the other three send
												// grids.
												dgvSendMsg_P4.Columns[index].Resizable = DataGridViewTriState.True;
												break;
							
							case "Timer": 		dgvSendMsg_P4.Columns[index].MinimumWidth = 85;
												dgvSendMsg_P4.Columns[index].FillWeight = 85;
												dgvSendMsg_P4.Columns[index].Width = 85;
												break;
							case "Status": 		dgvSendMsg_P4.Columns[index].MinimumWidth = 85;
												dgvSendMsg_P4.Columns[index].FillWeight = 85;
												dgvSendMsg_P4.Columns[index].Width = 85;
												break;
						}
					}
					
					dgvSendMsg_P4.Refresh();
				}
			}
		}
		#endregion
		
		#region Direction for setting CAN Receive GridView DataSource
		/// <summary>
		/// Binds DataSource to the receive grid for port 1 to 4 and styles its columns the same way
		/// as the send side, but with a different width table. Row numbers get 65 pixels and the
		/// two time columns 150 each. Ports outside 1 to 4 are ignored.
		/// </summary>
		private void SetCANRxGrid_DataSource(byte CANPort, object DataSource){
			if(CANPort == 1){
				// Same UI-thread hand-off as the send grids, through the receive-side delegate,
				// which again re-enters this method with the same arguments.
				if (dgvRecvMsg_P1.InvokeRequired) {
					SetCANRxDGVDataSourceCallback d = new SetCANRxDGVDataSourceCallback(SetCANRxGrid_DataSource);
					this.Invoke(d, new object[] { CANPort, DataSource});
				} else {
					// Set DataSource
					dgvRecvMsg_P1.DataSource = DataSource;
					
					// Set DataGridView columns visuals properties
					dgvRecvMsg_P1.AutoSize = false;
					// Fixed sizing, so the per-name widths below are what the user sees.
					dgvRecvMsg_P1.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
					dgvRecvMsg_P1.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
					
					// Binding has to precede this loop, since it styles whatever columns the new
					// source generated.
					for (int index = 0; index < dgvRecvMsg_P1.Columns.Count; index++){
						// Disable sorting for every columns
						dgvRecvMsg_P1.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
						
						// Disable resizable for every columns, except Data column
						dgvRecvMsg_P1.Columns[index].Resizable = DataGridViewTriState.False;
						
						// Set all columns to Read-only
						dgvRecvMsg_P1.Columns[index].ReadOnly = true;

						// Width table for received frames. "Timer" and "Status" from the send
						// table are not matched here, so such columns would keep default widths.
						switch(dgvRecvMsg_P1.Columns[index].Name){
							// "No" falls through to "Num", so a receive grid sizes its counter
							// column to 65 pixels under either name. In the send grids only "No"
							// is matched, and at 30 pixels.
							case "No":
							case "Num":			dgvRecvMsg_P1.Columns[index].MinimumWidth = 65;
												dgvRecvMsg_P1.Columns[index].FillWeight = 65;
												dgvRecvMsg_P1.Columns[index].Width = 65;
												break;
							case "MODE": 		dgvRecvMsg_P1.Columns[index].MinimumWidth = 45;
												dgvRecvMsg_P1.Columns[index].FillWeight = 45;
												dgvRecvMsg_P1.Columns[index].Width = 45;
												break;
							case "ID(hex)":		dgvRecvMsg_P1.Columns[index].MinimumWidth = 90;
												dgvRecvMsg_P1.Columns[index].FillWeight = 90;
												dgvRecvMsg_P1.Columns[index].Width = 90;
												break;
							case "Type": 		dgvRecvMsg_P1.Columns[index].MinimumWidth = 35;
												dgvRecvMsg_P1.Columns[index].FillWeight = 35;
												dgvRecvMsg_P1.Columns[index].Width = 35;
												break;
							case "DL": 			dgvRecvMsg_P1.Columns[index].MinimumWidth = 35;
												dgvRecvMsg_P1.Columns[index].FillWeight = 35;
												dgvRecvMsg_P1.Columns[index].Width = 35;
												break;
							case "Data": 		dgvRecvMsg_P1.Columns[index].MinimumWidth = 275;
												dgvRecvMsg_P1.Columns[index].FillWeight = 275;
												dgvRecvMsg_P1.Columns[index].Width = 275;
												// As on the send side, Data is the only receive
												// column the user may resize, because this runs
												// after the general False setting.
												dgvRecvMsg_P1.Columns[index].Resizable = DataGridViewTriState.True;
												break;
							
							// TimeStamp(sec) and CycleTime(sec) each get 150 pixels; all three
							// width properties match, so the column starts and stays at 150.
							case "TimeStamp(sec)":	dgvRecvMsg_P1.Columns[index].MinimumWidth = 150;
													dgvRecvMsg_P1.Columns[index].FillWeight = 150;
													dgvRecvMsg_P1.Columns[index].Width = 150;
													break;
							case "CycleTime(sec)":	dgvRecvMsg_P1.Columns[index].MinimumWidth = 150;
													dgvRecvMsg_P1.Columns[index].FillWeight = 150;
													dgvRecvMsg_P1.Columns[index].Width = 150;
													break;
						}
					}
					
					// Repaints the port 1 receive grid.
					dgvRecvMsg_P1.Refresh();
				}
			}else if(CANPort == 2){
				// Port 2 receive grid, the same steps as port 1; width changes must be repeated in
				// all four receive branches.
				if (dgvRecvMsg_P2.InvokeRequired) {
					SetCANRxDGVDataSourceCallback d = new SetCANRxDGVDataSourceCallback(SetCANRxGrid_DataSource);
					this.Invoke(d, new object[] { CANPort, DataSource});
				} else {
					// Set DataSource
					dgvRecvMsg_P2.DataSource = DataSource;
					
					// Set DataGridView columns visuals properties
					dgvRecvMsg_P2.AutoSize = false;
					dgvRecvMsg_P2.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
					dgvRecvMsg_P2.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
					
					for (int index = 0; index < dgvRecvMsg_P2.Columns.Count; index++){
						// Disable sorting for every columns
						dgvRecvMsg_P2.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
						
						// Disable resizable for every columns, except Data column
						dgvRecvMsg_P2.Columns[index].Resizable = DataGridViewTriState.False;
						
						// Set all columns to Read-only
						dgvRecvMsg_P2.Columns[index].ReadOnly = true;
						
						// Same receive table: No or Num 65, MODE 45, ID(hex) 90, Type and DL 35,
						// Data 275, the two time columns 150.
						switch(dgvRecvMsg_P2.Columns[index].Name){
							case "No":
							case "Num":			dgvRecvMsg_P2.Columns[index].MinimumWidth = 65;
												dgvRecvMsg_P2.Columns[index].FillWeight = 65;
												dgvRecvMsg_P2.Columns[index].Width = 65;
												break;
							case "MODE": 		dgvRecvMsg_P2.Columns[index].MinimumWidth = 45;
												dgvRecvMsg_P2.Columns[index].FillWeight = 45;
												dgvRecvMsg_P2.Columns[index].Width = 45;
												break;
							case "ID(hex)":		dgvRecvMsg_P2.Columns[index].MinimumWidth = 90;
												dgvRecvMsg_P2.Columns[index].FillWeight = 90;
												dgvRecvMsg_P2.Columns[index].Width = 90;
												break;
							case "Type": 		dgvRecvMsg_P2.Columns[index].MinimumWidth = 35;
												dgvRecvMsg_P2.Columns[index].FillWeight = 35;
												dgvRecvMsg_P2.Columns[index].Width = 35;
												break;
							case "DL": 			dgvRecvMsg_P2.Columns[index].MinimumWidth = 35;
												dgvRecvMsg_P2.Columns[index].FillWeight = 35;
												dgvRecvMsg_P2.Columns[index].Width = 35;
												break;
							case "Data": 		dgvRecvMsg_P2.Columns[index].MinimumWidth = 275;
												dgvRecvMsg_P2.Columns[index].FillWeight = 275;
												dgvRecvMsg_P2.Columns[index].Width = 275;
												// Data alone stays resizable.
												dgvRecvMsg_P2.Columns[index].Resizable = DataGridViewTriState.True;
												break;
							
							case "TimeStamp(sec)":	dgvRecvMsg_P2.Columns[index].MinimumWidth = 150;
													dgvRecvMsg_P2.Columns[index].FillWeight = 150;
													dgvRecvMsg_P2.Columns[index].Width = 150;
													break;
							case "CycleTime(sec)":	dgvRecvMsg_P2.Columns[index].MinimumWidth = 150;
													dgvRecvMsg_P2.Columns[index].FillWeight = 150;
													dgvRecvMsg_P2.Columns[index].Width = 150;
													break;
						}
					}
					
					dgvRecvMsg_P2.Refresh();
				}
			}else if(CANPort == 3){
				// Port 3 receive grid, the same bind-then-style sequence.
				if (dgvRecvMsg_P3.InvokeRequired) {
					SetCANRxDGVDataSourceCallback d = new SetCANRxDGVDataSourceCallback(SetCANRxGrid_DataSource);
					this.Invoke(d, new object[] { CANPort, DataSource});
				} else {
					// Set DataSource
					dgvRecvMsg_P3.DataSource = DataSource;
					
					// Set DataGridView columns visuals properties
					dgvRecvMsg_P3.AutoSize = false;
					dgvRecvMsg_P3.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
					dgvRecvMsg_P3.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
					
					for (int index = 0; index < dgvRecvMsg_P3.Columns.Count; index++){
						// Disable sorting for every columns
						dgvRecvMsg_P3.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
						
						// Disable resizable for every columns, except Data column
						dgvRecvMsg_P3.Columns[index].Resizable = DataGridViewTriState.False;
						
						// Set all columns to Read-only
						dgvRecvMsg_P3.Columns[index].ReadOnly = true;
						
						// Same receive width table as ports 1 and 2.
						switch(dgvRecvMsg_P3.Columns[index].Name){
							case "No":
							case "Num":			dgvRecvMsg_P3.Columns[index].MinimumWidth = 65;
												dgvRecvMsg_P3.Columns[index].FillWeight = 65;
												dgvRecvMsg_P3.Columns[index].Width = 65;
												break;
							case "MODE": 		dgvRecvMsg_P3.Columns[index].MinimumWidth = 45;
												dgvRecvMsg_P3.Columns[index].FillWeight = 45;
												dgvRecvMsg_P3.Columns[index].Width = 45;
												break;
							case "ID(hex)":		dgvRecvMsg_P3.Columns[index].MinimumWidth = 90;
												dgvRecvMsg_P3.Columns[index].FillWeight = 90;
												dgvRecvMsg_P3.Columns[index].Width = 90;
												break;
							case "Type": 		dgvRecvMsg_P3.Columns[index].MinimumWidth = 35;
												dgvRecvMsg_P3.Columns[index].FillWeight = 35;
												dgvRecvMsg_P3.Columns[index].Width = 35;
												break;
							case "DL": 			dgvRecvMsg_P3.Columns[index].MinimumWidth = 35;
												dgvRecvMsg_P3.Columns[index].FillWeight = 35;
												dgvRecvMsg_P3.Columns[index].Width = 35;
												break;
							case "Data": 		dgvRecvMsg_P3.Columns[index].MinimumWidth = 275;
												dgvRecvMsg_P3.Columns[index].FillWeight = 275;
												dgvRecvMsg_P3.Columns[index].Width = 275;
												// Data alone stays resizable.
												dgvRecvMsg_P3.Columns[index].Resizable = DataGridViewTriState.True;
												break;
							
							
							case "TimeStamp(sec)":	dgvRecvMsg_P3.Columns[index].MinimumWidth = 150;
													dgvRecvMsg_P3.Columns[index].FillWeight = 150;
													dgvRecvMsg_P3.Columns[index].Width = 150;
													break;
							case "CycleTime(sec)":	dgvRecvMsg_P3.Columns[index].MinimumWidth = 150;
													dgvRecvMsg_P3.Columns[index].FillWeight = 150;
													dgvRecvMsg_P3.Columns[index].Width = 150;
													break;
						}
					}
					
					dgvRecvMsg_P3.Refresh();
				}
			}else if(CANPort == 4){
				// Port 4 receive grid; CANPort values above 4 reach no branch.
				if (dgvRecvMsg_P4.InvokeRequired) {
					SetCANRxDGVDataSourceCallback d = new SetCANRxDGVDataSourceCallback(SetCANRxGrid_DataSource);
					this.Invoke(d, new object[] { CANPort, DataSource});
				} else {
					// Set DataSource
					dgvRecvMsg_P4.DataSource = DataSource;
					
					// Set DataGridView columns visuals properties
					dgvRecvMsg_P4.AutoSize = false;
					dgvRecvMsg_P4.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
					dgvRecvMsg_P4.AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
					
					for (int index = 0; index < dgvRecvMsg_P4.Columns.Count; index++){
						// Disable sorting for every columns
						dgvRecvMsg_P4.Columns[index].SortMode = DataGridViewColumnSortMode.NotSortable;
						
						// Disable resizable for every columns, except Data column
						dgvRecvMsg_P4.Columns[index].Resizable = DataGridViewTriState.False;
						
						// Set all columns to Read-only
						dgvRecvMsg_P4.Columns[index].ReadOnly = true;
						
						// Same receive width table as the other ports.
						switch(dgvRecvMsg_P4.Columns[index].Name){
							case "No":
							case "Num":			dgvRecvMsg_P4.Columns[index].MinimumWidth = 65;
												dgvRecvMsg_P4.Columns[index].FillWeight = 65;
												dgvRecvMsg_P4.Columns[index].Width = 65;
												break;
							case "MODE": 		dgvRecvMsg_P4.Columns[index].MinimumWidth = 45;
												dgvRecvMsg_P4.Columns[index].FillWeight = 45;
												dgvRecvMsg_P4.Columns[index].Width = 45;
												break;
							case "ID(hex)":		dgvRecvMsg_P4.Columns[index].MinimumWidth = 90;
												dgvRecvMsg_P4.Columns[index].FillWeight = 90;
												dgvRecvMsg_P4.Columns[index].Width = 90;
												break;
							case "Type": 		dgvRecvMsg_P4.Columns[index].MinimumWidth = 35;
												dgvRecvMsg_P4.Columns[index].FillWeight = 35;
												dgvRecvMsg_P4.Columns[index].Width = 35;
												break;
							case "DL": 			dgvRecvMsg_P4.Columns[index].MinimumWidth = 35;
												dgvRecvMsg_P4.Columns[index].FillWeight = 35;
												dgvRecvMsg_P4.Columns[index].Width = 35;
												break;
							case "Data": 		dgvRecvMsg_P4.Columns[index].MinimumWidth = 275;
												dgvRecvMsg_P4.Columns[index].FillWeight = 275;
												dgvRecvMsg_P4.Columns[index].Width = 275;
												// Data alone stays resizable.
												dgvRecvMsg_P4.Columns[index].Resizable = DataGridViewTriState.True;
												break;
							
							case "TimeStamp(sec)":	dgvRecvMsg_P4.Columns[index].MinimumWidth = 150;
													dgvRecvMsg_P4.Columns[index].FillWeight = 150;
													dgvRecvMsg_P4.Columns[index].Width = 150;
													break;
							case "CycleTime(sec)":	dgvRecvMsg_P4.Columns[index].MinimumWidth = 150;
													dgvRecvMsg_P4.Columns[index].FillWeight = 150;
													dgvRecvMsg_P4.Columns[index].Width = 150;
													break;
						}
					}
					
					// Repaints the port 4 receive grid.
					dgvRecvMsg_P4.Refresh();
				}
			}
		}
		#endregion
		
		#region Direction for setting CAN Send GridView Clear
		/// <summary>
		/// Removes every column from the send grid of port 1 to 4 and resets that port's
		/// CANTxDGV_RowNo entry; other CANPort values do nothing. This method leaves DataSource as
		/// it is and does not touch the receive grids.
		/// </summary>
		private void SetCANTxGrid_ClearColumn(byte CANPort){
			if(CANPort == 1){
				// Off the UI thread the clear is marshalled the same way, passing only CANPort to
				// match this method's single parameter.
				if (dgvSendMsg_P1.InvokeRequired) {
					ClearCANTxDGVColumnCallback d = new ClearCANTxDGVColumnCallback(SetCANTxGrid_ClearColumn);
					this.Invoke(d, new object[] { CANPort});
				} else {
					dgvSendMsg_P1.Columns.Clear();  //Clear all columns

					// Ports map to array index CANPort minus one, so port 1 resets element 0. The
					// reset happens in the same UI-thread call as the column clear.
					CANTxDGV_RowNo[0] = 0;
				}
			}else if(CANPort == 2){
				if (dgvSendMsg_P2.InvokeRequired) {
					ClearCANTxDGVColumnCallback d = new ClearCANTxDGVColumnCallback(SetCANTxGrid_ClearColumn);
					this.Invoke(d, new object[] { CANPort});
				} else {
					dgvSendMsg_P2.Columns.Clear();  //Clear all columns

					// Port 2 resets element 1.
					CANTxDGV_RowNo[1] = 0;
				}
			}else if(CANPort == 3){
				if (dgvSendMsg_P3.InvokeRequired) {
					ClearCANTxDGVColumnCallback d = new ClearCANTxDGVColumnCallback(SetCANTxGrid_ClearColumn);
					this.Invoke(d, new object[] { CANPort});
				} else {
					dgvSendMsg_P3.Columns.Clear();  //Clear all columns

					// Port 3 resets element 2.
					CANTxDGV_RowNo[2] = 0;
				}
			}else if(CANPort == 4){
				if (dgvSendMsg_P4.InvokeRequired) {
					ClearCANTxDGVColumnCallback d = new ClearCANTxDGVColumnCallback(SetCANTxGrid_ClearColumn);
					this.Invoke(d, new object[] { CANPort});
				} else {
					dgvSendMsg_P4.Columns.Clear();  //Clear all columns

					// Port 4 resets element 3.
					CANTxDGV_RowNo[3] = 0;
				}
			}
		}
		#endregion		
	}
}
