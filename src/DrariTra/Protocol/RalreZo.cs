using System;
using System.Collections.Generic;
using System.Windows.Forms;
using GlobeVariable;


namespace DrariTra.Protocol
{
    /// <summary>
    /// This class is the base protocol: it holds the named constants, the script-row builders and a
    /// shared variable table. Device-specific subclasses override the empty virtual builders and
    /// vfProtocol_Project.
    /// </summary>
    public class RalreZo
    {

        #region 原始定義值
        // <summary>
        /// 0：原始定義
        /// </summary>
        public enum ScriptName
        {
            /// <summary>
            /// The enum's numeric codes are written as decimal text into script column 0.
            /// Reordering the members changes every stored code.
            /// </summary>
            inUSBWriteOnly,     //單向傳輸
            /// <summary>
            /// This is a query row; a response row follows it.
            /// </summary>
            inUSBQuery,         //詢問
            /// <summary>
            /// This is the response-parsing row.
            /// </summary>
            inUSBQueryRespons,  //詢問回應
            /// <summary>
            /// This marks the start of the read thread.
            /// </summary>
            inReadThread_En,    //Read Thread Start
            /// <summary>
            /// This sets the decode mode.
            /// </summary>
            inDecodeMode,       //解碼模式
            /// <summary>
            /// This marks the end of the read thread.
            /// </summary>
            inReadThread_Dis,   //Read Thread End
            /// <summary>
            /// This value is in milliseconds.
            /// </summary>
            inDelay,             //驅動Delay(ms)
            /// <summary>
            /// This value is in milliseconds.
            /// </summary>
            inDelay_A,              //驅動Delay_A(ms)
            /// <summary>
            /// This is a delegate call.
            /// </summary>
            inDelegateFunction, //委派的Function
            /// <summary>
            /// This is a one-way AC write.
            /// </summary>
            inUSBWriteAC,           //單向傳輸驅動AC
            /// <summary>
            /// This is an AC command.
            /// </summary>
            inUSBAC,                //驅動AC命令  

        }
        /// <summary>
        /// 屏幕信息枚舉
        /// </summary>
        public enum Screen
        {
            /// <summary>
            /// 螢幕信息左X下緣
            /// </summary>
            ScreenInfoXmin,
            /// <summary>
            /// 螢幕信息左Y下緣
            /// </summary>
            ScreenInfoYmin,
            /// <summary>
            /// 螢幕信息右X上緣
            /// </summary>
            ScreenInfoXmax,
            /// <summary>
            /// 螢幕信息右Y上緣
            /// </summary>
            ScreenInfoYmax,
            /// <summary>
            /// 有效顯示區左X下緣
            /// </summary>
            AAXmin,
            /// <summary>
            /// 有效顯示區左Y下緣
            /// </summary>
            AAYmin,
            /// <summary>
            /// 有效顯示區右X上緣
            /// </summary>
            AAXmax,
            /// <summary>
            /// 有效顯示區右Y上緣
            /// </summary>
            AAYmax,

        }

        /// <summary>
        /// 0: Protocol Limit 屬性
        /// </summary>
        public enum PL
        {
            /// <summary>
            /// 觸控螢幕大小，左X下緣
            /// </summary>
            PanelInfoXmax,
            /// <summary>
            /// 觸控螢幕大小，左Y下緣
            /// </summary>
            PanelInfoYmax,
            /// <summary>
            /// Que length
            /// </summary>
            Xchannel_Nu,
            /// <summary>
            /// Scan Mode
            /// </summary>
            Ychannel_Nu,
            /// <summary>
            /// 最大觸控點
            /// </summary>
            Max_Point,
            /// <summary>
            /// 觸控鍵數
            /// </summary>
            TuhKeychaNu,
            /// <summary>
            /// 觸控捲軸數量
            /// </summary>
            TuhKeyScrollmax,
        }

        /// <summary>
        /// Report command codes, read from the byte at index 1 of a report.
        /// </summary>
        public enum enPtCmd
        {
            MP_INT_STATUS = 0xA4,
            PTINFO_I2C_ERROR = 0xF0,
        }


        /// <summary>
        /// USB Bridge 只寫命令的權限
        /// </summary>
        public class PTLDefine
        {
            /// <summary>
            /// USB Bridge 控制命令
            /// </summary>
            public readonly int USBID_Vendor = 0x03; // H
            /// <summary>
            /// Bridge IC軟體復位
            /// </summary>
            public readonly int CMD_SWReset = 0x60;
            /// <summary>
            /// Bridge IC 軟體復位之確認碼
            /// </summary>
            public readonly int Key_SWReset = 0xAA; //表示 reset device (Bootloader?)
            /// <summary>
            /// 鍵盤模組按鍵狀態
            /// </summary>
            public readonly int CMD_ButtonSate = 0xA0;
            /// <summary>
            /// I2C 寫入命令
            /// </summary>
            public readonly int CMD_Bridge_Write = 0xA1;
            /// <summary>
            /// I2C 讀取命令
            /// </summary>
            public readonly int CMD_Bridge_Read = 0xA2;
            /// <summary>
            /// I2C Config1 基本版
            /// </summary>
            public readonly int Key_I2C_Config0 = 0x00; // 80
            /// <summary>
            /// I2C Config1
            /// </summary>
            public readonly int Key_I2C_Config = 0x01; // 81
            /// <summary>
            /// I2C 基本設定 1 (Byte 4:V1X)
            /// </summary>
            public readonly int Key_I2C_Config0_B4_V1X = 0x09;
            /// <summary>
            /// I2C 基本設定 1 (Byte 4:V2X~V5X)
            /// </summary>
            public readonly int Key_I2C_Config0_B4_V2X = 0x01;
            /// <summary>
            /// I2C 基本設定 1 (Byte 4:V3X)
            /// </summary>
            public readonly int Key_I2C_Config0_B4_V3X = 0x1F;
            /// <summary>
            /// I2C 基本設定 1 (Byte 5:V1X)
            /// </summary>
            public readonly int Key_I2C_Config0_B5_V1X = 0x10;
            /// <summary>
            /// I2C 基本設定 1 (Byte 5:V2X~5X)
            /// </summary>
            public readonly int Key_I2C_Config0_B5_V2X = 0x10;
            /// <summary>
            /// I2C 基本設定 1 (Byte 5:V3X)
            /// </summary>
            public readonly int Key_I2C_Config0_B5_V3X = 0x10;
            /// <summary>
            /// I2C 基本設定 1 (Byte 6:V1X-)
            /// </summary>
            public readonly int Key_I2C_Config0_B6_CLKMode = 0x81;
            /// <summary>
            /// I2C 基本設定 1 (Byte 6:V1X-)
            /// </summary>
            public readonly int Key_I2C_Config0_B6_PollMode = 0x0;
            /// <summary>
            /// I2C 基本設定 1 (Byte 7:V2X)
            /// </summary>
            public readonly int Key_I2C_Config0_B7_V2X = 0x81;
            /// <summary>
            /// I2C 基本設定 1 (Byte 7:V1X)
            /// </summary>
            public readonly int Key_I2C_Config0_B7_V1X = 0x0;
            /// <summary>
            /// I2C 基本設定 1 (Byte 7:V3X)
            /// </summary>
            public readonly int Key_I2C_Config0_B7_V3X = 0x0;

            /// <summary>
            /// Bridge IC版控
            /// </summary>
            public readonly int Key_Bridge_Version = 0x02;
            /// <summary>
            /// USB Pass through (呼叫command後，模組進入到bypass 模式)
            /// </summary>
            public readonly int Key_Bypass_en = 0x03;
            /// <summary>
            /// USB Pass through 脫離(模組進入到正常運作模式)
            /// </summary>
            public readonly int Key_Bypass_dis = 0x04;
            /// <summary>
            /// I2C Slave 脫離
            /// </summary>
            public readonly int Key_I2CSlave_dis = 0x05;
            /// <summary>
            /// Host Delay 延遲
            /// </summary>
            public readonly int Key_HostDelay = 0x06;
            /// <summary>
            /// I2C Slave 開啟
            /// </summary>
            public readonly int Key_I2CSlave_en = 0x0B; // 11

