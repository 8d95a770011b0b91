/*
 * Holds the application's process-wide state in static fields grouped under nested classes. These
 * cover the selected tool mode, the window-message numbers posted to the main form, and the USB
 * monitor thread with its native ID and run flag. They also hold mutex-guarded flags shared
 * between worker and UI threads, device-interface objects, settings and CDC tables. Every reader
 * and writer sees the same fields, so the monitor thread started from HomeTool and the code that
 * stops it coordinate only through these values. QueuedLock is separate: an instance type that
 * grants a Monitor-based lock in first-come, first-served order.
 */
using MyTool;
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace GlobeVariable
{
    public class AppState
    {
        public class TPStudio
        {
            //模式
            public static Mode moModeSelected = Mode.None;
            public static int Styel = 1;
            /// <summary>
            /// None is -1 and the rest count up from 0, so Bridge is 0; HomeTool's open and stop
            /// dispatch act only on Bridge.
            /// </summary>
            public enum Mode
            {
                None = -1,
                Bridge,
                WiFi,
                Offline,
                USB_ADB,
                IXBENIXBridge,
                HIDBridge,
            }
            public enum Status
            {
                DeviceRemove,
                Disconnect,
                Bridge,
                Connect,
            }
            public static AppState.TPStudio.EnableFlag[] TPStudioGUI = null;
            public struct EnableFlag
            {
                public bool Visible;
                public object obj;
                public string ControlBox;
            }
            public enum Specialfm
            {
                _RegisterTool,
            }
            /// <summary>
            /// Has one slot, indexed by Specialfm, whose single member _RegisterTool is 0.
            /// </summary>
            public static bool[] boSpecialfm = new bool[1] { false };
        }
        public class Globe
        {
            public static bool bIXBENIXTekGroup = false;
            public static bool bofmInitStatus = false;
            public static string strTestStudioVer = "";
            public static string strICType = "";
            public static DateTime dtPnpTrigerTime = new DateTime();
            /// <summary>
            /// These numbers sit just above WM_USER (0x0400), the range Windows leaves for
            /// application-defined messages. The monitor thread posts WM_I2CError to
            /// MainFormHandle, so a receiver has to compare against these same fields.
            /// </summary>
            public static int WM_I2CError = 0x0401;
            public static int WM_GUISync = 0x0402;
            public static int WM_ShowTips = 0x0403;
            public static int WM_ICSelect = 0x0404;
            public static int WM_ShowColorGrid = 0x040A;
            public static int WM_CDCStart = 0x040B;
            public static int WM_CDCStop = 0x040C;
            public static int WM_TurboThread_Suspend = 0x040D;
            public static int WM_TurboThread_Resume = 0x040E;
            public static int WM_ShowPointOnGrid = 0x040F;

            public static int WM_FWProgress = 0x0414;
            public static int WM_FWProgressValue = 0x0415;
            public static int WM_FWProgressMaximum = 0x0416;
            public static int WM_FWTextBoxResult = 0x0417;
            public static int WM_FWUpgradeStart = 0x0418;
            public static int WM_FWUpgradeFinish = 0x0419;
            public static int WM_FWUpgradeSendFileMessage = 0x041A;

            public static int WM_PaintFigLBAutoLoaction = 0x041E;
            public static int WM_PaintDrawingLine = 0x041F;
            public static int WM_PaintGestureCode = 0x0420;
            public static int WM_PaintCMMonitorInit = 0x0421;
            public static int WM_PaintCMMonitorData = 0x0422;
            public static int WM_PaintCMMonitor_Close = 0x0423;

            public static int WM_PaintSensorMode = 0x0424;
            public static int WM_PaintManuClose = 0x0425;

            public static int WM_CDCMonitorOpen = 0x0426;
            public static int WM_CDCMonitorClose = 0x0427;
            public static int WM_PaintPlayLogEnd = 0x0482;
            public static int WM_CDCMonitorRecord = 0x0483;
            public static int WM_CDCMonitorSetMenuitem = 0x0484;
            public static int WM_CDCMonitorKeyEvent = 0x0485;
            public static int WM_CDCMonitorChangeColor = 0x0486;
            public static int WM_PaintChangePlayLogStatus = 0x0487;
            public static int WM_PaintSetPlayLogUIOwner = 0x0488;
            public static int WM_PaintPlayLogLoadingFile = 0x0489;
            public static int WM_PaintFWDebugMessage = 0x48A;
            public static int WM_CDCMonitorSwitch = 0x48B;

            public static int WM_SNRTool = 0x0428;
            public static int WM_SNRGetFrameStatus = 0x0429;

            public static int WM_SenTestStop = 0x0432;
            public static int WM_SenTestUIUpdata = 0x0433;
            public static int WM_SenTest_TesMode = 0x0434;
            public static int WM_SenTest_PaintInit = 0x043C;
            public static int WM_SenTest_PaintFinish = 0x043D;

            public static int WM_ReceiverData = 0x0446;

             public static int WM_AppendLog = 0x0447;

            public static int WM_ValueUpdate = 0x0450;
            public static int WM_WiFiDisconnection = 0x045A;

            public static bool inThreadRuningStatus = false;
            public static System.Threading.Thread ThreadFun = null;
            public static System.Windows.Forms.Button[] butMainButtonVisible = null;

            /// <summary>
            /// Single USBHID instance shared by every open, read, feature fetch, close and re-init
            /// in the monitor threads.
            /// </summary>
            public static DrariTra.USBHID HIDHandle = new DrariTra.USBHID();
            public static int inIXBENIXDeviceNu = 0;
            public static string strICNumber = "Null";
            public static IntPtr MainFormHandle;
            public static IntPtr MonitorFormHandle;

            public static int inLinkNumber = 0;

            public static bool boConnectStatus = false;
            public static bool boBridgeStatus = false;
            public static bool boThreadUSBRuningStatus = false;

            public static System.Threading.Thread ThreadUSBGetRport = null;
            public static bool boThreadUSBInitFlag = false;
            private static bool boThreadUSBHWStatus = false;
            private static System.Threading.Mutex mutThreadUSBHWStatus = new System.Threading.Mutex();
            /// <summary>
            /// The setter holds the mutex around the write. The getter waits for the mutex and
            /// releases it before reading, so a read only waits out a writer that currently holds
            /// it.
            /// </summary>
            public static bool boDecodeFlag
            {
                get
                {
                    mutThreadUSBHWStatus.WaitOne(); mutThreadUSBHWStatus.ReleaseMutex();
                    return boThreadUSBHWStatus;
                }
                set
                {
                    mutThreadUSBHWStatus.WaitOne(); boThreadUSBHWStatus = value; mutThreadUSBHWStatus.ReleaseMutex();
                }
            }

            /// <summary>
            /// Starts true, unlike boDecodeFlag, and uses its own mutex with the same get and set
            /// pattern.
            /// </summary>
            private static bool boSyncDecode = true;
            private static System.Threading.Mutex mutboSyncDecode = new System.Threading.Mutex();
            public static bool boSyncDecodeFlag
            {
                get
                {
                    mutboSyncDecode.WaitOne(); mutboSyncDecode.ReleaseMutex();
                    return boSyncDecode;
                }
                set
                {
                    mutboSyncDecode.WaitOne(); boSyncDecode = value; mutboSyncDecode.ReleaseMutex();
                }
            }

            public static List<byte[]> lsbyAsyncBuf = new List<byte[]>(); //Async send buf
            public static System.Threading.Mutex mutAsyncBuf = new System.Threading.Mutex();
            /// <summary>
            /// Run flag for the monitor loop: set by the open, read on every pass, and cleared by
            /// the stop and by an I2C error reply.
            /// </summary>
            public static bool inThreadUSBMonitorStatus = false;
            public static System.Threading.Thread ThreadUSBMonitor = null;
            /// <summary>
            /// Native OS thread ID recorded by the worker so the stop can open it with OpenThread;
            /// it is 0 when no worker is recorded.
            /// </summary>
            public static int inThreadUSBMonitorID = 0;
            /// <summary>
            /// A non-generic SortedList keeps its keys sorted, so all keys must be comparable with
            /// one another, and adding a duplicate key with Add throws.
            /// </summary>
            public static SortedList ICMemory = new SortedList();

            public static DrariTra.Protocol.RalreZo Protocol = new DrariTra.Protocol.RalreZo();

            /// <summary>
            /// Holds one of the DecodeMode values below as a plain int; the starting 0 matches none
            /// of them.
            /// </summary>
            public static int inDecodeMode = 0;
            public enum DecodeMode
            {
                inPainting = 1,
                inPainting_SenTest = 2,
                inConsole = 3,
                inSenTest = 4,
                inCDCTurbo = 5,
            }
            public static long CpuHz = 0;
            public static long loCounter = 0;

            //I2C 
            public static DrariTra.Protocol.PT_MMp_V301 MmpV301Protocol = new DrariTra.Protocol.PT_MMp_V301();

            //Device interface 
            public static DevInterface.HomeTool TPHomeTool = new DevInterface.HomeTool();
            /// <summary>
            /// DevMain starts as the base DeviceMain, whose hooks only return their defaults.
            /// </summary>
            public static DevInterface.DeviceMain DevMain = new DevInterface.DeviceMain();
            public static DevInterface.MemoryMapping MMaping = new DevInterface.MemoryMapping();
        }
        public class Home
        {
            public static enMode GUIMode = enMode.RDMode;

            public enum enMode
            {
                RDMode = 1,
                OPMode = 2,
            }
            //USB data copy flag
            private static int iUSBDataFlag = 0;
            private static System.Threading.Mutex mutUSBDataFlag = new System.Threading.Mutex();
            /// <summary>
            /// Handshake between the monitor thread and the decoder input. The worker copies a
            /// packet into DecodeScript.InBuffer only while this is 0 and then sets it to 1; an
            /// open and a failed read also set 1. Access goes through the mutex in the same way as
            /// boDecodeFlag.
            /// </summary>
            public static int USBDataFlag
            {
                get
                {
                    mutUSBDataFlag.WaitOne(); mutUSBDataFlag.ReleaseMutex(); return iUSBDataFlag;
                }
                set
                {
                    mutUSBDataFlag.WaitOne(); iUSBDataFlag = value; mutUSBDataFlag.ReleaseMutex();
                }
            }

            /// <summary>
            /// While this is true, opening the USB monitor skips the HID init call.
            /// </summary>
            public static bool boInitFlag = false;
        }
        //TPConsole panel
        public class TPConsole
        {
            public static string strInforMessage = "";
        }
        public class Language
        {
        }
        public class Console
        {
            public static bool boRuningStatus = false;
            /// <summary>
            /// A 64-byte buffer, the same size as one report read in the monitor loop.
            /// </summary>
            public static byte[] byReceiverData = new byte[64];
        }
        //Setting panel
        public class Setting
        {
            #region I2C CLK 
            public enum I2cClock
            {
                [Description("100KHz")]
                Clock100KHz = 1,
                [Description("200KHz")]
                Clock200KHz = 2,
                [Description("300KHz")]
                Clock300KHz = 3,
                [Description("400KHz")]
                Clock400KHz = 4,
                [Description("1MHz")]
                Clock1MHz = 10,
                [Description("1.5MHz")]
                Clock1_5MHz = 15
            } 
            /// <summary>
            /// 產品設定管理物件路徑
            /// </summary>
            public static string strSettingIniPath = "";
            /// <summary>
            /// I2C CLK設定名稱
            /// </summary>
            private static string strCLKName = "";
            /// <summary>
            /// 取得或設定I2C CLK設定值
            /// </summary>
            public static byte byI2CClock_CM
            {
                // Returns the enum value of the stored name, not its position: after the setter
                // stores index 4 as "Clock1MHz", this returns 10. An empty name returns 0.
                get
                {
                    if (strCLKName == "")
                    {
                        return 0;
                    }
                    else
                    {
                        return (byte)(int)Enum.Parse(typeof(Setting.I2cClock), strCLKName);
                    }
                }
                // The value is taken as a position in Enum.GetNames, which lists names by
                // ascending value. So 0 gives Clock100KHz, 3 gives Clock400KHz and 5 gives
                // Clock1_5MHz, while 6 or more clears the name.
                set
                {
                    if (value >= 0)
                    {
                        List<string> lsi2cClocks = new List<string>();
                        foreach (string strI2C in Enum.GetNames(typeof(Setting.I2cClock)))
                        {
                            lsi2cClocks.Add(strI2C);
                        }

                        if (value < lsi2cClocks.Count)
                        {
                            strCLKName = lsi2cClocks[value];
                        }
                        else
                        {
                            strCLKName = "";
                        }
                    }
                    else
                    {
                        strCLKName = "";
                    }
                }
            }
            #endregion
            /// <summary>
            /// I2C Address設定
            /// </summary>
            public static int inI2CAddress = 0;
            /// <summary>
            /// VDDVCC設定值
            /// </summary>
            public static string[] strVDD = new string[2] { "3.3V", "2.8V" };
            /// <summary>
            /// VDD設定值
            /// </summary>
            public static string strVDD_CM = "";
            /// <summary>
            /// VDDIO設定值
            /// </summary>
            public static string[] strVDDIO = new string[4] { "1.8V", "2.4V", "2.8V", "3.3V" };
            public static string[] strVDDIO_array = new string[4] { "182", "240", "280", "330" };
            /// <summary>
            /// VDDIO設定值
            /// </summary>
            public static string strVDDIO_CM = "";
        }
        public class CdcData
        {
            public static int inAllNodeChannelX = 0;
            public static int inAllNodeChannelY = 0;
            /// <summary>
            /// Each table starts as a 1 by 1 array holding a single zero.
            /// </summary>
            public static int[,] inAllNodeTableOriginal_X_Y = new int[1, 1];
            public static int[,] inAllNodeTableFilter_X_Y = new int[1, 1];
            public static bool boAllNodeTableFilter = false;

            public static int[,] inAllNodeTableMax_X_Y = new int[1, 1];
            public static int[,] inAllNodeTableMin_X_Y = new int[1, 1];
            public static int[,] inAllNodeTableIIR_X_Y = new int[1, 1];

            /// <summary>
            /// Two rows whose inner arrays stay null until each row is assigned.
            /// </summary>
            public static int[][] inAllNodeSelfOriginal = new int[2][];
            public static int[][] inAllNodeSelfFilter = new int[2][];

            public static int[][] inAllNodeSelfMax = new int[2][];
            public static int[][] inAllNodeSelfMin = new int[2][];
            public static int[][] inAllNodeSelfIIR = new int[2][];
        }
        /// <summary>
        /// Ticket lock that hands the inner monitor to threads in the order they drew tickets in
        /// Enter. Enter returns still holding innerLock and Exit releases it. Each Enter must
        /// therefore be paired with an Exit on the same thread, since Monitor.Exit throws for a
        /// thread that does not own the lock.
        /// </summary>
        public sealed class QueuedLock
        {
            private object innerLock;

            // ticketsCount represents TAKEN(ASSIGNED) tickets.
            // Basically, it's a value, which will represent the number
            // of the last ticket, given to one of the requesting threads.
            // ALSO, IT'S the number of threads, that are waiting for the lock
            // releasing plus the one thread, that owns the lock now.
            private volatile int ticketsCount = 0;

            // This value will represent our current ticket, or in other words -
            // the ticket of which thread from the threads, that are
            // waiting for the ticket is able to enter the lock statement
            private volatile int ticketToRide = 1;

            public QueuedLock()
            {
                innerLock = new Object();
            }

            public void Enter()
            {
                // Example: three threads draw tickets 1, 2 and 3. Ticket 1 matches ticketToRide 1
                // and returns holding the monitor, so 2 and 3 block until it exits. Exit raises
                // ticketToRide to 2; if thread 3 gets the monitor first it finds no match and
                // waits, and thread 2 then returns.
                int myTicket = Interlocked.Increment(ref ticketsCount);

                // We hold the inner-lock
                Monitor.Enter(innerLock);

                // And when it is time for the i'th thread to enter the lock,
                // the thread will notice it because the value of ticketToRide
                // equals to the value of MyTicket;
                while (true)
                {
                    if (myTicket == ticketToRide) return;

                    // Just wait when we're signaled.
                    Monitor.Wait(innerLock);
                }
            }

            /// <summary>
            /// Must follow a successful Enter on this thread. The ticket is advanced before
            /// PulseAll so woken waiters see the new value, and innerLock is released last so they
            /// can reacquire it to check.
            /// </summary>
            public void Exit()
            {
                // We're done, so let's the next ticket holder be served
                Interlocked.Increment(ref ticketToRide);

                // If we don't pulse, no one will know that our ticket has taken its place
                Monitor.PulseAll(innerLock);

                // Release the inner-lock
                Monitor.Exit(innerLock);
            }
        }
    }
}
