// Stand-in for the USB bridge and the touch controller behind it, which are not on this machine.
// It answers the 64-byte reports that DecodeScript sends from an emulated register map:
// write "03 66 lenL lenH addrL addrH data", read "03 88 lenL lenH addrL addrH", answered by
// "03 00 88 n d0..d(n-1)" reports of at most 60 bytes; anything it cannot serve gets "03 F0 ...".
// Captured values are computed from the request: node values rise with the TXPW value, and each
// slave's frequency-scan value peaks at its own frequency (kHz = 24000 / drive value).
using System;
using System.Collections.Generic;
using DrariTra;

namespace IxbenixBridge
{
    public class IxbenixBridgeDevice : USBHID
    {
        public const int inChannelX = 108;
        public const int inChannelY = 60;
        public const int inSlaves = 4;
        private const int inReportLength = 64;
        private const int inDataPerReport = 60;
        private const int inTypeTXPW = 11;
        private const int inTypeFrequenceScan = 13;
        private const int inTypeRawData8 = 7;

        private readonly object obLock = new object();
        private readonly Queue<byte[]> m_quReport = new Queue<byte[]>();
        private byte[][] m_byPage;
        private int inPage;
        private bool boOpen = false;
        private bool boPlugged = true;

        /// <summary>
        /// Soft resets the controller has taken (0xAA written at page 0, 0x01).
        /// </summary>
        public int inSoftResetCount = 0;

        public IxbenixBridgeDevice()
        {
            vfPowerOn();
        }

        /// <summary>
        /// The "plugged in" switch. While false, enumeration finds nothing and every call fails;
        /// plugging in powers the controller up again.
        /// </summary>
        public bool boPluggedIn
        {
            get { return boPlugged; }
            set
            {
                lock (obLock)
                {
                    boPlugged = value;
                    boOpen = false;
                    m_quReport.Clear();
                    if (value)
                    {
                        vfPowerOn();
                    }
                    System.Threading.Monitor.PulseAll(obLock);
                }
            }
        }

        public override int EnumDevice()
        {
            lock (obLock)
            {
                boOpen = boPlugged;
                return boPlugged ? 1 : 0;
            }
        }

        public override int PnPEnumDevice()
        {
            return boPlugged ? 1 : 0;
        }

        public override bool vbUSBMonitor_Init(int inIndex)
        {
            lock (obLock)
            {
                boOpen = boPlugged && inIndex == 0;
                return boOpen;
            }
        }

        public override void vbUSBMonitor_Close(int inIndex)
        {
            lock (obLock)
            {
                boOpen = false;
                m_quReport.Clear();
                System.Threading.Monitor.PulseAll(obLock);
            }
        }

        /// <summary>
        /// Hands over the next reply report, waiting up to a second for one.
        /// </summary>
        public override bool vbUSBMonitor_ReadData(int inIndex, ref byte[] byData)
        {
            lock (obLock)
            {
                DateTime dtEnd = DateTime.Now.AddMilliseconds(1000);
                while (boOpen && m_quReport.Count == 0 && DateTime.Now < dtEnd)
                {
                    System.Threading.Monitor.Wait(obLock, dtEnd - DateTime.Now);
                }
                if (!boOpen || m_quReport.Count == 0)
                {
                    return false;
                }
                byte[] byReport = m_quReport.Dequeue();
                Array.Copy(byReport, byData, Math.Min(byReport.Length, byData.Length));
                return true;
            }
        }

        public override bool vbUSBMonitor_WriteData(int inIndex, byte[] byData)
        {
            lock (obLock)
            {
                if (!boOpen)
                {
                    return false;
                }
                int inLength = byData[2] | (byData[3] << 8);
                int inAddress = byData[4] | (byData[5] << 8);
                if (byData[0] != 3 || inLength == 0 || inAddress + inLength > m_byPage[inPage].Length)
                {
                    vfReplyError(byData[1]);
                }
                else if (byData[1] == 0x66 && 6 + inLength <= byData.Length)
                {
                    vfWriteRegister(inAddress, inLength, byData);
                }
                else if (byData[1] == 0x88)
                {
                    vfReadRegister(inAddress, inLength);
                }
                else
                {
                    vfReplyError(byData[1]);
                }
                System.Threading.Monitor.PulseAll(obLock);
                return true;
            }
        }

        private void vfPowerOn()
        {
            m_byPage = new byte[][] { new byte[256], new byte[256], new byte[0x1001] };
            inPage = 0;
            byte[] byPage0 = m_byPage[0];
            byPage0[0x02] = 2;                                      // Byte_Length
            byPage0[0x03] = 3; byPage0[0x04] = 0; byPage0[0x05] = 1; // Protocol_Ver
            byPage0[0x06] = 6; byPage0[0x07] = 1;                   // MCU_Kernel_Ver
            byPage0[0x0B] = inSlaves;                               // MCU_Kernel_Ver_6: slave count
            byPage0[0x10] = 1; byPage0[0x11] = 2; byPage0[0x12] = 0; byPage0[0x13] = 7; // FW_Ver
            byPage0[0x25] = 0x5A; byPage0[0x26] = 0xC3;             // FW_CRC
            // Screen from 0x50 and panel from 0x65, two bytes each, little-endian.
            int[] inScreen = { 0, 0, 16383, 9215, 0, 0, 16383, 9215 };
            int[] inPanel = { 16383, 9215, inChannelX, inChannelY, 10, 0, 0 };
            for (int i = 0; i < inScreen.Length; i++)
            {
                vfPutValue(byPage0, 0x50 + 2 * i, inScreen[i], 2);
            }
            for (int i = 0; i < inPanel.Length; i++)
            {
                vfPutValue(byPage0, 0x65 + 2 * i, inPanel[i], 2);
            }
        }

