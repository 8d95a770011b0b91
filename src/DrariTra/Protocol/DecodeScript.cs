using System;
using System.Collections.Generic;
using GlobeVariable;

namespace DrariTra.Protocol
{
    /// <summary>
    /// Runs script rows: column 0 is the DecoFunc_List code as text, column 1 its payload. Sends
    /// turn "0x03,0x66,..." into a 64-byte report; a response row gathers the reply reports and
    /// stores the named bytes in the protocol's variable table.
    /// </summary>
    public class DecodeScript
    {
        private const int inReportLength = 64;
        /// <summary>
        /// The last report read. HomeTool's monitor copies up to 2177 bytes into it.
        /// </summary>
        public static byte[] InBuffer = new byte[2177];

        public enum DecoFunc_List
        {
            vbSendCommandOut,
            vbSendCommand,
            vbReceiveResponse,
        }

        /// <summary>
        /// 執行腳本: runs rows 0 to inStep-1 and stops at the first that fails.
        /// </summary>
        /// <param name="obCallBack">Passed as null by every caller; unused.</param>
        public static bool vbDecode(int inStep, string[,] sCmd, object obCallBack)
        {
            for (int inRow = 0; inRow < inStep; inRow++)
            {
                bool boStatus = false;
                switch ((DecoFunc_List)Convert.ToInt32(sCmd[inRow, 0]))
                {
                    case DecoFunc_List.vbSendCommandOut:
                    case DecoFunc_List.vbSendCommand:
                        boStatus = vbSendReport(sCmd[inRow, 1]);
                        break;
                    case DecoFunc_List.vbReceiveResponse:
                        boStatus = vbReceiveResponse(sCmd[inRow, 1]);
                        break;
                }
                if (!boStatus)
                {
                    return false;
                }
            }
            return true;
        }

        private static bool vbSendReport(string strPayload)
        {
            string[] strBytes = strPayload.Split(',');
            byte[] byReport = new byte[Math.Max(inReportLength, strBytes.Length)];
            for (int i = 0; i < strBytes.Length; i++)
            {
                byReport[i] = (byte)Convert.ToInt32(strBytes[i].Trim(), 16);
            }
            return AppState.Globe.HIDHandle.vbUSBMonitor_WriteData(0, byReport);
        }

        /// <summary>
        /// Payload "0xCC,p:0xLLL,q:name,off;name,off;...:": every reply report holds CC at index
        /// p, its data count at index q and the data right after it, until LLL bytes have come.
        /// Each name then takes the data byte at off.
        /// </summary>
        private static bool vbReceiveResponse(string strPayload)
        {
            string[] strParts = strPayload.Split(':');
            string[] strCheck = strParts[0].Split(',');
            string[] strLength = strParts[1].Split(',');
            int inCheckCMD = Convert.ToInt32(strCheck[0], 16);
            int inCheckIndex = Convert.ToInt32(strCheck[1]);
            int inDataLength = Convert.ToInt32(strLength[0], 16);
            int inCountIndex = Convert.ToInt32(strLength[1]);

            List<byte> lsbyData = new List<byte>();
            while (lsbyData.Count < inDataLength)
            {
                byte[] byReport = new byte[inReportLength];
                byReport[0] = 3;
                if (!AppState.Globe.HIDHandle.vbUSBMonitor_ReadData(0, ref byReport))
                {
                    return false;
                }
                Array.Copy(byReport, 0, InBuffer, 0, Math.Min(byReport.Length, InBuffer.Length));
                int inCount = byReport[inCountIndex];
                if (byReport[inCheckIndex] != inCheckCMD || inCount == 0 || inCountIndex + 1 + inCount > byReport.Length)
                {
                    return false;
                }
                for (int i = 0; i < inCount; i++)
                {
                    lsbyData.Add(byReport[inCountIndex + 1 + i]);
                }
            }

            foreach (string strField in strParts[2].Split(';'))
            {
                if (strField == "")
                {
                    continue;
                }
                string[] strNameOffset = strField.Split(',');
                int inOffset = Convert.ToInt32(strNameOffset[1]);
                if (inOffset >= lsbyData.Count)
                {
                    return false;
                }
                AppState.Globe.Protocol.SetVal(strNameOffset[0], lsbyData[inOffset]);
            }
            return true;
        }
    }
}