            /// <summary>
            ///Sample Delay時間
            /// </summary>
            public readonly int Key_SampleDelay_B3_Default = 10;
            /// <summary>
            ///Sample Delay時間(Free Run:0ms)
            /// </summary>
            public readonly int Key_SampleDelay_B3_FreeRun = 0;
            /// <summary>
            ///Sample Delay時間(Polling 100Hz=9ms)
            /// </summary>
            public readonly int Key_SampleDelay_B3_Polling100 = 9;
            /// <summary>
            /// Sample Delay時間(Polling 90Hz=0ms)
            /// </summary>
            public readonly int Key_SampleDelay_B3_Polling90 = 0;
            /// <summary>
            /// Sample Delay時間(Polling 80Hz=12ms)
            /// </summary>
            public readonly int Key_SampleDelay_B3_Polling80 = 12;
            /// <summary>
            ///Write to Read Delay
            ///B4 (I2CcmdDelay): define the 1st Write to Read Delay time within a package. I2C cmd Delay timing (Polling mode ONLY) is from command finish to 1st Read toggle. Each Bridge_I2C W and R will reset the I2C Cmd Delay counter.
            /// </summary>
            public readonly int Key_WrToRdDelay_B4_Default = 20;
            /// <summary>
            /// Write to Read Delay(10ms) 在Initial時可延遲的時間, 其餘為20ms
            /// </summary>
            public readonly int Key_WrToRdDelay_B4_10ms = 10;
            /// <summary>
            /// Write to Read Delay(15ms) 在Initial時可延遲的時間, 其餘為20ms
            /// </summary>
            public readonly int Key_WrToRdDelay_B4_15ms = 15;
            /// <summary>
            /// Write to Read Delay(20ms)
            /// </summary>
            public readonly int Key_WrToRdDelay_B4_20ms = 20;
            /// <summary>
            /// Write to Read Delay(25ms)
            /// </summary>
            public readonly int Key_WrToRdDelay_B4_25ms = 25;
            /// <summary>
            /// Write to Read Delay(30ms)
            /// </summary>
            public readonly int Key_WrToRdDelay_B4_30ms = 30;
            /// <summary>
            /// Write to Read Delay(40ms)
            /// </summary>
            public readonly int Key_WrToRdDelay_B4_40ms = 40;

            /// <summary>
            /// 開啟Panel供電
            /// </summary>
            public readonly int Key_IO_Power = 0xE;
            /// <summary>
            /// SMB 頻率切換
            /// </summary>
            public readonly int Key_SMB_Frequency = 0xFE;
            /// <summary>
            /// SMB 頻率=100k
            /// </summary>
            public readonly int Set_Freq_100K = 0x01;
            /// <summary>
            /// SMB 頻率=200k
            /// </summary>
            public readonly int Set_Freq_200K = 0x02;
            /// <summary>
            /// SMB 頻率=300k
            /// </summary>
            public readonly int Set_Freq_300K = 0x03;
            /// <summary>
            /// SMB 頻率=400k
            /// </summary>
            public readonly int Set_Freq_400K = 0x04;


            /// <summary>
            /// LED控制
            /// </summary>
            public readonly int Key_LEDControl = 0x7;
            /// <summary>
            ///  	bit0: 0  關閉 0xFE
            ///         1  開啟 0xFF
            ///  	
            ///  	bit1: 0  關閉 0xFD
            ///         1  開啟 0xFF
            ///  	
            ///  	bit2: 0  關閉 0xFB
            ///         1  開啟 0xFF
            ///  	
            ///  	bit3: 0  關閉 0xF7
            ///         1  開啟 0xFF
            ///  
            ///  	bit4: 0  關閉 0xEF
            ///         1  開啟 0xFF
            ///  
            ///  	bit5: 0  關閉 0xDF
            ///         1  開啟 0xFF
            ///  
            /// bit6: 0  關閉 0xBF
            ///         1  開啟 0xFF
            ///  
            /// bit7: 0  關閉 0x7F
            ///         1  開啟 0xFF
            /// </summary>
            public readonly int LEDMSG_G0 = 0xFE;
            /// <summary>
            /// Each of these values is 0xFE shifted left by its group index. For example, G1 = 0xFE
            /// &lt;&lt; 1 = 0x1FC.
            /// </summary>
            public readonly int LEDMSG_G1 = 0x1FC;
            /// <summary>
            /// These continue the shift pattern.
            /// </summary>
            public readonly int LEDMSG_G2 = 0x3F8;
            /// <summary>
            /// These continue the shift pattern.
            /// </summary>
            public readonly int LEDMSG_G3 = 0x7F0;
            /// <summary>
            /// These continue the shift pattern.
            /// </summary>
            public readonly int LEDMSG_G4 = 0xFE0;
            /// <summary>
            /// These continue the shift pattern.
            /// </summary>
            public readonly int LEDMSG_G5 = 0x1FC0;
            /// <summary>
            /// These continue the shift pattern.
            /// </summary>
            public readonly int LEDMSG_G6 = 0x3F80;
            /// <summary>
            /// G7 is 0xFE shifted left by 7.
            /// </summary>
            public readonly int LEDMSG_G7 = 0x7F00;

            /// <summary>
            /// 恆亮黃光
            /// </summary>
            public readonly int LEDMSG_Testing_msk = 0xDF;
            /// <summary>
            /// 恆亮藍光
            /// </summary>
            public readonly int LEDMSG_Pass_msk = 0xBF;
            /// <summary>
            /// 恆亮紅光
            /// </summary>
            public readonly int LEDMSG_NG_msk = 0xEF;

            /// <summary>
            /// 設定Port 3輸出高低電位
            /// </summary>
            public readonly int Key_Port3Control = 0x07;
            /// <summary>
            /// 設定Port0輸出高低電位
            /// </summary>
            public readonly int Key_Port0Control = 0x08;
            /// <summary>
            /// 設定Port1輸出高低電位
            /// </summary>
            public readonly int Key_Port1Control = 0x09;
            /// <summary>
            /// 設定Port2輸出高低電位
            /// </summary>
            public readonly int Key_Port2Control = 0x0A;
            /// <summary>
            /// 拉低TS2(I2C Reset Low)
            /// </summary>
            public readonly int I2CRESET_Low = 0xFE;
            /// <summary>
            ///  拉高TS2(I2C Reset High)
            /// </summary>
            public readonly int I2CRESET_High = 0xFF;
            /// <summary>
            /// SMBUS 拉高 (這一行僅針對 1200 架構), 新架構此命令以變更為不拉回。
            /// </summary>
            public readonly int TS2_High = 0xFF;

            /// <summary>
            /// SMBUS 拉低 (這一行僅針對 1200 架構), 新架構此命令以變更為不拉回。
            /// </summary>
            public readonly int TS2_Low = 0xF7;
            /// <summary>
            /// Write Stop Flag 功能
            /// </summary>
            public readonly int Key_I2CWStopControl = 0x12;
            /// <summary>
            /// 關閉Write Stop Flag
            /// </summary>
            public readonly int I2CWStopControl_Dis = 0x0;
            /// <summary>
            /// 開啟Write Stop Flag
            /// </summary>
            public readonly int I2CWStopControl_En = 0x1;
            /// <summary>
            /// I2C 命令，此命令表示後續命令將做為下達命令功能，非確認值。
            /// </summary>
            public readonly int CMD_I2C_CMD = 0xA3;
            /// <summary>
            /// Query Touch Information: Swipe Information & Dreta Unit 延遲5ms後使用
            /// </summary>
            public readonly int I2CCMD_TouchInfomation = 0x10;
            /// <summary>
            /// I2CCMD_TouchInfomation:Rerturn 9 byte [含Return 長度]
            /// </summary>
            public readonly int TouchInfomation_Num = 0x9;

            /// <summary>
            /// Query Touch Information V2X:Swipe Information & 
            /// </summary>
            public readonly int I2CCMD_TouchINF_V2x = 0x10;
            /// <summary>
            /// TouchINF_V2x:Rerturn 2 byte
            /// </summary>
            public readonly int TouchINF_V2x_Num = 0x1;
            /// <summary>
            /// Query Touch Report V2X:Swipe Information & 
            /// </summary>
            public readonly int I2CCMD_TouchReport_V2x = 0x11;
            /// <summary>
            /// TouchReport_V2x:Rerturn 6 byte
            /// </summary>
            public readonly int TouchReport_V2x_Num = 0x5;

            /// <summary>
            /// Query TP Touch I2C/SPI Packet 
            /// </summary>
            public readonly int I2CCMD_TouchINF_V3x = 0x10;
            /// <summary>
            /// This is the return length paired with I2CCMD_TouchINF_V3x.
            /// </summary>
            public readonly int TouchINF_V3x_Num1 = 0x1F;

            /// <summary>
            /// Get Panel Resolution 
            /// </summary>
            public readonly int I2CCMD_PanelInformation = 0x20;
            /// <summary>
            /// PanelInformation:Rerturn 10 byte
            /// </summary>
            public readonly int PanelInformation_Num = 0xA;

            /// <summary>
            /// Query Screen Information
            /// </summary>
            public readonly int I2CCMD_ScreenInformation = 0x21;
            /// <summary>
            /// ScreenInformation:Rerturn 8 byte
            /// </summary>
            public readonly int ScreenInformation_Num = 0x8;
            /// <summary>
            /// This code follows ScreenInformation 0x21 in the I2C command sequence.
            /// </summary>
            public readonly int TPCM0_KeyInformation = 0x22;

            /// <summary>
            /// Sleep Mode Control 睡眠模式切換
            /// </summary>
            public readonly int I2CCMD_SleepMode = 0x30;

            /// <summary>
            /// Query firmware version
            /// </summary>
            public readonly int I2CCMD_FWVersion = 0x40;
            /// <summary>
            /// FW版本讀取位元數
            /// </summary>
            public readonly int FWVersion_Num = 0x4;


