/*
 * Reads a touch controller's memory pages over USB vendor commands and publishes what it finds
 * into the shared GlobeVariable state. Every transfer goes through vbWriteData or one of the
 * vbReadData overloads, which build command scripts for DecodeScript.vbDecode. Register addresses
 * and masks come from the PT_MMp_V301.strMMp tables of the page cached in inPageIndex, so
 * vbSwitchPage must select the right page before any lookup. vbGetSysInfo must run before
 * viGetCDCData, viGetTXPWData or viGetFrequenceScanData, because it sets the channel counts and
 * allocates the node tables they fill. The CDC readers run a fixed order: setup page, bit length,
 * setup write, busy wait, data page, read, back to setup page, then the final 0x42 write.
 */
using DrariTra.Protocol;
using System;
using System.Collections.Generic;
using System.Linq;

namespace DevInterface
{
    /// <summary>
    /// 記憶體位置對照
    /// </summary>
    public class MemoryMapping
    {
        /// <summary>
        /// Index of the page the device is believed to be on, and the index used into strMMp for
        /// every name lookup. The value 99 means no known page, so the next vbSwitchPage call
        /// always writes.
        /// </summary>
        private int inPageIndex = 99;
        private int inReadMaxLen = 32;
        /// <summary>
        /// Local image of the system info page. vbGetSysInfo fills entries 0 to 254, and both
        /// viGetMMValue overloads read from it instead of the device.
        /// </summary>
        private int[] inPageData = new int[1024];
        /// <summary>
        /// TXPW index kept between calls. viGetTXPWData and viGetFrequenceScanData set it, and
        /// viSetCDCSetup writes it into bytes 10 and 11 of the 12-byte setup.
        /// </summary>
        private int inTXPW = 0;

        //Sys
        public int inByte_Length = 0;
        /// <summary>
        /// Largest byte count requested in one CDC read. viGetCDCData divides it by the X channel
        /// count to get rows per chunk. For example, with 32 channels and 16-bit data, 4096 / 32 /
        /// 2 gives 64 rows.
        /// </summary>
        public int _ONE_SHORT_USB_MAX_DATA_ = 4096;
        /// <summary>
        /// Number of vbCheckBusy attempts made by viSetCDCSetup and viGetBitLength before they give
        /// up.
        /// </summary>
        public int inRetry_Setting = 2000;

        //Data
        public int[] inFrequenceScanData;

