/*
 * Defines the fixed limits and shared state of the main form for a four-port CAN FD card. The
 * constants bound per-port arrays, transmit and receive tables, grid row counts and record file
 * size. The form holds the controls for four identical port tabs, the connection selection it gets
 * from frmConnect, and one receive thread and one transmit thread slot per port. Dispose aborts
 * those threads before releasing the designer components. A kernel32 import exposes
 * SetProcessWorkingSetSize for trimming the process working set.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;
using Microsoft.Win32;

namespace PISO_CANFD_Utility
{
    public partial class mainForm : Form
    {
        #region --- Define ---

        #region --- 硬體設備 ---

        /// <summary>
        /// Sizes the per-port arrays; raising it also needs matching tab pages and controls,
        /// which exist only for four ports.
        /// </summary>
        private const byte MaxSupp_PortNo = 4;   //support 4 ports

        #endregion

        #region --- 傳送表 & 接收表 ---

		#region --- 傳送表 ---

		/// <summary>
		/// Size limit for a port's transmit table (the region header 傳送表). It is public and const,
		/// so other forms can use it in their own declarations.
		/// </summary>
		public const ushort MaxSuppCANTxCmdNum = 20;

		#endregion

		#region --- 接收表 ---

		/// <summary>
		/// Size limit for a port's receive table (the region header 接收表), kept separate from the
		/// transmit limit of 20.
		/// </summary>
		public const ushort MaxSuppCANRxCmdNum = 50;

		#endregion

		#region --- DataGridView ---

        /// <summary>
        /// Row cap for the message grids, declared uint so it can be compared with unsigned
        /// counters without a cast.
        /// </summary>
        public const uint DGVDisplayMaxRowCount = 100000;

		#endregion

		#endregion

		#region --- 紀錄檔大小 ---

		/// <summary>
		/// The product is worked out in int arithmetic at compile time: 200 * 1024 * 1024 =
		/// 209,715,200 bytes. That is below int.MaxValue, so it converts to the uint constant
		/// without overflow.
		/// </summary>
		public const uint MaxRecordFileSize = (200 * 1024 * 1024);   //200MB

		#endregion

		#endregion

		#region --- Controls ---

		/// <summary>
		/// Container for designer-created components. Dispose releases it only when disposing is
		/// true and it is not null.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private MenuStrip menuStrip1;
		private ToolStripMenuItem tspmnuFile;
		private ToolStripSeparator toolStripSeparator1;
		private ToolStripMenuItem tsploadConfiguration;
		private ToolStripMenuItem tspsaveConfiguration;
		private ToolStripMenuItem tspsaveReceivedData;
		private ToolStripMenuItem tspExit;
		private ToolStripMenuItem tspmnuConnect;
		private ToolStripMenuItem tspConnect;
		private ToolStripMenuItem tspDisconnect;
		private ToolStripMenuItem tspmnuView;
		private ToolStripMenuItem tspBusStatusMonitor;
		private ToolStripMenuItem tspLanguage;
		private ToolStripMenuItem tspLanguage_EN;
		private ToolStripMenuItem tspLanguage_TC;
		private ToolStripMenuItem tspLanguage_SC;
		private ToolStripMenuItem tspmnuHelp;
		private ToolStripMenuItem tspAbout;
		private StatusStrip statusStrip;
		private ToolStripStatusLabel tsslabel_ModuleName;
		private ToolStripStatusLabel toolStripStatus_Split1;
		private ToolStripStatusLabel tsslabel_PortStatus;
		private ToolStripStatusLabel toolStripStatus_Split2;
		private ToolStripStatusLabel tsslabel_Baudrate;
		/// <summary>
		/// Holds one tab page per port, tabPage1 to tabPage4. Each page has the same group of send
		/// and receive controls, and a _P1 to _P4 suffix in the field names marks which port a
		/// control belongs to.
		/// </summary>
		private TabControl tabCtl_CANPort;
		private TabPage tabPage1;
		private GroupBox grpRecvMsg_P1;
		private Button btnRecordData_P1;
		private RadioButton rdoRecvMsg_P1_OverwriteMode;
		private RadioButton rdoRecvMsg_P1_ScrollMode;
		private CheckBox chkRecvMsg_P1_Scroll;
		private TextBox txtRecvMsg_P1_RecvCnt;
		private Label lblRecvCnt_P1;
		private Button btnRecvMsg_P1_Clear;
		private Button btnRecvMsg_P1_RxPause;
		private DataGridView dgvRecvMsg_P1;
		private GroupBox grpSendMsg_P1;
		private DataGridView dgvSendMsg_P1;
		private GroupBox grpSendMsgConfig_P1;
		private TextBox txtSendMsg_P1_ID;
		private TextBox txtSendMsg_P1_Timer;
		private TextBox txtSendMsg_P1_Data;
		private ComboBox cboSendMsg_P1_DLC;
		private ComboBox cboSendMsg_P1_Type;
		private ComboBox cboSendMsg_P1_Mode;
		private Label label13;
		private Label label5;
		private Label label4;
		private Label label3;
		private Label label1;
		private Label label2;
		private TextBox txtSendMsg_P1_SendCnt;
		private Label lblSendCnt_P1;
		private Button btnSendMsg_P1_ClrCnt;
		private Button btnSendMsg_P1_Send;
		private Button btnSendMsg_P1_DelTable;
		private Button btnSendMsg_P1_Delete;
		private Button btnSendMsg_P1_Modify;
		private Button btnSendMsg_P1_Add;
		private TabPage tabPage2;
		private GroupBox grpRecvMsg_P2;
		private Button btnRecordData_P2;
		private RadioButton rdoRecvMsg_P2_OverwriteMode;
		private RadioButton rdoRecvMsg_P2_ScrollMode;
		private CheckBox chkRecvMsg_P2_Scroll;
		private TextBox txtRecvMsg_P2_RecvCnt;
		private Label lblRecvCnt_P2;
		private Button btnRecvMsg_P2_Clear;
		private Button btnRecvMsg_P2_RxPause;
		private DataGridView dgvRecvMsg_P2;
		private GroupBox grpSendMsg_P2;
		private DataGridView dgvSendMsg_P2;
		private GroupBox grpSendMsgConfig_P2;
		private TextBox txtSendMsg_P2_ID;
		private Label label16;
		private TextBox txtSendMsg_P2_Timer;
		private TextBox txtSendMsg_P2_Data;
		private ComboBox cboSendMsg_P2_DLC;
		private ComboBox cboSendMsg_P2_Type;
		private ComboBox cboSendMsg_P2_Mode;
		private Label label17;
		private Label label25;
		private Label label26;
		private Label label27;
		private Label label28;
		private TextBox txtSendMsg_P2_SendCnt;
		private Label lblSendCnt_P2;
		private Button btnSendMsg_P2_ClrCnt;
		private Button btnSendMsg_P2_Send;
		private Button btnSendMsg_P2_DelTable;
		private Button btnSendMsg_P2_Delete;
		private Button btnSendMsg_P2_Modify;
		private Button btnSendMsg_P2_Add;
		private TabPage tabPage3;
		private TabPage tabPage4;
		private GroupBox grpSendMsg_P3;
		private DataGridView dgvSendMsg_P3;
		private GroupBox grpSendMsgConfig_P3;
		private TextBox txtSendMsg_P3_ID;
		private TextBox txtSendMsg_P3_Timer;
		private TextBox txtSendMsg_P3_Data;
		private ComboBox cboSendMsg_P3_DLC;
		private ComboBox cboSendMsg_P3_Type;
		private ComboBox cboSendMsg_P3_Mode;
		private Label label6;
		private Label label7;
		private Label label8;
		private Label label9;
		private Label label10;
		private Label label11;
		private TextBox txtSendMsg_P3_SendCnt;
		private Label lblSendCnt_P3;
		private Button btnSendMsg_P3_ClrCnt;
		private Button btnSendMsg_P3_Send;
		private Button btnSendMsg_P3_DelTable;
		private Button btnSendMsg_P3_Delete;
		private Button btnSendMsg_P3_Modify;
		private Button btnSendMsg_P3_Add;
		private GroupBox grpRecvMsg_P3;
		private Button btnRecordData_P3;
		private RadioButton rdoRecvMsg_P3_OverwriteMode;
		private RadioButton rdoRecvMsg_P3_ScrollMode;
		private CheckBox chkRecvMsg_P3_Scroll;
		private TextBox txtRecvMsg_P3_RecvCnt;
		private Label lblRecvCnt_P3;
		private Button btnRecvMsg_P3_Clear;
		private Button btnRecvMsg_P3_RxPause;
		private DataGridView dgvRecvMsg_P3;
		private GroupBox grpSendMsg_P4;
		private DataGridView dgvSendMsg_P4;
		private GroupBox grpSendMsgConfig_P4;
		private TextBox txtSendMsg_P4_ID;
		private TextBox txtSendMsg_P4_Timer;
		private TextBox txtSendMsg_P4_Data;
		private ComboBox cboSendMsg_P4_DLC;
		private ComboBox cboSendMsg_P4_Type;
		private ComboBox cboSendMsg_P4_Mode;
		private Label label12;
		private Label label14;
		private Label label15;
		private Label label18;
		private Label label19;
		private Label label20;
		private TextBox txtSendMsg_P4_SendCnt;
		private Label lblSendCnt_P4;
		private Button btnSendMsg_P4_ClrCnt;
		private Button btnSendMsg_P4_Send;
		private Button btnSendMsg_P4_DelTable;
		private Button btnSendMsg_P4_Delete;
		private Button btnSendMsg_P4_Modify;
		private Button btnSendMsg_P4_Add;
		private GroupBox grpRecvMsg_P4;
		private Button btnRecordData_P4;
		private RadioButton rdoRecvMsg_P4_OverwriteMode;
		private RadioButton rdoRecvMsg_P4_ScrollMode;
		private CheckBox chkRecvMsg_P4_Scroll;
		private TextBox txtRecvMsg_P4_RecvCnt;
		private Label lblRecvCnt_P4;
		private Button btnRecvMsg_P4_Clear;
		private Button btnRecvMsg_P4_RxPause;
		private DataGridView dgvRecvMsg_P4;
		private ToolStripSeparator toolStripSeparator2;

		#endregion

		#region --- Member Variable ---

		#region --- P# Port Message Table ---

		/// <summary>
		/// The field has the same name as its type and is created together with the main form. The
		/// same connect dialog instance is therefore reused each time rather than built again.
		/// </summary>
		private frmConnect frmConnect = new frmConnect();    //add to Connect menu

		//---From frmConnect---
		public Boolean SelectedCardOpen = false;
		/// <summary>
		/// Board and port chosen in the connect dialog. Both are 0 until set, so 0 also stands for
		/// the first board or port before any selection is made.
		/// </summary>
		public byte SelectedBoardNo = 0;
		public byte SelectedCardPortNo = 0;

		#endregion

		#region --- Thread ---
		
		/// <summary>
		/// One slot per port, indexed 0 to 3. Every element starts as null and stays null until a
		/// thread is assigned to that port, which is why Dispose has to handle empty slots.
		/// </summary>
		Thread[] Thread_Rx_RTimeDataToDGV = new Thread[MaxSupp_PortNo];
		/// <summary>
		/// Transmit-side counterpart of the receive array, with the same indexing and the same null
		/// starting state.
		/// </summary>
		Thread[] Thread_Tx_DGVDataToCAN = new Thread[MaxSupp_PortNo];

		#endregion

		#endregion

		#region --- Dispose ---

		/// <summary>
		/// Stops the worker threads of every port first, so that none of them keeps running against
		/// controls that are about to be released. It then follows the usual pattern of disposing
		/// the components and calling the base Dispose.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// Walks all four slots, whether or not the port was ever opened.
			for (int i = 0; i < MaxSupp_PortNo; i++)
			{
				// Each abort has its own try block. A null slot, which throws
				// NullReferenceException, or a thread that cannot be aborted only skips that one
				// thread and does not stop the others from being aborted.
				try
				{
					Thread_Rx_RTimeDataToDGV[i].Abort();
				}
				catch
				{
					//catch no thread exception...
				}

				try
				{
					Thread_Tx_DGVDataToCAN[i].Abort();
				}
				catch
				{
					//catch no thread exception...
				}
			}

			// Managed components are released only on an explicit dispose, not when called with
			// disposing false.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			// The base form is disposed last, after the threads and components are gone.
			base.Dispose(disposing);
		}

		#endregion

		#region --- Basic & Frequently Terms ---

		#region --- Forms ---

		/// <summary>
		/// The bus monitor is created once with the main form, so the same instance and its state
		/// are reused on each use.
		/// </summary>
		frmBusMonitor frmBusMonitor = new frmBusMonitor();

		/// <summary>
		/// The About dialog is likewise created once and reused.
		/// </summary>
		AboutBox frmAboutBox = new AboutBox();

        #endregion

        #region <DLLImport>

        /// <summary>
        /// Memory Process Release
        /// </summary>
        [DllImport("kernel32.dll", EntryPoint = "SetProcessWorkingSetSize")]
        static extern bool SetProcessWorkingSetSize(IntPtr procHandle, int min, int max);

        #endregion

        #endregion
    }
}
