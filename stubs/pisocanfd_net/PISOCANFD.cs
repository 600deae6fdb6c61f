// Stand-in for the card's driver library (pisocanfd_net.PISOCANFD). The card is a device that
// cannot be had here, so this class simulates one: board 0 holds a card with ID 2 and 4 ports,
// board 1 a card with ID 1 and 2 ports, and the ports of one board share one bus. Only the
// members that the program calls are here. Every call returns 0 on success and a nonzero code
// on failure.
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace pisocanfd_net
{
    public class PISOCANFD
    {
        #region --- Simulated card ---

        private const int ERR_NO_BOARD = 1;
        private const int ERR_NOT_OPEN = 2;
        private const int ERR_PORT = 3;
        private const int ERR_NOT_INIT = 4;
        private const int ERR_LISTEN_ONLY = 5;
        private const int ERR_RX_EMPTY = 6;

        /// <summary>
        /// Data byte count of each CAN FD DLC code (0 to 15).
        /// </summary>
        private static readonly byte[] DLC2DBN = new byte[] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 12, 16, 20, 24, 32, 48, 64 };

        private class Frame
        {
            public byte Mode;
            public uint ID;
            public byte Type;
            public byte DLC;
            public byte[] Data;
            public ulong Time;
        }

        private class Port
        {
            public bool Ready;
            public bool PassAll = true;
            public byte Format;
            public uint AccID;
            public uint AccMask;
            public byte OPMode;
            public byte ISOCRC = 1;
            public uint ArbitrationBaudRate;
            public uint DataPhaseBaudRate;
            public ushort ArbitrationSP;
            public ushort DataPhaseSP;
            public Queue<Frame> RxQueue = new Queue<Frame>();

            public bool Accepts(Frame frame)
            {
                if (PassAll) return true;
                return (frame.Mode == Format) && (((frame.ID ^ AccID) & AccMask) == 0);
            }
        }

        private class Board
        {
            public byte CardID;
            public Port[] Ports;
            public bool Open;
            public Stopwatch Clock = new Stopwatch();

            public Board(byte cardID, int portNum)
            {
                CardID = cardID;
                Ports = new Port[portNum];
                for (int i = 0; i < portNum; i++) Ports[i] = new Port();
            }
        }

        private static readonly object Sync = new object();
        private static readonly Dictionary<byte, Board> Boards = new Dictionary<byte, Board>
        {
            { 0, new Board(2, 4) },
            { 1, new Board(1, 2) },
        };

        /// <summary>
        /// Finds an open board and one of its ports (1-based); the result code tells why not.
        /// </summary>
        private static int GetPort(byte BoardNo, byte PortNo, out Board board, out Port port)
        {
            port = null;
            if (!Boards.TryGetValue(BoardNo, out board)) return ERR_NO_BOARD;
            if (!board.Open) return ERR_NOT_OPEN;
            if (PortNo < 1 || PortNo > board.Ports.Length) return ERR_PORT;
            port = board.Ports[PortNo - 1];
            return 0;
        }

        #endregion

        #region --- Board ---

        public static ushort CANFD_GetCardBoardID(byte BoardNo, ref byte CardID)
        {
            lock (Sync)
            {
                Board board;
                if (!Boards.TryGetValue(BoardNo, out board)) return ERR_NO_BOARD;
                CardID = board.CardID;
                return 0;
            }
        }

        public static ushort CANFD_GetCardPortNum(byte BoardNo, ref byte PortNum)
        {
            lock (Sync)
            {
                Board board;
                if (!Boards.TryGetValue(BoardNo, out board)) return ERR_NO_BOARD;
                PortNum = (byte)board.Ports.Length;
                return 0;
            }
        }

        /// <summary>
        /// Opening or closing a board restarts or stops its clock and leaves every port
        /// uninitialised with an empty queue.
        /// </summary>
        private static int SetOpen(byte BoardNo, bool Open)
        {
            lock (Sync)
            {
                Board board;
                if (!Boards.TryGetValue(BoardNo, out board)) return ERR_NO_BOARD;
                board.Open = Open;
                if (Open) board.Clock.Restart();
                else board.Clock.Stop();
                foreach (Port port in board.Ports)
                {
                    port.Ready = false;
                    port.RxQueue.Clear();
                }
                return 0;
            }
        }

        public static int CANFD_ActiveBoard(byte BoardNo)
        {
            return SetOpen(BoardNo, true);
        }

        public static int CANFD_CloseBoard(byte BoardNo)
        {
            return SetOpen(BoardNo, false);
        }

        public static int CANFD_InstallIrq(byte BoardNo)
        {
            lock (Sync)
            {
                Board board;
                if (!Boards.TryGetValue(BoardNo, out board)) return ERR_NO_BOARD;
                return board.Open ? 0 : ERR_NOT_OPEN;
            }
        }

        #endregion

        #region --- Port settings ---

        /// <summary>
        /// Applies a setting to one port of an open board.
        /// </summary>
        private static int SetPort(byte BoardNo, byte PortNo, Action<Port> set)
        {
            lock (Sync)
            {
                Board board;
                Port port;
                int ret = GetPort(BoardNo, PortNo, out board, out port);
                if (ret == 0) set(port);
                return ret;
            }
        }

        public static int CANFD_Init(byte BoardNo, byte PortNo)
        {
            return SetPort(BoardNo, PortNo, port => { port.Ready = true; port.RxQueue.Clear(); });
        }

        public static int CANFD_SetBitRateWithSP(byte BoardNo, byte PortNo, uint ArbitrationBaudRate, uint DataPhaseBaudRate, ushort ArbitrationSP, ushort DataPhaseSP)
        {
            return SetPort(BoardNo, PortNo, port =>
            {
                port.ArbitrationBaudRate = ArbitrationBaudRate;
                port.DataPhaseBaudRate = DataPhaseBaudRate;
                port.ArbitrationSP = ArbitrationSP;
                port.DataPhaseSP = DataPhaseSP;
            });
        }

        public static int CANFD_SetFilterAllPass(byte BoardNo, byte PortNo)
        {
            return SetPort(BoardNo, PortNo, port => { port.PassAll = true; });
        }

        public static int CANFD_SetFilter(byte BoardNo, byte PortNo, byte Format, uint AccID, uint AccMask)
        {
            return SetPort(BoardNo, PortNo, port =>
            {
                port.PassAll = false;
                port.Format = Format;
                port.AccID = AccID;
                port.AccMask = AccMask;
            });
        }

        public static int CANFD_SetISOCRCEn(byte BoardNo, byte PortNo, byte Enable)
        {
            return SetPort(BoardNo, PortNo, port => { port.ISOCRC = Enable; });
        }

        public static int CANFD_SetOPMode(byte BoardNo, byte PortNo, byte Mode)
        {
            return SetPort(BoardNo, PortNo, port => { port.OPMode = Mode; });
        }

        public static int CANFD_SetFIFOStatus(byte BoardNo, byte PortNo, byte Status)
        {
            return SetPort(BoardNo, PortNo, port => { });
        }

        #endregion

        #region --- Send & receive ---

        /// <summary>
        /// Puts a copy of the frame into the receive queue of every other initialised port of the
        /// board whose filter accepts it.
        /// </summary>
        public static int CANFD_SendCANMsg(byte BoardNo, byte PortNo, byte Mode, uint ID, byte Type, byte DLC, byte[] Data)
        {
            lock (Sync)
            {
                Board board;
                Port port;
                int ret = GetPort(BoardNo, PortNo, out board, out port);
                if (ret != 0) return ret;
                if (!port.Ready) return ERR_NOT_INIT;
                if (port.OPMode == 2) return ERR_LISTEN_ONLY;

                int length = Math.Min(DLC2DBN[DLC & 0x0F], Data.Length);
                Frame frame = new Frame();
                frame.Mode = Mode;
                frame.ID = ID;
                frame.Type = Type;
                frame.DLC = DLC;
                frame.Data = new byte[length];
                Array.Copy(Data, frame.Data, length);
                frame.Time = (ulong)board.Clock.Elapsed.Ticks;   //100 ns units

                foreach (Port other in board.Ports)
                {
                    if (other != port && other.Ready && other.Accepts(frame))
                        other.RxQueue.Enqueue(frame);
                }
                return 0;
            }
        }

        public static int CANFD_RecvCANMsgCnt(byte BoardNo, byte PortNo, ref ushort MsgCnt)
        {
            lock (Sync)
            {
                Board board;
                Port port;
                int ret = GetPort(BoardNo, PortNo, out board, out port);
                if (ret != 0) return ret;
                MsgCnt = (ushort)Math.Min(port.RxQueue.Count, ushort.MaxValue);
                return 0;
            }
        }

        public static int CANFD_RecvCANMsg(byte BoardNo, byte PortNo, ref byte Mode, ref uint ID, ref byte Type, ref byte DLC, byte[] Data, ref uint H_Time, ref uint L_Time)
        {
            lock (Sync)
            {
                Board board;
                Port port;
                int ret = GetPort(BoardNo, PortNo, out board, out port);
                if (ret != 0) return ret;
                if (port.RxQueue.Count == 0) return ERR_RX_EMPTY;

                Frame frame = port.RxQueue.Dequeue();
                Mode = frame.Mode;
                ID = frame.ID;
                Type = frame.Type;
                DLC = frame.DLC;
                Array.Copy(frame.Data, Data, Math.Min(frame.Data.Length, Data.Length));
                H_Time = (uint)(frame.Time >> 32);
                L_Time = (uint)(frame.Time & 0xFFFFFFFF);
                return 0;
            }
        }

        #endregion
    }
}