            /// <summary>
            /// Query Vender ID version
            /// </summary>
            public readonly int I2CCMD_VenderID = 0x41;
            /// <summary>
            /// Vender版本讀取位元數
            /// </summary>
            public readonly int VenderVersion_Num = 0x4;

            /// <summary>
            /// Query Protocol Version
            /// </summary>
            public readonly int I2CCMD_ProtocolVersion = 0x42;
            /// <summary>
            /// 通訊協版讀取位元數
            /// </summary>
            public readonly int ProtocolVersion_Num = 0x3;

            /// <summary>
            /// This code queries the internal firmware version.
            /// </summary>
            public readonly int I2CCMD_InternelFWVersion = 0x43;
            /// <summary>
            /// 內部Firmware/模組型號讀取位元
            /// </summary>
            public readonly int InternelFWVersion_Num = 0x4;

            /// <summary>
            /// Gesture Mode
            /// </summary>
            public readonly int I2CCMD_GestureModeCheck = 0x52;
            /// <summary>
            /// Gesture Mode 開啟
            /// </summary>
            public readonly int Key_GestureMode_En = 0x51;
            /// <summary>
            /// Gesture Mode 關閉
            /// </summary>
            public readonly int Key_GestureMode_Dis = 0x50;
            /// <summary>
            /// Gesture Mode 模式讀取長度
            /// </summary>
            public readonly int GestureModeCheck_Num = 0x1;



            /// <summary>
            /// TP軟體復位
            /// 後續發送01 00 軟體復位*)
            /// / 常用於計算Open/Short R 值前的 Reset
            /// (2183/2301: TP固定為Script,
            /// 其他系列TP為可選擇，常用於計算Open/Short 
            /// R 值前的 Reset)
            /// </summary>
            public readonly int CMD_TPSWReset = 0x60;
         
            /// <summary>
            /// Query MCU Kernel Version, Return 5 byte
            /// </summary>
            public readonly int I2CCMD_MCUKernelVersion = 0x61;
            /// <summary>
            /// MCU Kernel Version讀取位元
            /// </summary>
            public readonly int MCUKernelVersion_Num = 0x5;
            /// <summary>
            /// Each device type is identified by a pair of values: the first and second
            /// kernel-version bytes.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion0_Silab349_ = 0x01;
            /// <summary>
            /// This pairs with the byte above.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion1_Silab349_ = 0x00;
            /// <summary>
            /// This starts the next pair.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion0_Silab381_ = 0x01;
            /// <summary>
            /// This pairs with the byte above.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion1_Silab381_ = 0x01;
            /// <summary>
            /// This starts the next pair.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion0_Silab342_ = 0x01;
            /// <summary>
            /// This pairs with the byte above.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion1_Silab342_ = 0x02;

            /// <summary>
            /// Each kernel family has its own first byte.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion0_M2I_ = 0x03;
            /// <summary>
            /// This pairs with the byte above.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion1_M2I_ = 0x00;
            /// <summary>
            /// This starts the next pair.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion0_M2J_ = 0x03;
            /// <summary>
            /// This pairs with the byte above.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion1_M2J_ = 0x01;

            /// <summary>
            /// This family shares first byte 0x03 with M2I and M2J.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion0_M2K_ = 0x03;
            /// <summary>
            /// This pairs with the byte above.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion1_M2K_ = 0x02;
            /// <summary>
            /// This starts the next pair.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion0_M2L_ = 0x03;
            /// <summary>
            /// This pairs with the byte above.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion1_M2L_ = 0x19;

            /// <summary>
            /// This family also uses first byte 0x03.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion0_M2V_ = 0x03;
            /// <summary>
            /// This pairs with the byte above.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion1_M2V_ = 0x20;


            /// <summary>
            /// 機種型號
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion0_2201_ = 0x06;
            /// <summary>
            /// This is the second byte, paired with the 0x06 first byte above.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion1_2201_ = 0x00;
            /// <summary>
            /// These values continue the first-byte and second-byte pairs.
            /// </summary>
            public static readonly int RDValue_MCUKernelVersion0_2102S_ = 0x02;
            public static readonly int RDValue_MCUKernelVersion1_2102S_ = 0x00;
            public static readonly int RDValue_MCUKernelVersion0_2103S_ = 0x02;
            public static readonly int RDValue_MCUKernelVersion1_2103S_ = 0x01;
            public static readonly int RDValue_MCUKernelVersion0_2102T_ = 0x02;
            public static readonly int RDValue_MCUKernelVersion1_2102T_ = 0x02;
            public static readonly int RDValue_MCUKernelVersion0_2103T_ = 0x02;
            public static readonly int RDValue_MCUKernelVersion1_2103T_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion0_2111_ = 0x02;
            public static readonly int RDValue_MCUKernelVersion1_2111_ = 0x04;
            public static readonly int RDValue_MCUKernelVersion0_2190_ = 0x02;
            public static readonly int RDValue_MCUKernelVersion1_2190_ = 0x05;
            public static readonly int RDValue_MCUKernelVersion0_2113_BL_ = 0x05;
            public static readonly int RDValue_MCUKernelVersion1_2113_BL_ = 0x00;
            public static readonly int RDValue_MCUKernelVersion0_2113A_ = 0x05;
            public static readonly int RDValue_MCUKernelVersion1_2113A_ = 0x11;
            public static readonly int RDValue_MCUKernelVersion0_2113B_ = 0x05;
            public static readonly int RDValue_MCUKernelVersion1_2113B_ = 0x12;
            public static readonly int RDValue_MCUKernelVersion0_2139_ = 0x05;
            public static readonly int RDValue_MCUKernelVersion1_2139_ = 0x13;
            public static readonly int RDValue_MCUKernelVersion0_2125_ = 0x05;
            public static readonly int RDValue_MCUKernelVersion1_2125_ = 0x14;
            public static readonly int RDValue_MCUKernelVersion0_2839_ = 0x05;
            public static readonly int RDValue_MCUKernelVersion1_2839_ = 0x81;
            public static readonly int RDValue_MCUKernelVersion0_2839G_ = 0x05;
            public static readonly int RDValue_MCUKernelVersion1_2839G_ = 0xC2;
            public static readonly int RDValue_MCUKernelVersion0_2830_ = 0x05;
            public static readonly int RDValue_MCUKernelVersion1_2830_ = 0xC3;
            public static readonly int RDValue_MCUKernelVersion0_2107_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2107_ = 0x00;
            public static readonly int RDValue_MCUKernelVersion0_2107T_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2107T_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion0_2107F_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2107F_ = 0x04;
            public static readonly int RDValue_MCUKernelVersion0_2107U_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2107U_ = 0x05;
            public static readonly int RDValue_MCUKernelVersion0_2150_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2150_ = 0x06;
            public static readonly int RDValue_MCUKernelVersion0_2197_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2197_ = 0x0D;
            public static readonly int RDValue_MCUKernelVersion0_2151_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2151_ = 0x07;
            public static readonly int RDValue_MCUKernelVersion0_2151U_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2151U_ = 0x0C;
            public static readonly int RDValue_MCUKernelVersion0_2645_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2645_ = 0x0E;
            public static readonly int RDValue_MCUKernelVersion0_2645U_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2645U_ = 0x0F;
            public static readonly int RDValue_MCUKernelVersion0_2656_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2656_ = 0x0A;
            public static readonly int RDValue_MCUKernelVersion0_2656U_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2656U_ = 0x10;
            public static readonly int RDValue_MCUKernelVersion0_2303_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2303_ = 0x22;
            public static readonly int RDValue_MCUKernelVersion0_2807_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2807_ = 0x15;
            public static readonly int RDValue_MCUKernelVersion0_2856_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2856_ = 0x17;
            public static readonly int RDValue_MCUKernelVersion0_2108_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2108_ = 0x08;
            public static readonly int RDValue_MCUKernelVersion0_2108U_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2108U_ = 0x09;
            public static readonly int RDValue_MCUKernelVersion0_2108A_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2108A_ = 0x0B;
            public static readonly int RDValue_MCUKernelVersion0_2665_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2665_ = 0x11;
            public static readonly int RDValue_MCUKernelVersion0_2665U_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2665U_ = 0x12;
            public static readonly int RDValue_MCUKernelVersion0_2672_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2672_ = 0x13;
            public static readonly int RDValue_MCUKernelVersion0_2672U_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2672U_ = 0x14;
            public static readonly int RDValue_MCUKernelVersion0_2872_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2872_ = 0x18;
            public static readonly int RDValue_MCUKernelVersion0_2302_ = 0x03;
            public static readonly int RDValue_MCUKernelVersion1_2302_ = 0x21;