        /// <summary>
        /// 取系統資訊
        /// </summary>
        /// <returns></returns>
        public virtual bool vbGetSysInfo()
        {
            bool boStatus = true;
            // Sized well above the 255 entries read below, because vbReadData writes one entry per
            // requested byte into this array.
            int[] Indata = new int[4096];

            for (int i = 0; i < inPageData.Length; i++)
            {
                // Entries past the 255 copied from the device keep 0xff, so lookups beyond that
                // range return 0xff masked, not stale data.
                inPageData[i] = 0xff;//初始化 全部為0xff
            }

            // Switches without the busy check. Success depends only on reading the page number
            // back from the device.
            if (!vbSwitchPage((int)PT_MMp_V301.Page.SystemInfo, false))
            {
                boStatus = false;
            }
            else if (!vbReadData(0, 255, ref Indata))
            {
                boStatus = false;
            }
            else
            {
                //inPageDataK Page0 MP
                Array.Copy(Indata, 0, inPageData, 0, 255);

                // Byte_Length sets how many consecutive bytes make up each Screen and
                // PanelInformation field below.
                inByte_Length = viGetMMValue("Byte_Length");
                GlobeVariable.AppState.Globe.Protocol.SetVal("Byte_Length", inByte_Length);

                int inSetVal = 0;
                int inAdd = 0;

                //offset 0x50~0x5D (80~93)
                inAdd = 0x50;
                // The fields are packed back to back from 0x50 in the order of the enum names.
                // Each byte is masked with the ScreenInformation mask and shifted into place, low
                // byte first. For example, with Byte_Length 2, bytes 0x20 and 0x03 at 0x50 and
                // 0x51 give 0x0320, which is 800. inAdd keeps advancing across items, so the enum
                // order must match the memory layout.
                foreach (var item in Enum.GetNames(typeof(DrariTra.Protocol.RalreZo.Screen)))
                {
                    inSetVal = 0;
                    for (int i = 0; i < inByte_Length; i++)
                    {
                        inSetVal += (viGetMMValue(PT_MMp_V301.SI.ScreenInformation.ToString(), inAdd) << (i * 8));
                        inAdd++;
                    }

                    GlobeVariable.AppState.Globe.Protocol.SetVal(item, inSetVal);
                }

                //offset 0x65~0x67 (101~103)
                inAdd = 0x65;
                // Same low-byte-first packing as above, starting at 0x65, using the
                // PanelInformation mask for every byte.
                foreach (var item in Enum.GetNames(typeof(DrariTra.Protocol.RalreZo.PL)))
                {
                    inSetVal = 0;
                    for (int i = 0; i < inByte_Length; i++)
                    {
                        inSetVal += (viGetMMValue(PT_MMp_V301.SI.PanelInformation.ToString(), inAdd) << (i * 8));
                        inAdd++;
                    }

                    GlobeVariable.AppState.Globe.Protocol.SetVal(item, inSetVal);
                }

                string strName = "";
                System.Data.DataRow[] rows;

                strName = "";
                // DataTable.Select treats '*' as a wildcard, so every row whose name starts with
                // Protocol_Ver_ is copied. Names come from column 0 of the page 0 table, but the
                // values come from viGetMMValue on the page in inPageIndex.
                rows = PT_MMp_V301.strMMp[0].dtMMpTable.Select("Name like 'Protocol_Ver_*'");
                for (int i = 0; i < rows.Length; i++)
                {
                    strName = rows[i][0].ToString();
                    GlobeVariable.AppState.Globe.Protocol.SetVal(strName, viGetMMValue(strName));
                }

                strName = "";
                rows = PT_MMp_V301.strMMp[0].dtMMpTable.Select("Name like 'MCU_Kernel_Ver_*'");
                for (int i = 0; i < rows.Length; i++)
                {
                    strName = rows[i][0].ToString();
                    GlobeVariable.AppState.Globe.Protocol.SetVal(strName, viGetMMValue(strName));
                }

                strName = "";
                rows = PT_MMp_V301.strMMp[0].dtMMpTable.Select("Name like 'FW_Ver_*'");
                for (int i = 0; i < rows.Length; i++)
                {
                    strName = rows[i][0].ToString();
                    GlobeVariable.AppState.Globe.Protocol.SetVal(strName, viGetMMValue(strName));
                }

                strName = "";
                rows = PT_MMp_V301.strMMp[0].dtMMpTable.Select("Name like 'FW_CRC_*'");
                for (int i = 0; i < rows.Length; i++)
                {
                    strName = rows[i][0].ToString();
                    GlobeVariable.AppState.Globe.Protocol.SetVal(strName, viGetMMValue(strName));
                }
            }

            // This runs even when the page switch or the read failed. The channel counts are then
            // whatever the Protocol store already held under these names, and the three tables are
            // reallocated at that size in any case.
            GlobeVariable.AppState.CdcData.inAllNodeChannelX = GlobeVariable.AppState.Globe.Protocol.GetVal("Xchannel_Nu");
            GlobeVariable.AppState.CdcData.inAllNodeChannelY = GlobeVariable.AppState.Globe.Protocol.GetVal("Ychannel_Nu");
            GlobeVariable.AppState.CdcData.inAllNodeTableOriginal_X_Y = new int[GlobeVariable.AppState.CdcData.inAllNodeChannelX, GlobeVariable.AppState.CdcData.inAllNodeChannelY];
            GlobeVariable.AppState.CdcData.inAllNodeTableMax_X_Y = new int[GlobeVariable.AppState.CdcData.inAllNodeChannelX, GlobeVariable.AppState.CdcData.inAllNodeChannelY];
            GlobeVariable.AppState.CdcData.inAllNodeTableMin_X_Y = new int[GlobeVariable.AppState.CdcData.inAllNodeChannelX, GlobeVariable.AppState.CdcData.inAllNodeChannelY];

            return boStatus;
        }

        /// <summary>
        /// 取對應記憶體位置資料
        /// </summary>
        /// <param name="Name">對應名稱</param>
        /// <returns></returns>
        public virtual int viGetMMValue(string Name)
        {
            int inValue = 0;

            // Column 1 of the first matching row is the address and column 2 is the mask. If no
            // row matches, rows[0] throws IndexOutOfRangeException. Only the cached inPageData is
            // read, not the device.
            System.Data.DataRow[] rows = PT_MMp_V301.strMMp[inPageIndex].dtMMpTable.Select(String.Format("Name like '{0}'", Name));
            inValue = inPageData[Convert.ToInt32(rows[0][1])] & Convert.ToInt32(rows[0][2]);

            return inValue;
        }

        /// <summary>
        /// 取對應記憶體位置資料
        /// </summary>
        /// <param name="Name">對應名稱</param>
        /// <param name="inAddress">記憶體位置</param>
        /// <returns></returns>
        public virtual int viGetMMValue(string Name, int inAddress)
        {
            int inValue = 0;

            System.Data.DataRow[] rows = PT_MMp_V301.strMMp[inPageIndex].dtMMpTable.Select(String.Format("Name like '{0}'", Name));
            // Uses the caller's address but takes the mask from the named row. This lets one row's
            // mask cover a run of bytes, as vbGetSysInfo does for Screen and Panel data.
            inValue = inPageData[inAddress] & Convert.ToInt32(rows[0][2]);

            return inValue;
        }

