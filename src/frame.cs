/*
 * Plain data records for the CAN tool: a transmit row with a fixed payload buffer and its own
 * Stopwatch, receive statistics for one message, and an ID filter range kept both as entered text
 * and as numbers. Only CANTxFrame and CANFilterListFrame can be cloned.
 */
using System;
using System.Diagnostics;

namespace PISO_CANFD_Utility
{
    public class CANTxFrame
    {
        public byte MODE;
        public uint ID;
        public byte Type;
        public byte DLC;
        public string strDLC;
        public byte[] DATA;
        public string strDATA;
        public double Timer;
        public byte Status;
        public Stopwatch elapsedWatch;

        public CANTxFrame()
        {
            MODE = 0;
            ID = 0;
            Type = 2;
            DLC = 0;
            strDLC = "";
            // Sized for the largest CAN FD payload of 64 bytes, whatever DLC holds, so the same
            // buffer serves classic and FD frames.
            DATA = new byte[64];
            for (int i = 0; i < 64; i++)
                DATA[i] = 0;
            strDATA = "";
            Timer = 0;
            Status = (byte)CANTxStatus.NONE;
            elapsedWatch = new Stopwatch();
        }

        /// <summary>
        /// The clone gets its own DATA array, so a later write to one frame's bytes does not change
        /// the other's.
        /// </summary>
        public object Clone()
        {
            // The clone shares the Stopwatch with the original, so a row moved while sending keeps
            // its period.
            CANTxFrame Copy = (CANTxFrame)this.MemberwiseClone();
            Copy.DATA = (byte[])DATA.Clone();
            return Copy;
        }
    }

    public class CANRxFrame
    {
        public bool MsgValid;
        public uint Num;
        public uint ID;
        public uint H_Time;
        public uint L_Time;
        public double Time_MaxDiff;
        public double Time_MinDiff;

        public CANRxFrame()
        {
            MsgValid = false;
            Num = 0;
            ID = 0;
            H_Time = 0;
            L_Time = 0;
            Time_MaxDiff = 0;
            Time_MinDiff = 9999999;
        }
    }

    public class CANFilterListFrame
    {
        public string str_canid_start;
        public string str_canid_end;
        public uint CANID_Start;
        public uint CANID_End;

        public CANFilterListFrame()
        {
            str_canid_start = "0";
            str_canid_end = "0";
            CANID_Start = 0;
            CANID_End = 0;
        }

        public object Clone()
        {
            // A memberwise copy is enough here because every field is a value type or an immutable
            // string, so the clone shares nothing that can change in place.
            return this.MemberwiseClone();
        }
    }
}