            /// <summary>
            /// These are single-byte identifiers, listed separately from the two-byte kernel pairs
            /// above.
            /// </summary>
            public static readonly int RDValue_MCUKernel_CDCVersion_2101_ = 0x01;
            /// <summary>
            /// These codes continue in sequence.
            /// </summary>
            public static readonly int RDValue_MCUKernel_CDCVersion_11bit2106_ = 0x02;
            /// <summary>
            /// These codes continue in sequence.
            /// </summary>
            public static readonly int RDValue_MCUKernel_CDCVersion_08bit2106_ = 0x03;
            /// <summary>
            /// These codes continue in sequence.
            /// </summary>
            public static readonly int RDValue_MCUKernel_CDCVersion_10bit2113_ = 0x04;
            /// <summary>
            /// These codes continue in sequence.
            /// </summary>
            public static readonly int RDValue_MCUKernel_CDCVersion_08bit2113_ = 0x05;
            /// <summary>
            /// These codes continue in sequence.
            /// </summary>
            public static readonly int RDValue_MCUKernel_CDCVersion_10bit2301_ = 0x06;
            /// <summary>
            /// These codes continue in sequence.
            /// </summary>
            public static readonly int RDValue_MCUKernel_CDCVersion_08bit2301_ = 0x07;
            /// <summary>
            /// These codes continue in sequence.
            /// </summary>
            public static readonly int RDValue_MCUKernel_CDCVersion_10bit2115_ = 0x08;
            /// <summary>
            /// This is the last code in the sequence.
            /// </summary>
            public static readonly int RDValue_MCUKernel_CDCVersion_08bit2115_ = 0x09;
            //--------------------------------------------------------


            public readonly int I2CCMD_SystemBusy = 0x80;
            /// <summary>
            /// This is the reply length for the system-busy query.
            /// </summary>
            public readonly int SystemBusy_Num = 0x1;
            /// <summary>
            /// This value is the same 0x50 as CheckSystemBusy's starting value.
            /// </summary>
            public readonly int Key_SystemBusy_Free = 0x50;
            /// <summary>
            /// This is the default command value.
            /// </summary>
            public static readonly int CMD_Default = 0x00;
            /// <summary>
            /// This is the acknowledgement byte code.
            /// </summary>
            public static readonly int CMD_USB_ACK = 0xAC;

            /// <summary>
            /// This queries whether the device is in bootloader or application mode.
            /// </summary>
            public readonly int I2CCMD_BL_AP_ModeCheck = 0xC0;
            /// <summary>
            /// The comment shows that 0x5A is the ASCII code for the letter 'Z'.
            /// </summary>
            public readonly int Key_APMode = 0x5A;//'Z'
            public readonly int Key_BLMode = 0x55;
            /// <summary>
            /// This sets application mode.
            /// </summary>
            public readonly int I2CCMD_BL_SetAPMode = 0xC1;
            /// <summary>
            /// This sets bootloader mode.
            /// </summary>
            public readonly int I2CCMD_BL_SetBLMode = 0xC2;
            /// <summary>
            /// This is the bootloader control command.
            /// </summary>
            public readonly int I2CCMD_BL_Ctrl = 0xC3;
            /// <summary>
            /// This enables bootloader writes.
            /// </summary>
            public readonly int I2CCMD_BL_WriteEnabled = 0xC4;
            /// <summary>
            /// The count includes the return-length byte.
            /// </summary>
            public readonly int WriteEn_Num = 0x0A; //10byte [含Return 長度]
            /// <summary>
            /// This is the first write-enable key.
            /// </summary>
            public readonly int Key_BL_WriteEn_Key0 = 0x5A;
            /// <summary>
            /// This is the second write-enable key.
            /// </summary>
            public readonly int Key_BL_WriteEn_Key1 = 0xA5;
            /// <summary>
            /// These select the program target; the 0x80 bit marks the INT variants.
            /// </summary>
            public readonly int Key_Program_AP = 0x00;
            /// <summary>
            /// This selects the data-flash target.
            /// </summary>
            public readonly int Key_Program_DataFlash = 0x01;
            /// <summary>
            /// This selects the INT application target.
            /// </summary>
            public readonly int Key_INT_Program_AP = 0x80;
            /// <summary>
            /// This selects the INT data-flash target.
            /// </summary>
            public readonly int Key_INT_Program_DataFlash = 0x81;
            /// <summary>
            /// These are the remaining bootloader commands, numbered in sequence.
            /// </summary>
            public readonly int I2CCMD_BL_ReadData = 0xC5;
            /// <summary>
            /// This reads the flash size.
            /// </summary>
            public readonly int I2CCMD_BL_ReadFlashSize = 0xC6;
            /// <summary>
            /// This reads the checksum.
            /// </summary>
            public readonly int I2CCMD_BL_ReadCheckSum = 0xC7;
            /// <summary>
            /// This sets the flash address.
            /// </summary>
            public readonly int I2CCMD_BL_SetFlashAddress = 0xC8;

            /// <summary>
            /// Calibration & CheckSum 
            /// </summary>
            public readonly int I2CCMD_Calibration = 0xCC;
            /// <summary>
            /// Calibration_Num
            /// </summary>
            public readonly int Calibration_Num = 0x3; //3byte [含Return 長度]
            /// <summary>
            /// Calibration_Num
            /// </summary>
            public readonly int Key_BL_Calibration_Key0 = 0x5A;
            /// <summary>
            /// Calibration_Num
            /// </summary>
            public readonly int Key_BL_Calibration_Key1 = 0xA5;
            /// <summary>
            /// This is the calibration status query; its one-byte return length follows.
            /// </summary>
            public readonly int I2CCMD_CalibrationStatus = 0xCD;
            /// <summary>
            ///  Return 1 byte [含Return 長度]
            /// </summary>
            public readonly int CalibrationSattus_Num = 0x1;
            /// <summary>
            /// Mass Calibration
            /// </summary>
            public readonly int Key_MassCalib = 0x5A;
            /// <summary>
            /// Power on Calibration
            /// </summary>
            public readonly int Key_PWROnCalib = 0xA5;
            /// <summary>
            ///5置為0xA1表示recalibrate failed。
            /// </summary>
            public readonly int Key_ReCalibFailed = 0xA1;
            /// <summary>
            ///5置為0xA2表CalibrationStatus命令執行當次calibration failed
            /// </summary>
            public readonly int Key_CalibFailed = 0xA2;
            /// <summary>
            /// Mass Calibration Status Erase
            /// </summary>
            public readonly int I2CCMD_MassCalibStatusErase = 0xCE;

            /// <summary>
            /// 驅動ALL DrivenX Data-CDC  224 0xFF 
            /// </summary>
            public readonly int I2CCMDRd_AllDriven_Data_X = 0xE0;
            /// <summary>
            /// 驅動ALL DrivenY Data-CDC  225 0xFF 
            /// </summary>
            public readonly int I2CCMDRd_AllDriven_Data_Y = 0xE1;

            /// <summary>
            /// 驅動ALL NodeX Data- CDC   226 0xFF
            /// </summary>
            public readonly int I2CCMDRd_AllNode_Data_X = 0xE2;
            /// <summary>
            /// 驅動 ALL NodeY Data-CDC 227  0xFF
            /// </summary>
            public readonly int I2CCMDRd_AllNode_Data_Y = 0xE3;

            /// <summary>
            ///驅動 ALL Node X Fast CDC
            /// Non 無校正，回傳為 2501 rows X num x 2bytes
            /// </summary>
            public readonly int I2CCMDRd_AllNode_Fast_Data_X = 0xE6;
            /// <summary>///
            /// 驅動 ALL Node X Fast CDC
            /// Non 無校正，回傳為 2501 rows X num x 2bytes
            /// </summary>
            public readonly int I2CCMDRd_AllNode_Fast_Data_Y = 0xE7;

            /// <summary>
            /// 按鍵模組 All Node CDC
            /// 從Release底層取得
            /// </summary>
            public readonly int I2CCMDRd_Btn_CDC = 0xE8;
            /// <summary>
            /// This is the CDC initial command code.
            /// </summary>
            public readonly int I2CCMD_CDC_Initial = 0xEF;
            /// <summary>
            /// These keys repeat the read command codes 0xE0 through 0xE3.
            /// </summary>
            public readonly int Key_AllDriven_X_Data = 0xE0;
            /// <summary>
            /// The keys continue in order.
            /// </summary>
            public readonly int Key_AllDriven_Y_Data = 0xE1;
            /// <summary>
            /// The keys continue in order.
            /// </summary>
            public readonly int Key_AllNode_X_Data = 0xE2;
            /// <summary>
            /// The keys continue in order.
            /// </summary>
            public readonly int Key_AllNode_Y_Data = 0xE3;
            /// <summary>
            /// These single-ended codes are not listed among the read commands.
            /// </summary>
            public readonly int Key_SingleEnded_X_Data = 0xE4;
            /// <summary>
            /// This is the Y single-ended code.
            /// </summary>
            public readonly int Key_SingleEnded_Y_Data = 0xE5;
            /// <summary>
            /// This matches the I2CCMDRd_Btn_CDC code.
            /// </summary>
            public readonly int Key_Btn_CDC = 0xE8;

            /// <summary>
            /// Except Driven Test Mode
            /// </summary>
            public readonly int I2CCMDWr_TPTestMode = 0xF2;
            /// <summary>
            /// TP test mode is off at 0 and on at 1.
            /// </summary>
            public readonly int Key_TPTestMode_Dis = 0x0;
            /// <summary>
            /// This turns test mode on.
            /// </summary>
            public readonly int Key_TPTestMode_En = 0x1;

