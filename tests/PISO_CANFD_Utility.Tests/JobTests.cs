using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace PISO_CANFD_Utility.Tests
{
    /// <summary>
    /// One test per job of the program, each started the way a user starts it.
    /// </summary>
    public class JobTests
    {
        [Fact]
        public void Start_OpensMainWindowWithTitleCaptionsAndConnectDialog()
        {
            using (Ui ui = new Ui())
            {
                Assert.Equal("CAN FD Utility v1.0.0.0", ui.Do(() => ui.Main.Text));
                Assert.Equal("CAN1 Send Message", ui.Text("grpSendMsg_P1"));
                Assert.Equal("Load Configuration", ui.C<ToolStripMenuItem>("tsploadConfiguration").Text);
                Form dlg = ui.Dialog("frmConnect");
                Assert.Same(ui.Main, ui.Do(() => dlg.Owner));
            }
        }

        [Fact]
        public void Connect_ActiveOpensBoardZeroWithFourPortTabs()
        {
            using (Ui ui = new Ui())
            {
                ui.Connect();
                Assert.Equal(4, ui.Do(() => ui.C<TabControl>("tabCtl_CANPort").TabPages.Count));
                Assert.Equal("Model: PISO-CAN400U-FD", ui.Do(() => ui.C<ToolStripStatusLabel>("tsslabel_ModuleName").Text));
            }
        }
    }
}
