/*
 * Describes one touch-controller protocol to the tool as register-page tables plus builders of USB
 * script steps. The constructor fills the static strMMp array with one DataTable per page, one row
 * per enum name, holding the byte offset, a bit mask in Bites and a Data value; the page enums
 * give the offsets and PTLDefine gives the command and key bytes. vfProtocol_Project then
 * registers the named variables that the query-response steps fill. Each vf... builder writes rows
 * into the caller's strData at inCMDLen and advances it, so a caller can chain several builders
 * into one script.
 */
namespace DrariTra.Protocol
{
    using System;
    using System.Data;
    using System.Text.RegularExpressions;
    using System.Windows.Forms;
    using System.ComponentModel;
    using System.Timers;
    using MyTool;

    /// <summary>
    /// Overrides the RalreZo hooks for this protocol: the constructor lays out the register pages,
    /// vfProtocol_Project declares variables, and the vf... builders emit script steps. strMMp is
    /// static, so each new instance rebuilds and replaces the page tables that every instance
    /// reads.
    /// </summary>
    public class PT_MMp_V301 : RalreZo
    {
        /// <summary>
        /// Supplies the command and key bytes. Most PTLDefine fields are instance readonly fields
        /// and are read through this object; the static ones, such as CMD_USB_ACK and the RDValue_
        /// constants, belong to the type.
        /// </summary>
        private PTLDefine Def = new PTLDefine();
        //Mass Mapping public variable
        public static MMp[] strMMp = null;

        //MM var==Key Word      //for transkey
        private static int inFingerNum = 0;
        private static int inGestureStstus = 0;
        private static int inGestureCode = 0;
        private static int inGestureChangeBuf = 0;
        private static int inReturnCount = 0;
        private static int inTxFREQ = 0;
        /// <summary>
        /// Set up in the constructor as disabled and one-shot (AutoReset false), so once something
        /// enables it, m_timWakeUpGesture_Tick runs a single time 100 ms later, on a thread-pool
        /// thread as System.Timers.Timer raises Elapsed.
        /// </summary>
        private System.Timers.Timer m_timWakeUpGesture = new System.Timers.Timer();
        
        //2.1.17
        public enum CD : int
        {
            /// <summary>
            /// Every page enum starts with BusyStatus and DeviceMode at 0; the constructor turns
            /// them into two rows for the same byte, with mask 0x80 for the busy bit and 0x7F for
            /// the mode bits.
            /// </summary>
            BusyStatus = 0,
            DeviceMode = 0,
            /// <summary>
            /// Data is the first byte after the status byte; with BusyStatus and DeviceMode, CD
            /// yields three rows in the CDC_Data table.
            /// </summary>
            Data = 1
        }

        //2.1.32
        public enum CDCDataType : int
        {
            MicroShort = 1,
            SingleEnd = 2,
            RawData_16 = 3,
            BackGround = 4,
            OpenTest = 5,
            AllNode = 6,
            RawData_8 = 7,
            SingleEnd_SelfCap = 8,
            RawData_16_SelfCap = 9,
            BackGround_SelfCap = 10,
            TXPWSetting = 11,
            TXPWTest = 12,
            FrequenceScan = 13,
        }

        //2.21.1
        public enum SI : int
        {
            /// <summary>
            /// Byte offsets of the System Info page. Names sharing a value are fields packed into
            /// one byte, told apart only by the mask the constructor writes into the Bites column.
            /// </summary>
            BusyStatus = 0,
            [Description("DeviceMode")]
            DeviceMode = 0,
            Command_Key = 1,
            AP_Mode = 2,    //0 : AP Mode, 1: BL Mode
            /// <summary>
            /// Shares offset 2 with AP_Mode: with mask 0x80 for AP_Mode and 0x7F for Byte_Length, a
            /// byte 0x85 reads as the AP_Mode bit set and Byte_Length 5.
            /// </summary>
            Byte_Length = 2,
            /// <summary>
            /// Multi-byte values take consecutive offsets with suffixes _1, _2, ...;
            /// vfProtocol_Project depends on that when it walks Protocol_Ver_*, MCU_Kernel_Ver_*
            /// and FW_Ver_* by row position.
            /// </summary>
            Protocol_Ver_1 = 3,
            Protocol_Ver_2 = 4,
            Protocol_Ver_3 = 5,
            MCU_Kernel_Ver_1 = 6,
            MCU_Kernel_Ver_2 = 7,
            MCU_Kernel_Ver_3 = 8,
            MCU_Kernel_Ver_4 = 9,
            MCU_Kernel_Ver_5 = 10,
            MCU_Kernel_Ver_6 = 11,    //20120314 add
            CM_Ver_1 = 12,
            CM_Ver_2 = 13,
            CM_Ver_3 = 14,
            CM_Ver_4 = 15,
            FW_Ver_1 = 16,
            FW_Ver_2 = 17,
            FW_Ver_3 = 18,
            FW_Ver_4 = 19,
            Test_Version = 20,
            DateCode_DD = 21,
            DateCode_MM = 22,
            DateCode_YY = 23,
            Core_Ver_1 = 24,
            Core_Ver_2 = 25,
            Core_Ver_3 = 26,
            Core_Ver_4 = 27,
            Vendor_Ver_1 = 28,
            Vendor_Ver_2 = 29,
            Vendor_Ver_3 = 30,
            Vendor_Ver_4 = 31,
            Vendor_Ver_5 = 32,
            Vendor_Ver_6 = 33,
            /// <summary>
            /// The data flash start address spans three bytes (34–36) and the firmware CRC two
            /// (37–38).
            /// </summary>
            Data_Flash_Start_Address_1 = 34,
            Data_Flash_Start_Address_2 = 35,
            Data_Flash_Start_Address_3 = 36,
            FW_CRC_1 = 37,
            FW_CRC_2 = 38,
            /// <summary>
            /// ReportPressure, SelfCapSupport, TuningSupport and TXPWSupport are flag bits inside
            /// the one byte at offset 39, not separate bytes.
            /// </summary>
            ReportPressure = 39,
            SelfCapSupport = 39, 
            TuningSupport = 39,
            TXPWSupport = 39,
            Slave_MCU_Survival_Check_1 = 40,
            Slave_MCU_Survival_Check_2 = 41,
            /// <summary>
            /// Two slave error codes per byte from offset 42 to 49: the odd-numbered slave takes
            /// the low nibble (0x0F) and the even-numbered the high nibble (0xF0), so a byte 0x3A
            /// at 42 gives No1 = 0xA and No2 = 0x3.
            /// </summary>
            No1_Slave_MCU_Error_Code = 42,
            No2_Slave_MCU_Error_Code = 42,
            No3_Slave_MCU_Error_Code = 43,
            No4_Slave_MCU_Error_Code = 43,
            No5_Slave_MCU_Error_Code = 44,
            No6_Slave_MCU_Error_Code = 44,
            No7_Slave_MCU_Error_Code = 45,
            No8_Slave_MCU_Error_Code = 45,
            No9_Slave_MCU_Error_Code = 46,
            No10_Slave_MCU_Error_Code = 46,
            No11_Slave_MCU_Error_Code = 47,
            No12_Slave_MCU_Error_Code = 47,
            No13_Slave_MCU_Error_Code = 48,
            No14_Slave_MCU_Error_Code = 48,
            No15_Slave_MCU_Error_Code = 49,
            No16_Slave_MCU_Error_Code = 49,
            /// <summary>
            /// Only the first model-name byte is named; ScreenInformation at 80 and
            /// PanelInformation at 101 are the next named offsets, and each gets a single row.
            /// </summary>
            Model_Name_1 = 50,
            ScreenInformation = 80,
            PanelInformation = 101,
        }

        //2.21.2
        public enum BootLoader : int
        {
            /// <summary>
            /// Offsets of the boot loader page. The constructor builds no table for this page, so
            /// these names are not rows in strMMp.
            /// </summary>
            BusyStatus = 0,
            DeviceMode = 0,
            Program_Key_1 = 1,
            Program_Key_2 = 2,
            Command_Key = 3,
            Transfer_CRC_After_Upgrade_1 = 4,
            Transfer_CRC_After_Upgrade_2 = 5,
            Code_StartAddr_1 = 6,
            Code_StartAddr_2 = 7,
            Code_StartAddr_3 = 8,
            Code_EndAddr_1 = 9,
            Code_EndAddr_2 = 10,
            Code_EndAddr_3 = 11,
            Code_CRC_1 = 12,
            Code_CRC_2 = 13, 
            RWLength_1 = 14,
            RWLength_2 = 15,
            /// <summary>
            /// Code begins at 16, after two program keys, the command key, a two-byte CRC,
            /// three-byte start and end addresses, a two-byte code CRC and a two-byte read/write
            /// length.
            /// </summary>
            Code = 16,
        }