        /// <summary>
        /// 切換IC Page
        /// </summary>
        /// <param name="inPage">欲切換Page號碼</param>
        /// <param name="boCheckBusy">是否需檢查"Busy"狀態</param>
        /// <returns></returns>
        public virtual bool vbSwitchPage(int inPage, bool boCheckBusy)
        {
            bool boStatus = true;

            // Relies only on the cached index. A page change made outside this method is not
            // detected until the cache is reset to 99.
            if (inPage == inPageIndex)//相同Page,不需做動作
            {
                return boStatus;
            }
            else
            {
                // The cache is updated before the write, so the busy check polls the new page. A
                // failed switch sets it back to 99, so the next call for that page writes again.
                inPageIndex = inPage;

                // DeviceMode is looked up in the target page's table. Its address is where the
                // page number is written and later read back.
                string Command = "DeviceMode";
                System.Data.DataRow[] rows = PT_MMp_V301.strMMp[inPageIndex].dtMMpTable.Select(String.Format("Name like '{0}'", Command)); //存取相同記憶體位置Page Number
                int inAddress = (int)rows[0][1];

                // Sends the table's PageNumber as one hex byte, for example 3 becomes "0x03". The
                // write result is not checked; the read-back below decides success. The 50 ms
                // delay gives the device time to switch.
                vbWriteData(inAddress, String.Format("0x{0:X2}", PT_MMp_V301.strMMp[inPageIndex].PageNumber));
                GlobeVariable.AppState.Globe.HIDHandle.Delay_ms(50);

                if (boCheckBusy)
                {
                    boStatus &= vbCheckBusy();
                }

                if (boCheckBusy)
                {
                    if (!boStatus)
                    {
                        // A busy timeout clears the cache, so a retry for the same page writes
                        // again.
                        inPageIndex = 99;
                        return boStatus;
                    }
                }

                int inReadValue = 0;
                vbReadData(inAddress, ref inReadValue); //裝置當前狀態;            
                // The value read back from DeviceMode is compared with the requested page number
                // inPage, not with the table's PageNumber.
                if (inPage != inReadValue)
                {
                    boStatus = false;
                    inPageIndex = 99;
                }

                return boStatus;
            }
        }

        /// <summary>
        /// 寫入資料
        /// </summary>
        /// <param name="inAdd">寫入對應記憶體位置</param>
        /// <param name="strSendData">傳送資料內容</param>
        /// <returns></returns>
        public virtual bool vbWriteData(int inAdd, string strSendData)
        {
            bool boStatus = true;
            int inStep = 0;
            string[,] sSendCmdValue = new string[20, 2];
            int inDataLength = 0;

            // Makes the payload uppercase before it is sent.
            strSendData = strSendData.ToUpper();
            //傳輸資料長度
            List<string> aList = new List<string>(strSendData.Split(','));
            // The byte count is the number of comma-separated tokens, so "0x01,0x02,0x03" counts
            // as 3. An empty string still counts as 1.
            inDataLength = aList.Count;

            sSendCmdValue[inStep, 0] = ((int)DecodeScript.DecoFunc_List.vbSendCommandOut).ToString();
            // The header is vendor ID, command 0x66, then length and address, each low byte first.
            // For example, 3 bytes to 0x0130 give 0x03, 0x00, 0x30, 0x01, followed by the payload.
            sSendCmdValue[inStep, 1] = GlobeVariable.AppState.Globe.Protocol.vsCMDString(GlobeVariable.AppState.Globe.Protocol.Def.USBID_Vendor, 0x66
                                                                               , (inDataLength & 0xff)
                                                                               , ((inDataLength & 0xff00) >> 8)
                                                                               , (inAdd & 0xff)
                                                                               , ((inAdd & 0xff00) >> 8))
                               + "," + strSendData;
            inStep++;
            // Only the first of the 20 script rows is filled, and inStep, now 1, tells vbDecode
            // how many rows to run.
            boStatus &= DecodeScript.vbDecode(inStep, sSendCmdValue, null);

            return boStatus;
        }

