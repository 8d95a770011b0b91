/*
 * Specializes the base HomeTool by overriding console init, the Bridge-mode open dispatch, the USB
 * open and the read loop, each with the same steps as the base class. Stopping is not overridden.
 * The inherited vbStopUSBMonitor still ends this class's worker because both share the thread, its
 * native ID and the run flag in AppState.Globe.
 */
using System;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using DrariTra; 
using GlobeVariable;
using DrariTra.Protocol; 
using MyTool;
using System.Threading;

namespace DevInterface.Ixbenix2325
{
    public class Ixbenix2325HomeTool : DevInterface.HomeTool
    {
        /// <summary>
        /// Returns false after showing AppState.TPConsole.strInforMessage in m_RiTBMessage, which
        /// must already be set.
        /// </summary>
        public override bool vbInit()
        {
            bool pass = false;
            m_RiTBMessage.Text = AppState.TPConsole.strInforMessage;
            return pass;
        }

        public override void vfOpenReadMonitor(int inDevIndex)
        {
            AppState.TPStudio.Mode Mode = AppState.TPStudio.moModeSelected;
            switch (Mode)
            {
                case AppState.TPStudio.Mode.Bridge:
                    vfOpenUSBMonitor(inDevIndex);
                    break;
            }
        }

        /// <summary>
        /// Separate from the base class's private inDev; only the overrides here set and read this
        /// one.
        /// </summary>
        private int inDev = -1;
        public override void vfOpenUSBMonitor(int iDevIndex)
        {
            MyTool.Tool.Save_tmp_Log("vfOpenUSBMonitor");
            if (AppState.Globe.ThreadUSBMonitor != null)//上一个读取线程沒有结束
            {
                // Returns without starting anything while the previous worker is neither aborted,
                // stopped nor unstarted.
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
            // USBDataFlag starts at 1, so no packet is copied until the flag is set back to 0.
            AppState.Home.USBDataFlag = 1;

            AppState.Globe.inThreadUSBMonitorStatus = true;
            AppState.Globe.ThreadUSBMonitor = null;
            // The method group binds to the override below, so this thread runs this class's read
            // loop.
            AppState.Globe.ThreadUSBMonitor = new Thread(ThreadUSBMonitor);
            AppState.Globe.ThreadUSBMonitor.Name = "USBMonitor";
            AppState.Globe.ThreadUSBMonitor.Priority = ThreadPriority.Highest;
            AppState.Globe.ThreadUSBMonitor.Start();
        }
        public override void ThreadUSBMonitor()
        {
            byte[] readFeaturee = new byte[64];
            byte[] readEvent = new byte[2177];

            // The native ID lets a stop open a real handle to this thread for TerminateThread.
            AppState.Globe.inThreadUSBMonitorID = AppDomain.GetCurrentThreadId();
            MyTool.Tool.Save_tmp_Log("ThreadUSBMonitor");
            // Loops until inThreadUSBMonitorStatus is cleared, either by the inherited stop or by
            // the I2C error branch below.
            while (AppState.Globe.inThreadUSBMonitorStatus == true)
            {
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
                    // On MP_INT_STATUS a 2177-byte feature report replaces the packet when that
                    // read succeeds; otherwise the 64-byte packet is checked as read.
                    if (readFeaturee[1] == (byte)RalreZo.enPtCmd.MP_INT_STATUS)// A4 49 7E 00 00 00 00
                    {
                        readEvent[0] = 5;
                        if (AppState.Globe.HIDHandle.vbUSBMonitor_GetFeaturee(inDev, ref readEvent))
                        {
                            readFeaturee = new byte[readEvent.Length];
                            Array.Copy(readEvent, 0, readFeaturee, 0, readEvent.Length);
                        }
                    }
                    // An I2C error reply ends the worker: the device is closed, the run flag
                    // cleared and WM_I2CError posted, and a blocking message box is shown on this
                    // thread.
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
                        // Copies a packet only while USBDataFlag is 0 and then sets it to 1, so
                        // the decoder's input is written at most once per clearing.
                        if (AppState.Home.USBDataFlag == 0)
                        {
                            Array.Copy(readFeaturee, 0, DecodeScript.InBuffer, 0, readFeaturee.Length);
                            AppState.Home.USBDataFlag = 1;
                        }
                    }
                }
                else
                {
                    // On a failed read the device is closed. Unless the run flag was cleared
                    // meanwhile, it is reopened at the same index for the next pass.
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
    }
}