        //2.21.3
        public enum SpecialControl : int
        {
            /// <summary>
            /// Offsets for the Special Control page, which gets no table. Each of eight slaves has
            /// four bytes, two of firmware version and two of CRC, so slave n starts at offset 4 ×
            /// n: slave 3 at 12, slave 8 at 32.
            /// </summary>
            BusyStatus = 0,
            DeviceMode = 0,
            Command_Key = 1,
            Interface = 3,      //0x0A(reset not disable touch), 0xF5(Master), 0xF6(Slave) 0xA6(reset & disable touch), 0x5A(don't reset)
            Slave_1_FW_Version_1 = 4,
            Slave_1_FW_Version_2 = 5,
            Slave_1_FW_CRC_1 = 6,
            Slave_1_FW_CRC_2 = 7,
            Slave_2_FW_Version_1 = 8,
            Slave_2_FW_Version_2 = 9,
            Slave_2_FW_CRC_1 = 10,
            Slave_2_FW_CRC_2 = 11,
            Slave_3_FW_Version_1 = 12,
            Slave_3_FW_Version_2 = 13,
            Slave_3_FW_CRC_1 = 14,
            Slave_3_FW_CRC_2 = 15,
            Slave_4_FW_Version_1 = 16,
            Slave_4_FW_Version_2 = 17,
            Slave_4_FW_CRC_1 = 18,
            Slave_4_FW_CRC_2 = 19,
            Slave_5_FW_Version_1 = 20,
            Slave_5_FW_Version_2 = 21,
            Slave_5_FW_CRC_1 = 22,
            Slave_5_FW_CRC_2 = 23,
            Slave_6_FW_Version_1 = 24,
            Slave_6_FW_Version_2 = 25,
            Slave_6_FW_CRC_1 = 26,
            Slave_6_FW_CRC_2 = 27,
            Slave_7_FW_Version_1 = 28,
            Slave_7_FW_Version_2 = 29,
            Slave_7_FW_CRC_1 = 30,
            Slave_7_FW_CRC_2 = 31,
            Slave_8_FW_Version_1 = 32,
            Slave_8_FW_Version_2 = 33,
            Slave_8_FW_CRC_1 = 34,
            Slave_8_FW_CRC_2 = 35
        }

        //2.21.4
        public enum Tuning : int
        {
            /// <summary>
            /// TargetControl and PageNu share offset 3 with no masks, and the Tuning page gets no
            /// table, so nothing in this class separates the two names.
            /// </summary>
            BusyStatus = 0,
            DeviceMode = 0,
            Command_Key = 1,
            TargetControl = 3,
            PageNu = 3,
            Data = 4
        }
        
        //2.21.5
        public enum CS : int
        {
            /// <summary>
            /// Offsets for CDC Setting. Channel, region width and region height are 16-bit values
            /// stored low byte first at consecutive offsets: Channel_X_L = 0x20 and Channel_X_H =
            /// 0x01 give 0x0120 = 288.
            /// </summary>
            BusyStatus = 0,
            DeviceMode = 0,
            Command_Key = 1,
            Channel_X_L = 2,
            Channel_X_H = 3,
            Channel_Y_L = 4,
            Channel_Y_H = 5,
            Region_Width_L = 6,
            Region_Width_H = 7,
            Region_Height_L = 8,
            Region_Height_H = 9,
            /// <summary>
            /// Offset 10 packs Trigger_Flag (bit 7), Finish_Read_Flag (bit 6) and Test_Method (bits
            /// 0–5) under the constructor's masks; vfSetAllNodeInitial writes this byte.
            /// </summary>
            Trigger_Flag = 10,
            Finish_Read_Flag = 10,
            Test_Method = 10,
            /// <summary>
            /// vfGetCDCDataBitLenght reads this offset, and vfProtocol_Project registers a variable
            /// with this exact name to receive it.
            /// </summary>
            CDCDataBitLength = 11, 
            TXPW_L = 12,
            TXPW_H = 13
        }
        
        //2.21.7
        public enum PR : int
        {
            /// <summary>
            /// Offsets of the Position Report page. TX_Freq and ReadyComm share offset 4, and
            /// TouchFlag and Touch_ID share offset 7; only the offset 7 pair gets masks, so both
            /// offset 4 rows keep the whole-byte default 0xFF.
            /// </summary>
            BusyStatus = 0,
            DeviceMode = 0,
            Command_Key = 1,
            TXPW_L = 2,
            TXPW_H = 3,
            TX_Freq = 4,
            ReadyComm = 4,
            touch_points = 5,
            Gesture = 6,
            TouchFlag = 7,
            Touch_ID = 7,
            FingerInfo = 8
        }

        //2.21.9
        public enum MasterAP2SlaveBL : int
        {
            /// <summary>
            /// Same layout as BootLoader, offset for offset; its page number is
            /// PageNu.MasterAP_To_SlaveBL (0x41) rather than 0x40.
            /// </summary>
            BusyStatus = 0,
            DeviceMode = 0,
            Program_Key_1 = 1,
            Program_Key_2 = 2,
            Command_Key = 3,
            Transfer_CRC_After_Upgrade_1 = 4,
            Transfer_CRC_After_Upgrade_2 = 5,
            Code_StartAddr_1 = 6,
            Code_StartAddr_2 = 7,
            Code_StartAddr_3 = 8,
            Code_EndAddr_1 = 9,
            Code_EndAddr_2 = 10,
            Code_EndAddr_3 = 11,
            Code_CRC_1 = 12,
            Code_CRC_2 = 13,
            RWLength_1 = 14,
            RWLength_2 = 15,
            Code = 16
        }

        //2.21.10
        public enum Page : int
        {
            /// <summary>
            /// Page is the index into strMMp and has to run from 0 without gaps, since the
            /// constructor sizes strMMp from its member count (8) and indexes it by casting these
            /// values.
            /// </summary>
            SystemInfo = 0,
            CDC_Setting = 1,
            CDC_Data = 2,
            Tuning = 3,
            PositionReport = 4,
            Special_Control = 5,
            Boot_Loader = 6,
            MasterAP_To_SlaveBL = 7
        }
        
        //2.21.11
        public enum PageNu : int
        {
            /// <summary>
            /// PageNu is the number stored in MMp.PageNumber and passed to vbSwitchPage. It matches
            /// Page up to Special_Control, but Boot_Loader is 0x40 and MasterAP_To_SlaveBL is 0x41,
            /// so the two enums are not interchangeable for those pages.
            /// </summary>
            SystemInfo = 0,
            CDC_Setting = 1,
            CDC_Data = 2,
            Tuning = 3,
            PositionReport = 4,
            Special_Control = 5,
            Boot_Loader = 0x40,
            MasterAP_To_SlaveBL = 0x41
        }

        //2.21.12
        public enum Column : int
        {
            /// <summary>
            /// Integer indexes into each page's DataRow. They work only because the constructor
            /// adds the columns in this same order; index 4 reaches the column added under the name
            /// "Key".
            /// </summary>
            Name = 0,
            Address = 1,
            Bites = 2,
            Data = 3,
            Keyword = 4
        }

        /// <summary>
        /// One page descriptor. Because MMp is a struct, the constructor sets fields through
        /// strMMp[i] directly; changing a copy held in a local would leave strMMp unchanged, though
        /// rows edited through the copy's DataTable reference are shared.
        /// </summary>
        public struct MMp
        {
            public string PageName;
            public int PageNumber;
            public DataTable dtMMpTable;
        }