        /// <summary>
        /// 讀取IC資料
        /// </summary>
        /// <param name="inAdd">輸入讀取其記憶體位置</param>
        /// <param name="inReadLenght">讀取長度</param>
        /// <param name="inData">輸出資料</param>
        /// <returns></returns>
        public virtual bool vbReadData(int inAdd, int inReadLenght, ref int[] inData)
        {
            bool boStatus = true;
            int inStep = 0;
            string[,] sSendCmdValue = new string[20, 2];
            string strParseField = "";//挑出分析欲存Master的變數

            sSendCmdValue[inStep, 0] = ((int)DecodeScript.DecoFunc_List.vbSendCommand).ToString();
            // Read request: command 0x88 with the length and address, each low byte first, using
            // the same layout as the write header.
            sSendCmdValue[inStep, 1] = GlobeVariable.AppState.Globe.Protocol.vsCMDString(GlobeVariable.AppState.Globe.Protocol.Def.USBID_Vendor, 0x88
                                                                               , (inReadLenght & 0xff)
                                                                               , ((inReadLenght & 0xff00) >> 8)
                                                                               , (inAdd & 0xff)
                                                                               , ((inAdd & 0xff00) >> 8));
            inStep++;

            for (int index = 0; index < inReadLenght; index++)
            {
                if ((inReadLenght - index) > 1)
                {
                    // Builds one parse entry per byte, separated by semicolons with none after the
                    // last. A length of 3 gives "MMPData_0,0;MMPData_1,1;MMPData_2,2".
                    strParseField += String.Format("MMPData_{0},{1:d};", index, index);
                }
                else
                {
                    strParseField += String.Format("MMPData_{0},{1:d}", index, index);
                }
            }
            sSendCmdValue[inStep, 0] = ((int)DecodeScript.DecoFunc_List.vbReceiveResponse).ToString();
            // The response step names the fields that vbDecode stores in the Protocol store. The
            // loop below reads them back from the store by the same names.
            sSendCmdValue[inStep, 1] = String.Format("0x88,2:{0}" + ",3:{1}" + ":"
                                                         , GlobeVariable.AppState.Globe.Protocol.vsCMDString(inReadLenght)
                                                         , strParseField);
            inStep++;

            boStatus &= DecodeScript.vbDecode(inStep, sSendCmdValue, null);

            // The values are copied back whether vbDecode succeeded or not, so callers must check
            // the returned status. inData needs at least inReadLenght entries.
            for (int index = 0; index < inReadLenght; index++)
            {
                inData[index] = GlobeVariable.AppState.Globe.Protocol.GetVal(string.Format("MMPData_{0}", index));
            }
            return boStatus;
        }

        /// <summary>
        /// 讀取IC資料
        /// </summary>
        /// <param name="inAdd">輸入讀取其記憶體位置</param>
        /// <param name="inData">輸出資料</param>
        /// <returns></returns>
        public virtual bool vbReadData(int inAdd, ref int inData)
        {
            bool boStatus = true;
            int inStep = 0;
            string[,] sSendCmdValue = new string[20, 2];
            string strParseField = "";//挑出分析欲存Master的變數
            int inReadLenght = 1;

            sSendCmdValue[inStep, 0] = ((int)DecodeScript.DecoFunc_List.vbSendCommand).ToString();
            sSendCmdValue[inStep, 1] = GlobeVariable.AppState.Globe.Protocol.vsCMDString(GlobeVariable.AppState.Globe.Protocol.Def.USBID_Vendor, 0x88
                                                                               , (inReadLenght & 0xff)
                                                                               , ((inReadLenght & 0xff00) >> 8)
                                                                               , (inAdd & 0xff)
                                                                               , ((inAdd & 0xff00) >> 8));
            inStep++;

            // A one-byte read builds the single field "MMPData_0". This key is shared with the
            // array overload, so each read overwrites the one before.
            int length = 1;
            for (int index = 0; index < length; index++)
            {
                if ((length - index) > 1)
                {
                    strParseField += String.Format("MMPData_{0},{1:d};", index, index);
                }
                else
                {
                    strParseField += String.Format("MMPData_{0},{1:d}", index, index);
                }
            }
            sSendCmdValue[inStep, 0] = ((int)DecodeScript.DecoFunc_List.vbReceiveResponse).ToString();
            sSendCmdValue[inStep, 1] = String.Format("0x88,2:{0}" + ",3:{1}" + ":"
                                                        , GlobeVariable.AppState.Globe.Protocol.vsCMDString(length)
                                                        , strParseField);
            inStep++;

            boStatus &= DecodeScript.vbDecode(inStep, sSendCmdValue, null);

            // Read back from the Protocol store after vbDecode, whether or not it succeeded.
            inData = GlobeVariable.AppState.Globe.Protocol.GetVal("MMPData_0");

            return boStatus;
        }


        /// <summary>
        /// 確認Device是否工作中
        /// </summary>
        /// <returns></returns>
        public virtual bool vbCheckBusy()
        {
            bool boResult = false;

            string Name = "BusyStatus";
            //Reg 查詢
            int inData = 0;
            bool boConnect = true;

            // BusyStatus is looked up in the table of the page currently in inPageIndex, so the
            // cache must be valid before this call.
            System.Data.DataRow[] rows = PT_MMp_V301.strMMp[inPageIndex].dtMMpTable.Select(String.Format("Name like '{0}'", Name));

            // Polls every 10 ms for up to 1000 ms. Subtracting TickCount values stays correct
            // across its wraparound in unchecked int arithmetic.
            int Start = Environment.TickCount;
            do
            {
                GlobeVariable.AppState.Globe.HIDHandle.Delay_ms(10);

                vbReadData(Convert.ToInt32(rows[0][1]), ref inData);//裝置當前狀態;
                // A masked value of 0 means the device is idle. That ends the loop, and the method
                // returns true. If the window runs out while the value is still nonzero, it
                // returns false.
                inData = inData & (Convert.ToInt32(rows[0][2]));

                if (inData == 0)
                {
                    boConnect = false;
                }

            } while (boConnect && (Environment.TickCount - Start) < 1000);

            if (boConnect == false)
            {
                boResult = true;
            }

            return boResult;
        }

