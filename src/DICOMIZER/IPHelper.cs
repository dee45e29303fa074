using System;
using System.Runtime.InteropServices;
using System.Net;
using System.Collections.Generic;

namespace DICOMIZER
{
    /// <summary>
    /// Wraps GetExtendedTcpTable to read the machine's IPv4 TCP table into managed rows.
    /// </summary>
    internal class IPHelper
    {
        #region DLLImports
        /// <summary>
        /// Gets open TCP socket listings.
        /// </summary>
        /// <param name="pTcpTable">ref to TCP connection table</param>
        /// <param name="pdwSize">byte length of pTcpTable buffer</param>
        /// <param name="order">sort connections ascending</param>
        /// <param name="ipVersion">IP address family</param>
        /// <param name="tableClass">type of information to retrieve</param>
        /// <param name="reserved">should always be zero</param>
        /// <returns>return value equals ERROR_INSUFFICIENT_BUFFER if no error</returns>
        [DllImport("iphlpapi.dll", SetLastError = true)]
        static extern int GetExtendedTcpTable(IntPtr pTcpTable, ref int pdwSize, bool order, int ipVersion, int tableClass, int reserved);
        #endregion

        #region Variables
        private const int AF_INET = 2;    // IP_v4
        /// <summary>
        /// Asks for rows that carry the owning process id, for listening and connected sockets
        /// alike; the row layout must then match MIB_TCPROW_OWNER_PID.
        /// </summary>
        private const int TCP_TABLE_OWNER_PID_ALL = 5;

        /// <summary>
        /// Field order and 4-byte widths mirror the native row, 24 bytes in all, which
        /// ParseTcpTable steps over with Marshal.SizeOf. Only the low 16 bits of each port are
        /// meaningful.
        /// </summary>
        public struct MIB_TCPROW_OWNER_PID
        {
            public uint State;
            public uint LocalAddr;
            public uint LocalPort;
            public uint RemoteAddr;
            public uint RemotePort;
            public uint OwningPid;
        }

        public struct MIB_TCPTABLE_OWNER_PID
        {
            public uint NumEntries;
            public MIB_TCPROW_OWNER_PID[] table;
        }

        #endregion

        /// <summary>
        /// Gets all active TCP connections
        /// </summary>
        /// <returns></returns>
        public static MIB_TCPTABLE_OWNER_PID GetExtendedTcpStats(int port = -1)
        {
            int buffTableLength = 0;

            // This first call, with a null buffer and a size of 0, only writes the needed size
            // into buffTableLength.
            GetExtendedTcpTable(IntPtr.Zero, ref buffTableLength, true, AF_INET, TCP_TABLE_OWNER_PID_ALL, 0); //Gets buff length into tcpTableLength 
            IntPtr tcpOwnerPidTablePtr = Marshal.AllocHGlobal(buffTableLength); //Allocates that buff length of memory for the retunring values

            // If the table grows between the two calls, the second call fails and this default is
            // returned: NumEntries 0 and a null table array.
            MIB_TCPTABLE_OWNER_PID table = new MIB_TCPTABLE_OWNER_PID();

            //If the call is unsuccesful will return empty table
            if (GetExtendedTcpTable(tcpOwnerPidTablePtr, ref buffTableLength, true, AF_INET, TCP_TABLE_OWNER_PID_ALL, 0) == 0) // 0 == NO_ERROR
                table = ParseTcpTable(tcpOwnerPidTablePtr, port);
            // ParseTcpTable has already copied every row into managed structs, so the returned
            // table holds no pointer into this buffer.
            Marshal.FreeHGlobal(tcpOwnerPidTablePtr);

            return table;
        }
        /// <summary>
        /// Takes a buffer pointer to a TCP connection table structure and parses it to piece it together. 
        /// The first four bytes will tell us how many tables there are and all other bytes are the table pointer.
        /// This function will parse and go through each index in the table loading it into a MIB_TCPROW_OWNER_PID struct.
        /// By default it will only return TCP connections, but you can optionall specify a port number if you only want to look at one port.
        /// Port specifications change the listening port, not the responding port. 
        /// </summary>
        /// <param name="buffer"></param>
        /// <returns></returns>
        public static MIB_TCPTABLE_OWNER_PID ParseTcpTable(IntPtr buffer, int portFilter = -1)
        {
            int structSize = Marshal.SizeOf(typeof(MIB_TCPROW_OWNER_PID)); //Get the size of the MIB_TCPROW_OWNER_PID struct
            uint numEntries = (uint)Marshal.ReadInt32(buffer); //Read the first 4 bytes (dwNumEntries) for the number of entries
            // Rows follow the 4-byte count directly, with no gap.
            IntPtr rowPtr = (IntPtr)((long)buffer + Marshal.SizeOf(typeof(uint)));  // skip dwNumEntries

            // A negative portFilter keeps every row, a positive one keeps rows whose local port
            // equals it, and 0 keeps none. NumEntries is the count kept, not the count read.
            List<MIB_TCPROW_OWNER_PID> tcpRows = new List<MIB_TCPROW_OWNER_PID>(); //Prepare to parse the whole table and initulize the list
            for (int i = 0; i < numEntries; i++)
            {
                MIB_TCPROW_OWNER_PID tcpRow = Marshal.PtrToStructure<MIB_TCPROW_OWNER_PID>(rowPtr);

                //Converts the network byte order to host order
                ushort localPort = (ushort)IPAddress.NetworkToHostOrder((short)tcpRow.LocalPort);
                ushort remotePort = (ushort)IPAddress.NetworkToHostOrder((short)tcpRow.RemotePort);

                // The ports are stored back in host order so callers and the filter see real port
                // numbers. On a little-endian host, port 80 arrives as 0x5000 and becomes 0x0050.
                tcpRow.LocalPort = (uint)localPort;
                tcpRow.RemotePort = (uint)remotePort;

                //Checks to see if we want only listening address
                if (portFilter < 0 || (portFilter > 0 && localPort == portFilter))
                    tcpRows.Add(tcpRow);

                rowPtr = (IntPtr)((long)rowPtr + structSize);//Move the next entry 
            }

            //Put the list into a table and return the value
            return new MIB_TCPTABLE_OWNER_PID() { NumEntries = (uint)tcpRows.Count, table = tcpRows.ToArray() };
        }

    }
}