        /// <summary>
        /// Builds the static page tables: a DataTable for every Page member, then rows for System
        /// Info, CDC Setting, CDC Data and Position Report. Each row starts with Bites 0xFF and
        /// Data 0, and fields sharing a byte then get their own mask, looked up by name.
        /// </summary>
        public PT_MMp_V301()
        {
            m_timWakeUpGesture.Enabled = false;
            m_timWakeUpGesture.Interval = 100;
            m_timWakeUpGesture.Elapsed += new System.Timers.ElapsedEventHandler(m_timWakeUpGesture_Tick);
            m_timWakeUpGesture.AutoReset = false;

            //Mass Mapping

            strMMp = new MMp[Enum.GetNames(typeof(Page)).Length];
            // Array elements start as default structs with a null table, so each page gets a
            // DataTable here before any Columns.Add. Pages given no further setup keep a table
            // with no columns, a null PageName and PageNumber 0.
            for (int i = 0; i < Enum.GetNames(typeof(Page)).Length; i++)
            {
                strMMp[i].dtMMpTable = new DataTable();
            }

            //Page0 =========
            strMMp[(int)Page.SystemInfo].PageName = Page.SystemInfo.ToString();
            // PageNumber comes from PageNu, the number the device uses, while the array slot comes
            // from Page.
            strMMp[(int)Page.SystemInfo].PageNumber = (int)PageNu.SystemInfo;
            // The five columns are added in Column order because rows are later read and written
            // by integer index, not by column name; the same order is repeated for each page
            // below.
            strMMp[(int)Page.SystemInfo].dtMMpTable.Columns.Add("Name", Type.GetType("System.String"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Columns.Add("Address", Type.GetType("System.Int32"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Columns.Add("Bites", Type.GetType("System.Int32"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Columns.Add("Data", Type.GetType("System.Int32"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Columns.Add("Key", Type.GetType("System.String"));

            strMMp[(int)Page.SystemInfo].dtMMpTable.Clear();
            // One row per enum name, in Enum.GetNames order. Aliases such as BusyStatus and
            // DeviceMode become separate rows with the same Address, so one byte can appear in
            // several rows, each with its own mask.
            foreach (string sName in Enum.GetNames(typeof(SI)))
            {
                DataRow dr;

                dr = strMMp[(int)Page.SystemInfo].dtMMpTable.NewRow();
                dr[(int)Column.Name] = sName;
                // Enum.Parse on a name returns that member's value, which becomes the row's byte
                // offset; for aliases it is the shared value.
                dr[(int)Column.Address] = Enum.Parse(typeof(SI), sName);
                dr[(int)Column.Bites] = 0xFF;   //Define in switch.
                dr[(int)Column.Data] = 0;
                strMMp[(int)Page.SystemInfo].dtMMpTable.Rows.Add(dr);
            }
            // A row's position equals the name's position in Enum.GetNames, because rows were
            // added in that order; every lookup below depends on this. A misspelled name gives
            // FindIndex -1, and Rows[-1] throws.
            int KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("BusyStatus"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x80;
            Tool.GetEnumDescription(SI.BusyStatus);
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("DeviceMode"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x7F;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("AP_Mode"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x80;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("Byte_Length"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x7F;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("ReportPressure"));
            // Offset 39 is split bit by bit with masks 0x01, 0x02, 0x04 and 0x08, so a byte 0x0A
            // means SelfCapSupport and TXPWSupport are set.
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x01;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("SelfCapSupport"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x02;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("TuningSupport"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x04;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("TXPWSupport"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x08;
            // These sixteen lookups alternate 0x0F and 0xF0 to match the slave pairs sharing each
            // byte from 42 to 49; any reordering has to keep odd slaves on the low nibble.
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No1_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x0F;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No2_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0xF0;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No3_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x0F;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No4_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0xF0;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No5_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x0F;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No6_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0xF0;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No7_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x0F;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No8_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0xF0;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No9_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x0F;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No10_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0xF0;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No11_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x0F;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No12_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0xF0;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No13_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x0F;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No14_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0xF0;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No15_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x0F;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals("No16_Slave_MCU_Error_Code"));
            strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0xF0;

            //Page1 =========
            strMMp[(int)Page.CDC_Setting].PageName = Page.CDC_Setting.ToString();
            strMMp[(int)Page.CDC_Setting].PageNumber = (int)PageNu.CDC_Setting;
            strMMp[(int)Page.CDC_Setting].dtMMpTable.Columns.Add("Name", Type.GetType("System.String"));
            strMMp[(int)Page.CDC_Setting].dtMMpTable.Columns.Add("Address", Type.GetType("System.Int32"));
            strMMp[(int)Page.CDC_Setting].dtMMpTable.Columns.Add("Bites", Type.GetType("System.Int32"));
            strMMp[(int)Page.CDC_Setting].dtMMpTable.Columns.Add("Data", Type.GetType("System.Int32"));
            strMMp[(int)Page.CDC_Setting].dtMMpTable.Columns.Add("Key", Type.GetType("System.String"));
            strMMp[(int)Page.CDC_Setting].dtMMpTable.Clear();
            foreach (string sName in Enum.GetNames(typeof(CS)))
            {
                DataRow dr;

                dr = strMMp[(int)Page.CDC_Setting].dtMMpTable.NewRow();
                dr[(int)Column.Name] = sName;
                dr[(int)Column.Address] = Enum.Parse(typeof(CS), sName);
                dr[(int)Column.Bites] = 0xFF;   //Define in switch.
                dr[(int)Column.Data] = 0;
                strMMp[(int)Page.CDC_Setting].dtMMpTable.Rows.Add(dr);
            }
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(CS)), s => s.Equals("BusyStatus"));
            strMMp[(int)Page.CDC_Setting].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x80;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(CS)), s => s.Equals("DeviceMode"));
            strMMp[(int)Page.CDC_Setting].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x7F;
            // Offset 10 splits into Trigger_Flag 0x80, Finish_Read_Flag 0x40 and Test_Method 0x3F;
            // a byte 0xC3 has both flags set and Test_Method 3.
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(CS)), s => s.Equals("Trigger_Flag"));
            strMMp[(int)Page.CDC_Setting].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x80;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(CS)), s => s.Equals("Finish_Read_Flag"));
            strMMp[(int)Page.CDC_Setting].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x40;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(CS)), s => s.Equals("Test_Method"));
            strMMp[(int)Page.CDC_Setting].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x3F;

            //Page2 =========
            strMMp[(int)Page.CDC_Data].PageName = Page.CDC_Data.ToString();
            strMMp[(int)Page.CDC_Data].PageNumber = (int)PageNu.CDC_Data;
            strMMp[(int)Page.CDC_Data].dtMMpTable.Columns.Add("Name", Type.GetType("System.String"));
            strMMp[(int)Page.CDC_Data].dtMMpTable.Columns.Add("Address", Type.GetType("System.Int32"));
            strMMp[(int)Page.CDC_Data].dtMMpTable.Columns.Add("Bites", Type.GetType("System.Int32"));
            strMMp[(int)Page.CDC_Data].dtMMpTable.Columns.Add("Data", Type.GetType("System.Int32"));
            strMMp[(int)Page.CDC_Data].dtMMpTable.Columns.Add("Key", Type.GetType("System.String"));
            strMMp[(int)Page.CDC_Data].dtMMpTable.Clear();
            foreach (string sName in Enum.GetNames(typeof(CD)))
            {
                DataRow dr;

                dr = strMMp[(int)Page.CDC_Data].dtMMpTable.NewRow();
                dr[(int)Column.Name] = sName;
                dr[(int)Column.Address] = Enum.Parse(typeof(CD), sName);
                dr[(int)Column.Bites] = 0xFF;   //Define in switch.
                dr[(int)Column.Data] = 0;
                strMMp[(int)Page.CDC_Data].dtMMpTable.Rows.Add(dr);
            }
            // CDC Data gets only the status-byte masks; its Data row keeps 0xFF as a whole byte.
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(CD)), s => s.Equals("BusyStatus"));
            strMMp[(int)Page.CDC_Data].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x80;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(CD)), s => s.Equals("DeviceMode"));
            strMMp[(int)Page.CDC_Data].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x7F;

            //Page3 =========
            //Nothing

