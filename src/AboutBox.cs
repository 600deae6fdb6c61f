/*
 * Reads its caption and both labels from the owner mainForm's AssemblyProduct and AssemblyVersion
 * when the dialog loads, so nothing shown is fixed in the form itself. OK is also the
 * AcceptButton, so Enter closes the dialog too.
 */
using System;
using System.Windows.Forms;

namespace PISO_CANFD_Utility
{
    /// <summary>
    /// Help > About: the product name and version of the running program.
    /// </summary>
    public class AboutBox : System.Windows.Forms.Form
    {
        private Label lblProductName;
        private Label lblVersion;
        private Button btnOK;

        public AboutBox()
        {
            InitializeComponent();
        }

        #region Windows Form Designer generated code
        private void InitializeComponent()
        {
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblVersion = new System.Windows.Forms.Label();
            this.btnOK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Font = new System.Drawing.Font("Arial", 12F, System.Drawing.FontStyle.Bold);
            this.lblProductName.Location = new System.Drawing.Point(16, 16);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.TabIndex = 0;
            // 
            // lblVersion
            // 
            this.lblVersion.AutoSize = true;
            this.lblVersion.Font = new System.Drawing.Font("Arial", 9.75F);
            this.lblVersion.Location = new System.Drawing.Point(16, 48);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.TabIndex = 1;
            // 
            // btnOK
            // 
            this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btnOK.Location = new System.Drawing.Point(200, 80);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 25);
            this.btnOK.TabIndex = 2;
            this.btnOK.Text = "OK";
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // AboutBox
            // 
            this.AcceptButton = this.btnOK;
            this.ClientSize = new System.Drawing.Size(290, 120);
            this.Controls.Add(this.lblProductName);
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.btnOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AboutBox";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Load += new System.EventHandler(this.AboutBox_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        /// <summary>
        /// Shows the same product name and version as the owner's title bar, so the dialog must be
        /// shown with a mainForm as Owner.
        /// </summary>
        private void AboutBox_Load(object sender, EventArgs e)
        {
            this.Text = String.Format("About {0}", ((mainForm)this.Owner).AssemblyProduct);
            this.lblProductName.Text = ((mainForm)this.Owner).AssemblyProduct;
            this.lblVersion.Text = String.Format("Version {0}", ((mainForm)this.Owner).AssemblyVersion);
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // btnOK also carries DialogResult.OK, which ends a modal ShowDialog by itself; Close
            // here also closes the dialog when it is shown modeless.
            this.Close();
        }
    }
}
