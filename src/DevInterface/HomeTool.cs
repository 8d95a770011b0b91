/*
 * Runs a background USB HID read loop for the selected device and hands its packets to the decoder
 * input. vfOpenReadMonitor and vfStopReadMonitor act only in Bridge mode. They call the open and
 * stop methods, which share the worker thread, its native ID and its run flag through
 * AppState.Globe. The worker keeps reading while that flag is true and copies a packet only when
 * AppState.Home.USBDataFlag is 0. It reopens the device after a failed read and stops itself on a
 * PTINFO_I2C_ERROR reply.
 */
using MyTool;
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrariTra; 
using GlobeVariable;
using DrariTra.Protocol; 

using System.Threading;

namespace DevInterface
{
    public class HomeTool
    {
        #region Parameter
        /// <summary>
        /// Text box that vbInit fills with AppState.TPConsole.strInforMessage; it must be assigned
        /// before vbInit runs.
        /// </summary>
        public RichTextBox m_RiTBMessage;
        public string strWiFibuf = "";
        public string strAdbMsg = "";
        public bool boAdbDeviceFlag = false;
        public bool boSearchDevice = false;
        public bool boAdbSearchFinish = false;
        public List<string> lsstrADBDeviceID = new List<string>();
        #endregion

        public virtual bool vbInit()
        {
            bool pass = false;
            m_RiTBMessage.Text = GlobeVariable.AppState.TPConsole.strInforMessage;
            return pass;
        }

        /// <summary>
        /// Any mode other than Bridge, including None, opens nothing.
        /// </summary>
        public virtual void vfOpenReadMonitor(int inDevIndex)
        {
            GlobeVariable.AppState.TPStudio.Mode Mode = AppState.TPStudio.moModeSelected;
            switch (Mode)
            {
                case AppState.TPStudio.Mode.Bridge:
                    vfOpenUSBMonitor(inDevIndex);
                    break;
            }
        }

        /// <summary>
        /// Device index captured by vfOpenUSBMonitor for the worker thread; it is -1 until an open
        /// runs.
        /// </summary>
        private int inDev = -1;
        public virtual void vfOpenUSBMonitor(int iDevIndex)
        {
            MyTool.Tool.Save_tmp_Log("vfOpenUSBMonitor");
            if (AppState.Globe.ThreadUSBMonitor != null)//上一个读取线程沒有结束
            {
                // A thread that has not aborted, stopped or never started counts as still running,
                // so a second open leaves it alone and starts nothing. HID init below is skipped
                // while AppState.Home.boInitFlag is true.
                if ((AppState.Globe.ThreadUSBMonitor.ThreadState & ThreadState.Aborted) == 0 && (AppState.Globe.ThreadUSBMonitor.ThreadState & ThreadState.Stopped) == 0 && (AppState.Globe.ThreadUSBMonitor.ThreadState & ThreadState.Unstarted) == 0)
                {
                    return;
                }
            }

            if (AppState.Home.boInitFlag == false)
            {
                AppState.Globe.HIDHandle.vbUSBMonitor_Init(iDevIndex);
            }
            inDev = iDevIndex;
            // Setting the flag to 1 holds the worker from copying until something sets it back to
            // 0.
            GlobeVariable.AppState.Home.USBDataFlag = 1;

            // The run flag is set before Start so that the loop does not exit on its first check.
            AppState.Globe.inThreadUSBMonitorStatus = true;
            AppState.Globe.ThreadUSBMonitor = null;
            AppState.Globe.ThreadUSBMonitor = new Thread(ThreadUSBMonitor);
            AppState.Globe.ThreadUSBMonitor.Name = "USBMonitor";
            AppState.Globe.ThreadUSBMonitor.Priority = ThreadPriority.Highest;
            AppState.Globe.ThreadUSBMonitor.Start();
        }
        public virtual void ThreadUSBMonitor()
        {
            byte[] readFeaturee = new byte[64];
            byte[] readEvent = new byte[2177];

            // The native ID lets a stop open a real handle to this thread for TerminateThread.
            AppState.Globe.inThreadUSBMonitorID = AppDomain.GetCurrentThreadId();
            MyTool.Tool.Save_tmp_Log("ThreadUSBMonitor");
            while (AppState.Globe.inThreadUSBMonitorStatus == true)
            {
                // A fresh 64-byte buffer is made on each pass, because the MP_INT_STATUS branch
                // below may have replaced it with a larger copy.
                readFeaturee = new byte[64];
                readFeaturee[0] = 3;
                readFeaturee[1] = 0;
                readFeaturee[2] = 0;
                readFeaturee[3] = 0;
                readFeaturee[4] = 0;
                readFeaturee[5] = 0;
                readFeaturee[6] = 0;
                readFeaturee[7] = 0;
                readFeaturee[8] = 0;
                if (AppState.Globe.HIDHandle.vbUSBMonitor_ReadData(inDev, ref readFeaturee))
                {
                    // On MP_INT_STATUS the worker fetches a 2177-byte feature report and, if that
                    // succeeds, carries on with a copy of it in place of the 64-byte packet. If
                    // the fetch fails, the original packet goes on to the checks below.
                    if (readFeaturee[1] == (byte)RalreZo.enPtCmd.MP_INT_STATUS)// A4 49 7E 00 00 00 00
                    {
                        readEvent[0] = 5;
                        if (AppState.Globe.HIDHandle.vbUSBMonitor_GetFeaturee(inDev, ref readEvent))
                        {
                            readFeaturee = new byte[readEvent.Length];
                            Array.Copy(readEvent, 0, readFeaturee, 0, readEvent.Length);
                        }
                    }
                    // An I2C error closes the device, clears the run flag so the loop ends after
                    // this pass, and posts WM_I2CError to the main form. MessageBox.Show then
                    // blocks this thread until the box is closed.
                    if (readFeaturee[1] == (byte)RalreZo.enPtCmd.PTINFO_I2C_ERROR)// F0 F0 00 00 00  A4 40 49 7E TraceID CMD_Input ERR
                    {
                        MyTool.Tool.Save_tmp_Log("I2C Error : " + USBHID.ByteArrayToString(readFeaturee));    //Debug
                        AppState.Globe.HIDHandle.vbUSBMonitor_Close(inDev);
                        AppState.Globe.inThreadUSBMonitorStatus = false;

                        Tool.PostMessage(AppState.Globe.MainFormHandle, AppState.Globe.WM_I2CError, Marshal.StringToHGlobalAuto("I2C Error !!"), IntPtr.Zero);
                        MyTool.Tool.Save_tmp_Log("I2C Error !!");
                        MessageBox.Show("I2C Interface Error (0xF0)");
                    }
                    else
                    {
                        // This is a copy-once handshake: a packet is copied only while the flag is
                        // 0. Setting it to 1 makes later packets be dropped until the flag is
                        // cleared again.
                        if (AppState.Home.USBDataFlag == 0)
                        {
                            Array.Copy(readFeaturee, 0, DecodeScript.InBuffer, 0, readFeaturee.Length);
                            AppState.Home.USBDataFlag = 1;
                        }
                    }
                }
                else
                {
                    // A failed read closes the device, sets USBDataFlag to 1 and clears
                    // boDecodeFlag. It reopens the same index unless a stop has cleared the run
                    // flag, and the loop then tries again.
                    AppState.Globe.HIDHandle.vbUSBMonitor_Close(inDev);
                    AppState.Home.USBDataFlag = 1;
                    AppState.Globe.boDecodeFlag = false;
                    if (AppState.Globe.inThreadUSBMonitorStatus)
                    {
                        AppState.Globe.HIDHandle.vbUSBMonitor_Init(inDev);
                    }
                }
            }
        }