        /// <summary>
        /// Enable data type
        /// </summary>
        /// <param name="cdcType">Enable type</param>
        /// <returns>return OK or Error code</returns>
        public virtual int viSetCDCSetup(int inStartIndexX, int inStartIndexY, int inLengthX, int inLengthY, bool boFirstData, PT_MMp_V301.CDCDataType cdcType, int ByteLength)
        {
            int inErrorChk = 0;

            byte[] bufCDCSetup = new byte[9];
            // MicroShort writes only 0xC1 to register 0x0A, so none of the start, length or TXPW
            // fields are sent.
            if (cdcType == PT_MMp_V301.CDCDataType.MicroShort)
            {
                vbWriteData(0x0A, "0xC1");
            }
            else
            {
                bufCDCSetup = new byte[9];

                if (cdcType == PT_MMp_V301.CDCDataType.TXPWSetting || cdcType == PT_MMp_V301.CDCDataType.FrequenceScan)
                {
                    // TXPW and FrequenceScan take three extra bytes: index 9 holds the value
                    // passed in ByteLength, which callers fill with the bit length, and indexes 10
                    // and 11 hold inTXPW.
                    bufCDCSetup = new byte[12];
                }

                //CDC Setup
                bufCDCSetup[0] = (byte)(inStartIndexX & 0xff); //x Start Low Byte
                // Bytes 0 to 7 hold start X, start Y, length X and length Y, each as a low byte
                // then a high byte. For example, a start Y of 128 gives bytes 2 and 3 as 0x80,
                // 0x00.
                bufCDCSetup[1] = (byte)((inStartIndexX & 0xff00) >> 8); //x Start High Byte
                bufCDCSetup[2] = (byte)(inStartIndexY & 0xff); //y Start Low Byte
                bufCDCSetup[3] = (byte)((inStartIndexY & 0xff00) >> 8); //y Start High Byte
                bufCDCSetup[4] = (byte)(inLengthX & 0xff); //x Leagth Low Byte
                bufCDCSetup[5] = (byte)((inLengthX & 0xff00) >> 8); //x Leagth High Byte
                bufCDCSetup[6] = (byte)(inLengthY & 0xff); //y Leagth Low Byte
                bufCDCSetup[7] = (byte)((inLengthY & 0xff00) >> 8); //y Leagth High Byte
                if (cdcType == PT_MMp_V301.CDCDataType.TXPWSetting || cdcType == PT_MMp_V301.CDCDataType.FrequenceScan)
                {
                    bufCDCSetup[9] = (byte)(ByteLength & 0xff); //Byte_Length
                    bufCDCSetup[10] = (byte)(this.inTXPW & 0xff); //TXPW Low Byte
                    bufCDCSetup[11] = (byte)((this.inTXPW & 0xff00) >> 8); //TXPW High Byte
                }

                // Byte 8 combines the data type with 0xC0 on the first chunk and 0x80 on later
                // chunks. For example, type 0x05 gives 0xC5 first and 0x85 after.
                if (boFirstData)
                {
                    bufCDCSetup[8] = (byte)((0xC0 | (int)cdcType) & 0xff); //First
                }
                else
                {
                    bufCDCSetup[8] = (byte)((0x80 | (int)cdcType) & 0xff); //Not First
                }
                // The whole buffer is written from Channel_X_L in one transfer, as a comma list
                // such as "0x00,0x00,0x80,0x00,...".
                vbWriteData((int)PT_MMp_V301.CS.Channel_X_L, String.Join(",", Array.ConvertAll(bufCDCSetup, x => string.Format("0x{0:X2}", x))));
            }


            // Each failed attempt has already waited up to a second inside vbCheckBusy, plus 5 ms
            // here. A successful check breaks out with the count above 0.
            int inRegTryCount = this.inRetry_Setting;//預設次數
            do
            {
                if (vbCheckBusy())
                {
                    break;
                }
                GlobeVariable.AppState.Globe.HIDHandle.Delay_ms(5);
                inRegTryCount -= 1;
            } while (inRegTryCount > 0);//Time out

            // The count reaches 0 only when every attempt found the device busy. The method
            // returns 0 for success and TIME_OUT otherwise.
            if (inRegTryCount == 0)
            {
                inErrorChk = (int)ErrorCode.TIME_OUT; //Error_SettingCDC;
            }

            return inErrorChk;
        }

