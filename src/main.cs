using System.Windows.Forms;
using Microsoft.Win32;
using System.Media;
using pisocanfd_net;

namespace PISO_CANFD_Utility
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [System.STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            Application.Run(new mainForm());
        }
    }

    /// <summary>
    /// Port numbers start at 1, not 0.
    /// </summary>
    internal enum CANPORT : byte
    {
        CAN1 = 1,
        CAN2 = 2,
        CAN3 = 3,
        CAN4 = 4,
    }

    /// <summary>
    /// Stored in CANTxFrame.Status as a byte, matching the byte base type.
    /// </summary>
    internal enum CANTxStatus : byte
    {
        NONE = 0,
        Sending = 1,
    }

    /// <summary>
    /// Operation mode of a port, as frmConnect sends it to CANFD_SetOPMode.
    /// </summary>
    internal enum CAN_OP_MODE : byte
    {
        CAN_FD = 0,
        CAN_20 = 1,
        CAN_FD_LISTEN = 2,
    }

    internal enum RXTYPE
    {
        RECEIVE = 0,
        EVENT = 1
    }
}