            /// <summary>
            /// Enter Test Mode Command(F3 01 START 01)
            /// </summary>
            public readonly int I2CCMDWr_AllNodeInitial = 0xF3;
            /// <summary>
            /// CDC&CDC後端處理後數據
            /// [No Calibration; Normal Delta; Normal RAW; 11bits Delta; 11bits RAW]
            /// </summary>
            public readonly int Key_AllNode_NoCalibration_ = 0x00;
            /// <summary>
            /// These values continue the all-node data type codes in order.
            /// </summary>
            public readonly int Key_AllNode_Normal_Delta_ = 0x01;
            /// <summary>
            /// This is Normal RAW.
            /// </summary>
            public readonly int Key_AllNode_Normal_RAW_ = 0x02;
            /// <summary>
            /// This is 11-bit Delta.
            /// </summary>
            public readonly int Key_AllNode_11bits_Delta_ = 0x03;
            /// <summary>
            /// This is 11-bit RAW.
            /// </summary>
            public readonly int Key_AllNode_11bits_RAW_ = 0x04;
            /// <summary>
            ///CDC&CDC後端處理後數據 bit[5,6,11]: 0=cal fail,1=cal pass
            /// </summary>
            public readonly int Key_AllNode_08bits_Delta_ = 0x05;
            /// <summary>
            /// This is 8-bit RAW.
            /// </summary>
            public readonly int Key_AllNode_08bits_RAW_ = 0x06;
            /// <summary>
            /// This has the same value as Key_AllNode_08bits_RAW_. The two codes cannot be told
            /// apart on the wire.
            /// </summary>
            public readonly int Key_AllNode_Uniformity_ = 0x06;
            /// <summary>
            /// This has the same value as Normal RAW.
            /// </summary>
            public readonly int Key_Single_Drive = 0x02;
            /// <summary>
            /// This is multi-drive.
            /// </summary>
            public readonly int Key_Multi_Drive = 0x03;
            /// <summary>
            ///CDC&CDC後端處理後數據 bit[5,6,11]: 0=cal fail,1=cal pass
            /// </summary>
            public readonly int Key_AllNode_08bits_Type2_RAW_ = 0x0B;
            /// <summary>
            /// These codes are followed by their delay times.
            /// </summary>
            public readonly int Key_AllDriven_MicroShort_ICOnly_ = 0x09;
            /// <summary>
            /// The delay is in milliseconds and pairs with the IC-only micro-short key.
            /// </summary>
            public readonly int DelayTime_MicroShort_ICOnly_ = 30; //ms
            /// <summary>
            /// This is the key for the with-loading variant.
            /// </summary>
            public readonly int Key_AllDriven_MicroShort_wLoading_ = 0x0A;
            /// <summary>
            /// The delay is in milliseconds and pairs with the micro-short-with-loading key.
            /// </summary>
            public readonly int DelayTime_MicroShort_wLoading_ = 1000; //ms
            /// <summary>
            /// This is the open-test code for this part.
            /// </summary>
            public readonly int Key_AllNode_08bits_2301_Open_ = 0x0C;
            /// <summary>
            /// This has the same value as Key_AllNode_Normal_RAW_ and Key_Single_Drive.
            /// </summary>
            public readonly int Key_AllNode_08bits_2115_Open_ = 0x02;

            /// <summary>
            /// SetProtocol(F4 01)
            /// </summary>
            public readonly int I2CCMDWr_ProtocolMode = 0xF4;
            /// <summary>
            /// 1Byte[Return 長度
            /// </summary>
            public readonly int ProtocolMode_Num = 0x1;
            /// <summary>
            /// This is the alternate protocol mode code, next to the default 0x50.
            /// </summary>
            public readonly int Key_Protocol_WelroVik = 0x51;
            /// <summary>
            /// This is the default protocol mode.
            /// </summary>
            public readonly int Key_Protocol_Default = 0x50;

            /// <summary>
            /// Enhance Touch Test Mode Command(TP Mode I2C:F5; SPI:F5)
            /// </summary>
            public readonly int I2CCMDWr_TPEnhanceTestMode = 0xF5;
            /// <summary>
            /// 1byte [含Return 長度]
            /// </summary>
            public readonly int TPEnhanceTestMode_Num = 0x1;
            /// <summary>
            /// This is the enhanced test-mode value for INT high.
            /// </summary>
            public readonly int Key_INT_High = 0x05;
            /// <summary>
            /// This is INT low.
            /// </summary>
            public readonly int Key_INT_Low = 0x01;
            /// <summary>
            /// This leaves the mode.
            /// </summary>
            public readonly int Key_Leave_Mode = 0x04;


            /// <summary>
            /// 進入Engineer Mode
            /// Write Any Bytes To Device To Make The TP Enter Engineer Mode
            /// USB(3241 02 01)
            /// </summary>
            public readonly int USBCMD_EngineerMode = 0xF1;
            /// <summary>
            /// Engineer mode is off at 0 and on at 1.
            /// </summary>
            public readonly int Key_EngineerMode_Dis = 0x0;
            /// <summary>
            /// This turns engineer mode on.
            /// </summary>
            public readonly int Key_EngineerMode_En = 0x1;

            /// <summary>
            /// 進入Test Mode
            /// I2C(3242 01 01/ 3242 01 00)
            /// </summary>
            public readonly int USBCMD_TestMode = 0xF2;
            /// <summary>
            /// USB test mode is off at 0 and on at 1.
            /// </summary>
            public readonly int Key_USBTestMode_Dis = 0x0;
            /// <summary>
            /// This turns test mode on.
            /// </summary>
            public readonly int Key_USBTestMode_En = 0x1;

            /// <summary>
            /// Int Monitor
            /// </summary>
            public readonly int USBCMD_IntMonitor = 0xF3;
            /// <summary>
            /// This turns the monitor off.
            /// </summary>
            public readonly int Key_IntMonitor_Dis = 0x00;
            /// <summary>
            /// This turns the monitor on.
            /// </summary>
            public readonly int Key_IntMonitor_En = 0x01;
            /// <summary>
            /// This is the AC value for the INT monitor.
            /// </summary>
            public readonly int Key_IntMonitor_AC = 0xAD;

        }

        #endregion

        /// <summary>
        /// One PTLDefine instance is created per protocol object. Its instance fields are readonly
        /// and set by initialisers, so every instance holds the same values.
        /// </summary>
        public PTLDefine Def = new PTLDefine();

        // 變數
        public int CheckSystemBusy = 0x50;

        // 虛擬函式
        public virtual void vfProtocolInit()
        {
            // Clearing the shared variable table first means repeated initialisation starts empty.
            // AddVab refuses duplicates, so without this clear, stale values from an earlier run
            // would survive.
            AppState.Globe.ICMemory.Clear();

            // Every Screen and PL enum name is registered with value 0. These names become
            // upper-cased keys in the shared table.
            foreach (string stmp in Enum.GetNames(typeof(Screen)))
            {
                // The starting value is 0. If a name already exists, it keeps its value.
                AddVab(stmp, 0);
            }

            foreach (string stmp in Enum.GetNames(typeof(PL)))
            {
                // The starting value is 0, the same as for the Screen names.
                AddVab(stmp, 0);
            }

            // 2177 numbered slots, inICERegistData_0 through inICERegistData_2176, are registered
            // through AppState.Globe.Protocol rather than this instance's AddVab.
            for (int ip = 0; ip < 2177; ip++)
            {
                // These slots bypass this instance's AddVab, but they go into a table that
                // vfProtocolInit has just cleared only if AppState.Globe.Protocol shares ICMemory.
                AppState.Globe.Protocol.AddVab(String.Format("inICERegistData_{0}", ip), 0);
            }

            



            // The project-specific override runs last, so it can add names or overwrite the
            // defaults registered above.
            vfProtocol_Project();
        }
        /// <summary>
        /// 依專案不同重新定義
        /// </summary>
        public virtual void vfProtocol_Project()
        {

        }

        /// <summary>
        /// Decode 解碼(Enigineer Mode命令)
        /// </summary>
        /// <param name="pBuffer"></param>
        public virtual void vfDecode(Byte[] pBuffer)
        {

        }
        /// <summary>
        /// This is an override hook; the base class does nothing with the buffer.
        /// </summary>
        public virtual void vfDecodePainting(Byte[] pBuffer)
        { 

        }