            //Page4 =========
            strMMp[(int)Page.PositionReport].PageName = Page.PositionReport.ToString();
            strMMp[(int)Page.PositionReport].PageNumber = (int)PageNu.PositionReport;
            strMMp[(int)Page.PositionReport].dtMMpTable.Columns.Add("Name", Type.GetType("System.String"));
            strMMp[(int)Page.PositionReport].dtMMpTable.Columns.Add("Address", Type.GetType("System.Int32"));
            strMMp[(int)Page.PositionReport].dtMMpTable.Columns.Add("Bites", Type.GetType("System.Int32"));
            strMMp[(int)Page.PositionReport].dtMMpTable.Columns.Add("Data", Type.GetType("System.Int32"));
            strMMp[(int)Page.PositionReport].dtMMpTable.Columns.Add("Key", Type.GetType("System.String"));
            strMMp[(int)Page.PositionReport].dtMMpTable.Clear();
            foreach (string sName in Enum.GetNames(typeof(PR)))
            {
                DataRow dr;

                dr = strMMp[(int)Page.PositionReport].dtMMpTable.NewRow();
                dr[(int)Column.Name] = sName;
                dr[(int)Column.Address] = Enum.Parse(typeof(PR), sName);
                dr[(int)Column.Bites] = 0xFF;   //Define in switch.
                dr[(int)Column.Data] = 0;
                strMMp[(int)Page.PositionReport].dtMMpTable.Rows.Add(dr);
            }
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(PR)), s => s.Equals("BusyStatus"));
            strMMp[(int)Page.PositionReport].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x80;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(PR)), s => s.Equals("DeviceMode"));
            strMMp[(int)Page.PositionReport].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x7F;
            // Offset 7 splits into TouchFlag (0x80) and Touch_ID (0x7F); a byte 0x83 means the
            // flag is set and the ID is 3.
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(PR)), s => s.Equals("TouchFlag"));
            strMMp[(int)Page.PositionReport].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x80;
            KeyWordRow = Array.FindIndex(Enum.GetNames(typeof(PR)), s => s.Equals("Touch_ID"));
            strMMp[(int)Page.PositionReport].dtMMpTable.Rows[KeyWordRow][(int)Column.Bites] = 0x7F;

            //Page5 =========
            //Nothing

            //Page6 =========
            //Nothing
        }

        /// <summary>
        /// Registers, through base.AddVab, each named variable that the command scripts read or
        /// fill, with its initial value, and writes the Key column of the version rows. It reads
        /// strMMp, so the constructor must have built the System Info table first.
        /// </summary>
        public override void vfProtocol_Project()
        {
            string sKeyword = "";
            int inIndex = 0;

            this.CheckSystemBusy = 1;

            // inBrgVer0 to inBrgVer3 are the names the response step in vfGetBridgeVersion fills
            // from reply bytes 4–7.
            base.AddVab("inBrgVer0", 0);
            base.AddVab("inBrgVer1", 0);
            base.AddVab("inBrgVer2", 0);
            base.AddVab("inBrgVer3", 0);

            DataRow[] dr;
            // In DataTable.Select, LIKE treats only * and % as wildcards, so 'FW_Ver_*' matches
            // FW_Ver_1 to FW_Ver_4 and the underscores are literal.
            dr = strMMp[(int)Page.SystemInfo].dtMMpTable.Select("Name like 'FW_Ver_*'");
            // The loop writes Rows[inIndex + i], so it relies on the matched names sitting at
            // consecutive positions starting with FW_Ver_1; they do, since offsets 16–19 are
            // consecutive and each holds one name.
            inIndex = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals(SI.FW_Ver_1.ToString()));
            for (int i = 0; i < dr.Length; i++)
            {
                base.AddVab((string)dr[i][(int)Column.Name], 0);
                // sKeyword stays empty, so these rows get an empty string in the Key column, while
                // rows not touched here keep DBNull.
                strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[inIndex + i][(int)Column.Keyword] = sKeyword;
            }

            // Six rows, MCU_Kernel_Ver_1 to _6 at offsets 6–11, each getting a variable of its own
            // name.
            dr = strMMp[(int)Page.SystemInfo].dtMMpTable.Select("Name like 'MCU_Kernel_Ver_*'");
            inIndex = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals(SI.MCU_Kernel_Ver_1.ToString()));
            for (int i = 0; i < dr.Length; i++)
            {
                base.AddVab((string)dr[i][(int)Column.Name], 0);
                strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[inIndex + i][(int)Column.Keyword] = sKeyword;
            }

            // Three rows at offsets 3–5, walked in the same way.
            dr = strMMp[(int)Page.SystemInfo].dtMMpTable.Select("Name like 'Protocol_Ver_*'");
            inIndex = Array.FindIndex(Enum.GetNames(typeof(SI)), s => s.Equals(SI.Protocol_Ver_1.ToString()));
            for (int i = 0; i < dr.Length; i++)
            {
                base.AddVab((string)dr[i][(int)Column.Name], 0);
                strMMp[(int)Page.SystemInfo].dtMMpTable.Rows[inIndex + i][(int)Column.Keyword] = sKeyword;
            }

            //Add MAssMapping special variable
            base.AddVab("inAPMode", 0);
            // inAPMode, the line above, receives the mode byte read by vfGetDeviceMode. inSMBHz
            // starts at 2, the only non-zero initial value registered here.
            base.AddVab("inSMBHz", 2);
            // Registered under the enum name "AP_Mode", a variable separate from inAPMode.
            base.AddVab(SI.AP_Mode.ToString(), 0);
            base.AddVab("inPressure", 0);

            // Each name returned by Enum.GetNames for Screen and, below, PL becomes a variable
            // starting at 0.
            foreach (string s in Enum.GetNames(typeof(Screen)))
            {
                base.AddVab(s, 0);
            }

            foreach (string s in Enum.GetNames(typeof(PL)))
            {
                base.AddVab(s, 0);
            }

            base.AddVab("inSystemBusy", 0);
            base.AddVab(CS.CDCDataBitLength.ToString(), 0);
            // 0x1000 variables, named in decimal from MMPData_0 to MMPData_4095 even though the
            // bound is written in hex.
            for (int x = 0; x < 0x1000; x++)
            {
                base.AddVab(string.Format("MMPData_{0}", x), 0);
            }

        }

        public override void vfDecodePainting(byte[] pBuffer)
        {
        }

        private void m_timWakeUpGesture_Tick(object sender, EventArgs e)
        {
        }

        #region RegisterI2C && I2C ICCMD

        /// <summary>
        /// All the vf... builders share one contract: they write step rows into strData from row
        /// inCMDLen, column 0 holding the ScriptName step type as a decimal string and column 1 its
        /// payload, and leave inCMDLen at the next free row. The caller sizes strData; a row past
        /// its end throws. This one sends Key_I2CSlave_en (0x0B) as a bridge write (0xA1).
        /// </summary>
        public override void vfI2CSlave_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Write, Def.Key_I2CSlave_en);
            inCMDLen = inCMDLen + 1;
            // An inDelay step of 200 ms follows the enable step; the same step, of 1 and 3 ms,
            // follows the mode writes below.
            strData[inCMDLen, 0] = ((int)ScriptName.inDelay).ToString();
            strData[inCMDLen, 1] = "200";
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Only the bridge write with Key_I2CSlave_dis (0x05); unlike enabling, no delay step
        /// follows.
        /// </summary>
        public override void vfI2CSlave_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Write, Def.Key_I2CSlave_dis);
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Bridge write of I2C configuration block 0: key 0x00 and the I2C address from the
        /// application settings, then 0x09, 0x10, 0x81, 0x83, 0 and 2. strSetParameter is appended
        /// verbatim after a comma, so it has to be in the same comma-separated byte form.
        /// </summary>
        public override void vfSetI2CAddConfig0(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Write, Def.Key_I2C_Config0, GlobeVariable.AppState.Setting.inI2CAddress) + ","
                 //1                4 - time period         6 - CLKMode            7- 
                 + vsCMDString(Def.Key_I2C_Config0_B4_V1X, Def.Key_I2C_Config0_B5_V2X, Def.Key_I2C_Config0_B6_CLKMode, Def.Key_I2C_Config0_B7_V4X, 0, 2) + ","
                 + strSetParameter; //7+ add func
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Same as vfSetI2CAddConfig0 but with key 0x01 and the last byte Key_I2C_Config0_B7_V2X
        /// (0x81) instead of V4X (0x83); no extra bytes follow, and strSetParameter is not used.
        /// </summary>
        public override void vfSetI2CAddConfig(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Write, Def.Key_I2C_Config, GlobeVariable.AppState.Setting.inI2CAddress) + ","
                 //4 - time period         6 - CLKMode            7- 
                 + vsCMDString(Def.Key_I2C_Config0_B4_V1X, Def.Key_I2C_Config0_B5_V2X, Def.Key_I2C_Config0_B6_CLKMode, Def.Key_I2C_Config0_B7_V2X);

            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Bridge write of Key_HostDelay (0x06) and Key_SampleDelay_B3_Polling90 (0x00), then the
        /// parameter as a 16-bit number low byte first. "300" (0x012C) adds ",0x2C,0x01"; for 70000
        /// (0x11170) the bits above 16 are dropped, giving 0x70, 0x11. Text that is not an unsigned
        /// integer makes Convert.ToUInt32 throw.
        /// </summary>
        public override void vfSetI2CTimeConfig(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Write, Def.Key_HostDelay, Def.Key_SampleDelay_B3_Polling90) + string.Format(",0x{0:X2}", Convert.ToUInt32(strSetParameter) & 0x000000FF) + string.Format(",0x{0:X2}", (Convert.ToUInt32(strSetParameter) & 0x0000FF00) >> 8);
            inCMDLen = inCMDLen + 1;
        }

        public override void vfSetIOPower(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            // The parameter is "output,vcc": group 1 is a single digit, group 2 a digit followed
            // by anything. "1,3300" gives driverOutput 1 and deviceVcc 3300 (0x0CE4), sent as
            // 0xE4, 0x0C. With no match nothing is appended and inCMDLen stays put; a group 2 that
            // is not all digits makes Convert.ToInt32 throw.
            Match match = Regex.Match(strSetParameter, @"([0-9]),([0-9].*)");
            if (!match.Success)
                return;
            int driverOutput = Convert.ToInt32(match.Groups[1].ToString());
            int deviceVcc = Convert.ToInt32(match.Groups[2].ToString());

            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Write, Def.Key_IO_Power, driverOutput, deviceVcc & 0x000000FF, (deviceVcc & 0x0000FF00) >> 8);
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Bridge write with Key_SMB_Frequency (0xFE). strSetParameter is joined straight onto that
        /// text with no comma added, unlike vfSetI2CAddConfig0 and vfSetProtocolMode, so any
        /// separator has to be in the parameter. The Set_Freq_ values run 0x01–0x04.
        /// </summary>
        public override void vfSetSMBHz(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Write, Def.Key_SMB_Frequency) + strSetParameter;
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// A query/response pair: the inUSBQuery step sends a bridge read (0xA2) of
        /// Key_Bridge_Version (0x02), and the inUSBQueryRespons step after it maps reply bytes to
        /// variables as "name,position" items separated by ';' and closed with ':'.
        /// </summary>
        public override void vfGetBridgeVersion(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQuery).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Read, Def.Key_Bridge_Version);
            inCMDLen = inCMDLen + 1;
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQueryRespons).ToString();
            strData[inCMDLen, 1] = vsCMDString_Q(Def.Key_Bridge_Version, 2, 4, 3) + "inBrgVer0,4;inBrgVer1,5;inBrgVer2,6;inBrgVer3,7:";
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// The two bytes after CMD_I2C_CMD are write and read lengths, as vfSetAllNodeInitial shows
        /// with 0x05 + inWriteLength: here one register byte, 0x20, is written and 0x0A bytes are
        /// read. Reply positions 4–12 fill the inPLInf variables, with Xmax and Ymax as low/high
        /// pairs.
        /// </summary>
        public override void vfGetPanelInfo(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQuery).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_I2C_CMD, 0x01, 0x0A, Def.I2CCMD_PanelInformation);
            inCMDLen = inCMDLen + 1;
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQueryRespons).ToString();
            strData[inCMDLen, 1] = vsCMDString_Q(Def.I2CCMD_PanelInformation, 2, 10, 3) + "inPLInfXmax_Lo,4;inPLInfXmax_Hi,5;inPLInfYmax_Lo,6;inPLInfYmax_Hi,7;inPLInfXchannel_Nu,8;inPLInfYchannel_Nu,9;inPLInfMax_Point,10;inPLInfTuhKeychaNu,11;inPLInfTuhKeyScrollmaxLo,12;";
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Writes register 0x40 and reads 4 bytes; the same 4 goes to vsCMDString_Q, and positions
        /// 4–7 fill inFWVer0–3. A change to the read length needs matching changes to that count
        /// and to the mapping.
        /// </summary>
        public override void vfGetFirmwareVersion(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQuery).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_I2C_CMD, 0x01, 0x04, Def.I2CCMD_FWVersion);
            inCMDLen = inCMDLen + 1;
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQueryRespons).ToString();
            strData[inCMDLen, 1] = vsCMDString_Q(Def.I2CCMD_FWVersion, 2, 4, 3) + "inFWVer0,4;inFWVer1,5;inFWVer2,6;inFWVer3,7:";
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Register 0x42, three bytes, read into inProtocolVer0–2 from positions 4–6.
        /// </summary>
        public override void vfGetProtocolVersion(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQuery).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_I2C_CMD, 0x01, 0x03, Def.I2CCMD_ProtocolVersion);
            inCMDLen = inCMDLen + 1;
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQueryRespons).ToString();
            strData[inCMDLen, 1] = vsCMDString_Q(Def.I2CCMD_ProtocolVersion, 2, 3, 3) + "inProtocolVer0,4;inProtocolVer1,5;inProtocolVer2,6:";
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Register 0x61, five bytes, read into inKenlVer0–4 from positions 4–8.
        /// </summary>
        public override void vfGetKernelVersion(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQuery).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_I2C_CMD, 0x01, 0x05, Def.I2CCMD_MCUKernelVersion);
            inCMDLen = inCMDLen + 1;
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQueryRespons).ToString();
            strData[inCMDLen, 1] = vsCMDString_Q(Def.I2CCMD_MCUKernelVersion, 2, 5, 3) + "inKenlVer0,4;inKenlVer1,5;inKenlVer2,6;inKenlVer3,7;inKenlVer4,8:";
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Reads through the 0x88 header instead of a single register: 5 bytes written (0x88,
        /// length 1 as low/high, then 0 and 0) and 1 read. vfGetCDCDataBitLenght puts
        /// CS.CDCDataBitLength (11) in the fourth byte, which matches the page offsets; 0 here is
        /// the BusyStatus/DeviceMode byte, stored whole in inSystemBusy.
        /// </summary>
        public override void vfIGetI2CCMD_SystemBusy(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQuery).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_I2C_CMD, 5, 1) + "," + vsCMDString(0x88, 1, 0, 0, 0);
            inCMDLen = inCMDLen + 1;
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQueryRespons).ToString();
            strData[inCMDLen, 1] = vsCMDString_Q(0x88, 2, 1, 3) + "inSystemBusy,4:";
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Writes register 0xC0 and reads one byte into inAPMode; Def lists Key_APMode 0x5A and
        /// Key_BLMode 0x55 as the values for this check.
        /// </summary>
        public override void vfGetDeviceMode(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQuery).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_I2C_CMD, 0x01, 0x01, Def.I2CCMD_BL_AP_ModeCheck);
            inCMDLen = inCMDLen + 1;
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQueryRespons).ToString();
            strData[inCMDLen, 1] = vsCMDString_Q(Def.I2CCMD_BL_AP_ModeCheck, 2, 1, 3) + "inAPMode,4:";
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Same 0x88 header as the busy query, with the offset of CS.CDCDataBitLength (11); the
        /// byte lands in the variable named CDCDataBitLength.
        /// </summary>
        public override void vfGetCDCDataBitLenght(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQuery).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_I2C_CMD, 5, 1) + "," + vsCMDString(0x88, 1, 0, (int)CS.CDCDataBitLength, 0);
            inCMDLen = inCMDLen + 1;
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQueryRespons).ToString();
            strData[inCMDLen, 1] = vsCMDString_Q(0x88, 2, 1, 3) + CS.CDCDataBitLength.ToString() + ",4:";
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// I2C write of two bytes, register 0xF2 and Key_TPTestMode_En (0x01), with none read, then
        /// the 1 ms delay step.
        /// </summary>
        public override void vfSetTPTestMode_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_I2C_CMD, 0x02, 0x00, Def.I2CCMDWr_TPTestMode, Def.Key_TPTestMode_En);
            inCMDLen = inCMDLen + 1;
            strData[inCMDLen, 0] = ((int)ScriptName.inDelay).ToString();
            strData[inCMDLen, 1] = "1";
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Writes 0x00 to register 0xF2; no delay step follows, unlike enabling.
        /// </summary>
        public override void vfSetTPTestMode_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_I2C_CMD, 0x02, 0x00, Def.I2CCMDWr_TPTestMode, Def.Key_TPTestMode_Dis);
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// vbSwitchPage runs at once on the global mass-mapping object while the steps are being
        /// built, not as a script step. The command bytes go through the global Protocol object's
        /// vsCMDString rather than this instance's.
        /// </summary>
        public override void vfSetAllNodeInitial(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            GlobeVariable.AppState.Globe.MMaping.vbSwitchPage((int)PageNu.CDC_Setting, false);
            // 1. Target == 0x02
            // 2. Iteration, INT16U(Low, High)
            // 3. Ux, Uy, INT8U
            MatchCollection mc;
            // Only "0x" followed by exactly two hex digits is taken: bare numbers and other text
            // between tokens are skipped, and "0x1234" yields just 0x12.
            Regex r = new Regex(@"0x([0-9a-fA-F]{2})");
            mc = r.Matches(strSetParameter);
            // The "0xNN" tokens in the parameter follow the target byte. The write length is the
            // target plus the tokens; it sets the I2C length (5 + length) and is sent low/high
            // after 0x66. For example, three tokens give length 9 and bytes 0x04,0x00.
            int inWriteLength = 1 + mc.Count;
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            // Header: 0x66, the length as low/high, 0x0A (the CS offset of Trigger_Flag and
            // Test_Method), then 0x00. The first data byte 0x02 | 0x80 = 0x82 sets the trigger bit
            // with target 2. "0x10,0x00,0x03,0x04" gives length 5, I2C write length 10 and data
            // 0x82,0x10,0x00,0x03,0x04.
            strData[inCMDLen, 1] = GlobeVariable.AppState.Globe.Protocol.vsCMDString(Def.USBID_Vendor, Def.CMD_I2C_CMD, (0x05 + inWriteLength), 0x00) + "," +
                                   GlobeVariable.AppState.Globe.Protocol.vsCMDString(0x66, inWriteLength & 0x000000FF, (inWriteLength & 0x0000FF00) >> 8, 0x0A, 0x00) + "," +
                                   String.Format("0x{0:X2}", 0x02 | 0x80);
            // Each token is parsed from hex and reformatted, so lowercase input such as 0xab is
            // sent as 0xAB.
            foreach (Match m in mc)
            {
                strData[inCMDLen, 1] += String.Format(",0x{0:X2}", Convert.ToInt32(m.Groups[1].Value, 16));
            }
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Writes register 0xF4 and then the parameter with a fixed write length of 2, so the
        /// parameter is one byte, such as Key_Protocol_Default 0x50 or Key_Protocol_WelroVik 0x51.
        /// A 3 ms delay step follows.
        /// </summary>
        public override void vfSetProtocolMode(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_I2C_CMD, 0x02, 0x00, Def.I2CCMDWr_ProtocolMode) + "," + strSetParameter;
            inCMDLen = inCMDLen + 1;
            strData[inCMDLen, 0] = ((int)ScriptName.inDelay).ToString();
            strData[inCMDLen, 1] = "3";
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// USB command 0xF1 right after Def.USBID_Vendor, with no bridge or I2C wrapping, carrying
        /// Key_EngineerMode_En (0x01).
        /// </summary>
        public override void vfEngineerMode_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.USBCMD_EngineerMode, Def.Key_EngineerMode_En);
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// Sends 0x00 under the same command 0xF1.
        /// </summary>
        public override void vfEngineerMode_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.USBCMD_EngineerMode, Def.Key_EngineerMode_Dis);
            inCMDLen = inCMDLen + 1;
        }

        /// <summary>
        /// USB command 0xF2 with the I2C test-mode key values (0x01 here, 0x00 in vfTestMode_Dis),
        /// which equal Key_USBTestMode_En and Key_USBTestMode_Dis.
        /// </summary>
        public override void vfTestMode_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.USBCMD_TestMode, Def.Key_TPTestMode_En);
            inCMDLen = inCMDLen + 1;
        }

        public override void vfTestMode_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.USBCMD_TestMode, Def.Key_TPTestMode_Dis);
            inCMDLen = inCMDLen + 1;
        }

        public override void vfStartPainting(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            // Painting is two steps: an inReadThread_En step with an empty payload, then an
            // inDecodeMode step carrying the caller's parameter.
            strData[inCMDLen, 0] = ((int)ScriptName.inReadThread_En).ToString();
            strData[inCMDLen, 1] = "";
            inCMDLen = inCMDLen + 1;
            strData[inCMDLen, 0] = ((int)ScriptName.inDecodeMode).ToString();
            strData[inCMDLen, 1] = strSetParameter;
            inCMDLen = inCMDLen + 1;
        }
        #endregion

        #region PTL Define

        /// <summary>
        /// Byte values for the bridge, USB and I2C commands. Several names share a value (0x10 for
        /// three touch-information registers, 0x60 for both software resets, 0x07 for LED and port
        /// 3 control), so a value alone does not show which name was meant. As a private nested
        /// class, it is reachable only inside PT_MMp_V301.
        /// </summary>
        class PTLDefine
        {
            public void test()
            {
            }

            /// <summary>
            /// Def.USBID_Vendor begins every USB write and query payload built above.
            /// </summary>
            public readonly int USBID_Vendor = 0x03;

            public static readonly int CMD_Default = 0x00;
            /// 172=0xAC
            public static readonly int CMD_USB_ACK = 0xAC;

            /// <summary>
            /// Kernel version values in Version0/Version1 pairs, one pair per chip entry; they are
            /// static, so code reads them as PTLDefine.RDValue_... rather than through Def.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion0_Silab349_ = 1;
            public static readonly int RDValue_MCUKernelVersion1_Silab349_ = 0;
            public static readonly int RDValue_MCUKernelVersion0_Silab381_ = 1;
            public static readonly int RDValue_MCUKernelVersion1_Silab381_ = 1;
            public static readonly int RDValue_MCUKernelVersion0_Silab342_ = 1;
            public static readonly int RDValue_MCUKernelVersion1_Silab342_ = 2;
            public static readonly int RDValue_MCUKernelVersion0_M2I_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_M2I_ = 0;
            public static readonly int RDValue_MCUKernelVersion0_M2J_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_M2J_ = 1;
            public static readonly int RDValue_MCUKernelVersion0_M2K_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_M2K_ = 2;
            public static readonly int RDValue_MCUKernelVersion0_M2L_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_M2L_ = 25;
            public static readonly int RDValue_MCUKernelVersion0_M2V_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_M2V_ = 32;
            public static readonly int RDValue_MCUKernelVersion0_2201_ = 6;
            public static readonly int RDValue_MCUKernelVersion1_2201_ = 0;
            public static readonly int RDValue_MCUKernelVersion0_2102S_ = 2;
            public static readonly int RDValue_MCUKernelVersion1_2102S_ = 0;
            public static readonly int RDValue_MCUKernelVersion0_2103S_ = 2;
            public static readonly int RDValue_MCUKernelVersion1_2103S_ = 1;
            public static readonly int RDValue_MCUKernelVersion0_2102T_ = 2;
            public static readonly int RDValue_MCUKernelVersion1_2102T_ = 2;
            public static readonly int RDValue_MCUKernelVersion0_2103T_ = 2;
            public static readonly int RDValue_MCUKernelVersion1_2103T_ = 3;
            public static readonly int RDValue_MCUKernelVersion0_2111_ = 2;
            public static readonly int RDValue_MCUKernelVersion1_2111_ = 4;
            public static readonly int RDValue_MCUKernelVersion0_2190_ = 2;
            public static readonly int RDValue_MCUKernelVersion1_2190_ = 5;
            public static readonly int RDValue_MCUKernelVersion0_2113_BL_ = 5;
            public static readonly int RDValue_MCUKernelVersion1_2113_BL_ = 0;
            public static readonly int RDValue_MCUKernelVersion0_2113A_ = 5;
            public static readonly int RDValue_MCUKernelVersion1_2113A_ = 17;
            public static readonly int RDValue_MCUKernelVersion0_2113B_ = 5;
            public static readonly int RDValue_MCUKernelVersion1_2113B_ = 18;
            public static readonly int RDValue_MCUKernelVersion0_2139_ = 5;
            public static readonly int RDValue_MCUKernelVersion1_2139_ = 19;
            public static readonly int RDValue_MCUKernelVersion0_2125_ = 5;
            public static readonly int RDValue_MCUKernelVersion1_2125_ = 20;
            public static readonly int RDValue_MCUKernelVersion0_2839_ = 5;
            public static readonly int RDValue_MCUKernelVersion1_2839_ = 129;
            public static readonly int RDValue_MCUKernelVersion0_2839G_ = 5;
            public static readonly int RDValue_MCUKernelVersion1_2839G_ = 194;
            public static readonly int RDValue_MCUKernelVersion0_2830_ = 5;
            public static readonly int RDValue_MCUKernelVersion1_2830_ = 195;
            public static readonly int RDValue_MCUKernelVersion0_2107_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2107_ = 0;
            public static readonly int RDValue_MCUKernelVersion0_2107T_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2107T_ = 3;
            public static readonly int RDValue_MCUKernelVersion0_2107F_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2107F_ = 4;
            public static readonly int RDValue_MCUKernelVersion0_2107U_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2107U_ = 5;
            public static readonly int RDValue_MCUKernelVersion0_2150_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2150_ = 6;
            public static readonly int RDValue_MCUKernelVersion0_2197_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2197_ = 13;
            public static readonly int RDValue_MCUKernelVersion0_2151_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2151_ = 7;
            public static readonly int RDValue_MCUKernelVersion0_2151U_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2151U_ = 12;
            public static readonly int RDValue_MCUKernelVersion0_2645_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2645_ = 14;
            public static readonly int RDValue_MCUKernelVersion0_2645U_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2645U_ = 15;
            public static readonly int RDValue_MCUKernelVersion0_2656_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2656_ = 10;
            public static readonly int RDValue_MCUKernelVersion0_2656U_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2656U_ = 16;
            public static readonly int RDValue_MCUKernelVersion0_2303_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2303_ = 34;
            public static readonly int RDValue_MCUKernelVersion0_2807_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2807_ = 21;
            public static readonly int RDValue_MCUKernelVersion0_2856_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2856_ = 23;
            public static readonly int RDValue_MCUKernelVersion0_2108_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2108_ = 8;
            public static readonly int RDValue_MCUKernelVersion0_2108U_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2108U_ = 9;
            public static readonly int RDValue_MCUKernelVersion0_2108A_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2108A_ = 11;
            public static readonly int RDValue_MCUKernelVersion0_2665_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2665_ = 17;
            public static readonly int RDValue_MCUKernelVersion0_2665U_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2665U_ = 18;
            public static readonly int RDValue_MCUKernelVersion0_2672_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2672_ = 19;
            public static readonly int RDValue_MCUKernelVersion0_2672U_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2672U_ = 20;
            public static readonly int RDValue_MCUKernelVersion0_2872_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2872_ = 24;
            public static readonly int RDValue_MCUKernelVersion0_2302_ = 3;
            public static readonly int RDValue_MCUKernelVersion1_2302_ = 33;
            /// <summary>
            /// CDC version codes numbered 1 to 9, separate from the Version0/Version1 pairs above.
            /// </summary>
            public static readonly int RDValue_MCUKernel_CDCVersion_2101_ = 1;
            public static readonly int RDValue_MCUKernel_CDCVersion_11bit2106_ = 2;
            public static readonly int RDValue_MCUKernel_CDCVersion_08bit2106_ = 3;
            public static readonly int RDValue_MCUKernel_CDCVersion_10bit2113_ = 4;
            public static readonly int RDValue_MCUKernel_CDCVersion_08bit2113_ = 5;
            public static readonly int RDValue_MCUKernel_CDCVersion_10bit2301_ = 6;
            public static readonly int RDValue_MCUKernel_CDCVersion_08bit2301_ = 7;
            public static readonly int RDValue_MCUKernel_CDCVersion_10bit2115_ = 8;
            public static readonly int RDValue_MCUKernel_CDCVersion_08bit2115_ = 9;

            /// <summary>
            /// CMD_SWReset 0x60 goes with Key_SWReset 0xAA.
            /// </summary>
            public readonly int CMD_SWReset = 0x60;
            public readonly int Key_SWReset = 0xAA;

            public readonly int CMD_ButtonSate = 0xA0;

            /// <summary>
            /// Bridge write (0xA1) and read (0xA2); the builders put these after USBID_Vendor,
            /// followed by a Key_ byte naming the bridge setting.
            /// </summary>
            public readonly int CMD_Bridge_Write = 0xA1;
            public readonly int CMD_Bridge_Read = 0xA2;

            /// <summary>
            /// Key 0x00 goes with vfSetI2CAddConfig0 and 0x01 with vfSetI2CAddConfig. B4 to B7 name
            /// byte positions in that block; this class uses only B4_V1X, B5_V2X, B6_CLKMode,
            /// B7_V2X and B7_V4X.
            /// </summary>
            public readonly int Key_I2C_Config0 = 0x00;
            public readonly int Key_I2C_Config = 0x01;
            public readonly int Key_I2C_Config0_B4_V1X = 0x09;
            public readonly int Key_I2C_Config0_B4_V2X = 0x01;
            public readonly int Key_I2C_Config0_B4_V3X = 0x1F;
            public readonly int Key_I2C_Config0_B5_V1X = 0x10;
            public readonly int Key_I2C_Config0_B5_V2X = 0x10;
            public readonly int Key_I2C_Config0_B5_V3X = 0x10;
            public readonly int Key_I2C_Config0_B6_CLKMode = 0x81;
            public readonly int Key_I2C_Config0_B6_PollMode = 0x00;

            public readonly int Key_I2C_Config0_B7_V2X = 0x81;
            public readonly int Key_I2C_Config0_B7_V1X = 0x00;
            public readonly int Key_I2C_Config0_B7_V3X = 0x00;
            public readonly int Key_I2C_Config0_B7_V4X = 0x83;    

            public readonly int Key_Bridge_Version = 0x02;
            public readonly int Key_Bypass_en = 0x03;
            public readonly int Key_Bypass_dis = 0x04;
            public readonly int Key_I2CSlave_dis = 0x05;

            public readonly int Key_HostDelay = 0x06;

            public readonly int Key_I2CSlave_en = 0x0B;

            /// <summary>
            /// Sample-delay choices for the byte after Key_HostDelay; vfSetI2CTimeConfig always
            /// sends Polling90 (0x00), the same value as FreeRun.
            /// </summary>
            public readonly int Key_SampleDelay_B3_Default = 0x0A;
            public readonly int Key_SampleDelay_B3_FreeRun = 0x00;
            // 100 hz -> 10 ms
            // 90 hz -> 11.11 ms
            public readonly int Key_SampleDelay_B3_Polling100 = 0x09;
            public readonly int Key_SampleDelay_B3_Polling90 = 0x00;
            public readonly int Key_SampleDelay_B3_Polling80 = 0x0C;

            /// <summary>
            /// Each write-to-read delay value is its millisecond count: 0x0A = 10, 0x1E = 30, 0x28
            /// = 40, and Default 0x14 equals the 20 ms entry.
            /// </summary>
            public readonly int Key_WrToRdDelay_B4_Default = 0x14;
            public readonly int Key_WrToRdDelay_B4_10ms = 0x0A;
            public readonly int Key_WrToRdDelay_B4_15ms = 0x0F;
            public readonly int Key_WrToRdDelay_B4_20ms = 0x14;
            public readonly int Key_WrToRdDelay_B4_25ms = 0x19;
            public readonly int Key_WrToRdDelay_B4_30ms = 0x1E;
            public readonly int Key_WrToRdDelay_B4_40ms = 0x28;

            /// <summary>
            /// Key_IO_Power is sent by vfSetIOPower and Key_SMB_Frequency by vfSetSMBHz.
            /// </summary>
            public readonly int Key_IO_Power = 0x0E;
            public readonly int Key_SMB_Frequency = 0xFE;
            /// <summary>
            /// Set 100 kHz, 0x01
            /// </summary>
            public readonly int Set_Freq_100K = 0x01;
            /// <summary>
            /// Value is kHz / 100: 0x02 for 200 kHz up to 0x04 for 400 kHz.
            /// </summary>
            public readonly int Set_Freq_200K = 0x02;
            public readonly int Set_Freq_300K = 0x03;
            public readonly int Set_Freq_400K = 0x04;

            public readonly int Key_LEDControl = 0x07;
            /// <summary>
            /// Each LED group value is 0xFE shifted left by its group number: G1 = 0xFE &lt;&lt; 1
            /// = 0x1FC, G7 = 0xFE &lt;&lt; 7 = 0x7F00.
            /// </summary>
            public readonly int LEDMSG_G0 = 0xFE;
            public readonly int LEDMSG_G1 = 0x01FC;
            public readonly int LEDMSG_G2 = 0x03F8;
            public readonly int LEDMSG_G3 = 0x07F0;
            public readonly int LEDMSG_G4 = 0x0FE0;
            public readonly int LEDMSG_G5 = 0x1FC0;
            public readonly int LEDMSG_G6 = 0x3F80;
            public readonly int LEDMSG_G7 = 0x7F00;

            /// <summary>
            /// Each mask clears one bit: 0xDF clears bit 5, 0xBF bit 6 and 0xEF bit 4.
            /// </summary>
            public readonly int LEDMSG_Testing_msk = 0xDF;
            public readonly int LEDMSG_Pass_msk = 0xBF;
            public readonly int LEDMSG_NG_msk = 0xEF;

            public readonly int Key_Port3Control = 0x07;

            public readonly int Key_Port0Control = 0x08;
            public readonly int Key_Port1Control = 0x09;
            public readonly int Key_Port2Control = 0x0A;
            /// <summary>
            /// The Low values clear a single bit (I2CRESET_Low 0xFE clears bit 0, TS2_Low 0xF7
            /// clears bit 3); both High values are 0xFF.
            /// </summary>
            public readonly int I2CRESET_Low = 0xFE;
            public readonly int I2CRESET_High = 0xFF;
            public readonly int TS2_High = 0xFF;
            public readonly int TS2_Low = 0xF7;

            #region I2C ICCMD

            /// <summary>
            /// CMD_I2C_CMD (0xA3) wraps the register reads and writes. Each register here is paired
            /// with a _Num byte count that matches the read length its builder uses: FWVersion_Num
            /// 4, ProtocolVersion_Num 3, MCUKernelVersion_Num 5, PanelInformation_Num 10.
            /// </summary>
            public readonly int CMD_I2C_CMD = 0xA3;
            public readonly int I2CCMD_TouchInfomation = 0x10;
            public readonly int TouchInfomation_Num = 9;

            public readonly int I2CCMD_TouchINF_V2x = 0x10;
            public readonly int TouchINF_V2x_Num = 1;

            public readonly int I2CCMD_TouchReport_V2x = 0x11;
            public readonly int TouchReport_V2x_Num = 5;

            public readonly int I2CCMD_TouchINF_V3x = 0x10;
            public readonly int TouchINF_V3x_Num1 = 31;

            public readonly int I2CCMD_PanelInformation = 0x20;
            public readonly int PanelInformation_Num = 10;

            public readonly int I2CCMD_ScreenInformation = 0x21;
            public readonly int ScreenInformation_Num = 8;

            public readonly int TPCM0_KeyInformation = 0x22;

            public readonly int I2CCMD_SleepMode = 0x30;

            public readonly int I2CCMD_FWVersion = 0x40;
            public readonly int FWVersion_Num = 4;

            public readonly int I2CCMD_VenderID = 0x41;
            public readonly int VenderVersion_Num = 4;

            public readonly int I2CCMD_ProtocolVersion = 0x42;
            public readonly int ProtocolVersion_Num = 3;

            public readonly int I2CCMD_InternelFWVersion = 0x43;
            public readonly int InternelFWVersion_Num = 4;

            /// <summary>
            /// Gesture mode check register 0x52, with 0x51 and 0x50 as the enable and disable keys
            /// and a one-byte reply.
            /// </summary>
            public readonly int I2CCMD_GestureModeCheck = 0x52;
            public readonly int Key_GestureMode_En = 0x51;
            public readonly int Key_GestureMode_Dis = 0x50;
            public readonly int GestureModeCheck_Num = 1;

            //2.2.1 [I2C] TP software reset
            public readonly int CMD_TPSWReset = 0x60;

            //2.2.2 [EX-I2C] Firmware version
            public readonly int I2CCMD_MCUKernelVersion = 0x61;
            public readonly int MCUKernelVersion_Num = 5;

            //2.13.1 Read System Busy Status
            public readonly int I2CCMD_SystemBusy = 0x80;
            /// <summary>
            /// Busy register 0x80 reads back Key_SystemBusy_Free 0x50; vfIGetI2CCMD_SystemBusy
            /// reads the busy byte through the 0x88 header instead of this register.
            /// </summary>
            public readonly int SystemBusy_Num = 0x01;
            public readonly int Key_SystemBusy_Free = 0x50;

            //2.14.1 AP/BL mode check
            public readonly int I2CCMD_BL_AP_ModeCheck = 0xC0;
            /// <summary>
            /// Replies from register 0xC0: 0x5A for AP mode, 0x55 for boot loader mode.
            /// </summary>
            public readonly int Key_APMode = 0x5A;
            public readonly int Key_BLMode = 0x55;

            //2.14.2 Set AP mode
            public readonly int I2CCMD_BL_SetAPMode = 0xC1;

            //2.14.3 Set BL mode
            public readonly int I2CCMD_BL_SetBLMode = 0xC2;

            //2.14.4 BL FW control flow
            public readonly int I2CCMD_BL_Ctrl = 0xC3;

            //2.14.5 BL write enabled
            public readonly int I2CCMD_BL_WriteEnabled = 0xC4;
            public readonly int WriteEn_Num = 10;
            /// <summary>
            /// The two write-enable keys are bitwise complements, 0x5A ^ 0xFF = 0xA5; the
            /// calibration keys below use the same pair.
            /// </summary>
            public readonly int Key_BL_WriteEn_Key0 = 0x5A;
            public readonly int Key_BL_WriteEn_Key1 = 0xA5;

            public readonly int Key_Program_AP = 0x00;
            public readonly int Key_Program_DataFlash = 0x01;

            /// <summary>
            /// The INT variants are the plain program targets with bit 7 set: 0x00 | 0x80 = 0x80
            /// and 0x01 | 0x80 = 0x81.
            /// </summary>
            public readonly int Key_INT_Program_AP = 0x80;
            public readonly int Key_INT_Program_DataFlash = 0x81;
            //2.14.6 BL read data
            public readonly int I2CCMD_BL_ReadData = 0xC5;

            //2.14.7 BL read flash size
            public readonly int I2CCMD_BL_ReadFlashSize = 0xC6;

            //2.14.8 BL checksum
            public readonly int I2CCMD_BL_ReadCheckSum = 0xC7;
            //2.14.9 BL set flash address
            public readonly int I2CCMD_BL_SetFlashAddress = 0xC8;
            //4.x Calibration SetCommand
            public readonly int I2CCMD_Calibration = 0xCC;
            public readonly int Calibration_Num = 0x03;
            public readonly int Key_BL_Calibration_Key0 = 0x5A;
            public readonly int Key_BL_Calibration_Key1 = 0xA5;
            //4.9.8 Calibration sattus query r
            public readonly int I2CCMD_CalibrationStatus = 0xCD;
            public readonly int CalibrationSattus_Num = 0x01;
            /// <summary>
            /// Status values read from register 0xCD, a one-byte reply.
            /// </summary>
            public readonly int Key_MassCalib = 0x5A;
            public readonly int Key_PWROnCalib = 0xA5;
            public readonly int Key_ReCalibFailed = 0xA1;
            public readonly int Key_CalibFailed = 0xA2;

            //4.9.9 Calibration mode mass calibration status erase
            public readonly int I2CCMD_MassCalibStatusErase = 0xCE;

            //3.14 All nodes initial setting
            public readonly int I2CCMD_CDC_Initial = 0xEF;

            //5.x CDC rawdata command
            public readonly int I2CCMDRd_AllDriven_Data_X = 0xE0;
            /// <summary>
            /// Raw CDC data registers run 0xE0 to 0xE3, then 0xE6, 0xE7 and 0xE8 for the button
            /// CDC.
            /// </summary>
            public readonly int I2CCMDRd_AllDriven_Data_Y = 0xE1;
            public readonly int I2CCMDRd_AllNode_Data_X = 0xE2;
            public readonly int I2CCMDRd_AllNode_Data_Y = 0xE3;
            public readonly int I2CCMDRd_AllNode_Fast_Data_X = 0xE6;
            public readonly int I2CCMDRd_AllNode_Fast_Data_Y = 0xE7;
            public readonly int I2CCMDRd_Btn_CDC = 0xE8;

            //5.1.1 Read All Node Data(Reg=0xE0)
            public readonly int Key_AllDriven_X_Data = 0xE0;
            /// <summary>
            /// These Key_ names repeat the register values of the I2CCMDRd_ entries above
            /// (0xE0–0xE3 and 0xE8); the single-ended pair takes 0xE4 and 0xE5.
            /// </summary>
            public readonly int Key_AllDriven_Y_Data = 0xE1;
            public readonly int Key_AllNode_X_Data = 0xE2;
            public readonly int Key_AllNode_Y_Data = 0xE3;

            public readonly int Key_SingleEnded_X_Data = 0xE4;
            public readonly int Key_SingleEnded_Y_Data = 0xE5;

            public readonly int Key_Btn_CDC = 0xE8;

            //4.5.13 TP test mode
            public readonly int I2CCMDWr_TPTestMode = 0xF2;
            /// <summary>
            /// Register 0xF2 takes 0x01 to enable and 0x00 to disable, as vfSetTPTestMode_En and
            /// vfSetTPTestMode_Dis send.
            /// </summary>
            public readonly int Key_TPTestMode_Dis = 0x00;
            public readonly int Key_TPTestMode_En = 0x01;

            //5.1.5 All node initial
            public readonly int I2CCMDWr_AllNodeInitial = 0xF3;
            /// <summary>
            /// Several all-node values repeat: 08bits_RAW_ and Uniformity_ are both 0x06, while
            /// Single_Drive 0x02 and Multi_Drive 0x03 equal Normal_RAW_ and 11bits_Delta_.
            /// </summary>
            public readonly int Key_AllNode_NoCalibration_ = 0x00;
            public readonly int Key_AllNode_Normal_Delta_ = 0x01;
            public readonly int Key_AllNode_Normal_RAW_ = 0x02;
            public readonly int Key_AllNode_11bits_Delta_ = 0x03;
            public readonly int Key_AllNode_11bits_RAW_ = 0x04;
            public readonly int Key_AllNode_08bits_Delta_ = 0x05;
            public readonly int Key_AllNode_08bits_RAW_ = 0x06;
            public readonly int Key_AllNode_Uniformity_ = 0x06;
            public readonly int Key_Single_Drive = 0x02;
            public readonly int Key_Multi_Drive = 0x03;

            public readonly int Key_AllNode_08bits_Type2_RAW_ = 0x0B;

            public readonly int Key_AllDriven_MicroShort_ICOnly_ = 0x09;
            /// <summary>
            /// Each micro-short key has a matching delay value: 30 for IC only, 1000 with loading.
            /// </summary>
            public readonly int DelayTime_MicroShort_ICOnly_ = 30;

            public readonly int Key_AllDriven_MicroShort_wLoading_ = 0x0A;
            public readonly int DelayTime_MicroShort_wLoading_ = 1000;

            public readonly int Key_AllNode_08bits_2301_Open_ = 12;
            public readonly int Key_AllNode_08bits_2115_Open_ = 2;

            //5.1.6 Protocol Mode
            public readonly int I2CCMDWr_ProtocolMode = 0xF4;
            /// <summary>
            /// One-byte payload for register 0xF4, as sent by vfSetProtocolMode.
            /// </summary>
            public readonly int ProtocolMode_Num = 0x01;
            public readonly int Key_Protocol_WelroVik = 0x51;
            public readonly int Key_Protocol_Default = 0x50;

            //5.1.7 TP enhance test mode
            public readonly int I2CCMDWr_TPEnhanceTestMode = 0xF5;
            /// <summary>
            /// Enhance test mode on register 0xF5, one byte: 0x05, 0x01 or 0x04.
            /// </summary>
            public readonly int TPEnhanceTestMode_Num = 0x01;
            public readonly int Key_INT_High = 0x05;
            public readonly int Key_INT_Low = 0x01;
            public readonly int Key_Leave_Mode = 0x04;
            #endregion

            #region USB CMD

            /// <summary>
            /// Sent straight after USBID_Vendor without CMD_I2C_CMD. USBCMD_TestMode is 0xF2, the
            /// same value as I2CCMDWr_TPTestMode, but it goes out as a USB command.
            /// </summary>
            public readonly int USBCMD_EngineerMode = 0xF1;
            public readonly int Key_EngineerMode_Dis = 0x00;
            public readonly int Key_EngineerMode_En = 0x01;

            public readonly int USBCMD_TestMode = 0xF2;
            public readonly int Key_USBTestMode_Dis = 0x00;
            public readonly int Key_USBTestMode_En = 0x01;

            #endregion
        }
        #endregion
    }
}