        private void vfWriteRegister(int inAddress, int inLength, byte[] byData)
        {
            byte[] byRegister = m_byPage[inPage];
            for (int i = 0; i < inLength; i++)
            {
                byRegister[inAddress + i] = byData[6 + i];
            }
            bool boWrote(int inRegister) => inAddress <= inRegister && inRegister < inAddress + inLength;

            if (boWrote(0x00))
            {
                // Byte 0 of every page is the page register; a page the controller lacks is
                // not taken.
                int inNewPage = byRegister[0x00] & 0x7F;
                byRegister[0x00] = 0;
                if (inNewPage < m_byPage.Length)
                {
                    inPage = inNewPage;
                }
            }
            else if (inPage == 0 && boWrote(0x01) && byRegister[0x01] == 0xAA)
            {
                inSoftResetCount++;
                vfPowerOn();
            }
            else if (inPage == 1 && boWrote(0x0A))
            {
                int inType = byRegister[0x0A] & 0x3F;
                if ((byRegister[0x0A] & 0x80) != 0)
                {
                    vfCapture(inType);
                }
                else
                {
                    byRegister[0x0B] = (byte)inBitWidth(inType);
                }
            }
        }

        private void vfReadRegister(int inAddress, int inLength)
        {
            for (int inSent = 0; inSent < inLength; inSent += inDataPerReport)
            {
                int inCount = Math.Min(inDataPerReport, inLength - inSent);
                byte[] byReport = new byte[inReportLength];
                byReport[0] = 3;
                byReport[2] = 0x88;
                byReport[3] = (byte)inCount;
                for (int i = 0; i < inCount; i++)
                {
                    int inRegister = inAddress + inSent + i;
                    byReport[4 + i] = inRegister == 0 ? (byte)inPage : m_byPage[inPage][inRegister];
                }
                m_quReport.Enqueue(byReport);
            }
        }

        private void vfReplyError(byte byCommand)
        {
            byte[] byReport = new byte[inReportLength];
            byReport[0] = 3;
            byReport[1] = 0xF0;
            byReport[2] = 0xF0;
            byReport[3] = byCommand;
            m_quReport.Enqueue(byReport);
        }

        /// <summary>
        /// Takes a capture of the region set up on page 1 into page 2 from 0x01: row by row for
        /// node types, one value per slave for the frequency scan.
        /// </summary>
        private void vfCapture(int inType)
        {
            byte[] bySetup = m_byPage[1];
            byte[] byCapture = m_byPage[2];
            int inStartX = bySetup[0x02] | (bySetup[0x03] << 8);
            int inStartY = bySetup[0x04] | (bySetup[0x05] << 8);
            int inLengthX = bySetup[0x06] | (bySetup[0x07] << 8);
            int inLengthY = bySetup[0x08] | (bySetup[0x09] << 8);
            int inDrive = bySetup[0x0C] | (bySetup[0x0D] << 8);
            int inBytes = inBitWidth(inType) / 8;

            if (inType == inTypeFrequenceScan)
            {
                double dkHz = inDrive > 0 ? 24000.0 / inDrive : 0;
                for (int inSlave = 0; inSlave < inSlaves; inSlave++)
                {
                    double dOffset = (dkHz - (30 + 25 * inSlave)) / 5.0;
                    vfPutValue(byCapture, 1 + inSlave * inBytes, (int)(4000 / (1 + dOffset * dOffset)), inBytes);
                }
                return;
            }
            for (int inRow = 0; inRow < inLengthY; inRow++)
            {
                for (int inColumn = 0; inColumn < inLengthX; inColumn++)
                {
                    int inOffset = 1 + (inRow * inLengthX + inColumn) * inBytes;
                    if (inOffset + inBytes > byCapture.Length)
                    {
                        return;
                    }
                    int x = inStartX + inColumn, y = inStartY + inRow;
                    int inValue = inType == inTypeTXPW ? inDrive * (8 + (x + y) % 8) / 8 + x
                                : inBytes == 1 ? x + y : (x << 8) | y;
                    vfPutValue(byCapture, inOffset, inValue, inBytes);
                }
            }
        }

        private static int inBitWidth(int inType)
        {
            return inType == inTypeRawData8 ? 8 : 16;
        }

        private static void vfPutValue(byte[] byRegister, int inAddress, int inValue, int inBytes)
        {
            for (int i = 0; i < inBytes; i++)
            {
                byRegister[inAddress + i] = (byte)(inValue >> (8 * i));
            }
        }
    }
}