        /// <summary>
        /// The buffer is decoded into a current value. The units follow the 0 mA and 45.4 mA
        /// reference readings and the divide by ten below.
        /// </summary>
        public virtual double vdDecodeCurrent(Byte[] pBuffer)
        {

            // The result stays 0 if the header does not match.
            double dChkResult = 0;
            // All four values stay 0 unless the header check below matches.
            int inCurrent_Now = 0, inCurrent_0mA = 0, inCurrent_45_4mA = 0, in45Ratio = 0;

            // Only a reply whose bytes 2 and 3 are 0x0C and 0x08 is decoded. Any other header
            // leaves the result at 0, so a short or foreign packet reads as zero current rather
            // than as an error. The buffer must still hold at least 12 bytes, because indexes 2 to
            // 11 are read once the header matches.
            if (pBuffer[2] == 0x0C & pBuffer[3] == 0x08)
            {
                // Each reading is a 16-bit little-endian pair: low byte first, high byte shifted
                // left by 8. For example, bytes 0x34, 0x12 give 0x1234 = 4660.
                inCurrent_Now = pBuffer[4] + (pBuffer[5] << 8);
                // This is the zero-point reading.
                inCurrent_0mA = pBuffer[6] + (pBuffer[7] << 8);
                // This is the reference reading.
                inCurrent_45_4mA = pBuffer[8] + (pBuffer[9] << 8);

                // The scale factor uses the same little-endian layout as the three readings above,
                // in bytes 10 and 11.
                in45Ratio = pBuffer[10] + (pBuffer[11] << 8);

                // This is a linear interpolation between the zero-point reading and the reference
                // reading, scaled by the ratio and divided by 10.0. The multiply and the first
                // division are integer operations, so the fraction is truncated before the final
                // division by 10.0. For example, Now=1500, 0mA=500, ref=2500, ratio=454 gives
                // 1000*454/2000 = 227 (integer), then 227/10.0 = 22.7. If the reference equals the
                // zero point, the result stays 0, as in the other overload.
                if (inCurrent_45_4mA != inCurrent_0mA)
                {
                    dChkResult = (inCurrent_Now - inCurrent_0mA) * in45Ratio / (inCurrent_45_4mA - inCurrent_0mA) / 10.0;
                }

            }

            // A reading below the zero point gives a negative value, which is clamped to 0. The
            // caller therefore never sees a negative current.
            if (dChkResult < 0)
            {
                // Negative values are clamped to zero.
                dChkResult = 0;
            }


            // The result is never negative.
            return dChkResult;
        }
        /// <summary>
        /// 
        /// </summary>
        /// <param name="inCurr_Now"></param>
        /// <param name="inCurr_0mA"></param>
        /// <param name="inCurr_45_4mA"></param>
        /// <param name="in10Base"></param>
        /// <returns></returns>
        public virtual double vdDecodeCurrent(int inCurr_Now, int inCurr_0mA, int inCurr_45_4mA, int in10Base)
        {
            // The result is filled in only after the guard below passes.
            double dChkResult = 0;

            // A non-positive span, a reading at or below the zero point, or a non-positive scale
            // returns 0 before dividing. This rules out division by zero and negative results in
            // this overload.
            if ((inCurr_45_4mA - inCurr_0mA) <= 0 || (inCurr_Now - inCurr_0mA) <= 0 || in10Base <= 0)
            {
                // Guarded cases return zero.
                return 0;
            }

            // This uses the same integer-then-/10.0 arithmetic as the buffer overload. For
            // example, Now=900, 0mA=100, ref=1700, base=454 gives 800*454/1600 = 227, then 22.7. A
            // large difference times the base can overflow int before the division.
            dChkResult = (inCurr_Now - inCurr_0mA) * in10Base / (inCurr_45_4mA - inCurr_0mA) / 10.0;

            // After the guard above, every operand is positive, so this clamp cannot change the
            // result.
            if (dChkResult < 0)
            {
                // The result is clamped to zero.
                dChkResult = 0;
            }

            // The result is never negative.
            return dChkResult;
        }



        /// <summary>
        /// 新增一参数组
        /// </summary>
        /// <param name="strVab">参数名称</param>
        /// <returns></returns>
        public bool AddVab(String strVab)
        {
            // Keys are compared upper-cased, so names differing only in case refer to the same
            // entry. An existing name returns false and keeps its current value.
            if (AppState.Globe.ICMemory.ContainsKey(strVab.ToUpper()))
            {
                // A duplicate is rejected.
                return false;
            }
            // A new entry always starts at 0.
            AppState.Globe.ICMemory.Add(strVab.ToUpper(), 0);
            // This is the result after a successful add.
            return true;
        }
        public bool AddVab(String strVab, int in32Val)
        {
            // This behaves the same as the one-argument overload, but a new entry starts at
            // in32Val instead of 0. A duplicate name is left unchanged.
            if (AppState.Globe.ICMemory.ContainsKey(strVab.ToUpper()))
            {
                // A duplicate is rejected.
                return false;
            }
            // The value is stored unchanged, with no range check.
            AppState.Globe.ICMemory.Add(strVab.ToUpper(), in32Val);
            // This is the result after a successful add.
            return true;
        }
        public void RemoveVab(String strVab)
        {
            // Removing a name that is absent is silently ignored.
            if (AppState.Globe.ICMemory.ContainsKey(strVab.ToUpper()))
                AppState.Globe.ICMemory.Remove(strVab.ToUpper());
        }
        public int GetVal(String strVab)
        {
            // An unknown name reads as 0. That looks the same as a stored 0, so callers cannot
            // tell the two apart.
            if (AppState.Globe.ICMemory.ContainsKey(strVab.ToUpper()))
                return (int)AppState.Globe.ICMemory[strVab.ToUpper()];
            else
                return 0;
        }
        public bool SetVal(String strVab, int in32Val)
        {
            // The result stays false unless the name exists.
            bool bChkResult = false;
            // Only an existing name is updated. An unknown name is not created, and the method
            // returns false.
            if (AppState.Globe.ICMemory.ContainsKey(strVab.ToUpper()))
            {
                // Any int value is accepted.
                AppState.Globe.ICMemory[strVab.ToUpper()] = in32Val;
                bChkResult = true;
            }
            // The result is false when the name is unknown.
            return bChkResult;
        }



        /// <summary>
        /// Delay_ms 延遲 
        /// </summary>
        public virtual void vfDelay_ms(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            // Each script row holds the ScriptName code as decimal text in column 0 and its
            // argument in column 1. inCMDLen then moves to the next free row. The caller must size
            // strData so the row exists.
            strData[inCMDLen, 0] = ((int)ScriptName.inDelay).ToString();
            // The argument is stored as-is.
            strData[inCMDLen, 1] = strSetParameter;
            // inCMDLen is passed by reference, so the caller's row counter advances by one.
            inCMDLen++;
        }
        public virtual void vfDelayA_ms(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            // This writes the same two-column row as vfDelay_ms, tagged with inDelay_A instead.
            strData[inCMDLen, 0] = ((int)ScriptName.inDelay_A).ToString();
            // The argument is stored as-is.
            strData[inCMDLen, 1] = strSetParameter;
            // inCMDLen advances by one, the same as in vfDelay_ms.
            inCMDLen++;
        }

        /// <summary>
        /// I2C Slave位址開啟
        /// </summary>
        public virtual void vfI2CSlave_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        /// <summary>
        /// I2C Slave位址脫離
        /// </summary>
        public virtual void vfI2CSlave_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
        /// <summary>
        /// 設定I2C Device Address
        /// </summary>
        public virtual void vfSetI2CAddConfig0(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {


        }

        /// <summary>
        /// 設定I2C Device Address
        /// </summary>
        public virtual void vfSetI2CAddConfig(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {


        }

        /// <summary>
        /// 設定I2C Time to read command return
        /// </summary>
        public virtual void vfSetI2CTimeConfig(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            

        }

        /// <summary>
        /// 設定Port1 I2C Reset輸出高低電位
        /// </summary>
        public virtual void vfSetTS2(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            // This is a one-way write row to the Port1 control register.
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            // The parameter is parsed as hexadecimal text, so "FE" gives 0xFE, which is the
            // I2CRESET_Low value. Text that is not hex throws FormatException.
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Write, Def.Key_Port1Control, Convert.ToInt32(strSetParameter, 16));
            // The row counter advances by one.
            inCMDLen++;
        }

        /// <summary>
        /// 測試項目無漂移電流
        /// </summary>
        public virtual void vfCurrentTest_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        /// <summary>
        /// 測試項目無漂移電流(自適應漂移啟動)
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfCurrentTest_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
      

        #region Write Sop Flag

        /// <summary>
        /// Write Sop Flag 除能
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        /// <param name="strSetParameter"></param>
        public virtual void vfWriteStopFlag_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            // This is a one-way write row, with no response row expected.
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            // The four-byte write is vendor ID, bridge write, the stop-flag key, then the off
            // value.
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Write, Def.Key_I2CWStopControl, Def.I2CWStopControl_Dis);
            // The row counter advances by one.
            inCMDLen++;

        }

        /// <summary>
        /// Write Sop Flag 致能
        /// </summary>
        public virtual void vfWriteStopFlag_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