        /// <summary>
        /// Enable CDC
        /// </summary>
        /// <param name="cdcType">Set step / time </param>
        /// <returns></returns>
        public virtual int viGetBitLength(ref int inBitLength, PT_MMp_V301.CDCDataType cdcType)
        {
            // Writes the data type to register 0x0A. The device then reports that type's bit
            // length in CDCDataBitLength.
            vbWriteData(0x0A, String.Format("0x{0:X2}", ((int)cdcType)));

            // A busy timeout here is not reported. The bit length is read whether or not the
            // device went idle.
            int inRegTryCount = this.inRetry_Setting;//預設次數
            do
            {
                if (vbCheckBusy())
                {
                    break;
                }
                GlobeVariable.AppState.Globe.HIDHandle.Delay_ms(1);
                inRegTryCount -= 1;
            } while (inRegTryCount > 0);//Time out

            // On success, the bit length is both returned and left in inBitLength. On failure,
            // GET_INPUT_ERROR (0x209) is returned, and callers that use only the ref value will
            // not see it.
            if (vbReadData((int)PT_MMp_V301.CS.CDCDataBitLength, ref inBitLength))
            {
                return inBitLength;
            }
            else
            {
                return (int)ErrorCode.GET_INPUT_ERROR;//Error_GetInput;
            }

        }

        /// <summary>
        /// TXPW CDC
        /// </summary>
        /// <param name="TXPW_Value">TXPW Index</param>
        /// <returns></returns>
        public virtual int viGetTXPWData(int TXPW_Value)
        {
            // The stored TXPW is picked up by viSetCDCSetup during the TXPWSetting read.
            this.inTXPW = TXPW_Value;
            return viGetCDCData(PT_MMp_V301.CDCDataType.TXPWSetting);
        }

        /// <summary>
        /// Get inAllNodeTableOriginal_X_Y CDC Data
        /// </summary>
        /// <returns></returns>
        public virtual int viGetCDCData(PT_MMp_V301.CDCDataType cdcType)
        {

            bool boFirstData = true;
            int inBitLength = 0;
            int inStartIndexX = 0;
            int inStartIndexY = 0;
            int inLengthX = GlobeVariable.AppState.CdcData.inAllNodeChannelX;
            int inLengthY = GlobeVariable.AppState.CdcData.inAllNodeChannelY;
            int inLengthYCount = 0; //單次計算實際長度
            int inReadLength = 0;
            int[] tempBuffer = new int[_ONE_SHORT_USB_MAX_DATA_];

            //先全部清成0
            inStartIndexX = 0;
            inStartIndexY = 0;
            inLengthX = GlobeVariable.AppState.CdcData.inAllNodeChannelX;

            // Clears the tables sized by vbGetSysInfo. Original must start at 0 because the bytes
            // are added into it with +=.
            for (int i = 0; i < GlobeVariable.AppState.CdcData.inAllNodeChannelX; i++)
            {
                for (int j = 0; j < GlobeVariable.AppState.CdcData.inAllNodeChannelY; j++)
                {
                    GlobeVariable.AppState.CdcData.inAllNodeTableOriginal_X_Y[i, j] = 0;
                    GlobeVariable.AppState.CdcData.inAllNodeTableMax_X_Y[i, j] = -65535;
                    GlobeVariable.AppState.CdcData.inAllNodeTableMin_X_Y[i, j] = 65535; //預設左右
                }
            }
            do
            {
                // Switches back to the setup page on every chunk, because the previous pass left
                // the device on CDC_Data.
                if (vbSwitchPage((int)PT_MMp_V301.Page.CDC_Setting, true) == false)//委會切換Page
                {
                    return (int)ErrorCode.SWITCH_PAGE_FAIL;//Error_SwitchPAGE;
                }
                viGetBitLength(ref inBitLength, cdcType);
                // Rows per chunk are 4096 divided by the X channel count, then divided by bytes
                // per value when values are wider than 8 bits. An X count of 0 throws
                // DivideByZeroException.
                inLengthYCount = _ONE_SHORT_USB_MAX_DATA_ / inLengthX;
                if (inBitLength > 8)
                {
                    inLengthYCount /= (inBitLength / 8);
                }

                // Each setup asks for inLengthYCount rows from inStartIndexY, including on the
                // last chunk where fewer rows remain. Only the first chunk is flagged as first.
                int inErrorChk = viSetCDCSetup(inStartIndexX, inStartIndexY, inLengthX, inLengthYCount, boFirstData, cdcType, inBitLength);
                if (inErrorChk != 0)
                {
                    return inErrorChk;
                }

                boFirstData = false;

                //扣 N 次切成需求大小
                if ((inLengthY - inLengthYCount) > 0) //每次 N 軸大於一才做
                {
                    // A worked example with X 32, Y 100 and 16-bit data gives 64 rows per chunk.
                    // The first pass reads 32 × 64 × 2 = 4096 bytes; the second sees 36 rows left
                    // and reads 32 × 36 × 2 = 2304.
                    inReadLength = inLengthX * inLengthYCount * (inBitLength / 8);
                }
                else
                {
                    inReadLength = inLengthX * inLengthY * (inBitLength / 8);
                }


                if (vbSwitchPage((int)PT_MMp_V301.Page.CDC_Data, true) == false)//委會切換Page
                {
                    return (int)ErrorCode.SWITCH_PAGE_FAIL;//Error_SwitchPAGE;
                }

                if (vbReadData((int)PT_MMp_V301.CD.Data, inReadLength, ref tempBuffer) == false)//單次讀取多項值
                {
                    return (int)ErrorCode.GET_INPUT_ERROR;//Error_GetInput;
                }

                // Stores no more rows than remain. In the example above, the second pass stores 36
                // rows, at Y indexes 64 to 99.
                int minData = inLengthYCount;//假設讀的筆數
                if (inLengthY < inLengthYCount)
                {
                    minData = inLengthY;
                }

                //因 X 值塞法跟 bit 塞法一樣 所以合在一起做儲存
                for (int rowIndex = 0; rowIndex < minData; rowIndex++)
                {
                    for (int columnIndex = 0; columnIndex < inLengthX; columnIndex++)
                    {
                        for (int i = 0 ; i < (inBitLength / 8); i++)
                        {
                            // The buffer is row-major, with each value's bytes low first. Byte i
                            // of column c in row r sits at c·b + i + X·b·r, where b is bits / 8.
                            // For example, with b = 2 and X = 32, column 1 of row 1 uses bytes 66
                            // and 67.
                            GlobeVariable.AppState.CdcData.inAllNodeTableOriginal_X_Y[columnIndex, rowIndex + inStartIndexY] += tempBuffer[(columnIndex * (inBitLength / 8)) + i + (inLengthX * (inBitLength / 8) * (rowIndex))] << (8 * i);
                        }
                    }
                }

                //繼續下一筆
                inStartIndexY += inLengthYCount;
                // Stepping past the end leaves a negative remainder, which ends the loop. In the
                // example, 36 − 64 = −28.
                inLengthY -= inLengthYCount;

            } while (inLengthY > 0);

            // After all chunks, the device is returned to the setup page and sent 0x42 at 0x0A.
            // Early error returns above skip both steps.
            if (vbSwitchPage((int)PT_MMp_V301.Page.CDC_Setting, true) == false)//委會切換Page
            {
                return (int)ErrorCode.SWITCH_PAGE_FAIL;//Error_SwitchPAGE;
            }

            //Unlock CDC 
            if (vbWriteData(0x0A, "0x42") == false)
            {
                return (int)ErrorCode.WRITE_ADDRESS_DATA_ERROR;//Error_WriteAddressData;
            }

            return (int)ErrorCode.GET_INPUT_SUCCESS;

        }