        public virtual void vfStopReadMonitor()
        {
            GlobeVariable.AppState.TPStudio.Mode Mode = AppState.TPStudio.moModeSelected;
            switch (Mode)
            {
                case AppState.TPStudio.Mode.Bridge:
                    vbStopUSBMonitor();
                    break;
            }
        }

        public virtual void vbStopUSBMonitor()
        {
            // Clearing the flag first lets the loop end on its own at its next check.
            AppState.Globe.inThreadUSBMonitorStatus = false;
            if (AppState.Globe.ThreadUSBMonitor != null)//线程存在
            {
                if ((AppState.Globe.ThreadUSBMonitor.ThreadState & (ThreadState.Aborted | ThreadState.Stopped | ThreadState.Unstarted)) == 0)
                {
                    // A suspended thread is aborted directly. Any other live thread is ended by
                    // Win32 TerminateThread, using a handle opened with the THREAD_TERMINATE right
                    // from the ID the worker recorded. The handle is then closed, and Abort is
                    // still called on the managed object.
                    if ((AppState.Globe.ThreadUSBMonitor.ThreadState & ThreadState.Suspended) == ThreadState.Suspended)//當前线程挂起状态
                    {
                        AppState.Globe.ThreadUSBMonitor.Abort();
                    }
                    else
                    {
                        IntPtr hThread = OpenThread(0x0001, false, AppState.Globe.inThreadUSBMonitorID); // THREAD_TERMINATE
                        TerminateThread(hThread, 0);
                        CloseHandle(hThread);
                        AppState.Globe.ThreadUSBMonitor.Abort();
                    }
                }
            }
            // The reference and the thread's ID are always dropped, so the next open starts a new
            // thread and no later stop opens a thread that has ended.
            AppState.Globe.ThreadUSBMonitor = null;
            AppState.Globe.inThreadUSBMonitorID = 0;
        }

        #region TerminateThread
        [DllImport("kernel32.dll")]
        private static extern bool TerminateThread(IntPtr hThread, uint dwExitCode);
        [DllImport("kernel32.dll")]
        private static extern IntPtr OpenThread(int dwDesiredAccess, bool bInheritHandle, int dwThreadId);
        [DllImport("kernel32.dll")]
        private static extern bool CloseHandle(IntPtr hObject);
        #endregion
    }
}
