/*
 * Lists each port of the open card in a details ListView and refreshes it every 500 ms from the
 * owner mainForm's per-port arrays. Load adds one blank row per port, using the owner's
 * SelectedCardPortNo, fills the rows at once and then starts the timer. Each tick rewrites every
 * cell in place and indexes the owner arrays by row number. The rows must therefore stay in port
 * order, and each array must hold at least as many entries as there are rows.
 */
using System;
using System.Windows.Forms;

namespace PISO_CANFD_Utility
{
    /// <summary>
    /// View > Bus Status Monitor: one row per port of the open card with its settings and live
    /// send and receive counts, all read from the owner mainForm. Must be shown with a mainForm as
    /// Owner.
    /// </summary>
    public class frmBusMonitor : System.Windows.Forms.Form
    {
        private System.ComponentModel.IContainer components;
        private ListView lvwPortStatus;
        private ColumnHeader colPort;
        private ColumnHeader colStatus;
        private ColumnHeader colMode;
        private ColumnHeader colArbitration;
        private ColumnHeader colDataPhase;
        private ColumnHeader colSendCnt;
        private ColumnHeader colRecvCnt;
        private Timer tmrRefresh;

        public frmBusMonitor()
        {
            InitializeComponent();
        }

        /// <summary>
        /// tmrRefresh was created in components, so disposing that container here also disposes the
        /// timer, and it stops ticking once the form is gone.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lvwPortStatus = new System.Windows.Forms.ListView();
            this.colPort = new System.Windows.Forms.ColumnHeader();
            this.colStatus = new System.Windows.Forms.ColumnHeader();
            this.colMode = new System.Windows.Forms.ColumnHeader();
            this.colArbitration = new System.Windows.Forms.ColumnHeader();
            this.colDataPhase = new System.Windows.Forms.ColumnHeader();
            this.colSendCnt = new System.Windows.Forms.ColumnHeader();
            this.colRecvCnt = new System.Windows.Forms.ColumnHeader();
            this.tmrRefresh = new System.Windows.Forms.Timer(this.components);
            this.SuspendLayout();
            // 
            // lvwPortStatus
            // 
            this.lvwPortStatus.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.colPort,
            this.colStatus,
            this.colMode,
            this.colArbitration,
            this.colDataPhase,
            this.colSendCnt,
            this.colRecvCnt});
            this.lvwPortStatus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvwPortStatus.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lvwPortStatus.FullRowSelect = true;
            this.lvwPortStatus.GridLines = true;
            this.lvwPortStatus.Name = "lvwPortStatus";
            this.lvwPortStatus.TabIndex = 0;
            this.lvwPortStatus.View = System.Windows.Forms.View.Details;
            // 
            // colPort .. colRecvCnt
            // 
            this.colPort.Text = "Port";
            this.colPort.Width = 50;
            this.colStatus.Text = "Status";
            this.colStatus.Width = 70;
            this.colMode.Text = "Mode";
            this.colMode.Width = 90;
            this.colArbitration.Text = "Arbitration(kbps)";
            this.colArbitration.Width = 120;
            this.colDataPhase.Text = "Data Phase(kbps)";
            this.colDataPhase.Width = 120;
            this.colSendCnt.Text = "SendCnt";
            this.colSendCnt.Width = 80;
            this.colRecvCnt.Text = "RecvCnt";
            this.colRecvCnt.Width = 80;
            // 
            // tmrRefresh
            // 
            this.tmrRefresh.Interval = 500;
            this.tmrRefresh.Tick += new System.EventHandler(this.tmrRefresh_Tick);
            // 
            // frmBusMonitor
            // 
            this.ClientSize = new System.Drawing.Size(640, 150);
            this.Controls.Add(this.lvwPortStatus);
            this.Name = "frmBusMonitor";
            this.ShowInTaskbar = false;
            this.Text = "Bus Status Monitor";
            this.Load += new System.EventHandler(this.frmBusMonitor_Load);
            this.ResumeLayout(false);
        }
        #endregion

        /// <summary>
        /// One row per port of the card; the timer then keeps them up to date while the window is
        /// open.
        /// </summary>
        private void frmBusMonitor_Load(object sender, EventArgs e)
        {
            for (int i = 0; i < ((mainForm)this.Owner).SelectedCardPortNo; i++)
            {
                lvwPortStatus.Items.Add(new ListViewItem(new string[] { string.Format("CAN{0}", i + 1), "", "", "", "", "", "" }));
            }
            // Filling the rows once before the timer is enabled keeps the cells from staying blank
            // for the first 500 ms.
            tmrRefresh_Tick(null, null);
            tmrRefresh.Enabled = true;
        }

        private void tmrRefresh_Tick(object sender, EventArgs e)
        {
            mainForm owner = (mainForm)this.Owner;

            for (int i = 0; i < lvwPortStatus.Items.Count; i++)
            {
                ListViewItem item = lvwPortStatus.Items[i];
                item.SubItems[1].Text = owner.PortEnable[i] ? "Enable" : "Disable";
                // Operation modes as frmConnect sets them: 0 CAN FD, 1 CAN 2.0, 2 listen only.
                switch (owner.OperationMode[i])
                {
                    case (byte)CAN_OP_MODE.CAN_20:
                        item.SubItems[2].Text = "CAN 2.0";
                        break;
                    case (byte)CAN_OP_MODE.CAN_FD_LISTEN:
                        item.SubItems[2].Text = "Listen Only";
                        break;
                    default:
                        item.SubItems[2].Text = "CAN FD";
                        break;
                }
                // Rates are held in bit/s and shown in kbps to three places, so 500000 becomes
                // 500.000 and 2000000 becomes 2000.000.
                item.SubItems[3].Text = string.Format("{0:0.000}", owner.ArbitrationBaudRate[i] / 1000.0);
                item.SubItems[4].Text = string.Format("{0:0.000}", owner.DataPhaseBaudRate[i] / 1000.0);
                item.SubItems[5].Text = owner.CAN_SendCnt[i].ToString();
                item.SubItems[6].Text = owner.CAN_RecvCnt[i].ToString();
            }
        }
    }
}