        /// <summary>
        /// Get Frequence Scan Data
        /// </summary>
        public virtual int viGetFrequenceScanData(int TXPW_Value)
        {
            bool boFirstData = true;
            int inBitLength = 0, inStartIndexX = 0, inStartIndexY = 0, inLengthX = GlobeVariable.AppState.CdcData.inAllNodeChannelX, inLengthYCount = 0;
            int[] tempBuffer = new int[_ONE_SHORT_USB_MAX_DATA_];
            // The slave count is taken from the Protocol store, so vbGetSysInfo must have run
            // first. The new array starts at zero, which the += assembly below relies on.
            int SlavesNumber = viGetSlavesNumber();
            inFrequenceScanData = new int[SlavesNumber];

            inStartIndexX = 0;
            inStartIndexY = 0;
            inLengthX = GlobeVariable.AppState.CdcData.inAllNodeChannelX;
            this.inTXPW = TXPW_Value;

            for (int i = 0; i < GlobeVariable.AppState.CdcData.inAllNodeChannelX; i++)
            {
                for (int j = 0; j < GlobeVariable.AppState.CdcData.inAllNodeChannelY; j++)
                {
                    GlobeVariable.AppState.CdcData.inAllNodeTableOriginal_X_Y[i, j] = 0;
                    GlobeVariable.AppState.CdcData.inAllNodeTableMax_X_Y[i, j] = -65535;
                    GlobeVariable.AppState.CdcData.inAllNodeTableMin_X_Y[i, j] = 65535; //預設左右
                }
            }
            if (vbSwitchPage((int)PT_MMp_V301.Page.CDC_Setting, true) == false)//委會切換Page
            {
                return (int)ErrorCode.SWITCH_PAGE_FAIL;//Error_SwitchPAGE;
            }
            viGetBitLength(ref inBitLength, PT_MMp_V301.CDCDataType.FrequenceScan);
            // Computed the same way as in viGetCDCData, but used only for the setup write. This
            // scan is read in a single pass.
            inLengthYCount = this._ONE_SHORT_USB_MAX_DATA_ / inLengthX;
            if (inBitLength > 8)
            {
                inLengthYCount /= (inBitLength / 8);
            }

            int inErrorChk = viSetCDCSetup(inStartIndexX, inStartIndexY, inLengthX, inLengthYCount, boFirstData, PT_MMp_V301.CDCDataType.FrequenceScan, inBitLength);
            if (inErrorChk != 0)
            {
                return inErrorChk;
            }

            boFirstData = false;
            if (vbSwitchPage((int)PT_MMp_V301.Page.CDC_Data, true) == false)//委會切換Page
            {
                return (int)ErrorCode.SWITCH_PAGE_FAIL;//Error_SwitchPAGE;
            }

            // Reads one value per slave. For example, 3 slaves with 16-bit data read 6 bytes.
            if (vbReadData((int)PT_MMp_V301.CD.Data, SlavesNumber * (inBitLength / 8), ref tempBuffer) == false)//單次讀取多項值
            {
                return (int)ErrorCode.GET_INPUT_ERROR;//Error_GetInput;
            }

            for (int j = 0; j < SlavesNumber; j++)
            {
                for (int i = 0; i < (inBitLength / 8); i++)
                {
                    // Each value is built low byte first, so slave j is buf[2j] + (buf[2j+1] << 8)
                    // when values are 16-bit.
                    inFrequenceScanData[j] += tempBuffer[i + (j * (inBitLength / 8))] << (8 * i);
                }
            }

            // Finishes with the same return to the setup page and the 0x42 write as viGetCDCData.
            // The error returns above skip them.
            if (vbSwitchPage((int)PT_MMp_V301.Page.CDC_Setting, true) == false)//委會切換Page
            {
                return (int)ErrorCode.SWITCH_PAGE_FAIL;//Error_SwitchPAGE;
            }

            //Unlock CDC 
            if (vbWriteData(0x0A, "0x42") == false)
            {
                return (int)ErrorCode.WRITE_ADDRESS_DATA_ERROR;//Error_WriteAddressData;
            }

            return (int)ErrorCode.GET_INPUT_SUCCESS;
        }