            // This is a one-way write row, with no response row expected.
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            // The same four-byte write is used with the on value.
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Write, Def.Key_I2CWStopControl, Def.I2CWStopControl_En);
            // The row counter advances by one.
            inCMDLen++;
        }
        #endregion
        #region 1200 related命令

        /// <summary>
        /// 開啟Device供電
        /// </summary>
        public virtual void vfSetIOPower(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {


        }

        /// <summary>
        /// SMBUS 切換資料傳輸速度
        /// </summary>
        public virtual void vfSetSMBHz(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            

        }
        #endregion

        #region Int Monitor

        /// <summary>
        /// Int Monitor 關閉
        /// </summary>
        public virtual void vfIntMonitor_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

            // This is a one-way write row, with no response row expected.
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            // This is a three-byte vendor command with no bridge write byte between the ID and the
            // monitor command.
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.USBCMD_IntMonitor, Def.Key_IntMonitor_Dis);
            // The row counter advances by one.
            inCMDLen++;
        }
        /// <summary>
        /// Int Monitor 開啟  
        /// </summary>
        public virtual void vfIntMonitor_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

            // This is a one-way write row, with no response row expected.
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            // strSetParameter is appended to the formatted bytes as-is. It must already be in
            // ",0x.." form to continue the list; an empty string sends only the three bytes.
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.USBCMD_IntMonitor, Def.Key_IntMonitor_En) + strSetParameter;
            // The row counter advances by one.
            inCMDLen++;
        }


        /// <summary>
        /// Bridge LED 6p狀態
        /// </summary>
        public virtual void vfBridgeStatus(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            // The value stays 0 unless the parameter names a known status.
            int inLED = 0;
            // Matching is case-sensitive. Any text other than "Pass" or "Fail" sends a value of 0.
            switch (strSetParameter)
            {

                // Pass selects value 4.
                case "Pass":

                    // 4 is sent for Pass.
                    inLED = 4;
                    // The switch ends here.
                    break;

                // Fail selects value 6.
                case "Fail":

                    // 6 is sent for Fail.
                    inLED = 6;
                    // The switch ends here.
                    break;

                // Any other text falls through to 0.
                default:

                    // inLED stays 0.
                    break;

            }


            // This is a one-way write row, so the script expects no response row after it.
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBWriteOnly).ToString();
            // The literal 16 is the register byte, and inLED is the value written for the chosen
            // status.
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Write, 16, inLED);
            // The row counter advances by one.
            inCMDLen++;
        }



        #endregion
        /// <summary>
        /// 取得Bridge版本號
        /// </summary>
        public virtual void vfGetBridgeVersion(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }


        #region 取得脈衝實際頻率
        /// <summary>
        /// 取得脈衝實際頻率
        /// </summary>
        public virtual void vfGetPort0(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

            // The query row sends the read request. The response row below must directly follow it
            // in the script.
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQuery).ToString();
            // This is the bridge read of Port0.
            strData[inCMDLen, 1] = vsCMDString(Def.USBID_Vendor, Def.CMD_Bridge_Read, Def.Key_Port0Control);
            // The row counter advances between the query row and the response row.
            inCMDLen++;

            // This is the response row.
            strData[inCMDLen, 0] = ((int)ScriptName.inUSBQueryRespons).ToString();
            // The response spec gives the expected command byte at position 2 and a data length of
            // 1 at position 3. The appended "inPort0,4;" stores the byte at position 4 into the
            // variable inPort0.
            strData[inCMDLen, 1] = vsCMDString_Q(Def.Key_Port0Control, 2, 1, 3) + "inPort0,4;";
            // The two rows added here leave inCMDLen two higher than on entry.
            inCMDLen++;

        }

        #endregion


        /// <summary>
        /// 測試項目無漂移電流(停止掃頻驅動)
        /// </summary>
        public virtual void vfCurrentTest_Qu(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
        }
        #region 暫留V5X_UART版

        /// <summary>
        /// 進入主頻停振暫存器設定
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSetSenseControlStop(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {


        }

        /// <summary>
        /// 離開主頻停振暫存器設定
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSetSenseControlStart(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {


        }

        /// <summary>
        /// 進入主頻驅動停止暫存器設定
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSetSleepControlStop(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
        /// <summary>
        /// 離開主頻驅動停止暫存器設定
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSetSleepControlStart(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

            

        }

        #endregion
        /// <summary>
        /// 進入 Deep Sleep 模組設定
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSetDeepSleepControlStart(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        /// <summary>
        /// Get Panel Information
        /// TP Panel Resolution
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfGetPanelInfo(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
        /// <summary>
        /// 螢幕AA區取得
        /// TP Panel Information active area
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfGetAAScreenInfo(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
        /// <summary>
        /// Get Firmware Version
        /// TP firmware version
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfGetFirmwareVersion(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        /// <summary>
        /// 設定掃頻模式
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        /// <param name="strSetParameter"></param>
        public virtual void vfSetSweepFreq(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        /// <summary>
        /// 掃頻測試拿回四個Tag
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        /// <param name="inReturnLength"></param>
        public virtual void vfGetSweepFreqData(ref int inCMDLen, ref string[,] strData, int inReturnLength)
        {
        }


        /// <summary>
        /// 設定掃頻模式命令
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        /// <param name="strSetParameter"></param>
        public virtual void vfGetSweepFreqSetting(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        #region add 2022_01_02 For Swap Test , Skip Port

        /// <summary>
        /// The base class adds no script rows; derived projects supply the commands.
        /// </summary>
        public virtual void vfSetSOP_Mode(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {




        }


        /// <summary>
        /// The base class adds no script rows.
        /// </summary>
        public virtual void vfSetDacMode(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
        #endregion

        #region 2301指令集


        /// <summary>
        /// Get Protocol Version
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfGetProtocolVersion(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
        /// <summary>
        /// Get Kernel Version
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfGetKernelVersion(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        /// <summary>
        /// Get I2C CMD 09h system busy
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfIGetI2CCMD_SystemBusy(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        /// <summary>
        /// 拿Device Mode
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfGetDeviceMode(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
        /// <summary>
        /// 拿CDC傳輸的bit
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfGetCDCDataBitLenght(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
        #region 真實CDC X

        /// <summary>
        /// 驅動ALL Node X  裡面會包含所有 CDC值，沒有要使用的也有顯示
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfGetAllNode_Fast_Data_X(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
        #endregion

        #region 真實CDC Y

        /// <summary>
        /// vfGetAllNode_Self_Data  裡面會包含所有 CDC值，沒有要使用的也有顯示
        /// 不支援Multi-Drive
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfGetAllNode_Self_Data(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
          
        }

        #endregion
        #region 測試模式

        /// <summary>
        /// Set TP Test Mode En
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSetTPTestMode_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        /// <summary>
        /// Set TP Test Mode Dis
        /// 本功能測試結束後，離開必須被Call
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSetTPTestMode_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
        /// <summary>
        /// Set TP Node Initial
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSetAllNodeInitial(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
        }

        /// <summary>
        /// 設定通訊協定模式
        /// Key_Protocol_WelroVik = 0x51
        /// Key_Protocol_Default = 0x50
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSetProtocolMode(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        /// <summary>
        /// 開啟特殊功能
        /// 僅保留命令，新架構未使用 
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSpecialMode_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            

        }


        /// <summary>
        /// 開啟特殊功能
        /// 僅保留命令，新架構未使用
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSpecialMode_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {






        }
        /// <summary>
        /// 開啟特殊功能回傳Finish確認
        /// 僅保留命令，新架構未使用
        /// Accurate Swipe==>>共7Bytes==>>Ag 50-FINISH !! [41 67 05 50 46 49 4E 49 53 48 21] 
        /// Quick Swipe ==>>共7Bytes==>>Ag 51-FINISH !! [41 67 05 51 46 49 4E 49 53 48 21]  
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        /// <param name="strSetParamete"></param>
        public virtual void vfSpecialGetFinish(ref int inCMDLen, ref string[,] strData, string strSetParamete)
        {


        }

        #endregion

        #region Bridge CDC 初始化後讀取方式

        /// <summary>
        /// Bridge CDC 初始化改教USB CDC初始化
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfBridgeCDCReset(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }


        /// <summary>
        /// Bridge CDC 初始化改教USB CDC初始化2
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfBridgeCDCInit(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
        /// <summary>
        /// 進入量產模式
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfEngineerMode_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }


        /// <summary>
        /// 離開量產模式
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfEngineerMode_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        /// <summary>
        /// 進入測試模式
        /// 此功能主要可使用在無掃盤時，可關閉回報率降低Scan週期
        /// </summary>
        public virtual void vfTestMode_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        /// <summary>
        ///  離開測試模式
        ///  此功能主要可使用在無掃盤時，可關閉回報率降低Scan週期
        /// </summary>
        public virtual void vfTestMode_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }

        /// <summary>
        /// Set ACK Mode Enable
        /// 37 01 ，需執行Bridge Version確認網速沒中斷
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSetAckMode_En(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {




        }
        /// <summary>
        /// Set Ack MOde Disable
        /// 本功能測試結束後，離開必須被Call
        /// </summary>
        public virtual void vfSetAckMode_Dis(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {


        }

        /// <summary>
        /// 設定I2C為ILITek規定之I/F
        /// 驅動協定類型之I/F 控制總開關
        /// 開啟驅動委派之實作介面
        /// </summary>
        /// <param name="inCMDLen"></param>
        /// <param name="strData"></param>
        public virtual void vfSetInterface_I2C(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {
            
        }


        #endregion


        /// <summary>
        /// The base class adds no script rows.
        /// </summary>
        public virtual void vfStartPainting(ref int inCMDLen, ref string[,] strData, string strSetParameter)
        {

        }
        #endregion



        /// <summary>
        /// 組合USB命令(1 Bytes)
        /// </summary>
        /// <param name="inValue0">位元0</param>
        /// <returns>回傳16進位字串</returns>
        public string vsCMDString(int inValue0)
        {
            // X2 pads to at least two hex digits but does not truncate. A value above 0xFF, such
            // as the LEDMSG_G1 to G7 values, prints three or four digits.
            return String.Format("0x{0:X2}", inValue0);
        }
        /// <summary>
        /// 組合USB命令(2 Bytes)
        /// </summary>
        /// <param name="inValue0">位元0</param>
        /// <param name="inValue1">位元1</param>
        /// <returns>回傳16進位字串</returns>
        public string vsCMDString(int inValue0, int inValue1)
        {
            // The format is two bytes, comma-separated, with no trailing comma.
            return String.Format("0x{0:X2},0x{1:X2}", inValue0, inValue1);
        }
        /// <summary>
        /// 組合USB命令(3 Bytes)
        /// </summary>
        /// <param name="inValue0">位元0</param>
        /// <param name="inValue1">位元1</param>
        /// <param name="inValue2">位元2</param>
        /// <returns>回傳16進位字串</returns>
        public string vsCMDString(int inValue0, int inValue1, int inValue2)
        {
            // The format is three bytes, each with the 0x prefix.
            return String.Format("0x{0:X2},0x{1:X2},0x{2:X2}", inValue0, inValue1, inValue2);
        }
        /// <summary>
        /// 組合USB命令(4 Bytes)
        /// </summary>
        /// <param name="inValue0">位元0</param>
        /// <param name="inValue1">位元1</param>
        /// <param name="inValue2">位元2</param>
        /// <param name="inValue3">位元3</param>
        /// <returns>回傳16進位字串</returns>
        public string vsCMDString(int inValue0, int inValue1, int inValue2, int inValue3)
        {
            // This four-byte form is the one used for bridge write rows.
            return String.Format("0x{0:X2},0x{1:X2},0x{2:X2},0x{3:X2}", inValue0, inValue1, inValue2, inValue3);
        }
        /// <summary>
        /// 組合USB命令(5 Bytes)
        /// </summary>
        /// <param name="inValue0">位元0</param>
        /// <param name="inValue1">位元1</param>
        /// <param name="inValue2">位元2</param>
        /// <param name="inValue3">位元3</param>
        /// <param name="inValue4">位元4</param>
        /// <returns>回傳16進位字串</returns>
        public string vsCMDString(int inValue0, int inValue1, int inValue2, int inValue3, int inValue4)
        {
            // Five bytes, each formatted the same way as in the shorter overloads.
            return String.Format("0x{0:X2},0x{1:X2},0x{2:X2},0x{3:X2},0x{4:X2}", inValue0, inValue1, inValue2, inValue3, inValue4);
        }
        /// <summary>
        /// 組合USB命令(6 Bytes)
        /// </summary>
        /// <param name="inValue0">位元0</param>
        /// <param name="inValue1">位元1</param>
        /// <param name="inValue2">位元2</param>
        /// <param name="inValue3">位元3</param>
        /// <param name="inValue4">位元4</param>
        /// <param name="inValue5">位元5</param>
        /// <returns>回傳16進位字串</returns>
        public string vsCMDString(int inValue0, int inValue1, int inValue2, int inValue3, int inValue4, int inValue5)
        {
            // Six bytes, each formatted the same way as in the shorter overloads.
            return String.Format("0x{0:X2},0x{1:X2},0x{2:X2},0x{3:X2},0x{4:X2},0x{5:X2}", inValue0, inValue1, inValue2, inValue3, inValue4, inValue5);
        }
        /// <summary>
        /// 組合USB命令(7 Bytes)
        /// </summary>
        /// <param name="inValue0">位元0</param>
        /// <param name="inValue1">位元1</param>
        /// <param name="inValue2">位元2</param>
        /// <param name="inValue3">位元3</param>
        /// <param name="inValue4">位元4</param>
        /// <param name="inValue5">位元5</param>
        /// <param name="inValue6">位元6</param>
        /// <returns>回傳16進位字串</returns>
        public string vsCMDString(int inValue0, int inValue1, int inValue2, int inValue3, int inValue4, int inValue5, int inValue6)
        {
            // Seven bytes, each formatted the same way as in the shorter overloads.
            return String.Format("0x{0:X2},0x{1:X2},0x{2:X2},0x{3:X2},0x{4:X2},0x{5:X2},0x{6:X2}", inValue0, inValue1, inValue2, inValue3, inValue4, inValue5, inValue6);
        }
        /// <summary>
        /// 組合USB命令(8 Bytes)
        /// </summary>
        /// <param name="inValue0">位元0</param>
        /// <param name="inValue1">位元1</param>
        /// <param name="inValue2">位元2</param>
        /// <param name="inValue3">位元3</param>
        /// <param name="inValue4">位元4</param>
        /// <param name="inValue5">位元5</param>
        /// <param name="inValue6">位元6</param>
        /// <param name="inValue7">位元7</param>
        /// <returns>回傳16進位字串</returns>
        public string vsCMDString(int inValue0, int inValue1, int inValue2, int inValue3, int inValue4, int inValue5, int inValue6, int inValue7)
        {
            // Eight bytes, each formatted the same way as in the shorter overloads.
            return String.Format("0x{0:X2},0x{1:X2},0x{2:X2},0x{3:X2},0x{4:X2},0x{5:X2},0x{6:X2},0x{7:X2}", inValue0, inValue1, inValue2, inValue3, inValue4, inValue5, inValue6, inValue7);
        }
        /// <summary>
        /// 組合USB命令(9 Bytes)
        /// </summary>
        /// <param name="inValue0">位元0</param>
        /// <param name="inValue1">位元1</param>
        /// <param name="inValue2">位元2</param>
        /// <param name="inValue3">位元3</param>
        /// <param name="inValue4">位元4</param>
        /// <param name="inValue5">位元5</param>
        /// <param name="inValue6">位元6</param>
        /// <param name="inValue7">位元7</param>
        /// <param name="inValue8">位元8</param>
        /// <returns>回傳16進位字串</returns>
        public string vsCMDString(int inValue0, int inValue1, int inValue2, int inValue3, int inValue4, int inValue5, int inValue6, int inValue7, int inValue8)
        {
            // Nine bytes, each formatted the same way as in the shorter overloads.
            return String.Format("0x{0:X2},0x{1:X2},0x{2:X2},0x{3:X2},0x{4:X2},0x{5:X2},0x{6:X2},0x{7:X2},0x{8:X2}", inValue0, inValue1, inValue2, inValue3, inValue4, inValue5, inValue6, inValue7, inValue8);
        }
        /// <summary>
        /// 組合USB命令(10 Bytes)
        /// </summary>
        /// <param name="inValue0">位元0</param>
        /// <param name="inValue1">位元1</param>
        /// <param name="inValue2">位元2</param>
        /// <param name="inValue3">位元3</param>
        /// <param name="inValue4">位元4</param>
        /// <param name="inValue5">位元5</param>
        /// <param name="inValue6">位元6</param>
        /// <param name="inValue7">位元7</param>
        /// <param name="inValue8">位元8</param>
        /// <param name="inValue9">位元9</param>
        /// <returns>回傳16進位字串</returns>
        public string vsCMDString(int inValue0, int inValue1, int inValue2, int inValue3, int inValue4, int inValue5, int inValue6, int inValue7, int inValue8, int inValue9)
        {
            // Ten bytes is the largest fixed overload.
            return String.Format("0x{0:X2},0x{1:X2},0x{2:X2},0x{3:X2},0x{4:X2},0x{5:X2},0x{6:X2},0x{7:X2},0x{8:X2},0x{9:X2}", inValue0, inValue1, inValue2, inValue3, inValue4, inValue5, inValue6, inValue7, inValue8, inValue9);
        }
        /// <summary>
        /// 詢問用
        /// </summary>
        /// <param name="inCheckCMD"></param>
        /// <param name="inCKLocBit"></param>
        /// <param name="inDataLen"></param>
        /// <param name="inDLeLocBit"></param>
        /// <returns></returns>
        public string vsCMDString_Q(int inCheckCMD, int inCKLocBit, int inDataLen, int inDLeLocBit)
        {
            // The format is "cmd,pos:len,pos:". For example, (0x08,2,1,3) gives "0x08,2:0x01,3:".
            // Callers append "name,pos;" entries after the final colon.
            return String.Format("0x{0:X2},{1:D}:0x{2:X2},{3:D}:", inCheckCMD, inCKLocBit, inDataLen, inDLeLocBit);
        }
    }
}
