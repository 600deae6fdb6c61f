/*
 * Presents a connection dialog for a multi-port CAN FD card. On load it probes board indices 0 to
 * 15 through the driver and lists one combo entry per index. It also translates control captions
 * from Language.xml and fills each port's controls from arrays held by the owning mainForm.
 * Choosing an entry records the board number and shows two or four port tabs; SelectedBoardNo and
 * SelectedPortNo carry that choice to the buttons. Active activates the board, parses every shown
 * port's text, then initializes and configures each enabled port in order and installs the
 * interrupt; only on full success does it copy the values back to the owner and close. Key and
 * text handlers keep the rate boxes numeric and the filter ID and mask boxes as clamped upper-case
 * hex padded to 3 or 8 digits.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml;

namespace PISO_CANFD_Utility
{
    /// <summary>
    /// Summary description for frmConnect.
    /// </summary>
    public class frmConnect : System.Windows.Forms.Form
    {
        /// <summary>
        /// Length of every per-port array built in btnActive_Click. The loops there stop at the
        /// selected card's port count, which is 2 or 4, so entries past that count are never sent
        /// to the driver or stored in the owner.
        /// </summary>
        const byte MaxSupp_PortNo = 4;
        /// <summary>
        /// Number of board indices probed in frmConnect_Load. Exactly one combo entry is added per
        /// index, in order, so a combo index doubles as the board number.
        /// </summary>
        const byte MaxSupp_BoardNo = 16;


        private System.Windows.Forms.GroupBox grpModuleName;
        private System.Windows.Forms.ComboBox cboModuleName;
        /// <summary>
        /// Its pages are cleared and re-added by cboModuleName_SelectedIndexChanged, so the number
        /// of tabs follows the selected card's port count.
        /// </summary>
        private System.Windows.Forms.TabControl tabCtl_CANSetting;
        /// <summary>
        /// Removing a page from the tab control does not discard it. This field keeps the page and
        /// its controls so the page can be added back with the values the user entered.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.GroupBox grpCANSetting_P1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.GroupBox grpOPMode_P1;
        private System.Windows.Forms.RadioButton rdobtnListen_P1;
        private System.Windows.Forms.RadioButton rdobtnCAN20_P1;
        private System.Windows.Forms.RadioButton rdobtnCANFD_P1;
        /// <summary>
        /// Read by Active and sent for each enabled port as 1 or 0 to CANFD_SetISOCRCEn.
        /// </summary>
        private System.Windows.Forms.CheckBox chkISOCRCEn_P1;
        /// <summary>
        /// Unchecking disables the port's ISO CRC box and its mode, bit rate and filter groups.
        /// Active skips an unchecked port when it configures the board.
        /// </summary>
        private System.Windows.Forms.CheckBox chkEnable_P1;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.TabPage tabPage4;
        private System.Windows.Forms.GroupBox grpBRSetting_P1;
        private System.Windows.Forms.Label label15;
        /// <summary>
        /// Percent with two decimals. Load divides the owner's stored value by 100 to fill this
        /// box, and Active multiplies by 100, so 80.00 is stored as 8000.
        /// </summary>
        private System.Windows.Forms.TextBox txtDataPhaseSP_P1;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.TextBox txtArbitrationSP_P1;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Label label7;
        /// <summary>
        /// Kilobits per second with three decimals. Load divides the owner's bit/s value by 1000,
        /// and Active multiplies by 1000, so 2000.000 becomes 2000000.
        /// </summary>
        private System.Windows.Forms.TextBox txtDataPhase_P1;
        private System.Windows.Forms.TextBox txtArbitration_P1;
        private System.Windows.Forms.Label lblDataPhase_P1;
        private System.Windows.Forms.Label lblArbitr_P1;
        private System.Windows.Forms.Button btnCancel;
        private System.Windows.Forms.Button btnActive;
        private System.Windows.Forms.GroupBox grpCANSetting_P2;
        private System.Windows.Forms.GroupBox grpBRSetting_P2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox txtDataPhaseSP_P2;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtArbitrationSP_P2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.TextBox txtDataPhase_P2;
        private System.Windows.Forms.TextBox txtArbitration_P2;
        private System.Windows.Forms.Label lblDataPhase_P2;
        private System.Windows.Forms.Label lblArbitr_P2;
        private System.Windows.Forms.CheckBox chkISOCRCEn_P2;
        private System.Windows.Forms.CheckBox chkEnable_P2;
        private System.Windows.Forms.GroupBox grpOPMode_P2;
        private System.Windows.Forms.RadioButton rdobtnListen_P2;
        private System.Windows.Forms.RadioButton rdobtnCAN20_P2;
        private System.Windows.Forms.RadioButton rdobtnCANFD_P2;
        private System.Windows.Forms.GroupBox grpCANSetting_P3;
        private System.Windows.Forms.GroupBox grpBRSetting_P3;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.TextBox txtDataPhaseSP_P3;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.TextBox txtArbitrationSP_P3;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.TextBox txtDataPhase_P3;
        private System.Windows.Forms.TextBox txtArbitration_P3;
        private System.Windows.Forms.Label lblDataPhase_P3;
        private System.Windows.Forms.Label lblArbitr_P3;
        private System.Windows.Forms.CheckBox chkISOCRCEn_P3;
        private System.Windows.Forms.CheckBox chkEnable_P3;
        private System.Windows.Forms.GroupBox grpOPMode_P3;
        private System.Windows.Forms.RadioButton rdobtnListen_P3;
        private System.Windows.Forms.RadioButton rdobtnCAN20_P3;
        private System.Windows.Forms.RadioButton rdobtnCANFD_P3;
        private System.Windows.Forms.GroupBox grpCANSetting_P4;
        private System.Windows.Forms.GroupBox grpBRSetting_P4;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.TextBox txtDataPhaseSP_P4;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.TextBox txtArbitrationSP_P4;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.TextBox txtDataPhase_P4;
        private System.Windows.Forms.TextBox txtArbitration_P4;
        private System.Windows.Forms.Label lblDataPhase_P4;
        private System.Windows.Forms.Label lblArbitr_P4;
        private System.Windows.Forms.CheckBox chkISOCRCEn_P4;
        private System.Windows.Forms.CheckBox chkEnable_P4;
        private System.Windows.Forms.GroupBox grpOPMode_P4;
        private System.Windows.Forms.RadioButton rdobtnListen_P4;
        private System.Windows.Forms.RadioButton rdobtnCAN20_P4;
        private System.Windows.Forms.RadioButton rdobtnCANFD_P4;
        private System.Windows.Forms.GroupBox grpFilterSetting_P1;
        /// <summary>
        /// Hex text of the acceptance ID. Its TextChanged handler clamps the value to the limit of
        /// the selected ID format, and its Leave handler pads it with zeros.
        /// </summary>
        private System.Windows.Forms.TextBox txtAccID_P1;
        private System.Windows.Forms.Label lblAccID_P1;
        /// <summary>
        /// When checked, Active sends CANFD_SetFilterAllPass instead of the ID and mask, although
        /// the ID and mask boxes are still parsed.
        /// </summary>
        private System.Windows.Forms.CheckBox chkPassAll_P1;
        /// <summary>
        /// Checking this radio unchecks the standard one, which raises rdobtnSTD_P1_CheckedChanged.
        /// That handler is what widens the ID and mask boxes to 8 digits.
        /// </summary>
        private System.Windows.Forms.RadioButton rdobtnEXT_P1;
        private System.Windows.Forms.RadioButton rdobtnSTD_P1;
        private System.Windows.Forms.TextBox txtAccMask_P1;
        private System.Windows.Forms.Label lblAccMask_P1;
        /// <summary>
        /// On port 2 this group is placed directly on the tab page rather than inside
        /// grpCANSetting_P2, so its position is relative to the page.
        /// </summary>
        private System.Windows.Forms.GroupBox grpFilterSetting_P2;
        private System.Windows.Forms.TextBox txtAccMask_P2;
        private System.Windows.Forms.Label lblAccMask_P2;
        private System.Windows.Forms.TextBox txtAccID_P2;
        private System.Windows.Forms.Label lblAccID_P2;
        private System.Windows.Forms.CheckBox chkPassAll_P2;
        private System.Windows.Forms.RadioButton rdobtnEXT_P2;
        private System.Windows.Forms.RadioButton rdobtnSTD_P2;
        private System.Windows.Forms.GroupBox grpFilterSetting_P3;
        private System.Windows.Forms.TextBox txtAccMask_P3;
        private System.Windows.Forms.Label lblAccMask_P3;
        private System.Windows.Forms.TextBox txtAccID_P3;
        private System.Windows.Forms.Label lblAccID_P3;
        private System.Windows.Forms.CheckBox chkPassAll_P3;
        private System.Windows.Forms.RadioButton rdobtnEXT_P3;
        private System.Windows.Forms.RadioButton rdobtnSTD_P3;
        private System.Windows.Forms.GroupBox grpFilterSetting_P4;
        private System.Windows.Forms.TextBox txtAccMask_P4;
        private System.Windows.Forms.Label lblAccMask_P4;
        private System.Windows.Forms.TextBox txtAccID_P4;
        private System.Windows.Forms.Label lblAccID_P4;
        private System.Windows.Forms.CheckBox chkPassAll_P4;
        private System.Windows.Forms.RadioButton rdobtnEXT_P4;
        private System.Windows.Forms.RadioButton rdobtnSTD_P4;
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// InitializeComponent creates every control with design values and wires all handlers.
        /// Those values are 500.000 and 2000.000 kbps, 80.00 % sample points, port and ISO CRC
        /// enabled, CAN FD, pass-all, and a standard ID of "000". frmConnect_Load later overwrites
        /// them from the owner.
        /// </summary>
        public frmConnect()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Only an explicit Dispose releases the managed components. A call that passes false
            // skips them.
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            // The base form disposes its child controls and window, so this call runs in both
            // cases.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmConnect));
            this.grpModuleName = new System.Windows.Forms.GroupBox();
            this.cboModuleName = new System.Windows.Forms.ComboBox();
            this.tabCtl_CANSetting = new System.Windows.Forms.TabControl();
            this.tabPage1 = new System.Windows.Forms.TabPage();
            this.grpCANSetting_P1 = new System.Windows.Forms.GroupBox();
            this.grpFilterSetting_P1 = new System.Windows.Forms.GroupBox();
            this.txtAccMask_P1 = new System.Windows.Forms.TextBox();
            this.lblAccMask_P1 = new System.Windows.Forms.Label();
            this.txtAccID_P1 = new System.Windows.Forms.TextBox();
            this.lblAccID_P1 = new System.Windows.Forms.Label();
            this.chkPassAll_P1 = new System.Windows.Forms.CheckBox();
            this.rdobtnEXT_P1 = new System.Windows.Forms.RadioButton();
            this.rdobtnSTD_P1 = new System.Windows.Forms.RadioButton();
            this.grpBRSetting_P1 = new System.Windows.Forms.GroupBox();
            this.label15 = new System.Windows.Forms.Label();
            this.txtDataPhaseSP_P1 = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.txtArbitrationSP_P1 = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.label8 = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.txtDataPhase_P1 = new System.Windows.Forms.TextBox();
            this.txtArbitration_P1 = new System.Windows.Forms.TextBox();
            this.lblDataPhase_P1 = new System.Windows.Forms.Label();
            this.lblArbitr_P1 = new System.Windows.Forms.Label();
            this.chkISOCRCEn_P1 = new System.Windows.Forms.CheckBox();
            this.chkEnable_P1 = new System.Windows.Forms.CheckBox();
            this.grpOPMode_P1 = new System.Windows.Forms.GroupBox();
            this.rdobtnListen_P1 = new System.Windows.Forms.RadioButton();
            this.rdobtnCAN20_P1 = new System.Windows.Forms.RadioButton();
            this.rdobtnCANFD_P1 = new System.Windows.Forms.RadioButton();
            this.tabPage2 = new System.Windows.Forms.TabPage();
            this.grpFilterSetting_P2 = new System.Windows.Forms.GroupBox();
            this.txtAccMask_P2 = new System.Windows.Forms.TextBox();
            this.lblAccMask_P2 = new System.Windows.Forms.Label();
            this.txtAccID_P2 = new System.Windows.Forms.TextBox();
            this.lblAccID_P2 = new System.Windows.Forms.Label();
            this.chkPassAll_P2 = new System.Windows.Forms.CheckBox();
            this.rdobtnEXT_P2 = new System.Windows.Forms.RadioButton();
            this.rdobtnSTD_P2 = new System.Windows.Forms.RadioButton();
            this.grpCANSetting_P2 = new System.Windows.Forms.GroupBox();
            this.grpBRSetting_P2 = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDataPhaseSP_P2 = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtArbitrationSP_P2 = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.txtDataPhase_P2 = new System.Windows.Forms.TextBox();
            this.txtArbitration_P2 = new System.Windows.Forms.TextBox();
            this.lblDataPhase_P2 = new System.Windows.Forms.Label();
            this.lblArbitr_P2 = new System.Windows.Forms.Label();
            this.chkISOCRCEn_P2 = new System.Windows.Forms.CheckBox();
            this.chkEnable_P2 = new System.Windows.Forms.CheckBox();
            this.grpOPMode_P2 = new System.Windows.Forms.GroupBox();
            this.rdobtnListen_P2 = new System.Windows.Forms.RadioButton();
            this.rdobtnCAN20_P2 = new System.Windows.Forms.RadioButton();
            this.rdobtnCANFD_P2 = new System.Windows.Forms.RadioButton();
            this.tabPage3 = new System.Windows.Forms.TabPage();
            this.grpCANSetting_P3 = new System.Windows.Forms.GroupBox();
            this.grpFilterSetting_P3 = new System.Windows.Forms.GroupBox();
            this.txtAccMask_P3 = new System.Windows.Forms.TextBox();
            this.lblAccMask_P3 = new System.Windows.Forms.Label();
            this.txtAccID_P3 = new System.Windows.Forms.TextBox();
            this.lblAccID_P3 = new System.Windows.Forms.Label();
            this.chkPassAll_P3 = new System.Windows.Forms.CheckBox();
            this.rdobtnEXT_P3 = new System.Windows.Forms.RadioButton();
            this.rdobtnSTD_P3 = new System.Windows.Forms.RadioButton();
            this.grpBRSetting_P3 = new System.Windows.Forms.GroupBox();
            this.label9 = new System.Windows.Forms.Label();
            this.txtDataPhaseSP_P3 = new System.Windows.Forms.TextBox();
            this.label10 = new System.Windows.Forms.Label();
            this.label11 = new System.Windows.Forms.Label();
            this.txtArbitrationSP_P3 = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.txtDataPhase_P3 = new System.Windows.Forms.TextBox();
            this.txtArbitration_P3 = new System.Windows.Forms.TextBox();
            this.lblDataPhase_P3 = new System.Windows.Forms.Label();
            this.lblArbitr_P3 = new System.Windows.Forms.Label();
            this.chkISOCRCEn_P3 = new System.Windows.Forms.CheckBox();
            this.chkEnable_P3 = new System.Windows.Forms.CheckBox();
            this.grpOPMode_P3 = new System.Windows.Forms.GroupBox();
            this.rdobtnListen_P3 = new System.Windows.Forms.RadioButton();
            this.rdobtnCAN20_P3 = new System.Windows.Forms.RadioButton();
            this.rdobtnCANFD_P3 = new System.Windows.Forms.RadioButton();
            this.tabPage4 = new System.Windows.Forms.TabPage();
            this.grpCANSetting_P4 = new System.Windows.Forms.GroupBox();
            this.grpFilterSetting_P4 = new System.Windows.Forms.GroupBox();
            this.txtAccMask_P4 = new System.Windows.Forms.TextBox();
            this.lblAccMask_P4 = new System.Windows.Forms.Label();
            this.txtAccID_P4 = new System.Windows.Forms.TextBox();
            this.lblAccID_P4 = new System.Windows.Forms.Label();
            this.chkPassAll_P4 = new System.Windows.Forms.CheckBox();
            this.rdobtnEXT_P4 = new System.Windows.Forms.RadioButton();
            this.rdobtnSTD_P4 = new System.Windows.Forms.RadioButton();
            this.grpBRSetting_P4 = new System.Windows.Forms.GroupBox();
            this.label19 = new System.Windows.Forms.Label();
            this.txtDataPhaseSP_P4 = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.txtArbitrationSP_P4 = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.label23 = new System.Windows.Forms.Label();
            this.label24 = new System.Windows.Forms.Label();
            this.txtDataPhase_P4 = new System.Windows.Forms.TextBox();
            this.txtArbitration_P4 = new System.Windows.Forms.TextBox();
            this.lblDataPhase_P4 = new System.Windows.Forms.Label();
            this.lblArbitr_P4 = new System.Windows.Forms.Label();
            this.chkISOCRCEn_P4 = new System.Windows.Forms.CheckBox();
            this.chkEnable_P4 = new System.Windows.Forms.CheckBox();
            this.grpOPMode_P4 = new System.Windows.Forms.GroupBox();
            this.rdobtnListen_P4 = new System.Windows.Forms.RadioButton();
            this.rdobtnCAN20_P4 = new System.Windows.Forms.RadioButton();
            this.rdobtnCANFD_P4 = new System.Windows.Forms.RadioButton();
            this.btnCancel = new System.Windows.Forms.Button();
            this.btnActive = new System.Windows.Forms.Button();
            this.grpModuleName.SuspendLayout();
            this.tabCtl_CANSetting.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.grpCANSetting_P1.SuspendLayout();
            this.grpFilterSetting_P1.SuspendLayout();
            this.grpBRSetting_P1.SuspendLayout();
            this.grpOPMode_P1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.grpFilterSetting_P2.SuspendLayout();
            this.grpCANSetting_P2.SuspendLayout();
            this.grpBRSetting_P2.SuspendLayout();
            this.grpOPMode_P2.SuspendLayout();
            this.tabPage3.SuspendLayout();
            this.grpCANSetting_P3.SuspendLayout();
            this.grpFilterSetting_P3.SuspendLayout();
            this.grpBRSetting_P3.SuspendLayout();
            this.grpOPMode_P3.SuspendLayout();
            this.tabPage4.SuspendLayout();
            this.grpCANSetting_P4.SuspendLayout();
            this.grpFilterSetting_P4.SuspendLayout();
            this.grpBRSetting_P4.SuspendLayout();
            this.grpOPMode_P4.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpModuleName
            // 
            this.grpModuleName.Controls.Add(this.cboModuleName);
            this.grpModuleName.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpModuleName.ForeColor = System.Drawing.Color.Black;
            this.grpModuleName.Location = new System.Drawing.Point(8, 8);
            this.grpModuleName.Name = "grpModuleName";
            this.grpModuleName.Size = new System.Drawing.Size(368, 56);
            this.grpModuleName.TabIndex = 7;
            this.grpModuleName.TabStop = false;
            this.grpModuleName.Text = "Model Name";
            // 
            // cboModuleName
            // 
            this.cboModuleName.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.cboModuleName.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cboModuleName.Font = new System.Drawing.Font("Arial", 11.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.cboModuleName.FormattingEnabled = true;
            this.cboModuleName.Location = new System.Drawing.Point(8, 24);
            this.cboModuleName.Name = "cboModuleName";
            this.cboModuleName.Size = new System.Drawing.Size(352, 26);
            this.cboModuleName.TabIndex = 0;
            this.cboModuleName.SelectedIndexChanged += new System.EventHandler(this.cboModuleName_SelectedIndexChanged);
            // 
            // tabCtl_CANSetting
            // 
            this.tabCtl_CANSetting.Controls.Add(this.tabPage1);
            this.tabCtl_CANSetting.Controls.Add(this.tabPage2);
            this.tabCtl_CANSetting.Controls.Add(this.tabPage3);
            this.tabCtl_CANSetting.Controls.Add(this.tabPage4);
            this.tabCtl_CANSetting.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabCtl_CANSetting.Location = new System.Drawing.Point(8, 72);
            this.tabCtl_CANSetting.Name = "tabCtl_CANSetting";
            this.tabCtl_CANSetting.SelectedIndex = 0;
            this.tabCtl_CANSetting.Size = new System.Drawing.Size(368, 368);
            this.tabCtl_CANSetting.TabIndex = 8;
            // 
            // tabPage1
            // 
            this.tabPage1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.tabPage1.Controls.Add(this.grpCANSetting_P1);
            this.tabPage1.Location = new System.Drawing.Point(4, 25);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(360, 339);
            this.tabPage1.TabIndex = 0;
            this.tabPage1.Text = "Port 1";
            // 
            // grpCANSetting_P1
            // 
            this.grpCANSetting_P1.Controls.Add(this.grpFilterSetting_P1);
            this.grpCANSetting_P1.Controls.Add(this.grpBRSetting_P1);
            this.grpCANSetting_P1.Controls.Add(this.chkISOCRCEn_P1);
            this.grpCANSetting_P1.Controls.Add(this.chkEnable_P1);
            this.grpCANSetting_P1.Controls.Add(this.grpOPMode_P1);
            this.grpCANSetting_P1.Location = new System.Drawing.Point(8, 8);
            this.grpCANSetting_P1.Name = "grpCANSetting_P1";
            this.grpCANSetting_P1.Size = new System.Drawing.Size(344, 328);
            this.grpCANSetting_P1.TabIndex = 0;
            this.grpCANSetting_P1.TabStop = false;
            this.grpCANSetting_P1.Text = "CAN 1 Settings";
            // 
            // grpFilterSetting_P1
            // 
            this.grpFilterSetting_P1.Controls.Add(this.txtAccMask_P1);
            this.grpFilterSetting_P1.Controls.Add(this.lblAccMask_P1);
            this.grpFilterSetting_P1.Controls.Add(this.txtAccID_P1);
            this.grpFilterSetting_P1.Controls.Add(this.lblAccID_P1);
            this.grpFilterSetting_P1.Controls.Add(this.chkPassAll_P1);
            this.grpFilterSetting_P1.Controls.Add(this.rdobtnEXT_P1);
            this.grpFilterSetting_P1.Controls.Add(this.rdobtnSTD_P1);
            this.grpFilterSetting_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpFilterSetting_P1.ForeColor = System.Drawing.Color.Black;
            this.grpFilterSetting_P1.Location = new System.Drawing.Point(8, 216);
            this.grpFilterSetting_P1.Name = "grpFilterSetting_P1";
            this.grpFilterSetting_P1.Size = new System.Drawing.Size(328, 104);
            this.grpFilterSetting_P1.TabIndex = 10;
            this.grpFilterSetting_P1.TabStop = false;
            this.grpFilterSetting_P1.Text = "CAN Filter Setting";
            // 
            // txtAccMask_P1
            // 
            this.txtAccMask_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccMask_P1.Location = new System.Drawing.Point(128, 72);
            this.txtAccMask_P1.MaxLength = 10;
            this.txtAccMask_P1.Name = "txtAccMask_P1";
            this.txtAccMask_P1.Size = new System.Drawing.Size(96, 22);
            this.txtAccMask_P1.TabIndex = 7;
            this.txtAccMask_P1.Text = "000";
            this.txtAccMask_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAccMask_P1.TextChanged += new System.EventHandler(this.txtAccMask_P1_TextChanged);
            this.txtAccMask_P1.Leave += new System.EventHandler(this.txtAccMask_P1_Leave);
            this.txtAccMask_P1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccID_P1_KeyPress);
            // 
            // lblAccMask_P1
            // 
            this.lblAccMask_P1.AutoSize = true;
            this.lblAccMask_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccMask_P1.Location = new System.Drawing.Point(8, 74);
            this.lblAccMask_P1.Name = "lblAccMask_P1";
            this.lblAccMask_P1.Size = new System.Drawing.Size(118, 16);
            this.lblAccMask_P1.TabIndex = 6;
            this.lblAccMask_P1.Text = "Acceptance Mask";
            // 
            // txtAccID_P1
            // 
            this.txtAccID_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccID_P1.Location = new System.Drawing.Point(128, 48);
            this.txtAccID_P1.MaxLength = 10;
            this.txtAccID_P1.Name = "txtAccID_P1";
            this.txtAccID_P1.Size = new System.Drawing.Size(96, 22);
            this.txtAccID_P1.TabIndex = 5;
            this.txtAccID_P1.Text = "000";
            this.txtAccID_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAccID_P1.TextChanged += new System.EventHandler(this.txtAccID_P1_TextChanged);
            this.txtAccID_P1.Leave += new System.EventHandler(this.txtAccID_P1_Leave);
            this.txtAccID_P1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccID_P1_KeyPress);
            // 
            // lblAccID_P1
            // 
            this.lblAccID_P1.AutoSize = true;
            this.lblAccID_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccID_P1.Location = new System.Drawing.Point(8, 50);
            this.lblAccID_P1.Name = "lblAccID_P1";
            this.lblAccID_P1.Size = new System.Drawing.Size(99, 16);
            this.lblAccID_P1.TabIndex = 4;
            this.lblAccID_P1.Text = "Acceptance ID";
            // 
            // chkPassAll_P1
            // 
            this.chkPassAll_P1.AutoSize = true;
            this.chkPassAll_P1.Checked = true;
            this.chkPassAll_P1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPassAll_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPassAll_P1.Location = new System.Drawing.Point(240, 24);
            this.chkPassAll_P1.Name = "chkPassAll_P1";
            this.chkPassAll_P1.Size = new System.Drawing.Size(77, 20);
            this.chkPassAll_P1.TabIndex = 3;
            this.chkPassAll_P1.Text = "Pass All";
            this.chkPassAll_P1.UseVisualStyleBackColor = true;
            // 
            // rdobtnEXT_P1
            // 
            this.rdobtnEXT_P1.AutoSize = true;
            this.rdobtnEXT_P1.Location = new System.Drawing.Point(120, 24);
            this.rdobtnEXT_P1.Name = "rdobtnEXT_P1";
            this.rdobtnEXT_P1.Size = new System.Drawing.Size(103, 20);
            this.rdobtnEXT_P1.TabIndex = 1;
            this.rdobtnEXT_P1.Text = "Extended ID";
            this.rdobtnEXT_P1.UseVisualStyleBackColor = true;
            // 
            // rdobtnSTD_P1
            // 
            this.rdobtnSTD_P1.AutoSize = true;
            this.rdobtnSTD_P1.Checked = true;
            this.rdobtnSTD_P1.Location = new System.Drawing.Point(8, 24);
            this.rdobtnSTD_P1.Name = "rdobtnSTD_P1";
            this.rdobtnSTD_P1.Size = new System.Drawing.Size(101, 20);
            this.rdobtnSTD_P1.TabIndex = 0;
            this.rdobtnSTD_P1.TabStop = true;
            this.rdobtnSTD_P1.Text = "Standard ID";
            this.rdobtnSTD_P1.UseVisualStyleBackColor = true;
            this.rdobtnSTD_P1.CheckedChanged += new System.EventHandler(this.rdobtnSTD_P1_CheckedChanged);
            // 
            // grpBRSetting_P1
            // 
            this.grpBRSetting_P1.Controls.Add(this.label15);
            this.grpBRSetting_P1.Controls.Add(this.txtDataPhaseSP_P1);
            this.grpBRSetting_P1.Controls.Add(this.label16);
            this.grpBRSetting_P1.Controls.Add(this.label14);
            this.grpBRSetting_P1.Controls.Add(this.txtArbitrationSP_P1);
            this.grpBRSetting_P1.Controls.Add(this.label13);
            this.grpBRSetting_P1.Controls.Add(this.label8);
            this.grpBRSetting_P1.Controls.Add(this.label7);
            this.grpBRSetting_P1.Controls.Add(this.txtDataPhase_P1);
            this.grpBRSetting_P1.Controls.Add(this.txtArbitration_P1);
            this.grpBRSetting_P1.Controls.Add(this.lblDataPhase_P1);
            this.grpBRSetting_P1.Controls.Add(this.lblArbitr_P1);
            this.grpBRSetting_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBRSetting_P1.ForeColor = System.Drawing.Color.Black;
            this.grpBRSetting_P1.Location = new System.Drawing.Point(8, 120);
            this.grpBRSetting_P1.Name = "grpBRSetting_P1";
            this.grpBRSetting_P1.Size = new System.Drawing.Size(328, 88);
            this.grpBRSetting_P1.TabIndex = 9;
            this.grpBRSetting_P1.TabStop = false;
            this.grpBRSetting_P1.Text = "CAN Bit Rate Setting";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label15.Location = new System.Drawing.Point(304, 56);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(18, 16);
            this.label15.TabIndex = 11;
            this.label15.Text = "%";
            // 
            // txtDataPhaseSP_P1
            // 
            this.txtDataPhaseSP_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDataPhaseSP_P1.Location = new System.Drawing.Point(248, 53);
            this.txtDataPhaseSP_P1.MaxLength = 6;
            this.txtDataPhaseSP_P1.Name = "txtDataPhaseSP_P1";
            this.txtDataPhaseSP_P1.Size = new System.Drawing.Size(56, 22);
            this.txtDataPhaseSP_P1.TabIndex = 10;
            this.txtDataPhaseSP_P1.Text = "80.00";
            this.txtDataPhaseSP_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDataPhaseSP_P1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label16.Location = new System.Drawing.Point(224, 56);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(26, 16);
            this.label16.TabIndex = 9;
            this.label16.Text = "SP";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label14.Location = new System.Drawing.Point(304, 32);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(18, 16);
            this.label14.TabIndex = 8;
            this.label14.Text = "%";
            // 
            // txtArbitrationSP_P1
            // 
            this.txtArbitrationSP_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArbitrationSP_P1.Location = new System.Drawing.Point(248, 29);
            this.txtArbitrationSP_P1.MaxLength = 6;
            this.txtArbitrationSP_P1.Name = "txtArbitrationSP_P1";
            this.txtArbitrationSP_P1.Size = new System.Drawing.Size(56, 22);
            this.txtArbitrationSP_P1.TabIndex = 7;
            this.txtArbitrationSP_P1.Text = "80.00";
            this.txtArbitrationSP_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtArbitrationSP_P1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label13.Location = new System.Drawing.Point(224, 32);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(26, 16);
            this.label13.TabIndex = 6;
            this.label13.Text = "SP";
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.Location = new System.Drawing.Point(176, 56);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(37, 16);
            this.label8.TabIndex = 5;
            this.label8.Text = "kbps";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(176, 32);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(37, 16);
            this.label7.TabIndex = 4;
            this.label7.Text = "kbps";
            // 
            // txtDataPhase_P1
            // 
            this.txtDataPhase_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDataPhase_P1.Location = new System.Drawing.Point(88, 54);
            this.txtDataPhase_P1.MaxLength = 10;
            this.txtDataPhase_P1.Name = "txtDataPhase_P1";
            this.txtDataPhase_P1.Size = new System.Drawing.Size(88, 22);
            this.txtDataPhase_P1.TabIndex = 3;
            this.txtDataPhase_P1.Text = "2000.000";
            this.txtDataPhase_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDataPhase_P1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // txtArbitration_P1
            // 
            this.txtArbitration_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArbitration_P1.Location = new System.Drawing.Point(88, 30);
            this.txtArbitration_P1.MaxLength = 10;
            this.txtArbitration_P1.Name = "txtArbitration_P1";
            this.txtArbitration_P1.Size = new System.Drawing.Size(88, 22);
            this.txtArbitration_P1.TabIndex = 2;
            this.txtArbitration_P1.Text = "500.000";
            this.txtArbitration_P1.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtArbitration_P1.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // lblDataPhase_P1
            // 
            this.lblDataPhase_P1.AutoSize = true;
            this.lblDataPhase_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataPhase_P1.Location = new System.Drawing.Point(8, 56);
            this.lblDataPhase_P1.Name = "lblDataPhase_P1";
            this.lblDataPhase_P1.Size = new System.Drawing.Size(80, 16);
            this.lblDataPhase_P1.TabIndex = 1;
            this.lblDataPhase_P1.Text = "Data Phase";
            // 
            // lblArbitr_P1
            // 
            this.lblArbitr_P1.AutoSize = true;
            this.lblArbitr_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArbitr_P1.Location = new System.Drawing.Point(8, 32);
            this.lblArbitr_P1.Name = "lblArbitr_P1";
            this.lblArbitr_P1.Size = new System.Drawing.Size(75, 16);
            this.lblArbitr_P1.TabIndex = 0;
            this.lblArbitr_P1.Text = "Arbitration";
            // 
            // chkISOCRCEn_P1
            // 
            this.chkISOCRCEn_P1.AutoSize = true;
            this.chkISOCRCEn_P1.Checked = true;
            this.chkISOCRCEn_P1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkISOCRCEn_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkISOCRCEn_P1.Location = new System.Drawing.Point(192, 24);
            this.chkISOCRCEn_P1.Name = "chkISOCRCEn_P1";
            this.chkISOCRCEn_P1.Size = new System.Drawing.Size(129, 20);
            this.chkISOCRCEn_P1.TabIndex = 3;
            this.chkISOCRCEn_P1.Text = "ISO CRC Enable";
            this.chkISOCRCEn_P1.UseVisualStyleBackColor = true;
            // 
            // chkEnable_P1
            // 
            this.chkEnable_P1.AutoSize = true;
            this.chkEnable_P1.Checked = true;
            this.chkEnable_P1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnable_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnable_P1.Location = new System.Drawing.Point(16, 24);
            this.chkEnable_P1.Name = "chkEnable_P1";
            this.chkEnable_P1.Size = new System.Drawing.Size(101, 20);
            this.chkEnable_P1.TabIndex = 2;
            this.chkEnable_P1.Text = "Port Enable";
            this.chkEnable_P1.UseVisualStyleBackColor = true;
            this.chkEnable_P1.CheckedChanged += new System.EventHandler(this.chkEnable_P1_CheckedChanged);
            // 
            // grpOPMode_P1
            // 
            this.grpOPMode_P1.Controls.Add(this.rdobtnListen_P1);
            this.grpOPMode_P1.Controls.Add(this.rdobtnCAN20_P1);
            this.grpOPMode_P1.Controls.Add(this.rdobtnCANFD_P1);
            this.grpOPMode_P1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpOPMode_P1.ForeColor = System.Drawing.Color.Black;
            this.grpOPMode_P1.Location = new System.Drawing.Point(8, 56);
            this.grpOPMode_P1.Name = "grpOPMode_P1";
            this.grpOPMode_P1.Size = new System.Drawing.Size(328, 56);
            this.grpOPMode_P1.TabIndex = 1;
            this.grpOPMode_P1.TabStop = false;
            this.grpOPMode_P1.Text = "CAN Operation Mode";
            // 
            // rdobtnListen_P1
            // 
            this.rdobtnListen_P1.AutoSize = true;
            this.rdobtnListen_P1.Location = new System.Drawing.Point(216, 24);
            this.rdobtnListen_P1.Name = "rdobtnListen_P1";
            this.rdobtnListen_P1.Size = new System.Drawing.Size(97, 20);
            this.rdobtnListen_P1.TabIndex = 2;
            this.rdobtnListen_P1.Text = "Listen Only";
            this.rdobtnListen_P1.UseVisualStyleBackColor = true;
            // 
            // rdobtnCAN20_P1
            // 
            this.rdobtnCAN20_P1.AutoSize = true;
            this.rdobtnCAN20_P1.Location = new System.Drawing.Point(112, 24);
            this.rdobtnCAN20_P1.Name = "rdobtnCAN20_P1";
            this.rdobtnCAN20_P1.Size = new System.Drawing.Size(75, 20);
            this.rdobtnCAN20_P1.TabIndex = 1;
            this.rdobtnCAN20_P1.Text = "CAN 2.0";
            this.rdobtnCAN20_P1.UseVisualStyleBackColor = true;
            // 
            // rdobtnCANFD_P1
            // 
            this.rdobtnCANFD_P1.AutoSize = true;
            this.rdobtnCANFD_P1.Checked = true;
            this.rdobtnCANFD_P1.Location = new System.Drawing.Point(8, 24);
            this.rdobtnCANFD_P1.Name = "rdobtnCANFD_P1";
            this.rdobtnCANFD_P1.Size = new System.Drawing.Size(74, 20);
            this.rdobtnCANFD_P1.TabIndex = 0;
            this.rdobtnCANFD_P1.TabStop = true;
            this.rdobtnCANFD_P1.Text = "CAN FD";
            this.rdobtnCANFD_P1.UseVisualStyleBackColor = true;
            // 
            // tabPage2
            // 
            this.tabPage2.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.tabPage2.Controls.Add(this.grpFilterSetting_P2);
            this.tabPage2.Controls.Add(this.grpCANSetting_P2);
            this.tabPage2.Location = new System.Drawing.Point(4, 25);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(360, 339);
            this.tabPage2.TabIndex = 1;
            this.tabPage2.Text = "Port 2";
            // 
            // grpFilterSetting_P2
            // 
            this.grpFilterSetting_P2.Controls.Add(this.txtAccMask_P2);
            this.grpFilterSetting_P2.Controls.Add(this.lblAccMask_P2);
            this.grpFilterSetting_P2.Controls.Add(this.txtAccID_P2);
            this.grpFilterSetting_P2.Controls.Add(this.lblAccID_P2);
            this.grpFilterSetting_P2.Controls.Add(this.chkPassAll_P2);
            this.grpFilterSetting_P2.Controls.Add(this.rdobtnEXT_P2);
            this.grpFilterSetting_P2.Controls.Add(this.rdobtnSTD_P2);
            this.grpFilterSetting_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpFilterSetting_P2.ForeColor = System.Drawing.Color.Black;
            this.grpFilterSetting_P2.Location = new System.Drawing.Point(16, 224);
            this.grpFilterSetting_P2.Name = "grpFilterSetting_P2";
            this.grpFilterSetting_P2.Size = new System.Drawing.Size(328, 104);
            this.grpFilterSetting_P2.TabIndex = 11;
            this.grpFilterSetting_P2.TabStop = false;
            this.grpFilterSetting_P2.Text = "CAN Filter Setting";
            // 
            // txtAccMask_P2
            // 
            this.txtAccMask_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccMask_P2.Location = new System.Drawing.Point(128, 72);
            this.txtAccMask_P2.MaxLength = 10;
            this.txtAccMask_P2.Name = "txtAccMask_P2";
            this.txtAccMask_P2.Size = new System.Drawing.Size(96, 22);
            this.txtAccMask_P2.TabIndex = 7;
            this.txtAccMask_P2.Text = "000";
            this.txtAccMask_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAccMask_P2.TextChanged += new System.EventHandler(this.txtAccMask_P2_TextChanged);
            this.txtAccMask_P2.Leave += new System.EventHandler(this.txtAccMask_P2_Leave);
            this.txtAccMask_P2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccID_P1_KeyPress);
            // 
            // lblAccMask_P2
            // 
            this.lblAccMask_P2.AutoSize = true;
            this.lblAccMask_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccMask_P2.Location = new System.Drawing.Point(8, 74);
            this.lblAccMask_P2.Name = "lblAccMask_P2";
            this.lblAccMask_P2.Size = new System.Drawing.Size(118, 16);
            this.lblAccMask_P2.TabIndex = 6;
            this.lblAccMask_P2.Text = "Acceptance Mask";
            // 
            // txtAccID_P2
            // 
            this.txtAccID_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccID_P2.Location = new System.Drawing.Point(128, 48);
            this.txtAccID_P2.MaxLength = 10;
            this.txtAccID_P2.Name = "txtAccID_P2";
            this.txtAccID_P2.Size = new System.Drawing.Size(96, 22);
            this.txtAccID_P2.TabIndex = 5;
            this.txtAccID_P2.Text = "000";
            this.txtAccID_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAccID_P2.TextChanged += new System.EventHandler(this.txtAccID_P2_TextChanged);
            this.txtAccID_P2.Leave += new System.EventHandler(this.txtAccID_P2_Leave);
            this.txtAccID_P2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccID_P1_KeyPress);
            // 
            // lblAccID_P2
            // 
            this.lblAccID_P2.AutoSize = true;
            this.lblAccID_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccID_P2.Location = new System.Drawing.Point(8, 50);
            this.lblAccID_P2.Name = "lblAccID_P2";
            this.lblAccID_P2.Size = new System.Drawing.Size(99, 16);
            this.lblAccID_P2.TabIndex = 4;
            this.lblAccID_P2.Text = "Acceptance ID";
            // 
            // chkPassAll_P2
            // 
            this.chkPassAll_P2.AutoSize = true;
            this.chkPassAll_P2.Checked = true;
            this.chkPassAll_P2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPassAll_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPassAll_P2.Location = new System.Drawing.Point(240, 24);
            this.chkPassAll_P2.Name = "chkPassAll_P2";
            this.chkPassAll_P2.Size = new System.Drawing.Size(77, 20);
            this.chkPassAll_P2.TabIndex = 3;
            this.chkPassAll_P2.Text = "Pass All";
            this.chkPassAll_P2.UseVisualStyleBackColor = true;
            // 
            // rdobtnEXT_P2
            // 
            this.rdobtnEXT_P2.AutoSize = true;
            this.rdobtnEXT_P2.Location = new System.Drawing.Point(120, 24);
            this.rdobtnEXT_P2.Name = "rdobtnEXT_P2";
            this.rdobtnEXT_P2.Size = new System.Drawing.Size(103, 20);
            this.rdobtnEXT_P2.TabIndex = 1;
            this.rdobtnEXT_P2.Text = "Extended ID";
            this.rdobtnEXT_P2.UseVisualStyleBackColor = true;
            // 
            // rdobtnSTD_P2
            // 
            this.rdobtnSTD_P2.AutoSize = true;
            this.rdobtnSTD_P2.Checked = true;
            this.rdobtnSTD_P2.Location = new System.Drawing.Point(8, 24);
            this.rdobtnSTD_P2.Name = "rdobtnSTD_P2";
            this.rdobtnSTD_P2.Size = new System.Drawing.Size(101, 20);
            this.rdobtnSTD_P2.TabIndex = 0;
            this.rdobtnSTD_P2.TabStop = true;
            this.rdobtnSTD_P2.Text = "Standard ID";
            this.rdobtnSTD_P2.UseVisualStyleBackColor = true;
            this.rdobtnSTD_P2.CheckedChanged += new System.EventHandler(this.rdobtnSTD_P2_CheckedChanged);
            // 
            // grpCANSetting_P2
            // 
            this.grpCANSetting_P2.Controls.Add(this.grpBRSetting_P2);
            this.grpCANSetting_P2.Controls.Add(this.chkISOCRCEn_P2);
            this.grpCANSetting_P2.Controls.Add(this.chkEnable_P2);
            this.grpCANSetting_P2.Controls.Add(this.grpOPMode_P2);
            this.grpCANSetting_P2.Location = new System.Drawing.Point(8, 8);
            this.grpCANSetting_P2.Name = "grpCANSetting_P2";
            this.grpCANSetting_P2.Size = new System.Drawing.Size(344, 328);
            this.grpCANSetting_P2.TabIndex = 1;
            this.grpCANSetting_P2.TabStop = false;
            this.grpCANSetting_P2.Text = "CAN 2 Settings";
            // 
            // grpBRSetting_P2
            // 
            this.grpBRSetting_P2.Controls.Add(this.label1);
            this.grpBRSetting_P2.Controls.Add(this.txtDataPhaseSP_P2);
            this.grpBRSetting_P2.Controls.Add(this.label2);
            this.grpBRSetting_P2.Controls.Add(this.label3);
            this.grpBRSetting_P2.Controls.Add(this.txtArbitrationSP_P2);
            this.grpBRSetting_P2.Controls.Add(this.label4);
            this.grpBRSetting_P2.Controls.Add(this.label5);
            this.grpBRSetting_P2.Controls.Add(this.label6);
            this.grpBRSetting_P2.Controls.Add(this.txtDataPhase_P2);
            this.grpBRSetting_P2.Controls.Add(this.txtArbitration_P2);
            this.grpBRSetting_P2.Controls.Add(this.lblDataPhase_P2);
            this.grpBRSetting_P2.Controls.Add(this.lblArbitr_P2);
            this.grpBRSetting_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBRSetting_P2.ForeColor = System.Drawing.Color.Black;
            this.grpBRSetting_P2.Location = new System.Drawing.Point(8, 120);
            this.grpBRSetting_P2.Name = "grpBRSetting_P2";
            this.grpBRSetting_P2.Size = new System.Drawing.Size(328, 88);
            this.grpBRSetting_P2.TabIndex = 9;
            this.grpBRSetting_P2.TabStop = false;
            this.grpBRSetting_P2.Text = "CAN Bit Rate Setting";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(304, 56);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(18, 16);
            this.label1.TabIndex = 11;
            this.label1.Text = "%";
            // 
            // txtDataPhaseSP_P2
            // 
            this.txtDataPhaseSP_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDataPhaseSP_P2.Location = new System.Drawing.Point(248, 53);
            this.txtDataPhaseSP_P2.MaxLength = 6;
            this.txtDataPhaseSP_P2.Name = "txtDataPhaseSP_P2";
            this.txtDataPhaseSP_P2.Size = new System.Drawing.Size(56, 22);
            this.txtDataPhaseSP_P2.TabIndex = 10;
            this.txtDataPhaseSP_P2.Text = "80.00";
            this.txtDataPhaseSP_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDataPhaseSP_P2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(224, 56);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(26, 16);
            this.label2.TabIndex = 9;
            this.label2.Text = "SP";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(304, 32);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(18, 16);
            this.label3.TabIndex = 8;
            this.label3.Text = "%";
            // 
            // txtArbitrationSP_P2
            // 
            this.txtArbitrationSP_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArbitrationSP_P2.Location = new System.Drawing.Point(248, 29);
            this.txtArbitrationSP_P2.MaxLength = 6;
            this.txtArbitrationSP_P2.Name = "txtArbitrationSP_P2";
            this.txtArbitrationSP_P2.Size = new System.Drawing.Size(56, 22);
            this.txtArbitrationSP_P2.TabIndex = 7;
            this.txtArbitrationSP_P2.Text = "80.00";
            this.txtArbitrationSP_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtArbitrationSP_P2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.Location = new System.Drawing.Point(224, 32);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(26, 16);
            this.label4.TabIndex = 6;
            this.label4.Text = "SP";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(176, 56);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(37, 16);
            this.label5.TabIndex = 5;
            this.label5.Text = "kbps";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(176, 32);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(37, 16);
            this.label6.TabIndex = 4;
            this.label6.Text = "kbps";
            // 
            // txtDataPhase_P2
            // 
            this.txtDataPhase_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDataPhase_P2.Location = new System.Drawing.Point(88, 54);
            this.txtDataPhase_P2.MaxLength = 10;
            this.txtDataPhase_P2.Name = "txtDataPhase_P2";
            this.txtDataPhase_P2.Size = new System.Drawing.Size(88, 22);
            this.txtDataPhase_P2.TabIndex = 3;
            this.txtDataPhase_P2.Text = "2000.000";
            this.txtDataPhase_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDataPhase_P2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // txtArbitration_P2
            // 
            this.txtArbitration_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArbitration_P2.Location = new System.Drawing.Point(88, 30);
            this.txtArbitration_P2.MaxLength = 10;
            this.txtArbitration_P2.Name = "txtArbitration_P2";
            this.txtArbitration_P2.Size = new System.Drawing.Size(88, 22);
            this.txtArbitration_P2.TabIndex = 2;
            this.txtArbitration_P2.Text = "500.000";
            this.txtArbitration_P2.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtArbitration_P2.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // lblDataPhase_P2
            // 
            this.lblDataPhase_P2.AutoSize = true;
            this.lblDataPhase_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataPhase_P2.Location = new System.Drawing.Point(8, 56);
            this.lblDataPhase_P2.Name = "lblDataPhase_P2";
            this.lblDataPhase_P2.Size = new System.Drawing.Size(80, 16);
            this.lblDataPhase_P2.TabIndex = 1;
            this.lblDataPhase_P2.Text = "Data Phase";
            // 
            // lblArbitr_P2
            // 
            this.lblArbitr_P2.AutoSize = true;
            this.lblArbitr_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArbitr_P2.Location = new System.Drawing.Point(8, 32);
            this.lblArbitr_P2.Name = "lblArbitr_P2";
            this.lblArbitr_P2.Size = new System.Drawing.Size(75, 16);
            this.lblArbitr_P2.TabIndex = 0;
            this.lblArbitr_P2.Text = "Arbitration";
            // 
            // chkISOCRCEn_P2
            // 
            this.chkISOCRCEn_P2.AutoSize = true;
            this.chkISOCRCEn_P2.Checked = true;
            this.chkISOCRCEn_P2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkISOCRCEn_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkISOCRCEn_P2.Location = new System.Drawing.Point(192, 24);
            this.chkISOCRCEn_P2.Name = "chkISOCRCEn_P2";
            this.chkISOCRCEn_P2.Size = new System.Drawing.Size(129, 20);
            this.chkISOCRCEn_P2.TabIndex = 3;
            this.chkISOCRCEn_P2.Text = "ISO CRC Enable";
            this.chkISOCRCEn_P2.UseVisualStyleBackColor = true;
            // 
            // chkEnable_P2
            // 
            this.chkEnable_P2.AutoSize = true;
            this.chkEnable_P2.Checked = true;
            this.chkEnable_P2.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnable_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnable_P2.Location = new System.Drawing.Point(16, 24);
            this.chkEnable_P2.Name = "chkEnable_P2";
            this.chkEnable_P2.Size = new System.Drawing.Size(101, 20);
            this.chkEnable_P2.TabIndex = 2;
            this.chkEnable_P2.Text = "Port Enable";
            this.chkEnable_P2.UseVisualStyleBackColor = true;
            this.chkEnable_P2.CheckedChanged += new System.EventHandler(this.chkEnable_P2_CheckedChanged);
            // 
            // grpOPMode_P2
            // 
            this.grpOPMode_P2.Controls.Add(this.rdobtnListen_P2);
            this.grpOPMode_P2.Controls.Add(this.rdobtnCAN20_P2);
            this.grpOPMode_P2.Controls.Add(this.rdobtnCANFD_P2);
            this.grpOPMode_P2.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpOPMode_P2.ForeColor = System.Drawing.Color.Black;
            this.grpOPMode_P2.Location = new System.Drawing.Point(8, 56);
            this.grpOPMode_P2.Name = "grpOPMode_P2";
            this.grpOPMode_P2.Size = new System.Drawing.Size(328, 56);
            this.grpOPMode_P2.TabIndex = 1;
            this.grpOPMode_P2.TabStop = false;
            this.grpOPMode_P2.Text = "CAN Operation Mode";
            // 
            // rdobtnListen_P2
            // 
            this.rdobtnListen_P2.AutoSize = true;
            this.rdobtnListen_P2.Location = new System.Drawing.Point(216, 24);
            this.rdobtnListen_P2.Name = "rdobtnListen_P2";
            this.rdobtnListen_P2.Size = new System.Drawing.Size(97, 20);
            this.rdobtnListen_P2.TabIndex = 2;
            this.rdobtnListen_P2.Text = "Listen Only";
            this.rdobtnListen_P2.UseVisualStyleBackColor = true;
            // 
            // rdobtnCAN20_P2
            // 
            this.rdobtnCAN20_P2.AutoSize = true;
            this.rdobtnCAN20_P2.Location = new System.Drawing.Point(112, 24);
            this.rdobtnCAN20_P2.Name = "rdobtnCAN20_P2";
            this.rdobtnCAN20_P2.Size = new System.Drawing.Size(75, 20);
            this.rdobtnCAN20_P2.TabIndex = 1;
            this.rdobtnCAN20_P2.Text = "CAN 2.0";
            this.rdobtnCAN20_P2.UseVisualStyleBackColor = true;
            // 
            // rdobtnCANFD_P2
            // 
            this.rdobtnCANFD_P2.AutoSize = true;
            this.rdobtnCANFD_P2.Checked = true;
            this.rdobtnCANFD_P2.Location = new System.Drawing.Point(8, 24);
            this.rdobtnCANFD_P2.Name = "rdobtnCANFD_P2";
            this.rdobtnCANFD_P2.Size = new System.Drawing.Size(74, 20);
            this.rdobtnCANFD_P2.TabIndex = 0;
            this.rdobtnCANFD_P2.TabStop = true;
            this.rdobtnCANFD_P2.Text = "CAN FD";
            this.rdobtnCANFD_P2.UseVisualStyleBackColor = true;
            // 
            // tabPage3
            // 
            this.tabPage3.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.tabPage3.Controls.Add(this.grpCANSetting_P3);
            this.tabPage3.Location = new System.Drawing.Point(4, 25);
            this.tabPage3.Name = "tabPage3";
            this.tabPage3.Size = new System.Drawing.Size(360, 339);
            this.tabPage3.TabIndex = 2;
            this.tabPage3.Text = "Port 3";
            // 
            // grpCANSetting_P3
            // 
            this.grpCANSetting_P3.Controls.Add(this.grpFilterSetting_P3);
            this.grpCANSetting_P3.Controls.Add(this.grpBRSetting_P3);
            this.grpCANSetting_P3.Controls.Add(this.chkISOCRCEn_P3);
            this.grpCANSetting_P3.Controls.Add(this.chkEnable_P3);
            this.grpCANSetting_P3.Controls.Add(this.grpOPMode_P3);
            this.grpCANSetting_P3.Location = new System.Drawing.Point(8, 8);
            this.grpCANSetting_P3.Name = "grpCANSetting_P3";
            this.grpCANSetting_P3.Size = new System.Drawing.Size(344, 328);
            this.grpCANSetting_P3.TabIndex = 1;
            this.grpCANSetting_P3.TabStop = false;
            this.grpCANSetting_P3.Text = "CAN 3 Settings";
            // 
            // grpFilterSetting_P3
            // 
            this.grpFilterSetting_P3.Controls.Add(this.txtAccMask_P3);
            this.grpFilterSetting_P3.Controls.Add(this.lblAccMask_P3);
            this.grpFilterSetting_P3.Controls.Add(this.txtAccID_P3);
            this.grpFilterSetting_P3.Controls.Add(this.lblAccID_P3);
            this.grpFilterSetting_P3.Controls.Add(this.chkPassAll_P3);
            this.grpFilterSetting_P3.Controls.Add(this.rdobtnEXT_P3);
            this.grpFilterSetting_P3.Controls.Add(this.rdobtnSTD_P3);
            this.grpFilterSetting_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpFilterSetting_P3.ForeColor = System.Drawing.Color.Black;
            this.grpFilterSetting_P3.Location = new System.Drawing.Point(8, 216);
            this.grpFilterSetting_P3.Name = "grpFilterSetting_P3";
            this.grpFilterSetting_P3.Size = new System.Drawing.Size(328, 104);
            this.grpFilterSetting_P3.TabIndex = 11;
            this.grpFilterSetting_P3.TabStop = false;
            this.grpFilterSetting_P3.Text = "CAN Filter Setting";
            // 
            // txtAccMask_P3
            // 
            this.txtAccMask_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccMask_P3.Location = new System.Drawing.Point(128, 72);
            this.txtAccMask_P3.MaxLength = 10;
            this.txtAccMask_P3.Name = "txtAccMask_P3";
            this.txtAccMask_P3.Size = new System.Drawing.Size(96, 22);
            this.txtAccMask_P3.TabIndex = 7;
            this.txtAccMask_P3.Text = "000";
            this.txtAccMask_P3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAccMask_P3.TextChanged += new System.EventHandler(this.txtAccMask_P3_TextChanged);
            this.txtAccMask_P3.Leave += new System.EventHandler(this.txtAccMask_P3_Leave);
            this.txtAccMask_P3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccID_P1_KeyPress);
            // 
            // lblAccMask_P3
            // 
            this.lblAccMask_P3.AutoSize = true;
            this.lblAccMask_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccMask_P3.Location = new System.Drawing.Point(8, 74);
            this.lblAccMask_P3.Name = "lblAccMask_P3";
            this.lblAccMask_P3.Size = new System.Drawing.Size(118, 16);
            this.lblAccMask_P3.TabIndex = 6;
            this.lblAccMask_P3.Text = "Acceptance Mask";
            // 
            // txtAccID_P3
            // 
            this.txtAccID_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccID_P3.Location = new System.Drawing.Point(128, 48);
            this.txtAccID_P3.MaxLength = 10;
            this.txtAccID_P3.Name = "txtAccID_P3";
            this.txtAccID_P3.Size = new System.Drawing.Size(96, 22);
            this.txtAccID_P3.TabIndex = 5;
            this.txtAccID_P3.Text = "000";
            this.txtAccID_P3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAccID_P3.TextChanged += new System.EventHandler(this.txtAccID_P3_TextChanged);
            this.txtAccID_P3.Leave += new System.EventHandler(this.txtAccID_P3_Leave);
            this.txtAccID_P3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccID_P1_KeyPress);
            // 
            // lblAccID_P3
            // 
            this.lblAccID_P3.AutoSize = true;
            this.lblAccID_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccID_P3.Location = new System.Drawing.Point(8, 50);
            this.lblAccID_P3.Name = "lblAccID_P3";
            this.lblAccID_P3.Size = new System.Drawing.Size(99, 16);
            this.lblAccID_P3.TabIndex = 4;
            this.lblAccID_P3.Text = "Acceptance ID";
            // 
            // chkPassAll_P3
            // 
            this.chkPassAll_P3.AutoSize = true;
            this.chkPassAll_P3.Checked = true;
            this.chkPassAll_P3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPassAll_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPassAll_P3.Location = new System.Drawing.Point(240, 24);
            this.chkPassAll_P3.Name = "chkPassAll_P3";
            this.chkPassAll_P3.Size = new System.Drawing.Size(77, 20);
            this.chkPassAll_P3.TabIndex = 3;
            this.chkPassAll_P3.Text = "Pass All";
            this.chkPassAll_P3.UseVisualStyleBackColor = true;
            // 
            // rdobtnEXT_P3
            // 
            this.rdobtnEXT_P3.AutoSize = true;
            this.rdobtnEXT_P3.Location = new System.Drawing.Point(120, 24);
            this.rdobtnEXT_P3.Name = "rdobtnEXT_P3";
            this.rdobtnEXT_P3.Size = new System.Drawing.Size(103, 20);
            this.rdobtnEXT_P3.TabIndex = 1;
            this.rdobtnEXT_P3.Text = "Extended ID";
            this.rdobtnEXT_P3.UseVisualStyleBackColor = true;
            // 
            // rdobtnSTD_P3
            // 
            this.rdobtnSTD_P3.AutoSize = true;
            this.rdobtnSTD_P3.Checked = true;
            this.rdobtnSTD_P3.Location = new System.Drawing.Point(8, 24);
            this.rdobtnSTD_P3.Name = "rdobtnSTD_P3";
            this.rdobtnSTD_P3.Size = new System.Drawing.Size(101, 20);
            this.rdobtnSTD_P3.TabIndex = 0;
            this.rdobtnSTD_P3.TabStop = true;
            this.rdobtnSTD_P3.Text = "Standard ID";
            this.rdobtnSTD_P3.UseVisualStyleBackColor = true;
            this.rdobtnSTD_P3.CheckedChanged += new System.EventHandler(this.rdobtnSTD_P3_CheckedChanged);
            // 
            // grpBRSetting_P3
            // 
            this.grpBRSetting_P3.Controls.Add(this.label9);
            this.grpBRSetting_P3.Controls.Add(this.txtDataPhaseSP_P3);
            this.grpBRSetting_P3.Controls.Add(this.label10);
            this.grpBRSetting_P3.Controls.Add(this.label11);
            this.grpBRSetting_P3.Controls.Add(this.txtArbitrationSP_P3);
            this.grpBRSetting_P3.Controls.Add(this.label12);
            this.grpBRSetting_P3.Controls.Add(this.label17);
            this.grpBRSetting_P3.Controls.Add(this.label18);
            this.grpBRSetting_P3.Controls.Add(this.txtDataPhase_P3);
            this.grpBRSetting_P3.Controls.Add(this.txtArbitration_P3);
            this.grpBRSetting_P3.Controls.Add(this.lblDataPhase_P3);
            this.grpBRSetting_P3.Controls.Add(this.lblArbitr_P3);
            this.grpBRSetting_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBRSetting_P3.ForeColor = System.Drawing.Color.Black;
            this.grpBRSetting_P3.Location = new System.Drawing.Point(8, 120);
            this.grpBRSetting_P3.Name = "grpBRSetting_P3";
            this.grpBRSetting_P3.Size = new System.Drawing.Size(328, 88);
            this.grpBRSetting_P3.TabIndex = 9;
            this.grpBRSetting_P3.TabStop = false;
            this.grpBRSetting_P3.Text = "CAN Bit Rate Setting";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.Location = new System.Drawing.Point(304, 56);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(18, 16);
            this.label9.TabIndex = 11;
            this.label9.Text = "%";
            // 
            // txtDataPhaseSP_P3
            // 
            this.txtDataPhaseSP_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDataPhaseSP_P3.Location = new System.Drawing.Point(248, 53);
            this.txtDataPhaseSP_P3.MaxLength = 6;
            this.txtDataPhaseSP_P3.Name = "txtDataPhaseSP_P3";
            this.txtDataPhaseSP_P3.Size = new System.Drawing.Size(56, 22);
            this.txtDataPhaseSP_P3.TabIndex = 10;
            this.txtDataPhaseSP_P3.Text = "80.00";
            this.txtDataPhaseSP_P3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDataPhaseSP_P3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(224, 56);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(26, 16);
            this.label10.TabIndex = 9;
            this.label10.Text = "SP";
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label11.Location = new System.Drawing.Point(304, 32);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(18, 16);
            this.label11.TabIndex = 8;
            this.label11.Text = "%";
            // 
            // txtArbitrationSP_P3
            // 
            this.txtArbitrationSP_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArbitrationSP_P3.Location = new System.Drawing.Point(248, 29);
            this.txtArbitrationSP_P3.MaxLength = 6;
            this.txtArbitrationSP_P3.Name = "txtArbitrationSP_P3";
            this.txtArbitrationSP_P3.Size = new System.Drawing.Size(56, 22);
            this.txtArbitrationSP_P3.TabIndex = 7;
            this.txtArbitrationSP_P3.Text = "80.00";
            this.txtArbitrationSP_P3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtArbitrationSP_P3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label12.Location = new System.Drawing.Point(224, 32);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(26, 16);
            this.label12.TabIndex = 6;
            this.label12.Text = "SP";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(176, 56);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(37, 16);
            this.label17.TabIndex = 5;
            this.label17.Text = "kbps";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label18.Location = new System.Drawing.Point(176, 32);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(37, 16);
            this.label18.TabIndex = 4;
            this.label18.Text = "kbps";
            // 
            // txtDataPhase_P3
            // 
            this.txtDataPhase_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDataPhase_P3.Location = new System.Drawing.Point(88, 54);
            this.txtDataPhase_P3.MaxLength = 10;
            this.txtDataPhase_P3.Name = "txtDataPhase_P3";
            this.txtDataPhase_P3.Size = new System.Drawing.Size(88, 22);
            this.txtDataPhase_P3.TabIndex = 3;
            this.txtDataPhase_P3.Text = "2000.000";
            this.txtDataPhase_P3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDataPhase_P3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // txtArbitration_P3
            // 
            this.txtArbitration_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArbitration_P3.Location = new System.Drawing.Point(88, 30);
            this.txtArbitration_P3.MaxLength = 10;
            this.txtArbitration_P3.Name = "txtArbitration_P3";
            this.txtArbitration_P3.Size = new System.Drawing.Size(88, 22);
            this.txtArbitration_P3.TabIndex = 2;
            this.txtArbitration_P3.Text = "500.000";
            this.txtArbitration_P3.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtArbitration_P3.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // lblDataPhase_P3
            // 
            this.lblDataPhase_P3.AutoSize = true;
            this.lblDataPhase_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataPhase_P3.Location = new System.Drawing.Point(8, 56);
            this.lblDataPhase_P3.Name = "lblDataPhase_P3";
            this.lblDataPhase_P3.Size = new System.Drawing.Size(80, 16);
            this.lblDataPhase_P3.TabIndex = 1;
            this.lblDataPhase_P3.Text = "Data Phase";
            // 
            // lblArbitr_P3
            // 
            this.lblArbitr_P3.AutoSize = true;
            this.lblArbitr_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArbitr_P3.Location = new System.Drawing.Point(8, 32);
            this.lblArbitr_P3.Name = "lblArbitr_P3";
            this.lblArbitr_P3.Size = new System.Drawing.Size(75, 16);
            this.lblArbitr_P3.TabIndex = 0;
            this.lblArbitr_P3.Text = "Arbitration";
            // 
            // chkISOCRCEn_P3
            // 
            this.chkISOCRCEn_P3.AutoSize = true;
            this.chkISOCRCEn_P3.Checked = true;
            this.chkISOCRCEn_P3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkISOCRCEn_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkISOCRCEn_P3.Location = new System.Drawing.Point(192, 24);
            this.chkISOCRCEn_P3.Name = "chkISOCRCEn_P3";
            this.chkISOCRCEn_P3.Size = new System.Drawing.Size(129, 20);
            this.chkISOCRCEn_P3.TabIndex = 3;
            this.chkISOCRCEn_P3.Text = "ISO CRC Enable";
            this.chkISOCRCEn_P3.UseVisualStyleBackColor = true;
            // 
            // chkEnable_P3
            // 
            this.chkEnable_P3.AutoSize = true;
            this.chkEnable_P3.Checked = true;
            this.chkEnable_P3.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnable_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnable_P3.Location = new System.Drawing.Point(16, 24);
            this.chkEnable_P3.Name = "chkEnable_P3";
            this.chkEnable_P3.Size = new System.Drawing.Size(101, 20);
            this.chkEnable_P3.TabIndex = 2;
            this.chkEnable_P3.Text = "Port Enable";
            this.chkEnable_P3.UseVisualStyleBackColor = true;
            this.chkEnable_P3.CheckedChanged += new System.EventHandler(this.chkEnable_P3_CheckedChanged);
            // 
            // grpOPMode_P3
            // 
            this.grpOPMode_P3.Controls.Add(this.rdobtnListen_P3);
            this.grpOPMode_P3.Controls.Add(this.rdobtnCAN20_P3);
            this.grpOPMode_P3.Controls.Add(this.rdobtnCANFD_P3);
            this.grpOPMode_P3.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpOPMode_P3.ForeColor = System.Drawing.Color.Black;
            this.grpOPMode_P3.Location = new System.Drawing.Point(8, 56);
            this.grpOPMode_P3.Name = "grpOPMode_P3";
            this.grpOPMode_P3.Size = new System.Drawing.Size(328, 56);
            this.grpOPMode_P3.TabIndex = 1;
            this.grpOPMode_P3.TabStop = false;
            this.grpOPMode_P3.Text = "CAN Operation Mode";
            // 
            // rdobtnListen_P3
            // 
            this.rdobtnListen_P3.AutoSize = true;
            this.rdobtnListen_P3.Location = new System.Drawing.Point(216, 24);
            this.rdobtnListen_P3.Name = "rdobtnListen_P3";
            this.rdobtnListen_P3.Size = new System.Drawing.Size(97, 20);
            this.rdobtnListen_P3.TabIndex = 2;
            this.rdobtnListen_P3.Text = "Listen Only";
            this.rdobtnListen_P3.UseVisualStyleBackColor = true;
            // 
            // rdobtnCAN20_P3
            // 
            this.rdobtnCAN20_P3.AutoSize = true;
            this.rdobtnCAN20_P3.Location = new System.Drawing.Point(112, 24);
            this.rdobtnCAN20_P3.Name = "rdobtnCAN20_P3";
            this.rdobtnCAN20_P3.Size = new System.Drawing.Size(75, 20);
            this.rdobtnCAN20_P3.TabIndex = 1;
            this.rdobtnCAN20_P3.Text = "CAN 2.0";
            this.rdobtnCAN20_P3.UseVisualStyleBackColor = true;
            // 
            // rdobtnCANFD_P3
            // 
            this.rdobtnCANFD_P3.AutoSize = true;
            this.rdobtnCANFD_P3.Checked = true;
            this.rdobtnCANFD_P3.Location = new System.Drawing.Point(8, 24);
            this.rdobtnCANFD_P3.Name = "rdobtnCANFD_P3";
            this.rdobtnCANFD_P3.Size = new System.Drawing.Size(74, 20);
            this.rdobtnCANFD_P3.TabIndex = 0;
            this.rdobtnCANFD_P3.TabStop = true;
            this.rdobtnCANFD_P3.Text = "CAN FD";
            this.rdobtnCANFD_P3.UseVisualStyleBackColor = true;
            // 
            // tabPage4
            // 
            this.tabPage4.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(255)))), ((int)(((byte)(224)))), ((int)(((byte)(192)))));
            this.tabPage4.Controls.Add(this.grpCANSetting_P4);
            this.tabPage4.Location = new System.Drawing.Point(4, 25);
            this.tabPage4.Name = "tabPage4";
            this.tabPage4.Size = new System.Drawing.Size(360, 339);
            this.tabPage4.TabIndex = 3;
            this.tabPage4.Text = "Port 4";
            // 
            // grpCANSetting_P4
            // 
            this.grpCANSetting_P4.Controls.Add(this.grpFilterSetting_P4);
            this.grpCANSetting_P4.Controls.Add(this.grpBRSetting_P4);
            this.grpCANSetting_P4.Controls.Add(this.chkISOCRCEn_P4);
            this.grpCANSetting_P4.Controls.Add(this.chkEnable_P4);
            this.grpCANSetting_P4.Controls.Add(this.grpOPMode_P4);
            this.grpCANSetting_P4.Location = new System.Drawing.Point(8, 8);
            this.grpCANSetting_P4.Name = "grpCANSetting_P4";
            this.grpCANSetting_P4.Size = new System.Drawing.Size(344, 328);
            this.grpCANSetting_P4.TabIndex = 2;
            this.grpCANSetting_P4.TabStop = false;
            this.grpCANSetting_P4.Text = "CAN 4 Settings";
            // 
            // grpFilterSetting_P4
            // 
            this.grpFilterSetting_P4.Controls.Add(this.txtAccMask_P4);
            this.grpFilterSetting_P4.Controls.Add(this.lblAccMask_P4);
            this.grpFilterSetting_P4.Controls.Add(this.txtAccID_P4);
            this.grpFilterSetting_P4.Controls.Add(this.lblAccID_P4);
            this.grpFilterSetting_P4.Controls.Add(this.chkPassAll_P4);
            this.grpFilterSetting_P4.Controls.Add(this.rdobtnEXT_P4);
            this.grpFilterSetting_P4.Controls.Add(this.rdobtnSTD_P4);
            this.grpFilterSetting_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpFilterSetting_P4.ForeColor = System.Drawing.Color.Black;
            this.grpFilterSetting_P4.Location = new System.Drawing.Point(8, 216);
            this.grpFilterSetting_P4.Name = "grpFilterSetting_P4";
            this.grpFilterSetting_P4.Size = new System.Drawing.Size(328, 104);
            this.grpFilterSetting_P4.TabIndex = 11;
            this.grpFilterSetting_P4.TabStop = false;
            this.grpFilterSetting_P4.Text = "CAN Filter Setting";
            // 
            // txtAccMask_P4
            // 
            this.txtAccMask_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccMask_P4.Location = new System.Drawing.Point(128, 72);
            this.txtAccMask_P4.MaxLength = 10;
            this.txtAccMask_P4.Name = "txtAccMask_P4";
            this.txtAccMask_P4.Size = new System.Drawing.Size(96, 22);
            this.txtAccMask_P4.TabIndex = 7;
            this.txtAccMask_P4.Text = "000";
            this.txtAccMask_P4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAccMask_P4.TextChanged += new System.EventHandler(this.txtAccMask_P4_TextChanged);
            this.txtAccMask_P4.Leave += new System.EventHandler(this.txtAccMask_P4_Leave);
            this.txtAccMask_P4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccID_P1_KeyPress);
            // 
            // lblAccMask_P4
            // 
            this.lblAccMask_P4.AutoSize = true;
            this.lblAccMask_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccMask_P4.Location = new System.Drawing.Point(8, 74);
            this.lblAccMask_P4.Name = "lblAccMask_P4";
            this.lblAccMask_P4.Size = new System.Drawing.Size(118, 16);
            this.lblAccMask_P4.TabIndex = 6;
            this.lblAccMask_P4.Text = "Acceptance Mask";
            // 
            // txtAccID_P4
            // 
            this.txtAccID_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtAccID_P4.Location = new System.Drawing.Point(128, 48);
            this.txtAccID_P4.MaxLength = 10;
            this.txtAccID_P4.Name = "txtAccID_P4";
            this.txtAccID_P4.Size = new System.Drawing.Size(96, 22);
            this.txtAccID_P4.TabIndex = 5;
            this.txtAccID_P4.Text = "000";
            this.txtAccID_P4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtAccID_P4.TextChanged += new System.EventHandler(this.txtAccID_P4_TextChanged);
            this.txtAccID_P4.Leave += new System.EventHandler(this.txtAccID_P4_Leave);
            this.txtAccID_P4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtAccID_P1_KeyPress);
            // 
            // lblAccID_P4
            // 
            this.lblAccID_P4.AutoSize = true;
            this.lblAccID_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblAccID_P4.Location = new System.Drawing.Point(8, 50);
            this.lblAccID_P4.Name = "lblAccID_P4";
            this.lblAccID_P4.Size = new System.Drawing.Size(99, 16);
            this.lblAccID_P4.TabIndex = 4;
            this.lblAccID_P4.Text = "Acceptance ID";
            // 
            // chkPassAll_P4
            // 
            this.chkPassAll_P4.AutoSize = true;
            this.chkPassAll_P4.Checked = true;
            this.chkPassAll_P4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPassAll_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkPassAll_P4.Location = new System.Drawing.Point(240, 24);
            this.chkPassAll_P4.Name = "chkPassAll_P4";
            this.chkPassAll_P4.Size = new System.Drawing.Size(77, 20);
            this.chkPassAll_P4.TabIndex = 3;
            this.chkPassAll_P4.Text = "Pass All";
            this.chkPassAll_P4.UseVisualStyleBackColor = true;
            // 
            // rdobtnEXT_P4
            // 
            this.rdobtnEXT_P4.AutoSize = true;
            this.rdobtnEXT_P4.Location = new System.Drawing.Point(120, 24);
            this.rdobtnEXT_P4.Name = "rdobtnEXT_P4";
            this.rdobtnEXT_P4.Size = new System.Drawing.Size(103, 20);
            this.rdobtnEXT_P4.TabIndex = 1;
            this.rdobtnEXT_P4.Text = "Extended ID";
            this.rdobtnEXT_P4.UseVisualStyleBackColor = true;
            // 
            // rdobtnSTD_P4
            // 
            this.rdobtnSTD_P4.AutoSize = true;
            this.rdobtnSTD_P4.Checked = true;
            this.rdobtnSTD_P4.Location = new System.Drawing.Point(8, 24);
            this.rdobtnSTD_P4.Name = "rdobtnSTD_P4";
            this.rdobtnSTD_P4.Size = new System.Drawing.Size(101, 20);
            this.rdobtnSTD_P4.TabIndex = 0;
            this.rdobtnSTD_P4.TabStop = true;
            this.rdobtnSTD_P4.Text = "Standard ID";
            this.rdobtnSTD_P4.UseVisualStyleBackColor = true;
            this.rdobtnSTD_P4.CheckedChanged += new System.EventHandler(this.rdobtnSTD_P4_CheckedChanged);
            // 
            // grpBRSetting_P4
            // 
            this.grpBRSetting_P4.Controls.Add(this.label19);
            this.grpBRSetting_P4.Controls.Add(this.txtDataPhaseSP_P4);
            this.grpBRSetting_P4.Controls.Add(this.label20);
            this.grpBRSetting_P4.Controls.Add(this.label21);
            this.grpBRSetting_P4.Controls.Add(this.txtArbitrationSP_P4);
            this.grpBRSetting_P4.Controls.Add(this.label22);
            this.grpBRSetting_P4.Controls.Add(this.label23);
            this.grpBRSetting_P4.Controls.Add(this.label24);
            this.grpBRSetting_P4.Controls.Add(this.txtDataPhase_P4);
            this.grpBRSetting_P4.Controls.Add(this.txtArbitration_P4);
            this.grpBRSetting_P4.Controls.Add(this.lblDataPhase_P4);
            this.grpBRSetting_P4.Controls.Add(this.lblArbitr_P4);
            this.grpBRSetting_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpBRSetting_P4.ForeColor = System.Drawing.Color.Black;
            this.grpBRSetting_P4.Location = new System.Drawing.Point(8, 120);
            this.grpBRSetting_P4.Name = "grpBRSetting_P4";
            this.grpBRSetting_P4.Size = new System.Drawing.Size(328, 88);
            this.grpBRSetting_P4.TabIndex = 9;
            this.grpBRSetting_P4.TabStop = false;
            this.grpBRSetting_P4.Text = "CAN Bit Rate Setting";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label19.Location = new System.Drawing.Point(304, 56);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(18, 16);
            this.label19.TabIndex = 11;
            this.label19.Text = "%";
            // 
            // txtDataPhaseSP_P4
            // 
            this.txtDataPhaseSP_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDataPhaseSP_P4.Location = new System.Drawing.Point(248, 53);
            this.txtDataPhaseSP_P4.MaxLength = 6;
            this.txtDataPhaseSP_P4.Name = "txtDataPhaseSP_P4";
            this.txtDataPhaseSP_P4.Size = new System.Drawing.Size(56, 22);
            this.txtDataPhaseSP_P4.TabIndex = 10;
            this.txtDataPhaseSP_P4.Text = "80.00";
            this.txtDataPhaseSP_P4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDataPhaseSP_P4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label20.Location = new System.Drawing.Point(224, 56);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(26, 16);
            this.label20.TabIndex = 9;
            this.label20.Text = "SP";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label21.Location = new System.Drawing.Point(304, 32);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(18, 16);
            this.label21.TabIndex = 8;
            this.label21.Text = "%";
            // 
            // txtArbitrationSP_P4
            // 
            this.txtArbitrationSP_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArbitrationSP_P4.Location = new System.Drawing.Point(248, 29);
            this.txtArbitrationSP_P4.MaxLength = 6;
            this.txtArbitrationSP_P4.Name = "txtArbitrationSP_P4";
            this.txtArbitrationSP_P4.Size = new System.Drawing.Size(56, 22);
            this.txtArbitrationSP_P4.TabIndex = 7;
            this.txtArbitrationSP_P4.Text = "80.00";
            this.txtArbitrationSP_P4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtArbitrationSP_P4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label22.Location = new System.Drawing.Point(224, 32);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(26, 16);
            this.label22.TabIndex = 6;
            this.label22.Text = "SP";
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label23.Location = new System.Drawing.Point(176, 56);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(37, 16);
            this.label23.TabIndex = 5;
            this.label23.Text = "kbps";
            // 
            // label24
            // 
            this.label24.AutoSize = true;
            this.label24.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label24.Location = new System.Drawing.Point(176, 32);
            this.label24.Name = "label24";
            this.label24.Size = new System.Drawing.Size(37, 16);
            this.label24.TabIndex = 4;
            this.label24.Text = "kbps";
            // 
            // txtDataPhase_P4
            // 
            this.txtDataPhase_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtDataPhase_P4.Location = new System.Drawing.Point(88, 54);
            this.txtDataPhase_P4.MaxLength = 10;
            this.txtDataPhase_P4.Name = "txtDataPhase_P4";
            this.txtDataPhase_P4.Size = new System.Drawing.Size(88, 22);
            this.txtDataPhase_P4.TabIndex = 3;
            this.txtDataPhase_P4.Text = "2000.000";
            this.txtDataPhase_P4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtDataPhase_P4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // txtArbitration_P4
            // 
            this.txtArbitration_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.txtArbitration_P4.Location = new System.Drawing.Point(88, 30);
            this.txtArbitration_P4.MaxLength = 10;
            this.txtArbitration_P4.Name = "txtArbitration_P4";
            this.txtArbitration_P4.Size = new System.Drawing.Size(88, 22);
            this.txtArbitration_P4.TabIndex = 2;
            this.txtArbitration_P4.Text = "500.000";
            this.txtArbitration_P4.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            this.txtArbitration_P4.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.txtArbitration_P1_KeyPress);
            // 
            // lblDataPhase_P4
            // 
            this.lblDataPhase_P4.AutoSize = true;
            this.lblDataPhase_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblDataPhase_P4.Location = new System.Drawing.Point(8, 56);
            this.lblDataPhase_P4.Name = "lblDataPhase_P4";
            this.lblDataPhase_P4.Size = new System.Drawing.Size(80, 16);
            this.lblDataPhase_P4.TabIndex = 1;
            this.lblDataPhase_P4.Text = "Data Phase";
            // 
            // lblArbitr_P4
            // 
            this.lblArbitr_P4.AutoSize = true;
            this.lblArbitr_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblArbitr_P4.Location = new System.Drawing.Point(8, 32);
            this.lblArbitr_P4.Name = "lblArbitr_P4";
            this.lblArbitr_P4.Size = new System.Drawing.Size(75, 16);
            this.lblArbitr_P4.TabIndex = 0;
            this.lblArbitr_P4.Text = "Arbitration";
            // 
            // chkISOCRCEn_P4
            // 
            this.chkISOCRCEn_P4.AutoSize = true;
            this.chkISOCRCEn_P4.Checked = true;
            this.chkISOCRCEn_P4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkISOCRCEn_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkISOCRCEn_P4.Location = new System.Drawing.Point(192, 24);
            this.chkISOCRCEn_P4.Name = "chkISOCRCEn_P4";
            this.chkISOCRCEn_P4.Size = new System.Drawing.Size(129, 20);
            this.chkISOCRCEn_P4.TabIndex = 3;
            this.chkISOCRCEn_P4.Text = "ISO CRC Enable";
            this.chkISOCRCEn_P4.UseVisualStyleBackColor = true;
            // 
            // chkEnable_P4
            // 
            this.chkEnable_P4.AutoSize = true;
            this.chkEnable_P4.Checked = true;
            this.chkEnable_P4.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkEnable_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.chkEnable_P4.Location = new System.Drawing.Point(16, 24);
            this.chkEnable_P4.Name = "chkEnable_P4";
            this.chkEnable_P4.Size = new System.Drawing.Size(101, 20);
            this.chkEnable_P4.TabIndex = 2;
            this.chkEnable_P4.Text = "Port Enable";
            this.chkEnable_P4.UseVisualStyleBackColor = true;
            this.chkEnable_P4.CheckedChanged += new System.EventHandler(this.chkEnable_P4_CheckedChanged);
            // 
            // grpOPMode_P4
            // 
            this.grpOPMode_P4.Controls.Add(this.rdobtnListen_P4);
            this.grpOPMode_P4.Controls.Add(this.rdobtnCAN20_P4);
            this.grpOPMode_P4.Controls.Add(this.rdobtnCANFD_P4);
            this.grpOPMode_P4.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpOPMode_P4.ForeColor = System.Drawing.Color.Black;
            this.grpOPMode_P4.Location = new System.Drawing.Point(8, 56);
            this.grpOPMode_P4.Name = "grpOPMode_P4";
            this.grpOPMode_P4.Size = new System.Drawing.Size(328, 56);
            this.grpOPMode_P4.TabIndex = 1;
            this.grpOPMode_P4.TabStop = false;
            this.grpOPMode_P4.Text = "CAN Operation Mode";
            // 
            // rdobtnListen_P4
            // 
            this.rdobtnListen_P4.AutoSize = true;
            this.rdobtnListen_P4.Location = new System.Drawing.Point(216, 24);
            this.rdobtnListen_P4.Name = "rdobtnListen_P4";
            this.rdobtnListen_P4.Size = new System.Drawing.Size(97, 20);
            this.rdobtnListen_P4.TabIndex = 2;
            this.rdobtnListen_P4.Text = "Listen Only";
            this.rdobtnListen_P4.UseVisualStyleBackColor = true;
            // 
            // rdobtnCAN20_P4
            // 
            this.rdobtnCAN20_P4.AutoSize = true;
            this.rdobtnCAN20_P4.Location = new System.Drawing.Point(112, 24);
            this.rdobtnCAN20_P4.Name = "rdobtnCAN20_P4";
            this.rdobtnCAN20_P4.Size = new System.Drawing.Size(75, 20);
            this.rdobtnCAN20_P4.TabIndex = 1;
            this.rdobtnCAN20_P4.Text = "CAN 2.0";
            this.rdobtnCAN20_P4.UseVisualStyleBackColor = true;
            // 
            // rdobtnCANFD_P4
            // 
            this.rdobtnCANFD_P4.AutoSize = true;
            this.rdobtnCANFD_P4.Checked = true;
            this.rdobtnCANFD_P4.Location = new System.Drawing.Point(8, 24);
            this.rdobtnCANFD_P4.Name = "rdobtnCANFD_P4";
            this.rdobtnCANFD_P4.Size = new System.Drawing.Size(74, 20);
            this.rdobtnCANFD_P4.TabIndex = 0;
            this.rdobtnCANFD_P4.TabStop = true;
            this.rdobtnCANFD_P4.Text = "CAN FD";
            this.rdobtnCANFD_P4.UseVisualStyleBackColor = true;
            // 
            // btnCancel
            // 
            this.btnCancel.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnCancel.Location = new System.Drawing.Point(56, 448);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(88, 32);
            this.btnCancel.TabIndex = 12;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
            // 
            // btnActive
            // 
            this.btnActive.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnActive.Location = new System.Drawing.Point(228, 448);
            this.btnActive.Name = "btnActive";
            this.btnActive.Size = new System.Drawing.Size(88, 32);
            this.btnActive.TabIndex = 13;
            this.btnActive.Text = "Active\r\n";
            this.btnActive.UseVisualStyleBackColor = true;
            this.btnActive.Click += new System.EventHandler(this.btnActive_Click);
            // 
            // frmConnect
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(255)))), ((int)(((byte)(192)))));
            this.ClientSize = new System.Drawing.Size(382, 487);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnActive);
            this.Controls.Add(this.tabCtl_CANSetting);
            this.Controls.Add(this.grpModuleName);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frmConnect";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Connect to ...";
            this.Load += new System.EventHandler(this.frmConnect_Load);
            this.grpModuleName.ResumeLayout(false);
            this.tabCtl_CANSetting.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.grpCANSetting_P1.ResumeLayout(false);
            this.grpCANSetting_P1.PerformLayout();
            this.grpFilterSetting_P1.ResumeLayout(false);
            this.grpFilterSetting_P1.PerformLayout();
            this.grpBRSetting_P1.ResumeLayout(false);
            this.grpBRSetting_P1.PerformLayout();
            this.grpOPMode_P1.ResumeLayout(false);
            this.grpOPMode_P1.PerformLayout();
            this.tabPage2.ResumeLayout(false);
            this.grpFilterSetting_P2.ResumeLayout(false);
            this.grpFilterSetting_P2.PerformLayout();
            this.grpCANSetting_P2.ResumeLayout(false);
            this.grpCANSetting_P2.PerformLayout();
            this.grpBRSetting_P2.ResumeLayout(false);
            this.grpBRSetting_P2.PerformLayout();
            this.grpOPMode_P2.ResumeLayout(false);
            this.grpOPMode_P2.PerformLayout();
            this.tabPage3.ResumeLayout(false);
            this.grpCANSetting_P3.ResumeLayout(false);
            this.grpCANSetting_P3.PerformLayout();
            this.grpFilterSetting_P3.ResumeLayout(false);
            this.grpFilterSetting_P3.PerformLayout();
            this.grpBRSetting_P3.ResumeLayout(false);
            this.grpBRSetting_P3.PerformLayout();
            this.grpOPMode_P3.ResumeLayout(false);
            this.grpOPMode_P3.PerformLayout();
            this.tabPage4.ResumeLayout(false);
            this.grpCANSetting_P4.ResumeLayout(false);
            this.grpCANSetting_P4.PerformLayout();
            this.grpFilterSetting_P4.ResumeLayout(false);
            this.grpFilterSetting_P4.PerformLayout();
            this.grpBRSetting_P4.ResumeLayout(false);
            this.grpBRSetting_P4.PerformLayout();
            this.grpOPMode_P4.ResumeLayout(false);
            this.grpOPMode_P4.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// Sets the caption of each control in TranC from Language.xml. For each control it looks
        /// under the root element for a child named after the control's Name, then for that child's
        /// element named strLanguage, and uses its inner text. An absent element yields a null
        /// node, so the next lookup throws. The empty catch then ends the loop, and that control
        /// and all later ones keep their current text. An absent or malformed file is loaded
        /// outside the try, so that exception reaches the caller.
        /// </summary>
        private void ChangeLanguage(string strLanguage)
        {
            string path;
            // Controls not listed here keep their designer text in every language. These include
            // the kbps, SP and % labels, the CAN FD and CAN 2.0 radios, the tab pages and the form
            // title.
            Control[] TranC
             = { grpModuleName, grpCANSetting_P1, grpCANSetting_P2, grpCANSetting_P3, grpCANSetting_P4,
                 grpOPMode_P1, grpOPMode_P2, grpOPMode_P3, grpOPMode_P4,
                 grpBRSetting_P1, grpBRSetting_P2, grpBRSetting_P3, grpBRSetting_P4, 
                 grpFilterSetting_P1, grpFilterSetting_P2, grpFilterSetting_P3, grpFilterSetting_P4, 
                 chkEnable_P1, chkEnable_P2, chkEnable_P3, chkEnable_P4,
                 chkISOCRCEn_P1, chkISOCRCEn_P2, chkISOCRCEn_P3, chkISOCRCEn_P4,
                 rdobtnListen_P1, rdobtnListen_P2, rdobtnListen_P3, rdobtnListen_P4,
                 lblArbitr_P1, lblArbitr_P2, lblArbitr_P3, lblArbitr_P4,
                 lblDataPhase_P1, lblDataPhase_P2, lblDataPhase_P3, lblDataPhase_P4, 
                 rdobtnSTD_P1, rdobtnSTD_P2, rdobtnSTD_P3, rdobtnSTD_P4,
                 rdobtnEXT_P1, rdobtnEXT_P2, rdobtnEXT_P3, rdobtnEXT_P4, 
                 chkPassAll_P1, chkPassAll_P2, chkPassAll_P3, chkPassAll_P4,
                 lblAccID_P1, lblAccID_P2, lblAccID_P3, lblAccID_P4, 
                 lblAccMask_P1, lblAccMask_P2, lblAccMask_P3, lblAccMask_P4, 
                 btnCancel, btnActive
             };
            XmlDocument LanguageXML = new XmlDocument();

            // Plain concatenation adds no separator, so AppPaths.Path has to end with one for the
            // file to be found.
            path = AppPaths.Path + "Language.xml"; //路徑依照XML檔放置路徑做調整          
            LanguageXML.Load(path);
            try
            {
                // Order matters only on failure: the first control without an entry stops
                // translation of every control after it.
                for (int i = 0; i < TranC.Length; i++)
                {
                    TranC[i].Text = LanguageXML.DocumentElement[TranC[i].Name.ToString()][strLanguage].InnerText;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Board number chosen in the combo, or -1 before any selection. Cancel and Active act only
        /// when it is not negative.
        /// </summary>
        private short SelectedBoardNo = -1;
        /// <summary>
        /// Port count of the selected card, 2 or 4, or -1 when the entry has no usable card. Active
        /// uses it as the upper bound of its port loops.
        /// </summary>
        private short SelectedPortNo = -1;


        /// <summary>
        /// Runs when the form is first shown and needs Owner to be a mainForm, because the casts
        /// below throw otherwise. It translates captions, then fills the board list, which selects
        /// index 0 and so builds the tabs. Last it copies each port's stored settings from the
        /// owner into the controls. The owner's arrays are read at indices 0 to 3 whatever the
        /// card's port count.
        /// </summary>
        private void frmConnect_Load(object sender, EventArgs e)
        {
            // Reused for each index; each successful query overwrites it.
            byte CardID = 0;
            ushort cRet;
            string BoardName;
            XmlDocument LanguageXML = new XmlDocument();

            string path = AppPaths.Path + "Language.xml";
            
            LanguageXML.Load(path);
            // The Language_Init element holds the name of the language element that ChangeLanguage
            // then reads for each control.
            ChangeLanguage(LanguageXML.DocumentElement["Language_Init"].InnerText);

            // Clearing first keeps the rule that item n is board n.
            cboModuleName.Items.Clear();
            // Every index from 0 to 15 gets an entry, so the list always has 16 items whatever is
            // installed.
            for (byte i = 0; i < MaxSupp_BoardNo; i++)
            {
                // A return of 0 is treated as a card being present at index i, and CardID then
                // selects the display name.
                cRet = pisocanfd_net.PISOCANFD.CANFD_GetCardBoardID(i, ref CardID);
                if (cRet == 0)
                {
                    switch (CardID)
                    {
                        case 1:
                            // D2 pads the index to two digits, so board 3 is listed as "BoardNo:
                            // 03" followed by the card name.
                            BoardName = string.Format("BoardNo: {0:D2}, {1}", i, "PISO-CAN200U-FD");
                            break;
                        case 2:
                            BoardName = string.Format("BoardNo: {0:D2}, {1}", i, "PISO-CAN400U-FD");
                            break;
                        case 3:
                            BoardName = string.Format("BoardNo: {0:D2}, {1}", i, "PEX-CAN200i-FD");
                            break;
                        case 4:
                            BoardName = string.Format("BoardNo: {0:D2}, {1}", i, "PCM-CAN200-FD");
                            break;
                        default:
                            // An unrecognized ID is shown in hex, so an ID of 10 appears as Not
                            // Support(0xA). This entry is longer than 20 characters, so it still
                            // passes the length test in cboModuleName_SelectedIndexChanged.
                            BoardName = string.Format("BoardNo: {0:D2}, Not Support(0x{1:X})", i, CardID);
                            break;
                    }
                }
                else
                {
                    // This entry is 17 characters long, the only entry length at or below 20. That
                    // is how cboModuleName_SelectedIndexChanged recognizes an empty index.
                    BoardName = string.Format("BoardNo: {0:D2}, {1}", i, "NONE");
                }

                cboModuleName.Items.Add(BoardName);

            }
            // After Clear the index is -1, so setting it to 0 raises SelectedIndexChanged. That
            // builds the tabs for board 0 before the port values below are filled in.
            cboModuleName.SelectedIndex = 0;

            // Assigning Checked raises CheckedChanged only when the value differs from the
            // designer's checked state. So a stored false is what disables the port's groups.
            chkEnable_P1.Checked = ((mainForm)this.Owner).PortEnable[0];
            chkEnable_P2.Checked = ((mainForm)this.Owner).PortEnable[1];
            chkEnable_P3.Checked = ((mainForm)this.Owner).PortEnable[2];
            chkEnable_P4.Checked = ((mainForm)this.Owner).PortEnable[3];
            chkISOCRCEn_P1.Checked = ((mainForm)this.Owner).PortISOCRC[0];
            chkISOCRCEn_P2.Checked = ((mainForm)this.Owner).PortISOCRC[1];
            chkISOCRCEn_P3.Checked = ((mainForm)this.Owner).PortISOCRC[2];
            chkISOCRCEn_P4.Checked = ((mainForm)this.Owner).PortISOCRC[3];
            // The stored mode is matched against the CAN_OP_MODE values, and any other value falls
            // back to the CAN FD radio.
            switch(((mainForm)this.Owner).OperationMode[0])
            {
                case (byte)CAN_OP_MODE.CAN_FD:
                    rdobtnCANFD_P1.Checked = true;
                    break;
                case (byte)CAN_OP_MODE.CAN_20:
                    rdobtnCAN20_P1.Checked = true;
                    break;
                case (byte)CAN_OP_MODE.CAN_FD_LISTEN:
                    rdobtnListen_P1.Checked = true;
                    break;
                default:
                    rdobtnCANFD_P1.Checked = true;
                    break;
            }
            // Same mapping as port 1, for port 2.
            switch (((mainForm)this.Owner).OperationMode[1])
            {
                case (byte)CAN_OP_MODE.CAN_FD:
                    rdobtnCANFD_P2.Checked = true;
                    break;
                case (byte)CAN_OP_MODE.CAN_20:
                    rdobtnCAN20_P2.Checked = true;
                    break;
                case (byte)CAN_OP_MODE.CAN_FD_LISTEN:
                    rdobtnListen_P2.Checked = true;
                    break;
                default:
                    rdobtnCANFD_P2.Checked = true;
                    break;
            }
            // Same mapping as port 1, for port 3.
            switch (((mainForm)this.Owner).OperationMode[2])
            {
                case (byte)CAN_OP_MODE.CAN_FD:
                    rdobtnCANFD_P3.Checked = true;
                    break;
                case (byte)CAN_OP_MODE.CAN_20:
                    rdobtnCAN20_P3.Checked = true;
                    break;
                case (byte)CAN_OP_MODE.CAN_FD_LISTEN:
                    rdobtnListen_P3.Checked = true;
                    break;
                default:
                    rdobtnCANFD_P3.Checked = true;
                    break;
            }            
            // Same mapping as port 1, for port 4.
            switch (((mainForm)this.Owner).OperationMode[3])
            {
                case (byte)CAN_OP_MODE.CAN_FD:
                    rdobtnCANFD_P4.Checked = true;
                    break;
                case (byte)CAN_OP_MODE.CAN_20:
                    rdobtnCAN20_P4.Checked = true;
                    break;
                case (byte)CAN_OP_MODE.CAN_FD_LISTEN:
                    rdobtnListen_P4.Checked = true;
                    break;
                default:
                    rdobtnCANFD_P4.Checked = true;
                    break;
            }

            // Stored rates are in bit/s. Dividing by 1000.0 gives kbps with three decimals, so
            // 500000 shows as 500.000 and 1000 as 1.000.
            txtArbitration_P1.Text = string.Format("{0:0.000}", ((mainForm)this.Owner).ArbitrationBaudRate[0] / 1000.0);
            txtArbitration_P2.Text = string.Format("{0:0.000}", ((mainForm)this.Owner).ArbitrationBaudRate[1] / 1000.0);
            txtArbitration_P3.Text = string.Format("{0:0.000}", ((mainForm)this.Owner).ArbitrationBaudRate[2] / 1000.0);
            txtArbitration_P4.Text = string.Format("{0:0.000}", ((mainForm)this.Owner).ArbitrationBaudRate[3] / 1000.0);
            txtDataPhase_P1.Text = string.Format("{0:0.000}", ((mainForm)this.Owner).DataPhaseBaudRate[0] / 1000.0);
            txtDataPhase_P2.Text = string.Format("{0:0.000}", ((mainForm)this.Owner).DataPhaseBaudRate[1] / 1000.0);
            txtDataPhase_P3.Text = string.Format("{0:0.000}", ((mainForm)this.Owner).DataPhaseBaudRate[2] / 1000.0);
            txtDataPhase_P4.Text = string.Format("{0:0.000}", ((mainForm)this.Owner).DataPhaseBaudRate[3] / 1000.0);
            // Stored sample points are hundredths of a percent, so 8000 shows as 80.00 and 7500 as
            // 75.00.
            txtArbitrationSP_P1.Text = string.Format("{0:0.00}", ((mainForm)this.Owner).ArbitrationBaudRateSP[0] / 100.0);
            txtArbitrationSP_P2.Text = string.Format("{0:0.00}", ((mainForm)this.Owner).ArbitrationBaudRateSP[1] / 100.0);
            txtArbitrationSP_P3.Text = string.Format("{0:0.00}", ((mainForm)this.Owner).ArbitrationBaudRateSP[2] / 100.0);
            txtArbitrationSP_P4.Text = string.Format("{0:0.00}", ((mainForm)this.Owner).ArbitrationBaudRateSP[3] / 100.0);
            txtDataPhaseSP_P1.Text = string.Format("{0:0.00}", ((mainForm)this.Owner).DataPhaseBaudRateSP[0] / 100.0);
            txtDataPhaseSP_P2.Text = string.Format("{0:0.00}", ((mainForm)this.Owner).DataPhaseBaudRateSP[1] / 100.0);
            txtDataPhaseSP_P3.Text = string.Format("{0:0.00}", ((mainForm)this.Owner).DataPhaseBaudRateSP[2] / 100.0);
            txtDataPhaseSP_P4.Text = string.Format("{0:0.00}", ((mainForm)this.Owner).DataPhaseBaudRateSP[3] / 100.0);

            // The filter checkbox mirrors the owner's pass-all flag for the same port.
            if (((mainForm)this.Owner).Filter_PassAll[0]) { chkPassAll_P1.Checked = true; }
            else { chkPassAll_P1.Checked = false; }
            if (((mainForm)this.Owner).Filter_PassAll[1]) { chkPassAll_P2.Checked = true; }
            else { chkPassAll_P2.Checked = false; }
            if (((mainForm)this.Owner).Filter_PassAll[2]) { chkPassAll_P3.Checked = true; }
            else { chkPassAll_P3.Checked = false; }
            if (((mainForm)this.Owner).Filter_PassAll[3]) { chkPassAll_P4.Checked = true; }
            else { chkPassAll_P4.Checked = false; }

            // Format 0 shows the ID and mask as at least 3 hex digits, and any other value as at
            // least 8. Extended is checked before the fields are set, so TextChanged does not clamp
            // a stored extended value to the standard 7FF. Checking a radio button can also raise
            // rdobtnSTD_*_CheckedChanged, which re-pads the fields and sets MaxLength.
            if (((mainForm)this.Owner).Filter_Format[0] == 0)
            {
                // Convert.ToString with base 16 gives lower-case digits without leading zeros.
                // Padding 0x1A gives "01a", and TextChanged then turns it into "01A".
                txtAccID_P1.Text = Convert.ToString(((mainForm)this.Owner).Filter_AccID[0], 16).PadLeft(3, '0');
                txtAccMask_P1.Text = Convert.ToString(((mainForm)this.Owner).Filter_AcmID[0], 16).PadLeft(3, '0');
                // The designer already checks the standard radio, so this assignment raises no
                // CheckedChanged during load, and the boxes keep the designer's MaxLength of 10.
                rdobtnSTD_P1.Checked = true;
            }
            else
            {
                rdobtnEXT_P1.Checked = true;
                // Extended values are padded to 8 digits, so 0x123 shows as "00000123". By now the
                // standard radio's CheckedChanged has already set MaxLength to 8.
                txtAccID_P1.Text = Convert.ToString(((mainForm)this.Owner).Filter_AccID[0], 16).PadLeft(8, '0');
                txtAccMask_P1.Text = Convert.ToString(((mainForm)this.Owner).Filter_AcmID[0], 16).PadLeft(8, '0');
            }

            if (((mainForm)this.Owner).Filter_Format[1] == 0)
            {
                // Same standard-format fill as port 1, for port 2.
                txtAccID_P2.Text = Convert.ToString(((mainForm)this.Owner).Filter_AccID[1], 16).PadLeft(3, '0');
                txtAccMask_P2.Text = Convert.ToString(((mainForm)this.Owner).Filter_AcmID[1], 16).PadLeft(3, '0');
                rdobtnSTD_P2.Checked = true;
            }
            else
            {
                // Same extended-format order as port 1: the radio is switched before the values
                // are written.
                rdobtnEXT_P2.Checked = true;
                txtAccID_P2.Text = Convert.ToString(((mainForm)this.Owner).Filter_AccID[1], 16).PadLeft(8, '0');
                txtAccMask_P2.Text = Convert.ToString(((mainForm)this.Owner).Filter_AcmID[1], 16).PadLeft(8, '0');
            }

            if (((mainForm)this.Owner).Filter_Format[2] == 0)
            {
                // Same standard-format fill as port 1, for port 3.
                txtAccID_P3.Text = Convert.ToString(((mainForm)this.Owner).Filter_AccID[2], 16).PadLeft(3, '0');
                txtAccMask_P3.Text = Convert.ToString(((mainForm)this.Owner).Filter_AcmID[2], 16).PadLeft(3, '0');
                rdobtnSTD_P3.Checked = true;
            }
            else
            {
                // Same extended-format order as port 1, for port 3.
                rdobtnEXT_P3.Checked = true;
                txtAccID_P3.Text = Convert.ToString(((mainForm)this.Owner).Filter_AccID[2], 16).PadLeft(8, '0');
                txtAccMask_P3.Text = Convert.ToString(((mainForm)this.Owner).Filter_AcmID[2], 16).PadLeft(8, '0');
            }

            if (((mainForm)this.Owner).Filter_Format[3] == 0)
            {
                // Same standard-format fill as port 1, for port 4.
                txtAccID_P4.Text = Convert.ToString(((mainForm)this.Owner).Filter_AccID[3], 16).PadLeft(3, '0');
                txtAccMask_P4.Text = Convert.ToString(((mainForm)this.Owner).Filter_AcmID[3], 16).PadLeft(3, '0');
                rdobtnSTD_P4.Checked = true;
            }
            else
            {
                // Same extended-format order as port 1, for port 4.
                rdobtnEXT_P4.Checked = true;
                txtAccID_P4.Text = Convert.ToString(((mainForm)this.Owner).Filter_AccID[3], 16).PadLeft(8, '0');
                txtAccMask_P4.Text = Convert.ToString(((mainForm)this.Owner).Filter_AcmID[3], 16).PadLeft(8, '0');
            }
        }

        /// <summary>
        /// Rebuilds the tab pages to match the selected board. Only 2-port and 4-port cards enable
        /// Active. Every other port count, or a failed port-count call, sets SelectedPortNo to -1,
        /// disables Active and shows no tabs.
        /// </summary>
        private void cboModuleName_SelectedIndexChanged(object sender, EventArgs e)
        {
            ushort cRet;
            // Filled by the driver call through ref, and stays 0 if that call is not made.
            byte PortNum=0;
            int BoardNameLen = 0;

            // The combo index is the board number because Load adds one entry per index in order.
            // It is stored for every entry, including NONE ones, so Cancel acts on whichever index
            // is shown.
            SelectedBoardNo = (short)cboModuleName.SelectedIndex;

            // Clearing removes every page, and only the pages for the detected port count are
            // added back below.
            tabCtl_CANSetting.TabPages.Clear();
            // Entry length separates empty indices from probed cards: a NONE entry is 17
            // characters and every other entry is over 20. Entries with an unrecognized card ID
            // pass this test and are judged by their port count.
            BoardNameLen = cboModuleName.Items[SelectedBoardNo].ToString().Length;
            if (BoardNameLen > 20)
            {
                // SelectedBoardNo is at most 15 here, so the byte cast keeps its value.
                cRet = pisocanfd_net.PISOCANFD.CANFD_GetCardPortNum((byte)SelectedBoardNo, ref PortNum);
                if (cRet == 0)
                {
                    // Only port counts of 2 and 4 get tabs, and pages are added in port order.
                    switch (PortNum)
                    {
                        case 2:
                            tabCtl_CANSetting.TabPages.Add(tabPage1);
                            tabCtl_CANSetting.TabPages.Add(tabPage2);
                            // Stores the count itself, not a port index. Active loops j from 0 to
                            // this count minus 1 and addresses ports j + 1.
                            SelectedPortNo = PortNum;
                            btnActive.Enabled = true;
                            break;
                        case 4:
                            tabCtl_CANSetting.TabPages.Add(tabPage1);
                            tabCtl_CANSetting.TabPages.Add(tabPage2);
                            tabCtl_CANSetting.TabPages.Add(tabPage3);
                            tabCtl_CANSetting.TabPages.Add(tabPage4);
                            SelectedPortNo = PortNum;
                            btnActive.Enabled = true;
                            break;
                        default:
                            // Any other port count leaves the tab control empty.
                            SelectedPortNo = -1;
                            btnActive.Enabled = false;
                            break;
                    }                    
                }
                else
                {
                    // The port-count query failed, so the entry is treated like an empty index.
                    SelectedPortNo = -1;
                    btnActive.Enabled = false;
                }
            }
            else
            {
                SelectedPortNo = -1;
                btnActive.Enabled = false;
            }
        }

        /// <summary>
        /// This handler is shared by every rate and sample-point box on all four ports. It allows
        /// only digits, '.', and backspace. Paste is not filtered, and several '.' characters can
        /// still be typed, so btnActive_Click may still refuse the text.
        /// </summary>
        private void txtArbitration_P1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // Compares the typed character by its code: 8 is backspace, 48 to 57 are the digits
            // and 46 is the period.
            char key = e.KeyChar;

            if (key == 8) { }//Back Space
            else if (key < 48 || key > 57) // 48~57 : 0~9
            {
                if (key != 46)   // 46 : "."
                {
                    // Setting Handled to true drops the character before it reaches the text box.
                    e.Handled = true;
                }
            }
        }

        /// <summary>
        /// Enables or disables the port's other settings together with this box. The box itself
        /// stays usable so the port can be turned back on. btnActive_Click still parses the text of
        /// a disabled port, so an unparsable value there still blocks Active.
        /// </summary>
        private void chkEnable_P1_CheckedChanged(object sender, EventArgs e)
        {
            // Disabling a group also disables every control inside it, so four assignments cover
            // all of the port's other settings.
            if (chkEnable_P1.Checked == true)
            {
                chkISOCRCEn_P1.Enabled = true;
                grpOPMode_P1.Enabled = true;
                grpBRSetting_P1.Enabled = true;
                grpFilterSetting_P1.Enabled = true;
            }
            else 
            {
                chkISOCRCEn_P1.Enabled = false;
                grpOPMode_P1.Enabled = false;
                grpBRSetting_P1.Enabled = false;
                grpFilterSetting_P1.Enabled = false;
            }            
        }

        /// <summary>
        /// Same switch as chkEnable_P1_CheckedChanged, for port 2. Port 2's filter group sits
        /// outside its settings group, but it is disabled here directly.
        /// </summary>
        private void chkEnable_P2_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEnable_P2.Checked == true)
            {
                chkISOCRCEn_P2.Enabled = true;
                grpOPMode_P2.Enabled = true;
                grpBRSetting_P2.Enabled = true;
                grpFilterSetting_P2.Enabled = true;
            }
            else
            {
                chkISOCRCEn_P2.Enabled = false;
                grpOPMode_P2.Enabled = false;
                grpBRSetting_P2.Enabled = false;
                grpFilterSetting_P2.Enabled = false;
            }        
        }

        /// <summary>
        /// Same switch as chkEnable_P1_CheckedChanged, for port 3.
        /// </summary>
        private void chkEnable_P3_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEnable_P3.Checked == true)
            {
                chkISOCRCEn_P3.Enabled = true;
                grpOPMode_P3.Enabled = true;
                grpBRSetting_P3.Enabled = true;
                grpFilterSetting_P3.Enabled = true;
            }
            else
            {
                chkISOCRCEn_P3.Enabled = false;
                grpOPMode_P3.Enabled = false;
                grpBRSetting_P3.Enabled = false;
                grpFilterSetting_P3.Enabled = false;
            }       
        }

        /// <summary>
        /// Same switch as chkEnable_P1_CheckedChanged, for port 4.
        /// </summary>
        private void chkEnable_P4_CheckedChanged(object sender, EventArgs e)
        {
            if (chkEnable_P4.Checked == true)
            {
                chkISOCRCEn_P4.Enabled = true;
                grpOPMode_P4.Enabled = true;
                grpBRSetting_P4.Enabled = true;
                grpFilterSetting_P4.Enabled = true;
            }
            else
            {
                chkISOCRCEn_P4.Enabled = false;
                grpOPMode_P4.Enabled = false;
                grpBRSetting_P4.Enabled = false;
                grpFilterSetting_P4.Enabled = false;
            }
        }

        /// <summary>
        /// Cancel closes the board and the dialog only when a board index is selected.
        /// With no selection the button does nothing.
        /// </summary>
        private void btnCancel_Click(object sender, EventArgs e)
        {
            if (SelectedBoardNo > -1)
            {
                // CloseBoard is sent for the selected index whether or not Active succeeded, and
                // the owner's board fields are not changed here.
                pisocanfd_net.PISOCANFD.CANFD_CloseBoard((byte)SelectedBoardNo);
                this.Close();
            }
        }


        /// <summary>
        /// Activates the selected board and configures it port by port. The steps run in a fixed
        /// order. First CANFD_ActiveBoard, then a parse of every shown port's text into local
        /// arrays. Then, for each enabled port, CANFD_Init, the bit-rate range check with
        /// CANFD_SetBitRateWithSP, the filter, ISO CRC and operation mode. Last, CANFD_InstallIrq.
        /// A single flag, bSetRegOK, skips all later steps after the first failure. Only a run with
        /// no failure copies the arrays to the owner and closes.
        /// </summary>
        private void btnActive_Click(object sender, EventArgs e)
        {
            // Load selects index 0, so after loading this value is 0 or more.
            if (SelectedBoardNo > -1)
            {
                int iRet = 0;

                // Board numbers are at most 15, so the cast keeps the value.
                byte boardNo = (byte)SelectedBoardNo;
                // SelectedPortNo is the card's port count, 2 or 4. Any other count leaves it -1
                // with Active disabled, so this click does not happen then.
                byte portNo = (byte)SelectedPortNo;

                // Defaults for ports past the card's count. With a 2-port card, entries 2 and 3
                // keep these values, but no loop reads them.
                bool[] Enable = new bool[MaxSupp_PortNo] { true,true,true,true };
                bool[] ISOCRCEn = new bool[MaxSupp_PortNo] { true, true, true, true };
                byte[] OPMode = new byte[MaxSupp_PortNo] { 0, 0, 0, 0 };
                // Rates, sample points and IDs start at 0, and the parse loop overwrites them for
                // each shown port.
                uint[] ArbitrationBaudRate = new uint[MaxSupp_PortNo];
                uint[] DataPhaseBaudRate = new uint[MaxSupp_PortNo];
                UInt16[] ArbitrationBaudRateSP = new UInt16[MaxSupp_PortNo];
                UInt16[] DataPhaseBaudRateSP = new UInt16[MaxSupp_PortNo];
                bool[] PassAll = new bool[MaxSupp_PortNo]{ true, true, true, true };
                byte[] Format = new byte[MaxSupp_PortNo] { 0, 0, 0, 0 };
                uint[] AccID = new uint[MaxSupp_PortNo];
                uint[] AcmID = new uint[MaxSupp_PortNo];
                // Once false, every later driver call for all remaining ports is skipped and the
                // dialog stays open. The message box names the step and port that failed.
                bool bSetRegOK = true;
                // Declared outside the try so that the catch can name the port being parsed, as i
                // + 1.
                byte i = 0;
                byte j;
                string strMsg = null, strMsgHead = null;

                // This call comes before any text is parsed, so a parse error below still follows
                // a successful activation.
                iRet = pisocanfd_net.PISOCANFD.CANFD_ActiveBoard(boardNo);
                if (iRet == 0)
                {
                    // This loop only reads the UI. Nothing is sent to the board until every port's
                    // text has been parsed. A rate or sample point that does not parse, such as an
                    // empty box, two dots or a sample point above 655.35, stops here before any port
                    // is configured: the error is shown and the dialog stays open.
                    try
                    {
                        for (i = 0; i < portNo; i++)
                        {
                            // Maps the loop index to that port's controls. portNo is at most 4, so
                            // the default branch is not reached.
                            switch (i)
                            {
                                case 0:
                                    Enable[i] = chkEnable_P1.Checked;
                                    ISOCRCEn[i] = chkISOCRCEn_P1.Checked;
                                    // The three mode radios share a group, so at most one is
                                    // checked. The final else keeps CAN FD if none is checked.
                                    if (rdobtnCANFD_P1.Checked) { OPMode[i] = (byte)CAN_OP_MODE.CAN_FD; }
                                    else if (rdobtnCAN20_P1.Checked) { OPMode[i] = (byte)CAN_OP_MODE.CAN_20; }
                                    else if (rdobtnListen_P1.Checked) { OPMode[i] = (byte)CAN_OP_MODE.CAN_FD_LISTEN; }
                                    else { OPMode[i] = (byte)CAN_OP_MODE.CAN_FD; }
                                    // Converts kbps text to bit/s: "500.000" parses to 500.0, and
                                    // times 1000 gives 500000. Convert.ToUInt32 rounds to the
                                    // nearest whole number rather than truncating.
                                    ArbitrationBaudRate[i] = Convert.ToUInt32((Convert.ToSingle(txtArbitration_P1.Text) * 1000));
                                    DataPhaseBaudRate[i] = Convert.ToUInt32((Convert.ToSingle(txtDataPhase_P1.Text) * 1000));
                                    // Converts percent text to hundredths: "87.5" gives 8750,
                                    // which CANFD_SetBitRateWithSP receives unchanged.
                                    ArbitrationBaudRateSP[i] = Convert.ToUInt16(Convert.ToSingle(txtArbitrationSP_P1.Text) * 100);
                                    DataPhaseBaudRateSP[i] = Convert.ToUInt16(Convert.ToSingle(txtDataPhaseSP_P1.Text) * 100);                                
                                    PassAll[i] = chkPassAll_P1.Checked;
                                    // 0 means standard and 1 means extended, the same coding that
                                    // Load reads from Filter_Format.
                                    if (rdobtnSTD_P1.Checked) { Format[i] = 0; }
                                    else { Format[i] = 1; }
                                    // Parsed as hex whether or not pass-all is checked, so the
                                    // owner keeps the typed ID and mask either way.
                                    AccID[i] = Convert.ToUInt32(txtAccID_P1.Text, 16);
                                    AcmID[i] = Convert.ToUInt32(txtAccMask_P1.Text, 16);
                                    break;
                                case 1:                                
                                    // Port 2 reads its own controls with the same conversions as
                                    // port 1.
                                    Enable[i] = chkEnable_P2.Checked;
                                    ISOCRCEn[i] = chkISOCRCEn_P2.Checked;
                                    if (rdobtnCANFD_P2.Checked) { OPMode[i] = (byte)CAN_OP_MODE.CAN_FD; }
                                    else if (rdobtnCAN20_P2.Checked) { OPMode[i] = (byte)CAN_OP_MODE.CAN_20; }
                                    else if (rdobtnListen_P2.Checked) { OPMode[i] = (byte)CAN_OP_MODE.CAN_FD_LISTEN; }
                                    else { OPMode[i] = (byte)CAN_OP_MODE.CAN_FD; }
                                    ArbitrationBaudRate[i] = Convert.ToUInt32((Convert.ToSingle(txtArbitration_P2.Text) * 1000));
                                    DataPhaseBaudRate[i] = Convert.ToUInt32((Convert.ToSingle(txtDataPhase_P2.Text) * 1000));
                                    ArbitrationBaudRateSP[i] = Convert.ToUInt16(Convert.ToSingle(txtArbitrationSP_P2.Text) * 100);
                                    DataPhaseBaudRateSP[i] = Convert.ToUInt16(Convert.ToSingle(txtDataPhaseSP_P2.Text) * 100);                                
                                    PassAll[i] = chkPassAll_P2.Checked;
                                    if (rdobtnSTD_P2.Checked) { Format[i] = 0; }
                                    else { Format[i] = 1; }
                                    AccID[i] = Convert.ToUInt32(txtAccID_P2.Text, 16);
                                    AcmID[i] = Convert.ToUInt32(txtAccMask_P2.Text, 16);
                                    break;
                                case 2:
                                    // Port 3 reads its own controls with the same conversions as
                                    // port 1.
                                    Enable[i] = chkEnable_P3.Checked;
                                    ISOCRCEn[i] = chkISOCRCEn_P3.Checked;
                                    if (rdobtnCANFD_P3.Checked) { OPMode[i] = (byte)CAN_OP_MODE.CAN_FD; }
                                    else if (rdobtnCAN20_P3.Checked) { OPMode[i] = (byte)CAN_OP_MODE.CAN_20; }
                                    else if (rdobtnListen_P3.Checked) { OPMode[i] = (byte)CAN_OP_MODE.CAN_FD_LISTEN; }
                                    else { OPMode[i] = (byte)CAN_OP_MODE.CAN_FD; }
                                    ArbitrationBaudRate[i] = Convert.ToUInt32((Convert.ToSingle(txtArbitration_P3.Text) * 1000));
                                    DataPhaseBaudRate[i] = Convert.ToUInt32((Convert.ToSingle(txtDataPhase_P3.Text) * 1000));
                                    ArbitrationBaudRateSP[i] = Convert.ToUInt16(Convert.ToSingle(txtArbitrationSP_P3.Text) * 100);
                                    DataPhaseBaudRateSP[i] = Convert.ToUInt16(Convert.ToSingle(txtDataPhaseSP_P3.Text) * 100);                                
                                    PassAll[i] = chkPassAll_P3.Checked;
                                    if (rdobtnSTD_P3.Checked) { Format[i] = 0; }
                                    else { Format[i] = 1; }
                                    AccID[i] = Convert.ToUInt32(txtAccID_P3.Text, 16);
                                    AcmID[i] = Convert.ToUInt32(txtAccMask_P3.Text, 16);
                                    break;
                                case 3:
                                    // Port 4 reads its own controls with the same conversions as
                                    // port 1.
                                    Enable[i] = chkEnable_P4.Checked;
                                    ISOCRCEn[i] = chkISOCRCEn_P4.Checked;
                                    if (rdobtnCANFD_P4.Checked) { OPMode[i] = (byte)CAN_OP_MODE.CAN_FD; }
                                    else if (rdobtnCAN20_P4.Checked) { OPMode[i] = (byte)CAN_OP_MODE.CAN_20; }
                                    else if (rdobtnListen_P4.Checked) { OPMode[i] = (byte)CAN_OP_MODE.CAN_FD_LISTEN; }
                                    else { OPMode[i] = (byte)CAN_OP_MODE.CAN_FD; }
                                    ArbitrationBaudRate[i] = Convert.ToUInt32((Convert.ToSingle(txtArbitration_P4.Text) * 1000));
                                    DataPhaseBaudRate[i] = Convert.ToUInt32((Convert.ToSingle(txtDataPhase_P4.Text) * 1000));
                                    ArbitrationBaudRateSP[i] = Convert.ToUInt16(Convert.ToSingle(txtArbitrationSP_P4.Text) * 100);
                                    DataPhaseBaudRateSP[i] = Convert.ToUInt16(Convert.ToSingle(txtDataPhaseSP_P4.Text) * 100);                                
                                    PassAll[i] = chkPassAll_P4.Checked;
                                    if (rdobtnSTD_P4.Checked) { Format[i] = 0; }
                                    else { Format[i] = 1; }
                                    AccID[i] = Convert.ToUInt32(txtAccID_P4.Text, 16);
                                    AcmID[i] = Convert.ToUInt32(txtAccMask_P4.Text, 16);
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    catch (Exception ex) when (ex is FormatException || ex is OverflowException)
                    {
                        // i still holds the index of the port being parsed when the exception was
                        // thrown, so i + 1 is its one-based number.
                        strMsg = string.Format("Port {0} arbitration or data phase baudrate set error.", i + 1);
                        strMsgHead = "Error";
                        MessageBox.Show(strMsg, strMsgHead, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        bSetRegOK = false;
                    }
                    
                    // Only enabled ports are configured. Ports are addressed from 1 as j + 1, so
                    // index 0 is port 1.
                    for (j = 0; j < portNo; j++)
                    {
                        if (Enable[j] == true)
                        {
                            // Skipping Init after an earlier failure also skips every later step
                            // for this port, since all of them test the same flag.
                            if (bSetRegOK == true)
                            {
                                // Each port is initialized before its bit rate, filter, ISO CRC
                                // and mode are set.
                                iRet = pisocanfd_net.PISOCANFD.CANFD_Init(boardNo, (byte)(j + 1));
                                if (iRet != 0)
                                {
                                    strMsg = string.Format("Initialize Board {0}, Port {1} error. [CANFD_Init, iRet=0x{2:X}].",
                                        boardNo, j + 1, iRet);
                                    strMsgHead = "Error";
                                    MessageBox.Show(strMsg, strMsgHead, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    bSetRegOK = false;
                                }
                            }

                            if (bSetRegOK == true)
                            {
                                // Limits are in the units sent to the driver. Arbitration is 5000
                                // to 2000000 bit/s (5 to 2000 kbps), and data phase is 100000 to
                                // 10000000 bit/s (100 to 10000 kbps). Both sample points must be
                                // above 0 and at most 10000, that is 100.00 %. For example,
                                // 500.000 kbps at 80.00 % gives 500000 and 8000, which pass.
                                if (ArbitrationBaudRate[j] >= 5000
                                    && ArbitrationBaudRate[j] <= 2000000
                                    && DataPhaseBaudRate[j] >= 100000
                                    && DataPhaseBaudRate[j] <= 10000000
                                    &&ArbitrationBaudRateSP[j] > 0 && ArbitrationBaudRateSP[j] <= 10000
                                    && DataPhaseBaudRateSP[j] > 0 && DataPhaseBaudRateSP[j] <= 10000)
                                {
                                    // Both rates are in bit/s and both sample points are in
                                    // hundredths of a percent.
                                    iRet = pisocanfd_net.PISOCANFD.CANFD_SetBitRateWithSP(boardNo, (byte)(j + 1), ArbitrationBaudRate[j], DataPhaseBaudRate[j], ArbitrationBaudRateSP[j], DataPhaseBaudRateSP[j]);                                                
                                    
                                    if (iRet != 0)
                                    {
                                        strMsg = string.Format("Set Board {0}, Port {1} baudrate error. [CANFD_SetBitRateWithSP, iRet=0x{2:X}].",
                                             boardNo, j + 1, iRet);
                                        strMsgHead = "Error";
                                        MessageBox.Show(strMsg, strMsgHead, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        bSetRegOK = false;
                                    }
                                }
                                else
                                {
                                    // An out-of-range value is reported before any bit rate is
                                    // sent for this port.
                                    strMsg = string.Format("Port {0} arbitration or data phase baudrate set error.", j + 1);
                                    strMsgHead = "Error";
                                    MessageBox.Show(strMsg, strMsgHead, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    bSetRegOK = false;
                                }
                            }

                            if (bSetRegOK == true)
                            {
                                // Pass-all and an ID and mask filter are alternatives, so only one
                                // of the two calls is made.
                                if (PassAll[j] == true)
                                {
                                    // The ID and mask parsed above are not sent in this case.
                                    iRet = pisocanfd_net.PISOCANFD.CANFD_SetFilterAllPass(boardNo, (byte)(j + 1));
                                    if (iRet != 0)
                                    {
                                        strMsg = string.Format("Set Board {0}, Port {1} CAN Filter error. [CANFD_SetFilterAllPass, iRet=0x{2:X}].",
                                            boardNo, j + 1, iRet);
                                        strMsgHead = "Error";
                                        MessageBox.Show(strMsg, strMsgHead, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        bSetRegOK = false;
                                    }
                                }
                                else
                                {
                                    // Format selects standard (0) or extended (1) reading of the
                                    // ID and mask.
                                    iRet = pisocanfd_net.PISOCANFD.CANFD_SetFilter(boardNo, (byte)(j + 1), Format[j], AccID[j], AcmID[j]);
                                    if (iRet != 0)
                                    {
                                        strMsg = string.Format("Set Board {0}, Port {1} CAN Filter error. [CANFD_SetFilter, iRet=0x{2:X}].",
                                            boardNo, j + 1, iRet);
                                        strMsgHead = "Error";
                                        MessageBox.Show(strMsg, strMsgHead, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                        bSetRegOK = false;
                                    }
                                }
                            }
                            if (bSetRegOK == true)
                            {
                                // The checkbox becomes a flag of 1 or 0.
                                if (ISOCRCEn[j]) { iRet = pisocanfd_net.PISOCANFD.CANFD_SetISOCRCEn(boardNo, (byte)(j + 1), 1); }
                                else { iRet = pisocanfd_net.PISOCANFD.CANFD_SetISOCRCEn(boardNo, (byte)(j + 1), 0); }
                                if (iRet != 0)
                                {
                                    strMsg = string.Format("Set Board {0}, Port {1} CAN ISO CRC error. [CANFD_SetISOCRCEn, iRet=0x{2:X}].",
                                        boardNo, j + 1, iRet);
                                    strMsgHead = "Error";
                                    MessageBox.Show(strMsg, strMsgHead, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    bSetRegOK = false;
                                }
                            }

                            if (bSetRegOK == true)
                            {
                                // Mode is set last for each port, after its rates, filter and CRC.
                                iRet = pisocanfd_net.PISOCANFD.CANFD_SetOPMode(boardNo, (byte)(j + 1), OPMode[j]);
                                if (iRet != 0)
                                {
                                    strMsg = string.Format("Set Board {0}, Port {1} operation mode error. [CANFD_SetOPMode, iRet=0x{2:X}].",
                                        boardNo, j + 1, iRet);
                                    strMsgHead = "Error";
                                    MessageBox.Show(strMsg, strMsgHead, MessageBoxButtons.OK, MessageBoxIcon.Error);
                                    bSetRegOK = false;
                                }
                            }
                        }
                    }

                    // Runs once for the board after all enabled ports are configured, and only if
                    // none failed.
                    if (bSetRegOK == true)
                    {
                        iRet = pisocanfd_net.PISOCANFD.CANFD_InstallIrq(boardNo);
                        if (iRet != 0)
                        {
                            strMsg = string.Format("Set Board {0}, IRQ error. [CANFD_InstallIrq, iRet=0x{1:X}].",
                                boardNo, iRet);
                            strMsgHead = "Error";
                            MessageBox.Show(strMsg, strMsgHead, MessageBoxButtons.OK, MessageBoxIcon.Error);
                            bSetRegOK = false;
                        }
                    }

                    // The owner is updated only after the whole sequence succeeds, so a failed
                    // attempt leaves its stored settings as they were.
                    if (bSetRegOK == true)
                    {
                        // Only the card's ports are written back, so for a 2-port card the owner's
                        // entries 2 and 3 keep their earlier values.
                        for (j = 0; j < portNo; j++)
                        {
                            ((mainForm)this.Owner).PortEnable[j] = Enable[j];
                            ((mainForm)this.Owner).PortISOCRC[j] = ISOCRCEn[j];
                            ((mainForm)this.Owner).OperationMode[j]= OPMode[j];
                            ((mainForm)this.Owner).ArbitrationBaudRate[j] = ArbitrationBaudRate[j];
                            ((mainForm)this.Owner).DataPhaseBaudRate[j] = DataPhaseBaudRate[j];
                            ((mainForm)this.Owner).ArbitrationBaudRateSP[j] = ArbitrationBaudRateSP[j];
                            ((mainForm)this.Owner).DataPhaseBaudRateSP[j] = DataPhaseBaudRateSP[j];
                            ((mainForm)this.Owner).Filter_PassAll[j] = PassAll[j];
                            ((mainForm)this.Owner).Filter_Format[j] = Format[j];
                            ((mainForm)this.Owner).Filter_AccID[j] = AccID[j];
                            ((mainForm)this.Owner).Filter_AcmID[j] = AcmID[j];
                        }

                        byte CardID= 0;
                        // Name used when the query below fails.
                        string CardName = "NONE";
                        // The card ID is queried again to get the name for the owner. A failed
                        // query and an unrecognized ID both leave "NONE", unlike the combo's Not
                        // Support text.
                        iRet = pisocanfd_net.PISOCANFD.CANFD_GetCardBoardID(boardNo, ref CardID);
                        if (iRet == 0)
                        {
                            switch (CardID)
                            {
                                case 1:
                                    CardName = "PISO-CAN200U-FD";
                                    break;
                                case 2:
                                    CardName = "PISO-CAN400U-FD";
                                    break;
                                case 3:
                                    CardName = "PEX-CAN200i-FD";
                                    break;
                                case 4:
                                    CardName = "PCM-CAN200-FD";
                                    break;
                                default:
                                    CardName = "NONE";
                                    break;
                            } 
                        }
                        ((mainForm)this.Owner).CardName = CardName;
                        ((mainForm)this.Owner).SelectedBoardNo = boardNo;
                        ((mainForm)this.Owner).SelectedCardPortNo = portNo;
                        ((mainForm)this.Owner).SelectedCardOpen = true;

                        // The dialog is closed only on full success. On any failure it stays
                        // open so the user can correct the values and press Active again.
                        this.Close();
                    }
                   
                }
                else
                {
                    // Activation failed: nothing is parsed or sent, the owner is unchanged and the
                    // dialog stays open.
                    strMsg = string.Format("Active Board {0} error. [CANFD_ActiveBoard, iRet=0x{1:X}].",
                                    boardNo, iRet);
                    strMsgHead = "Error";
                    MessageBox.Show(strMsg, strMsgHead, MessageBoxButtons.OK, MessageBoxIcon.Error);
                }

            }
        }
        /// <summary>
        /// This handler is shared by every acceptance ID and mask box on all four ports. It allows
        /// hex digits in either case and backspace. TextChanged upper-cases the text afterwards.
        /// </summary>
        private void txtAccID_P1_KeyPress(object sender, KeyPressEventArgs e)
        {
            // The character is compared by value: 8 is backspace, and the ranges below are a to f,
            // A to F and the digit codes 48 to 57.
            char key = e.KeyChar;

            if (key == 8) { }//Back Space
            else if (key <= 'f' && key >= 'a') //a~f
            {                
            }
            else if(key <= 'F' && key >= 'A')
            {                
            }
            else if (key < 48 || key > 57) // 48~57 : 0~9
            {
                // Everything else, such as g to z and punctuation, is dropped.
                e.Handled = true;
            }
        }

        /// <summary>
        /// Pads the text on leaving the box, to 3 digits for standard and 8 for extended. So "1A"
        /// becomes "01A" or "0000001A", and an empty box becomes "000" or "00000000". Text already
        /// at or over the width is left as it is. The assignment raises TextChanged, which checks
        /// the range again.
        /// </summary>
        private void txtAccID_P1_Leave(object sender, EventArgs e)
        {
            if(rdobtnSTD_P1.Checked == true)
            { txtAccID_P1.Text = txtAccID_P1.Text.PadLeft(3, '0');  }
            else
            { txtAccID_P1.Text = txtAccID_P1.Text.PadLeft(8, '0');  }
        }

        /// <summary>
        /// Same padding as txtAccID_P1_Leave, for port 2's ID.
        /// </summary>
        private void txtAccID_P2_Leave(object sender, EventArgs e)
        {
            if (rdobtnSTD_P2.Checked == true)
            { txtAccID_P2.Text = txtAccID_P2.Text.PadLeft(3, '0'); }
            else
            { txtAccID_P2.Text = txtAccID_P2.Text.PadLeft(8, '0'); }
        }

        /// <summary>
        /// Same padding as txtAccID_P1_Leave, for port 3's ID.
        /// </summary>
        private void txtAccID_P3_Leave(object sender, EventArgs e)
        {
            if (rdobtnSTD_P3.Checked == true)
            { txtAccID_P3.Text = txtAccID_P3.Text.PadLeft(3, '0'); }
            else
            { txtAccID_P3.Text = txtAccID_P3.Text.PadLeft(8, '0'); }
        }

        /// <summary>
        /// Same padding as txtAccID_P1_Leave, for port 4's ID.
        /// </summary>
        private void txtAccID_P4_Leave(object sender, EventArgs e)
        {
            if (rdobtnSTD_P4.Checked == true)
            { txtAccID_P4.Text = txtAccID_P4.Text.PadLeft(3, '0'); }
            else
            { txtAccID_P4.Text = txtAccID_P4.Text.PadLeft(8, '0'); }
        }

        /// <summary>
        /// Same padding as txtAccID_P1_Leave, for port 1's mask.
        /// </summary>
        private void txtAccMask_P1_Leave(object sender, EventArgs e)
        {
            if (rdobtnSTD_P1.Checked == true)
            { txtAccMask_P1.Text = txtAccMask_P1.Text.PadLeft(3, '0'); }
            else
            { txtAccMask_P1.Text = txtAccMask_P1.Text.PadLeft(8, '0'); }
        }

        /// <summary>
        /// Same padding as txtAccID_P1_Leave, for port 2's mask.
        /// </summary>
        private void txtAccMask_P2_Leave(object sender, EventArgs e)
        {
            if (rdobtnSTD_P2.Checked == true)
            { txtAccMask_P2.Text = txtAccMask_P2.Text.PadLeft(3, '0'); }
            else
            { txtAccMask_P2.Text = txtAccMask_P2.Text.PadLeft(8, '0'); }
        }

        /// <summary>
        /// Same padding as txtAccID_P1_Leave, for port 3's mask.
        /// </summary>
        private void txtAccMask_P3_Leave(object sender, EventArgs e)
        {
            if (rdobtnSTD_P3.Checked == true)
            { txtAccMask_P3.Text = txtAccMask_P3.Text.PadLeft(3, '0'); }
            else
            { txtAccMask_P3.Text = txtAccMask_P3.Text.PadLeft(8, '0'); }
        }

        /// <summary>
        /// Same padding as txtAccID_P1_Leave, for port 4's mask.
        /// </summary>
        private void txtAccMask_P4_Leave(object sender, EventArgs e)
        {
            if (rdobtnSTD_P4.Checked == true)
            { txtAccMask_P4.Text = txtAccMask_P4.Text.PadLeft(3, '0'); }
            else
            { txtAccMask_P4.Text = txtAccMask_P4.Text.PadLeft(8, '0'); }
        }

        /// <summary>
        /// Runs when the standard radio is checked and also when it is unchecked because extended
        /// was chosen, so one handler covers both directions. It reads both values before touching
        /// the boxes, then sets MaxLength and rewrites each value padded to the new width.
        /// </summary>
        private void rdobtnSTD_P1_CheckedChanged(object sender, EventArgs e)
        {
            // Both values are read as numbers, so the rewrite below drops or adds leading zeros:
            // "00000123" becomes 0x123 and then "123" for standard.
            uint acc = Convert.ToUInt32(txtAccID_P1.Text, 16);
            uint acm = Convert.ToUInt32(txtAccMask_P1.Text, 16);

            if (rdobtnSTD_P1.Checked == true)
            {
                // MaxLength limits typing only, so the Text assigned below is not cut to it.
                txtAccID_P1.MaxLength = 3;
                txtAccMask_P1.MaxLength = 3;
                // Switching to standard with an 8-digit value writes 0x12345678 as "12345678".
                // TextChanged then sees standard checked and clamps the box to "7FF".
                txtAccID_P1.Text = Convert.ToString(acc, 16).PadLeft(3, '0');
                txtAccMask_P1.Text = Convert.ToString(acm, 16).PadLeft(3, '0');
            }
            else
            {
                txtAccID_P1.MaxLength = 8;
                txtAccMask_P1.MaxLength = 8;
                // Switching to extended turns 0x7FF into "000007ff", which TextChanged upper-cases
                // to "000007FF".
                txtAccID_P1.Text = Convert.ToString(acc, 16).PadLeft(8, '0');
                txtAccMask_P1.Text = Convert.ToString(acm, 16).PadLeft(8, '0');
            }
        }

        /// <summary>
        /// Same format switch as rdobtnSTD_P1_CheckedChanged, for port 2's ID and mask.
        /// </summary>
        private void rdobtnSTD_P2_CheckedChanged(object sender, EventArgs e)
        {
            uint acc = Convert.ToUInt32(txtAccID_P2.Text, 16);
            uint acm = Convert.ToUInt32(txtAccMask_P2.Text, 16);
            
            if (rdobtnSTD_P2.Checked == true)
            {
                txtAccID_P2.MaxLength = 3;
                txtAccMask_P2.MaxLength = 3;
                txtAccID_P2.Text = Convert.ToString(acc, 16).PadLeft(3, '0');
                txtAccMask_P2.Text = Convert.ToString(acm, 16).PadLeft(3, '0');
            }
            else
            {
                txtAccID_P2.MaxLength = 8;
                txtAccMask_P2.MaxLength = 8;
                txtAccID_P2.Text = Convert.ToString(acc, 16).PadLeft(8, '0');
                txtAccMask_P2.Text = Convert.ToString(acm, 16).PadLeft(8, '0');
            }
        }

        /// <summary>
        /// Same format switch as rdobtnSTD_P1_CheckedChanged, for port 3's ID and mask.
        /// </summary>
        private void rdobtnSTD_P3_CheckedChanged(object sender, EventArgs e)
        {
            uint acc = Convert.ToUInt32(txtAccID_P3.Text, 16);
            uint acm = Convert.ToUInt32(txtAccMask_P3.Text, 16);

            if (rdobtnSTD_P3.Checked == true)
            {
                txtAccID_P3.MaxLength = 3;
                txtAccMask_P3.MaxLength = 3;
                txtAccID_P3.Text = Convert.ToString(acc, 16).PadLeft(3, '0');
                txtAccMask_P3.Text = Convert.ToString(acm, 16).PadLeft(3, '0');
            }
            else
            {
                txtAccID_P3.MaxLength = 8;
                txtAccMask_P3.MaxLength = 8;
                txtAccID_P3.Text = Convert.ToString(acc, 16).PadLeft(8, '0');
                txtAccMask_P3.Text = Convert.ToString(acm, 16).PadLeft(8, '0');
            }
        }

        /// <summary>
        /// Same format switch as rdobtnSTD_P1_CheckedChanged, for port 4's ID and mask.
        /// </summary>
        private void rdobtnSTD_P4_CheckedChanged(object sender, EventArgs e)
        {
            uint acc = Convert.ToUInt32(txtAccID_P4.Text, 16);
            uint acm = Convert.ToUInt32(txtAccMask_P4.Text, 16);

            if (rdobtnSTD_P4.Checked == true)
            {
                txtAccID_P4.MaxLength = 3;
                txtAccMask_P4.MaxLength = 3;
                txtAccID_P4.Text = Convert.ToString(acc, 16).PadLeft(3, '0');
                txtAccMask_P4.Text = Convert.ToString(acm, 16).PadLeft(3, '0');
            }
            else
            {
                txtAccID_P4.MaxLength = 8;
                txtAccMask_P4.MaxLength = 8;
                txtAccID_P4.Text = Convert.ToString(acc, 16).PadLeft(8, '0');
                txtAccMask_P4.Text = Convert.ToString(acm, 16).PadLeft(8, '0');
            }
        }

        /// <summary>
        /// Clamps the ID to the largest value for the selected format, 0x7FF for standard and
        /// 0x1FFFFFFF for extended. An empty field is left empty.
        /// </summary>
        private void txtAccID_P1_TextChanged(object sender, EventArgs e)
        {
            // An empty box skips the range check but still passes through the upper-casing below.
            if (txtAccID_P1.Text != "")
            {
                // KeyPress admits only hex digits, so this parses typed text. The value is only
                // compared, not stored.
                uint temp = Convert.ToUInt32(txtAccID_P1.Text, 16);
                if (rdobtnSTD_P1.Checked == true)
                {
                    // 0x7FF is the largest 11-bit standard ID, so typing "800" with standard
                    // checked turns the box into "7FF".
                    if (temp > 0x7FF)
                    { txtAccID_P1.Text = "7FF"; }
                }
                else
                {
                    // 0x1FFFFFFF is the largest 29-bit extended ID, so "20000000" becomes
                    // "1FFFFFFF".
                    if (temp > 0x1FFFFFFF)
                    { txtAccID_P1.Text = "1FFFFFFF"; }
                }
            }
            // Lower-case input such as "7ff" is shown as "7FF". The parsed number is the same
            // either way, since hex parsing ignores case.
            txtAccID_P1.Text = txtAccID_P1.Text.ToUpper(); 
            // Assigning Text moves the caret to the start, so it is put back at the end for the
            // next keystroke.
            txtAccID_P1.SelectionStart = txtAccID_P1.Text.Length; 
        }

        /// <summary>
        /// Same clamp and upper-casing as txtAccID_P1_TextChanged, for port 2's ID.
        /// </summary>
        private void txtAccID_P2_TextChanged(object sender, EventArgs e)
        {
            if (txtAccID_P2.Text != "")
            {
                uint temp = Convert.ToUInt32(txtAccID_P2.Text, 16);
                if (rdobtnSTD_P2.Checked == true)
                {
                    if (temp > 0x7FF)
                    { txtAccID_P2.Text = "7FF"; }
                }
                else
                {
                    if (temp > 0x1FFFFFFF)
                    { txtAccID_P2.Text = "1FFFFFFF"; }
                }
            }
            txtAccID_P2.Text = txtAccID_P2.Text.ToUpper();
            txtAccID_P2.SelectionStart = txtAccID_P2.Text.Length; 
        }

        /// <summary>
        /// Same clamp and upper-casing as txtAccID_P1_TextChanged, for port 3's ID.
        /// </summary>
        private void txtAccID_P3_TextChanged(object sender, EventArgs e)
        {
            if (txtAccID_P3.Text != "")
            {
                uint temp = Convert.ToUInt32(txtAccID_P3.Text, 16);
                if (rdobtnSTD_P3.Checked == true)
                {
                    if (temp > 0x7FF)
                    { txtAccID_P3.Text = "7FF"; }
                }
                else
                {
                    if (temp > 0x1FFFFFFF)
                    { txtAccID_P3.Text = "1FFFFFFF"; }
                }
            }
            txtAccID_P3.Text = txtAccID_P3.Text.ToUpper(); 
            txtAccID_P3.SelectionStart = txtAccID_P3.Text.Length;  
        }

        /// <summary>
        /// Same clamp and upper-casing as txtAccID_P1_TextChanged, for port 4's ID.
        /// </summary>
        private void txtAccID_P4_TextChanged(object sender, EventArgs e)
        {
            if (txtAccID_P4.Text != "")
            {
                uint temp = Convert.ToUInt32(txtAccID_P4.Text, 16);
                if (rdobtnSTD_P4.Checked == true)
                {
                    if (temp > 0x7FF)
                    { txtAccID_P4.Text = "7FF"; }
                }
                else
                {
                    if (temp > 0x1FFFFFFF)
                    { txtAccID_P4.Text = "1FFFFFFF"; }
                }
            }
            txtAccID_P4.Text = txtAccID_P4.Text.ToUpper();
            txtAccID_P4.SelectionStart = txtAccID_P4.Text.Length; 
        }

        /// <summary>
        /// Applies the ID limits to the mask as well, 0x7FF for standard and 0x1FFFFFFF for
        /// extended, with the same upper-casing and caret reset.
        /// </summary>
        private void txtAccMask_P1_TextChanged(object sender, EventArgs e)
        {
            if (txtAccMask_P1.Text != "")
            {
                uint temp = Convert.ToUInt32(txtAccMask_P1.Text, 16);
                if (rdobtnSTD_P1.Checked == true)
                {
                    if (temp > 0x7FF)
                    { txtAccMask_P1.Text = "7FF"; }
                }
                else
                {
                    if (temp > 0x1FFFFFFF)
                    { txtAccMask_P1.Text = "1FFFFFFF"; }
                }
            }
            txtAccMask_P1.Text = txtAccMask_P1.Text.ToUpper();
            txtAccMask_P1.SelectionStart = txtAccMask_P1.Text.Length; 
        }

        /// <summary>
        /// Same mask clamp as txtAccMask_P1_TextChanged, for port 2.
        /// </summary>
        private void txtAccMask_P2_TextChanged(object sender, EventArgs e)
        {
            if (txtAccMask_P2.Text != "")
            {
                uint temp = Convert.ToUInt32(txtAccMask_P2.Text, 16);
                if (rdobtnSTD_P2.Checked == true)
                {
                    if (temp > 0x7FF)
                    { txtAccMask_P2.Text = "7FF"; }
                }
                else
                {
                    if (temp > 0x1FFFFFFF)
                    { txtAccMask_P2.Text = "1FFFFFFF"; }
                }
            }
            txtAccMask_P2.Text = txtAccMask_P2.Text.ToUpper(); 
            txtAccMask_P2.SelectionStart = txtAccMask_P2.Text.Length;
        }

        /// <summary>
        /// Same mask clamp as txtAccMask_P1_TextChanged, for port 3.
        /// </summary>
        private void txtAccMask_P3_TextChanged(object sender, EventArgs e)
        {
            if (txtAccMask_P3.Text != "")
            {
                uint temp = Convert.ToUInt32(txtAccMask_P3.Text, 16);
                if (rdobtnSTD_P3.Checked == true)
                {
                    if (temp > 0x7FF)
                    { txtAccMask_P3.Text = "7FF"; }
                }
                else
                {
                    if (temp > 0x1FFFFFFF)
                    { txtAccMask_P3.Text = "1FFFFFFF"; }
                }
            }
            txtAccMask_P3.Text = txtAccMask_P3.Text.ToUpper();
            txtAccMask_P3.SelectionStart = txtAccMask_P3.Text.Length;  
        }

        /// <summary>
        /// Same mask clamp as txtAccMask_P1_TextChanged, for port 4.
        /// </summary>
        private void txtAccMask_P4_TextChanged(object sender, EventArgs e)
        {
            if (txtAccMask_P4.Text != "")
            {
                uint temp = Convert.ToUInt32(txtAccMask_P4.Text, 16);
                if (rdobtnSTD_P4.Checked == true)
                {
                    if (temp > 0x7FF)
                    { txtAccMask_P4.Text = "7FF"; }
                }
                else
                {
                    if (temp > 0x1FFFFFFF)
                    { txtAccMask_P4.Text = "1FFFFFFF"; }
                }
            }
            txtAccMask_P4.Text = txtAccMask_P4.Text.ToUpper(); 
            txtAccMask_P4.SelectionStart = txtAccMask_P4.Text.Length; 
        }
    }
}
