using System.Windows.Forms;
using Microsoft.Win32;
using System.Media;
using pisocanfd_net_x86;

namespace PISO_CANFD_Utility
{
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

    internal enum RXTYPE
    {
        RECEIVE = 0,
        EVENT = 1
    }
}
