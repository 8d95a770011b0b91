/*
 * Runs the library parts of the program without the window: memory map reads through MemoryMapping
 * and DecodeScript, the USB read monitor thread, DeviceMain connect and disconnect, the RalreZo
 * variable table, the PT_MMp_V301 register tables and command builders, current decoding, the I2C
 * clock setting and AppState.QueuedLock. xUnit builds a new instance for each test, so the
 * constructor runs Start and reads system information before every test, and Dispose reads it
 * again afterwards. Tests that change the selected mode or unplug the bridge restore the mode and
 * re-enumerate devices in finally blocks. The tests read and write shared globals such as
 * AppState.Globe, CdcData and Home.USBDataFlag directly, so later tests see whatever state an
 * earlier one left.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using DevInterface;
using DevInterface.Ixbenix2325;
using DrariTra.Protocol;
using GlobeVariable;
using Xunit;
using static Tests.TheProgram;

namespace Tests
{
    /// <summary>
    /// The library parts beside the window: memory map reads over DecodeScript, the USB read
    /// monitor, the device defaults, the variable table, the register tables and the builders.
    /// They run on the program started with the stand-in bridge, whose window stays idle.
    /// </summary>
    public class LibraryTests : IDisposable
    {
        /// <summary>
        /// The getter reads AppState.Globe.MMaping on every access instead of keeping a copy, so it
        /// follows any replacement of that global.
        /// </summary>
        private static MemoryMapping MMaping { get { return AppState.Globe.MMaping; } }

        public LibraryTests()
        {
            Start();
            // A successful read fills the channel counts, the slave count and the node table that
            // the tests below check.
            Assert.True(MMaping.vbGetSysInfo());
        }

        /// <summary>
        /// Leaves the variable table holding the system information, as the window expects.
        /// </summary>
        public void Dispose()
        {
            Assert.True(MMaping.vbGetSysInfo());
        }

        /// <summary>
        /// Builds a 64-byte report with zeros in every byte not set. The length and the address are
        /// cut to their low 8 bits. For example, Report(0x88, 1, 0x0B) starts 3, 0x88, 1, 0, 0x0B,
        /// which is the same layout as the first request string in the response test.
        /// </summary>
        private static byte[] Report(byte byCommand, int inLength, int inAddress)
        {
            byte[] byReport = new byte[64];
            byReport[0] = 3;
            byReport[1] = byCommand;
            byReport[2] = (byte)inLength;
            byReport[4] = (byte)inAddress;
            return byReport;
        }

        [Fact]
        public void SysInfoReadGivesChannelCountsAndSlaveCount()
        {
            Assert.Equal(108, AppState.CdcData.inAllNodeChannelX);
            Assert.Equal(60, AppState.CdcData.inAllNodeChannelY);
            Assert.Equal(4, MMaping.viGetSlavesNumber());
            // The node table is sized X by Y, matching the two channel counts above.
            Assert.Equal(new[] { 108, 60 }, new[] { AppState.CdcData.inAllNodeTableOriginal_X_Y.GetLength(0), AppState.CdcData.inAllNodeTableOriginal_X_Y.GetLength(1) });
            // Fields wider than a byte are joined little-endian; single fields are masked.
            Assert.Equal(9215, AppState.Globe.Protocol.GetVal("PanelInfoYmax"));
            Assert.Equal(7, AppState.Globe.Protocol.GetVal("FW_Ver_4"));
            Assert.Equal(2, MMaping.viGetMMValue("Byte_Length"));
            Assert.Equal(0, MMaping.viGetMMValue("AP_Mode"));
        }

        [Theory]
        [InlineData(PT_MMp_V301.CDCDataType.RawData_16)]
        [InlineData(PT_MMp_V301.CDCDataType.RawData_8)]
        public void NodeCaptureReassemblesEveryChunkLittleEndian(PT_MMp_V301.CDCDataType cdcType)
        {
            // 108 columns take 18 rows of 16-bit data or 37 rows of 8-bit data a read.
            Assert.Equal((int)MemoryMapping.ErrorCode.GET_INPUT_SUCCESS, MMaping.viGetCDCData(cdcType));
            for (int x = 0; x < 108; x++)
            {
                for (int y = 0; y < 60; y++)
                {
                    // For 16-bit data, x is the high byte and y the low byte, so node (3,5) is
                    // 0x0305 = 773. For 8-bit data the value is (x + y) masked to a byte, so node
                    // (107,59) is 166.
                    int inExpected = cdcType == PT_MMp_V301.CDCDataType.RawData_8 ? (x + y) & 0xFF : (x << 8) | y;
                    Assert.Equal(inExpected, AppState.CdcData.inAllNodeTableOriginal_X_Y[x, y]);
                }
            }
        }

        [Theory]
        [InlineData("0x03,0x88,0x01,0x00,0x0B,0x00", "0x77,2:0x01,3:MMPData_0,0:")]
        [InlineData("0x03,0x88,0x01,0x00,0x0B,0x00", "0x88,2:0x10,3:MMPData_0,0:")]
        [InlineData("0x03,0x99,0x01,0x00,0x0B,0x00", "0x88,2:0x01,3:MMPData_0,0:")]
        public void ResponseWithWrongCodeShortDataOrI2CErrorFails(string strRequest, string strResponse)
        {
            // Builds a two-row script. Column 0 holds the function number as text and column 1
            // holds its argument. vbDecode runs the rows in order: first the send, then the
            // expected response.
            string[,] sCmd = new string[2, 2];
            sCmd[0, 0] = ((int)DecodeScript.DecoFunc_List.vbSendCommand).ToString();
            sCmd[0, 1] = strRequest;
            sCmd[1, 0] = ((int)DecodeScript.DecoFunc_List.vbReceiveResponse).ToString();
            sCmd[1, 1] = strResponse;
            // In the first case, the expected code 0x77 differs from the sent 0x88. In the second,
            // the expected length 0x10 is larger than the requested 1. The third case sends 0x99,
            // the command the monitor test uses to get an I2C error.
            Assert.False(DecodeScript.vbDecode(2, sCmd, null));
        }

        [Fact]
        public void PageSwitchReadsThePageBackAndFailsForAMissingPage()
        {
            // The true flag is passed here and in the final switch back to page 0. After the
            // switch, the busy check must still pass.
            Assert.True(MMaping.vbSwitchPage(2, true));
            Assert.True(MMaping.vbCheckBusy());
            // PositionReport has a table, but the controller has no such page.
            Assert.False(MMaping.vbSwitchPage((int)PT_MMp_V301.Page.PositionReport, false));
            // The failed page is not cached: asking again writes and fails again.
            Assert.False(MMaping.vbSwitchPage((int)PT_MMp_V301.Page.PositionReport, false));
            // Returns to page 0 so that later tests start from the same page.
            Assert.True(MMaping.vbSwitchPage(0, true));
        }

        [Fact]
        public void RegisterTablesShareAddressesThroughBitMasks()
        {
            // Finds a register row by name with a DataTable filter. The [0] index throws if no row
            // has that name. The result is the row's address and its bit mask.
            Func<int, string, int[]> row = (inPage, strName) =>
            {
                DataRow dr = PT_MMp_V301.strMMp[inPage].dtMMpTable.Select("Name = '" + strName + "'")[0];
                return new[] { (int)dr["Address"], (int)dr["Bites"] };
            };
            // Both registers sit at address 0, and their masks 0x80 and 0x7F cover the whole byte
            // without overlapping. The two error codes at address 42 split their byte the same
            // way, as 0x0F and 0xF0.
            Assert.Equal(new[] { 0, 0x80 }, row(0, "BusyStatus"));
            Assert.Equal(new[] { 0, 0x7F }, row(0, "DeviceMode"));
            Assert.Equal(new[] { 42, 0x0F }, row(0, "No1_Slave_MCU_Error_Code"));
            Assert.Equal(new[] { 42, 0xF0 }, row(0, "No2_Slave_MCU_Error_Code"));
            Assert.Equal(new[] { 39, 0x08 }, row(0, "TXPWSupport"));
            Assert.Equal(new[] { 10, 0x3F }, row(1, "Test_Method"));
            Assert.Equal(new[] { 7, 0x7F }, row(4, "Touch_ID"));
        }

        [Theory]
        [InlineData(typeof(HomeTool))]
        [InlineData(typeof(Ixbenix2325HomeTool))]
        public void BridgeMonitorHandsOnNextReportAndEndsOnI2CError(Type toolType)
        {
            // Both tool types are driven through the HomeTool base, so the same steps check the
            // base monitor and the Ixbenix2325 one.
            HomeTool tool = (HomeTool)Activator.CreateInstance(toolType);
            AppState.TPStudio.Mode moSaved = AppState.TPStudio.moModeSelected;
            // The monitor only runs in Bridge mode, as the next test shows, so the mode is forced
            // here and restored in finally.
            AppState.TPStudio.moModeSelected = AppState.TPStudio.Mode.Bridge;
            try
            {
                tool.vfOpenReadMonitor(0);
                // The thread is captured now, while it is still set, because the join below needs
                // it after the monitor has ended.
                Thread thMonitor = AppState.Globe.ThreadUSBMonitor;
                // The flag is cleared first, so that a value of 1 can only come from the report
                // written next.
                AppState.Home.USBDataFlag = 0;
                Assert.True(AppState.Globe.HIDHandle.vbUSBMonitor_WriteData(0, Report(0x88, 1, 0x0B)));
                WaitUntil(() => AppState.Home.USBDataFlag == 1, 5000);
                Assert.Equal(new byte[] { 3, 0, 0x88, 1, 4 }, DecodeScript.InBuffer.Take(5));

                // Command 0x99 gets the I2C error message box, and the monitor thread ends after
                // it is closed. Once the monitor is gone the device stays closed, so the next
                // write fails.
                Assert.True(AppState.Globe.HIDHandle.vbUSBMonitor_WriteData(0, Report(0x99, 1, 0)));
                Assert.Equal("I2C Interface Error (0xF0)", CloseMessageBox());
                Assert.True(thMonitor.Join(5000));
                Assert.False(AppState.Globe.HIDHandle.vbUSBMonitor_WriteData(0, Report(0x88, 1, 0x0B)));
            }
            finally
            {
                AppState.TPStudio.moModeSelected = moSaved;
                // Re-enumerating reopens the device for the tests that follow.
                Bridge.EnumDevice();
            }
        }

        [Fact]
        public void MonitorReopensAfterFailedReadAndRunsOnlyInBridgeMode()
        {
            HomeTool tool = AppState.Globe.TPHomeTool;
            AppState.TPStudio.Mode moSaved = AppState.TPStudio.moModeSelected;
            try
            {
                AppState.TPStudio.moModeSelected = AppState.TPStudio.Mode.Bridge;
                tool.vfOpenReadMonitor(0);
                Thread thMonitor = AppState.Globe.ThreadUSBMonitor;
                // The test waits for boDecodeFlag to drop after the unplug, which shows the
                // monitor has seen the failed read.
                AppState.Globe.boDecodeFlag = true;
                Bridge.boPluggedIn = false;
                WaitUntil(() => !AppState.Globe.boDecodeFlag, 5000);
                // Plugging in leaves the device closed: the monitor's next read fails and reopens it.
                Bridge.boPluggedIn = true;
                // WaitUntil keeps trying the write until one succeeds, which happens once the
                // monitor has reopened the device.
                WaitUntil(() => AppState.Globe.HIDHandle.vbUSBMonitor_WriteData(0, Report(0x88, 1, 0x0B)), 5000);
                // The same thread is still alive, so the reopen happened inside the running
                // monitor rather than in a new thread.
                Assert.True(thMonitor.IsAlive);

                // A stop request made outside Bridge mode is ignored, and the thread keeps
                // running.
                AppState.TPStudio.moModeSelected = AppState.TPStudio.Mode.IXBENIXBridge;
                tool.vfStopReadMonitor();
                Assert.True(thMonitor.IsAlive);

                AppState.TPStudio.moModeSelected = AppState.TPStudio.Mode.Bridge;
                tool.vfStopReadMonitor();
                // A stop request in Bridge mode ends the thread and clears the global reference.
                // An open request outside Bridge mode then starts no thread at all.
                Assert.True(thMonitor.Join(5000));
                Assert.Null(AppState.Globe.ThreadUSBMonitor);

                AppState.TPStudio.moModeSelected = AppState.TPStudio.Mode.IXBENIXBridge;
                tool.vfOpenReadMonitor(0);
                Assert.Null(AppState.Globe.ThreadUSBMonitor);

                // A monitor on device 1, which is missing, keeps reading device 1 and leaves device 0 closed.
                foreach (HomeTool toolOnDevice1 in new[] { tool, new Ixbenix2325HomeTool() })
                {
                    AppState.TPStudio.moModeSelected = AppState.TPStudio.Mode.Bridge;
                    // Enumerating first reopens device 0, so the successful write proves it was
                    // open before the monitor on device 1 started.
                    Bridge.EnumDevice();
                    Assert.True(AppState.Globe.HIDHandle.vbUSBMonitor_WriteData(0, Report(0x88, 1, 0x0B)));
                    toolOnDevice1.vfOpenReadMonitor(1);
                    thMonitor = AppState.Globe.ThreadUSBMonitor;
                    // Gives the new monitor time to make its first read before device 0 is
                    // checked.
                    Thread.Sleep(300);
                    Assert.False(AppState.Globe.HIDHandle.vbUSBMonitor_WriteData(0, Report(0x88, 1, 0x0B)));
                    toolOnDevice1.vfStopReadMonitor();
                    Assert.True(thMonitor.Join(5000));
                }
            }
            finally
            {
                AppState.TPStudio.moModeSelected = moSaved;
                Bridge.EnumDevice();
            }
        }

        [Fact]
        public void DeviceDefaultsSucceedAndDisconnectResetsTheTable()
        {
            DeviceMain dev = AppState.Globe.DevMain;
            string strError = "";
            // The && operator stops at the first failing step, so connect runs only after the
            // protocol check and init have passed.
            Assert.True(dev.vbCheckProtocol() && dev.vbInit() && dev.vbConnect(ref strError));
            // A name that is not in the defaults is added before disconnecting, so the test can
            // show that the reset drops it while the default MMPDATA_4095 entry stays.
            AppState.Globe.Protocol.AddVab("inLeftOver", 5);
            Assert.True(dev.vbDisConnect());
            Assert.False(AppState.Globe.ICMemory.ContainsKey("INLEFTOVER"));
            Assert.True(AppState.Globe.ICMemory.ContainsKey("MMPDATA_4095"));
        }

        [Fact]
        public void VariableTableIsCaseBlindAndKeepsUnknownNamesOut()
        {
            RalreZo pt = AppState.Globe.Protocol;
            // Names are matched without regard to case and stored in upper case in ICMemory.
            // Adding the same name in another case fails and leaves the value at 7.
            Assert.True(pt.AddVab("inCaseBlind", 7));
            Assert.False(pt.AddVab("INCASEBLIND", 9));
            Assert.Equal(7, pt.GetVal("incaseblind"));
            Assert.True(pt.SetVal("InCaseBlind", 8));
            Assert.Equal(8, pt.GetVal("INCASEBLIND"));
            pt.RemoveVab("inCaseBlind");
            // Once a name is removed, reading it gives 0. Setting it fails and does not bring the
            // entry back.
            Assert.Equal(0, pt.GetVal("inCaseBlind"));
            Assert.False(pt.SetVal("inCaseBlind", 1));
            Assert.False(AppState.Globe.ICMemory.ContainsKey("INCASEBLIND"));

            pt.SetVal("Xchannel_Nu", 99);
            // vfProtocolInit sets the default names back to 0 and puts back default entries such
            // as INBRGVER3.
            pt.vfProtocolInit();
            Assert.Equal(0, pt.GetVal("Xchannel_Nu"));
            Assert.True(AppState.Globe.ICMemory.ContainsKey("INBRGVER3"));
            Assert.True(AppState.Globe.ICMemory.ContainsKey("INICEREGISTDATA_2176"));
        }

        [Fact]
        public void BuildersWriteTheirRowsAndCodes()
        {
            PT_MMp_V301 pt = AppState.Globe.MmpV301Protocol;
            string[,] sRows = new string[12, 2];
            int inLen = 0;
            // Each builder writes its rows at index inLen and advances it. The eight calls produce
            // seven rows because the single-value vfSetIOPower adds nothing.
            pt.vfGetBridgeVersion(ref inLen, ref sRows, "");
            pt.vfSetI2CTimeConfig(ref inLen, ref sRows, "300");
            pt.vfSetIOPower(ref inLen, ref sRows, "1,3300");
            pt.vfSetIOPower(ref inLen, ref sRows, "3300");
            pt.vfSetAllNodeInitial(ref inLen, ref sRows, "0x01,0x02,0x03");
            pt.vfSetTS2(ref inLen, ref sRows, "FE");
            pt.vfDelay_ms(ref inLen, ref sRows, "20");
            // The decimal arguments are written as little-endian bytes: 300 becomes 0x2C,0x01 and
            // 3300 becomes 0xE4,0x0C. The vfSetTS2 argument "FE" is read as hex and written as
            // 0xFE.
            Assert.Equal(7, inLen);
            Assert.Equal(new[]
            {
                "1|0x03,0xA2,0x02",
                "2|0x02,2:0x04,3:inBrgVer0,4;inBrgVer1,5;inBrgVer2,6;inBrgVer3,7:",
                "0|0x03,0xA1,0x06,0x00,0x2C,0x01",
                "0|0x03,0xA1,0x0E,0x01,0xE4,0x0C",
                "0|0x03,0xA3,0x09,0x00,0x66,0x04,0x00,0x0A,0x00,0x82,0x01,0x02,0x03",
                "0|0x03,0xA1,0x09,0xFE",
                "6|20",
            }, Enumerable.Range(0, inLen).Select(i => sRows[i, 0] + "|" + sRows[i, 1]));
            // vsCMDString writes the number as upper-case hex with a 0x prefix. vsCMDString_Q
            // writes the first and third numbers as two-digit hex, each followed by the next
            // number and a colon.
            Assert.Equal("0x1FC", pt.vsCMDString(0x1FC));
            Assert.Equal("0x08,2:0x01,3:", pt.vsCMDString_Q(0x08, 2, 1, 3));
        }

        [Fact]
        public void CurrentIsScaledBetweenReferencesAndNeverNegative()
        {
            RalreZo pt = AppState.Globe.Protocol;
            // The 16-bit words are little-endian, so bytes 4 to 11 give 1500, 500, 2500 and 454.
            // The value 1500 sits halfway between 500 and 2500, which gives 22.7. The second
            // overload returns the same 22.7 for 900 halfway between 100 and 1700, again with 454.
            byte[] byReply = { 0, 0, 0x0C, 0x08, 0xDC, 0x05, 0xF4, 0x01, 0xC4, 0x09, 0xC6, 0x01 };
            Assert.Equal(22.7, pt.vdDecodeCurrent(byReply), 6);
            byReply[4] = 0x90; byReply[5] = 0x01;    // 400, below the zero point
            Assert.Equal(0, pt.vdDecodeCurrent(byReply));
            byReply[3] = 0x09;
            Assert.Equal(0, pt.vdDecodeCurrent(byReply));
            byReply[3] = 0x08; byReply[8] = 0xF4; byReply[9] = 0x01;    // reference at the zero point
            Assert.Equal(0, pt.vdDecodeCurrent(byReply));

            Assert.Equal(22.7, pt.vdDecodeCurrent(900, 100, 1700, 454), 6);
            // A reference equal to the zero point gives 0. So does a value below the zero point,
            // as in the next call.
            Assert.Equal(0, pt.vdDecodeCurrent(900, 100, 100, 454));
            Assert.Equal(0, pt.vdDecodeCurrent(90, 100, 1700, 454));
        }

        [Fact]
        public void I2CClockIsSetByPositionAndReadAsItsValue()
        {
            // The setter takes a position and the getter returns the value stored at that
            // position: position 4 reads back as 10, position 0 as 1, and position 6 as 0.
            AppState.Setting.byI2CClock_CM = 4;
            Assert.Equal(10, AppState.Setting.byI2CClock_CM);
            AppState.Setting.byI2CClock_CM = 0;
            Assert.Equal(1, AppState.Setting.byI2CClock_CM);
            AppState.Setting.byI2CClock_CM = 6;
            Assert.Equal(0, AppState.Setting.byI2CClock_CM);
        }

        [Fact]
        public void QueuedLockLetsThreadsInByTicket()
        {
            AppState.QueuedLock qLock = new AppState.QueuedLock();
            List<int> lsOrder = new List<int>();
            // The main thread holds the lock, so each new thread blocks in Enter. Each thread is
            // seen waiting before the next one starts, so they queue in the order 1, 2, 3.
            qLock.Enter();
            List<Thread> lsThreads = new List<Thread>();
            for (int i = 1; i <= 3; i++)
            {
                int inId = i;
                Thread th = new Thread(() =>
                {
                    qLock.Enter();
                    lsOrder.Add(inId);
                    qLock.Exit();
                });
                th.Start();
                WaitUntil(() => (th.ThreadState & ThreadState.WaitSleepJoin) != 0, 5000);
                lsThreads.Add(th);
            }
            // Releasing the lock lets the threads in one at a time. Each thread adds its id inside
            // the lock, so the list is never written by two threads at once.
            qLock.Exit();
            lsThreads.ForEach(th => Assert.True(th.Join(5000)));
            Assert.Equal(new[] { 1, 2, 3 }, lsOrder);
        }
    }
}
