/*
 * Sets up the main window of a multi-port CAN FD tool and holds the per-port state the rest of the
 * form shares. On Load it applies interface text from Language.xml in the language saved in that
 * file, sets each port's send controls and grid styles, and shows one tab page per card port.
 * Shown then runs the connect menu handler, so connecting follows this setup. The grids pull cell
 * values on demand from the per-port DataTable arrays, where port 1 is index 0 and port 4 is index
 * 3.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using System.IO;
using System.Data;
using System.Xml;
using System.Reflection;

namespace PISO_CANFD_Utility
{
    public partial class mainForm : Form
    {
        /// <summary>
        /// DoubleBuffered is a protected property of Control, so it can only be set from outside
        /// through reflection with NonPublic. Painting into an off-screen buffer cuts flicker when
        /// a grid redraws often, and Load applies this only to the four receive grids.
        /// </summary>
        public static void SetDoubleBuffered(Control control)
        {
            typeof(Control).InvokeMember("DoubleBuffered",
                BindingFlags.SetProperty | BindingFlags.Instance | BindingFlags.NonPublic,
                null, control, new object[] { true });
        }
        /// <summary>
        /// Forces a full garbage collection and then asks Windows to trim the process working set.
        /// Passing -1 for both minimum and maximum is the Win32 way to request the largest trim.
        /// Trimmed pages are faulted back in when next used, so calling this often costs time.
        /// </summary>
        public void CompressMemory()
        {
            GC.Collect();
            SetProcessWorkingSetSize(System.Diagnostics.Process.GetCurrentProcess().Handle, -1, -1);
        }
        /// <summary>
        /// Scrolls the grid by the smallest amount that brings rowToShow fully into view, and does
        /// nothing for an index outside 0..RowCount-1. With rows 10 to 14 fully shown, row 20 makes
        /// 16 the first shown row, so row 20 lands at the bottom. Row 3 makes 3 the first row, and
        /// row 12 changes nothing.
        /// </summary>
        static void EnsureVisibleRow(DataGridView view, int rowToShow)
        {
            if (rowToShow >= 0 && rowToShow < view.RowCount)
            {
                // Counts only fully shown rows, so a half-visible last row is treated as
                // off-screen and gets scrolled into full view.
                int countVisible = view.DisplayedRowCount(false);
                int firstVisible = view.FirstDisplayedScrollingRowIndex;
                if (rowToShow < firstVisible)
                {
                    view.FirstDisplayedScrollingRowIndex = rowToShow;
                }
                else if (rowToShow >= firstVisible + countVisible)
                {
                    // Subtracting countVisible - 1 puts the target on the last fully shown line
                    // instead of at the top. With countVisible 5 and row 20 this gives 16.
                    view.FirstDisplayedScrollingRowIndex = rowToShow - countVisible + 1;
                }
            }
        }
        public string AssemblyVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }
        /// <summary>
        /// Product name from AssemblyProductAttribute, or an empty string when the assembly has
        /// none. In that case the title starts with a space followed by the version.
        /// </summary>
        public string AssemblyProduct
        {
            get
            {
                object[] objCustomAttributes = Assembly.GetExecutingAssembly().GetCustomAttributes(
                    typeof(AssemblyProductAttribute), false);
                if (objCustomAttributes.Length == 0)
                {
                    return "";
                }
                return ((AssemblyProductAttribute)objCustomAttributes[0]).Product;
            }
        }
        /// <summary>
        /// Sets the Text of every listed control and menu item from Language.xml. Each item is
        /// looked up as the child of the root element named exactly like the control's Name, and
        /// that element's child named strLanguage holds the text. Renaming a control in the
        /// designer therefore needs the matching element renamed in the file.
        /// </summary>
        private void ChangeLanguage(string strLanguage)
        {
            string lngFullName;
            Control[] ctrlObj ={
                this.grpSendMsg_P1,this.grpSendMsg_P2,this.grpSendMsg_P3,this.grpSendMsg_P4,this.grpSendMsgConfig_P1,
                this.grpSendMsgConfig_P2,this.grpSendMsgConfig_P3,this.grpSendMsgConfig_P4,
                this.btnSendMsg_P1_Add,this.btnSendMsg_P2_Add,this.btnSendMsg_P3_Add,this.btnSendMsg_P4_Add,
                this.btnSendMsg_P1_Modify,this.btnSendMsg_P2_Modify,this.btnSendMsg_P3_Modify,this.btnSendMsg_P4_Modify,
                this.btnSendMsg_P1_Delete,this.btnSendMsg_P2_Delete,this.btnSendMsg_P3_Delete,this.btnSendMsg_P4_Delete,
                this.btnSendMsg_P1_DelTable,this.btnSendMsg_P2_DelTable,this.btnSendMsg_P3_DelTable,this.btnSendMsg_P4_DelTable,
                this.btnSendMsg_P1_Send,this.btnSendMsg_P2_Send,this.btnSendMsg_P3_Send,this.btnSendMsg_P4_Send,
                this.btnSendMsg_P1_ClrCnt,this.btnSendMsg_P2_ClrCnt,this.btnSendMsg_P3_ClrCnt,this.btnSendMsg_P4_ClrCnt,
                this.lblSendCnt_P1,this.lblSendCnt_P2,this.lblSendCnt_P3,this.lblSendCnt_P4,
                this.grpRecvMsg_P1,this.grpRecvMsg_P2,this.grpRecvMsg_P3,this.grpRecvMsg_P4,
                this.rdoRecvMsg_P1_ScrollMode,this.rdoRecvMsg_P2_ScrollMode,this.rdoRecvMsg_P3_ScrollMode,this.rdoRecvMsg_P4_ScrollMode,
                this.rdoRecvMsg_P1_OverwriteMode,this.rdoRecvMsg_P2_OverwriteMode,this.rdoRecvMsg_P3_OverwriteMode,this.rdoRecvMsg_P4_OverwriteMode,
                this.chkRecvMsg_P1_Scroll,this.chkRecvMsg_P2_Scroll,this.chkRecvMsg_P3_Scroll,this.chkRecvMsg_P4_Scroll,
                this.btnRecordData_P1,this.btnRecordData_P2,this.btnRecordData_P3,this.btnRecordData_P4,
                this.btnRecvMsg_P1_RxPause,this.btnRecvMsg_P2_RxPause,this.btnRecvMsg_P3_RxPause,this.btnRecvMsg_P4_RxPause,
                this.btnRecvMsg_P1_Clear,this.btnRecvMsg_P2_Clear,this.btnRecvMsg_P3_Clear,this.btnRecvMsg_P4_Clear,
                this.lblRecvCnt_P1,this.lblRecvCnt_P2,this.lblRecvCnt_P3,this.lblRecvCnt_P4,
            };
            ToolStripMenuItem[] tspObj = 
            {
                this.tspmnuFile,this.tsploadConfiguration,this.tspsaveConfiguration,this.tspsaveReceivedData,this.tspExit,
                this.tspmnuConnect,this.tspConnect,this.tspDisconnect,this.tspmnuView,
                this.tspBusStatusMonitor,this.tspLanguage,this.tspLanguage_EN,this.tspLanguage_TC,this.tspLanguage_SC,
                this.tspmnuHelp,this.tspAbout,
            };
            // The file is loaded outside the try block, so a missing or malformed Language.xml
            // throws to the caller. With XmlResolver set to null, external resources referenced by
            // the document are not resolved.
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.XmlResolver = null;
            lngFullName = AppPaths.Path + "Language.xml";
            xmlDoc.Load(lngFullName);
            // A missing element makes the XmlElement indexer return null, and the InnerText access
            // then throws. The empty catch swallows this, so the first gap ends both loops. Every
            // item after it keeps its current text, and a gap in the control list leaves all menu
            // items unchanged.
            try
            {
                for (int i = 0; i < ctrlObj.Length; i++) ctrlObj[i].Text = xmlDoc.DocumentElement[ctrlObj[i].Name.ToString()][strLanguage].InnerText;
                for (int i = 0; i < tspObj.Length; i++) tspObj[i].Text = xmlDoc.DocumentElement[tspObj[i].Name.ToString()][strLanguage].InnerText;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Saves strLanguage as the startup language by rewriting the first Language_Init element
        /// and writing the whole file back; mainForm_Load reads that element on the next start. The
        /// root must be named Language, or SelectSingleNode returns null and the next line throws.
        /// Nothing here catches errors from loading or saving.
        /// </summary>
        private void LanguageInit(string strLanguage)
        {
            XmlDocument xmlDoc = new XmlDocument();
            XmlElement xmlRoot = null;
            string lngFullName;

            xmlDoc.XmlResolver = null;
            lngFullName = AppPaths.Path + "Language.xml";
            xmlDoc.Load(lngFullName);
            xmlRoot = (XmlElement)xmlDoc.DocumentElement.SelectSingleNode("/Language");
            xmlRoot.GetElementsByTagName("Language_Init").Item(0).InnerText = strLanguage;
            xmlDoc.Save(lngFullName);
        }

        /// <summary>
        /// Per-port settings below are indexed 0 to 3 for ports 1 to 4. Arrays with literal
        /// initializers hold exactly four entries each, and the rest hold MaxSupp_PortNo entries.
        /// </summary>
        public string CardName = "NONE";
        public bool[] PortEnable = new bool[] { true, true, true, true };
        public bool[] PortISOCRC = new bool[] { true, true, true, true };
        public byte[] OperationMode = new byte[MaxSupp_PortNo];
        /// <summary>
        /// Every port defaults to 500000 bit/s in the arbitration phase and 2000000 bit/s in the
        /// data phase.
        /// </summary>
        public uint[] ArbitrationBaudRate = new uint[] { 500000, 500000, 500000, 500000 };
        public uint[] DataPhaseBaudRate = new uint[] { 2000000, 2000000, 2000000, 2000000 };
        public ushort[] ArbitrationBaudRateSP = new ushort[] { 8000, 8000, 8000, 8000 };
        public ushort[] DataPhaseBaudRateSP = new ushort[] { 8000, 8000, 8000, 8000 };
        public bool[] Filter_PassAll = new bool[] { true, true, true, true };
        public byte[] Filter_Format = new byte[MaxSupp_PortNo];
        public uint[] Filter_AccID = new uint[MaxSupp_PortNo];
        public uint[] Filter_AcmID = new uint[MaxSupp_PortNo];
        public uint[] CAN_SendCnt = new uint[MaxSupp_PortNo];
        public uint[] CAN_RecvCnt = new uint[MaxSupp_PortNo];
        /// <summary>
        /// Frame stores indexed first by port and then by command slot, bounded by
        /// MaxSuppCANTxCmdNum for sending and MaxSuppCANRxCmdNum for receiving.
        /// </summary>
        public CANTxFrame[,] CANTxFrame = new CANTxFrame[MaxSupp_PortNo, MaxSuppCANTxCmdNum];
        public CANRxFrame[,] CANRxFrame = new CANRxFrame[MaxSupp_PortNo, MaxSuppCANRxCmdNum];
        public uint[] CANTxDGV_RowNo = new uint[MaxSupp_PortNo];
        public uint[] CANRxDGV_RowNo = new uint[MaxSupp_PortNo];
        /// <summary>
        /// Every port starts at -1, which is not a valid grid row index.
        /// </summary>
        public int[] CANTxDGV_SelectedRowNo = new int[] { -1, -1, -1, -1 };
        /// <summary>
        /// Backing tables for the virtual-mode grids. The CellValueNeeded handlers at the end read
        /// cells from these, so a port's table must exist before its grid asks for values.
        /// </summary>
        private DataTable[] DataTable_CANTxDGV = new DataTable[MaxSupp_PortNo];
        private DataTable[] DataTable_CANRxDGV = new DataTable[MaxSupp_PortNo];
        /// <summary>
        /// Per-port flags for clearing, pausing and auto-scrolling the receive grid. Auto-scrolling
        /// starts on for all four ports and the other two start off.
        /// </summary>
        private bool[] ThreadFlag_Rx_ClearDGV = new bool[MaxSupp_PortNo];
        private bool[] ThreadFlag_Rx_RxPause = new bool[MaxSupp_PortNo];
        private bool[] ThreadFlag_Rx_Scrolling = new bool[] { true, true, true, true };
        /// <summary>
        /// Per-port recording state: whether recording is on, the target path, the writer and a
        /// running record index, starting as false, null, null and zero.
        /// </summary>
        private bool[] RecordFlag_Rx = new bool[MaxSupp_PortNo];
        private string[] RecordFilePath_Rx = new string[MaxSupp_PortNo];
        private StreamWriter[] twDevice = new StreamWriter[MaxSupp_PortNo];
        private uint[] RecordDataIdx = new uint[MaxSupp_PortNo];
        /// <summary>
        /// Maps a CAN FD DLC code from 0 to 15 to its data byte count. Codes 0 to 8 map to
        /// themselves, and codes 9 to 15 give 12, 16, 20, 24, 32, 48 and 64, so code 13 gives 32
        /// bytes. Any code used as an index must lie within 0..15.
        /// </summary>
        private byte[] CANFD_DLC2DBN = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 12, 16, 20, 24, 32, 48, 64 };

        /// <summary>
        /// InitializeComponent creates the designer controls, so it must run before Load or any
        /// handler here touches them.
        /// </summary>
        public mainForm()
        {
            InitializeComponent();
        }
        /// <summary>
        /// Shown fires once, after Load has finished, so the connect handler runs with the
        /// language, grids and tab pages already set up.
        /// </summary>
        private void mainForm_Shown(object sender, EventArgs e)
        {
            tspConnect_Click(sender, e);
        }
        /// <summary>
        /// Prepares all four ports the same way, whatever the card's port count; only the tab pages
        /// added at the end depend on SelectedCardPortNo.
        /// </summary>
        private void mainForm_Load(object sender, EventArgs e)
        {
            XmlDocument xmlDoc = new XmlDocument();
            string lngFullName;

            xmlDoc.XmlResolver = null;
            lngFullName = AppPaths.Path + "Language.xml";
            xmlDoc.Load(lngFullName);
            // Language_Init holds the language key that LanguageInit writes. That key is passed to
            // ChangeLanguage as the child-element name to look up.
            ChangeLanguage(xmlDoc.DocumentElement["Language_Init"].InnerText);
            // The title reads as the product name, a space, the letter v and the assembly version.
            this.Text = String.Format("{0} v{1}", this.AssemblyProduct, this.AssemblyVersion);

            /*                                          CAN-Port1 Part Start                                        */
            //Initial system setting
            this.cboSendMsg_P1_Mode.SelectedIndex = 0;
            this.cboSendMsg_P1_Type.SelectedIndex = 1;
            this.cboSendMsg_P1_DLC.SelectedIndex = 8;   //DBN 8

            //Initiate SEND table
            this.SetCANTxDGV_Initialize(1, false);

            //Initiate RECEIVE table
            this.SetCANRxDGV_Initialize(1, false, true);

            //Set SEND table display format 
            dgvSendMsg_P1.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel); //Title 
            // Sizes use GraphicsUnit.Pixel, so 12 and 11 are heights in pixels, not points.
            dgvSendMsg_P1.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.GraphicsUnit.Pixel);                                     //.HeaderText
            dgvSendMsg_P1.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);             //Even row contents
            dgvSendMsg_P1.AlternatingRowsDefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);   //Odd row contents
            dgvSendMsg_P1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvSendMsg_P1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;    //Fix .RowHeaders width
            dgvSendMsg_P1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            //Set RECEIVE table display format
            dgvRecvMsg_P1.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel); //Title 
            dgvRecvMsg_P1.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.GraphicsUnit.Pixel);                                     //Data order            
            dgvRecvMsg_P1.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);             //Even row contents   
            dgvRecvMsg_P1.AlternatingRowsDefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);   //Odd row contents  
            dgvRecvMsg_P1.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvRecvMsg_P1.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;    //Fix .RowHeaders width
            dgvRecvMsg_P1.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            // Only the receive grids get double buffering; the send grids keep default painting.
            SetDoubleBuffered(this.dgvRecvMsg_P1);
            /*                                          CAN-Port1 Part End                                          */

            /*                                          CAN-Port2 Part Start                                        */
            //Initial system setting
            this.cboSendMsg_P2_Mode.SelectedIndex = 0;
            this.cboSendMsg_P2_Type.SelectedIndex = 1;
            this.cboSendMsg_P2_DLC.SelectedIndex = 8;   //DBN 8

            //Initiate SEND table
            this.SetCANTxDGV_Initialize(2, false);

            //Initiate RECEIVE table
            this.SetCANRxDGV_Initialize(2, false, true);

            //Set SEND table display format 
            dgvSendMsg_P2.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel); //Title 
            dgvSendMsg_P2.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.GraphicsUnit.Pixel);                                     //.HeaderText
            dgvSendMsg_P2.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);             //Even row contents
            dgvSendMsg_P2.AlternatingRowsDefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);   //Odd row contents
            dgvSendMsg_P2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvSendMsg_P2.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;    //Fix .RowHeaders width
            dgvSendMsg_P2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            //Set RECEIVE table display format
            dgvRecvMsg_P2.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel); //Title 
            dgvRecvMsg_P2.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.GraphicsUnit.Pixel);                                     //Data order            
            dgvRecvMsg_P2.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);             //Even row contents   
            dgvRecvMsg_P2.AlternatingRowsDefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);   //Odd row contents  
            dgvRecvMsg_P2.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvRecvMsg_P2.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;    //Fix .RowHeaders width
            dgvRecvMsg_P2.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            SetDoubleBuffered(this.dgvRecvMsg_P2);
            /*                                          CAN-Port2 Part End                                          */

            /*                                          CAN-Port3 Part Start                                        */
            //Initial system setting
            this.cboSendMsg_P3_Mode.SelectedIndex = 0;
            this.cboSendMsg_P3_Type.SelectedIndex = 1;
            this.cboSendMsg_P3_DLC.SelectedIndex = 8;   //DBN 8

            //Initiate SEND table
            this.SetCANTxDGV_Initialize(3, false);

            //Initiate RECEIVE table
            this.SetCANRxDGV_Initialize(3, false, true);

            //Set SEND table display format 
            dgvSendMsg_P3.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel); //Title 
            dgvSendMsg_P3.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.GraphicsUnit.Pixel);                                     //.HeaderText
            dgvSendMsg_P3.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);             //Even row contents
            dgvSendMsg_P3.AlternatingRowsDefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);   //Odd row contents
            dgvSendMsg_P3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvSendMsg_P3.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;    //Fix .RowHeaders width
            dgvSendMsg_P3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            //Set RECEIVE table display format
            dgvRecvMsg_P3.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel); //Title 
            dgvRecvMsg_P3.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.GraphicsUnit.Pixel);                                     //Data order            
            dgvRecvMsg_P3.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);             //Even row contents   
            dgvRecvMsg_P3.AlternatingRowsDefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);   //Odd row contents  
            dgvRecvMsg_P3.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvRecvMsg_P3.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;    //Fix .RowHeaders width
            dgvRecvMsg_P3.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            SetDoubleBuffered(this.dgvRecvMsg_P3);
            /*                                          CAN-Port3 Part End                                          */

            /*                                          CAN-Port4 Part Start                                        */
            //Initial system setting
            this.cboSendMsg_P4_Mode.SelectedIndex = 0;
            this.cboSendMsg_P4_Type.SelectedIndex = 1;
            this.cboSendMsg_P4_DLC.SelectedIndex = 8;   //DBN 8

            //Initiate SEND table
            this.SetCANTxDGV_Initialize(4, false);

            //Initiate RECEIVE table
            this.SetCANRxDGV_Initialize(4, false, true);

            //Set SEND table display format 
            dgvSendMsg_P4.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel); //Title 
            dgvSendMsg_P4.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.GraphicsUnit.Pixel);                                     //.HeaderText
            dgvSendMsg_P4.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);             //Even row contents
            dgvSendMsg_P4.AlternatingRowsDefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);   //Odd row contents
            dgvSendMsg_P4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvSendMsg_P4.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;    //Fix .RowHeaders width
            dgvSendMsg_P4.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;

            //Set RECEIVE table display format
            dgvRecvMsg_P4.ColumnHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel); //Title 
            dgvRecvMsg_P4.RowHeadersDefaultCellStyle.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.GraphicsUnit.Pixel);                                     //Data order            
            dgvRecvMsg_P4.DefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);             //Even row contents   
            dgvRecvMsg_P4.AlternatingRowsDefaultCellStyle.Font = new System.Drawing.Font("Arial", 11F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Pixel);   //Odd row contents  
            dgvRecvMsg_P4.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dgvRecvMsg_P4.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;    //Fix .RowHeaders width
            dgvRecvMsg_P4.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            SetDoubleBuffered(this.dgvRecvMsg_P4);
            /*                                          CAN-Port4 Part End                                          */

            //Confirm TabPage(s) to show
            tabCtl_CANPort.TabPages.Clear();    //Remove all TabPages
            // All tab pages are removed first and then re-added in order for 2, 3 or 4 ports. Any
            // other value, including 1 or 0, leaves the control with no tabs, while all four
            // ports' grids set up above still exist.
            switch (SelectedCardPortNo)
            {
                case 2: //2 CAN Ports
                    tabCtl_CANPort.TabPages.Add(tabPage1);
                    tabCtl_CANPort.TabPages.Add(tabPage2);
                    break;
                case 3: //3 CAN Ports
                    tabCtl_CANPort.TabPages.Add(tabPage1);
                    tabCtl_CANPort.TabPages.Add(tabPage2);
                    tabCtl_CANPort.TabPages.Add(tabPage3);
                    break;
                case 4: //4 CAN Ports
                    tabCtl_CANPort.TabPages.Add(tabPage1);
                    tabCtl_CANPort.TabPages.Add(tabPage2);
                    tabCtl_CANPort.TabPages.Add(tabPage3);
                    tabCtl_CANPort.TabPages.Add(tabPage4);
                    break;
            }
        }
        /// <summary>
        /// Virtual-mode callback for port 1's receive grid. It reads column e.ColumnIndex of row
        /// e.RowIndex straight from DataTable_CANRxDGV[0], so the grid's columns must follow the
        /// table's column order.
        /// </summary>
        private void dgvRxCAN1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            // When the table is empty or the grid asks for a row beyond it, the cell is left
            // without a value instead of throwing.
            if (DataTable_CANRxDGV[0].Rows.Count == 0) return;
            if (e.RowIndex >= DataTable_CANRxDGV[0].Rows.Count) return;
            e.Value = DataTable_CANRxDGV[0].Rows[e.RowIndex][e.ColumnIndex];
        }
        /// <summary>
        /// Same lookup as port 1, against receive table index 1.
        /// </summary>
        private void dgvRxCAN2_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (DataTable_CANRxDGV[1].Rows.Count == 0) return;
            if (e.RowIndex >= DataTable_CANRxDGV[1].Rows.Count) return;
            e.Value = DataTable_CANRxDGV[1].Rows[e.RowIndex][e.ColumnIndex];
        }
        /// <summary>
        /// Same lookup as port 1, against receive table index 2.
        /// </summary>
        private void dgvRxCAN3_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (DataTable_CANRxDGV[2].Rows.Count == 0) return;
            if (e.RowIndex >= DataTable_CANRxDGV[2].Rows.Count) return;
            e.Value = DataTable_CANRxDGV[2].Rows[e.RowIndex][e.ColumnIndex];
        }
        /// <summary>
        /// Same lookup as port 1, against receive table index 3.
        /// </summary>
        private void dgvRxCAN4_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (DataTable_CANRxDGV[3].Rows.Count == 0) return;
            if (e.RowIndex >= DataTable_CANRxDGV[3].Rows.Count) return;
            e.Value = DataTable_CANRxDGV[3].Rows[e.RowIndex][e.ColumnIndex];
        }
        /// <summary>
        /// Virtual-mode callback for port 1's send grid, reading from DataTable_CANTxDGV[0]. Only a
        /// row index equal to the grid's RowCount is skipped. Every other index must exist in the
        /// table, so the grid's RowCount must not exceed the table's row count.
        /// </summary>
        private void dgvTxCAN1_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex == dgvSendMsg_P1.RowCount) return;

            e.Value = DataTable_CANTxDGV[0].Rows[e.RowIndex][e.ColumnIndex];
        }
        /// <summary>
        /// Same as port 1's send handler, using send table index 1 and dgvSendMsg_P2's RowCount.
        /// </summary>
        private void dgvTxCAN2_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex == dgvSendMsg_P2.RowCount) return;

            e.Value = DataTable_CANTxDGV[1].Rows[e.RowIndex][e.ColumnIndex];
        }
        /// <summary>
        /// Same as port 1's send handler, using send table index 2 and dgvSendMsg_P3's RowCount.
        /// </summary>
        private void dgvTxCAN3_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex == dgvSendMsg_P3.RowCount) return;
            
            e.Value = DataTable_CANTxDGV[2].Rows[e.RowIndex][e.ColumnIndex];
        }
        /// <summary>
        /// Same as port 1's send handler, using send table index 3 and dgvSendMsg_P4's RowCount.
        /// </summary>
        private void dgvTxCAN4_CellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            if (e.RowIndex == dgvSendMsg_P4.RowCount) return;

            e.Value = DataTable_CANTxDGV[3].Rows[e.RowIndex][e.ColumnIndex];
        }
    }
}