        public virtual int viGetSlavesNumber()
        {
           // Returns whatever vbGetSysInfo last stored under the MCU_Kernel_Ver_6 name.
           return GlobeVariable.AppState.Globe.Protocol.GetVal(PT_MMp_V301.SI.MCU_Kernel_Ver_6.ToString());
        }

        /// <summary>
        /// 軟體重置
        /// </summary>
        /// <returns></returns>
        public virtual int viSoftReset()
        {
            // Uses the same switch without a busy check as vbGetSysInfo, because Command_Key is on
            // the system info page.
            if (vbSwitchPage((int)PT_MMp_V301.Page.SystemInfo, false) == false)//委會切換Page
            {
                return (int)ErrorCode.SWITCH_PAGE_FAIL;//Error_SwitchPAGE;
            }


            // Success is returned as WRITE_ADDRESS_DATA_SUCCESS (0x206), not 0. The cached page
            // index is left as SystemInfo afterwards.
            if (vbWriteData((int)PT_MMp_V301.SI.Command_Key, "0xAA") == false)
            {
                return (int)ErrorCode.WRITE_ADDRESS_DATA_ERROR;//Error_WriteAddressData
            }
            else
            {
                return (int)ErrorCode.WRITE_ADDRESS_DATA_SUCCESS;//OK
            }
        }


        //Error code share
        public enum ErrorCode
        {
            /// <summary>
            /// Success codes here are nonzero too. viSetCDCSetup returns 0 on success, while the
            /// viGet methods return GET_INPUT_SUCCESS, so a zero check fits only viSetCDCSetup.
            /// </summary>
            CONTROL_IN_ERROR = 0x0200,
            USB_DISCONNECT = 0x0201,
            BUSY_STATUS_ERROR = 0x0202,
            SWITCH_PAGE_PASS = 0x0203,
            SWITCH_PAGE_FAIL = 0x0204,
            WRITE_ADDRESS_DATA_ERROR = 0x0205,
            WRITE_ADDRESS_DATA_SUCCESS = 0x0206,
            READ_ADDRESS_DATA_ERROR = 0x0207,
            READ_ADDRESS_DATA_SUCCESS = 0x0208,
            GET_INPUT_ERROR = 0x209,
            GET_INPUT_SUCCESS = 0x020A,
            GET_USB_HANDLE_FAIL = 0x020B,
            ENUM_DEVICE_NULL = 0x020C,
            GET_DEVICE_INFO_SUCCESS = 0x20D,
            FORCE_STOP = 0x300,
            TIME_OUT = 0x301,
            DATA_TYPE_CHANGED = 0x302,

        }
    }


}
