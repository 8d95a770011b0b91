using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Windows.Forms;
using HidSharp;

namespace DrariTra
{
    /// <summary>
    /// HID transport to the bridges, on HidSharp. A bridge is known by its 2177-byte feature
    /// report. Each found bridge has one stream, reached by its index.
    /// </summary>
    public class USBHID
    {
        private const int inBridgeFeatureLength = 2177;
        private const int inReadTimeout_ms = 1000;
        private List<HidDevice> m_lsDevice = new List<HidDevice>();
        private HidStream[] m_hsStream = new HidStream[0];

        private static List<HidDevice> lsFindBridge()
        {
            return DeviceList.Local.GetHidDevices().Where(d => d.GetMaxFeatureReportLength() == inBridgeFeatureLength).ToList();
        }

        /// <summary>
        /// 列舉裝置: finds the bridges, opens each one and returns their count.
        /// </summary>
        public virtual int EnumDevice()
        {
            for (int i = 0; i < m_hsStream.Length; i++)
            {
                vbUSBMonitor_Close(i);
            }
            m_lsDevice = lsFindBridge();
            m_hsStream = new HidStream[m_lsDevice.Count];
            for (int i = 0; i < m_lsDevice.Count; i++)
            {
                vbUSBMonitor_Init(i);
            }
            return m_lsDevice.Count;
        }

        /// <summary>
        /// Counts the bridges present now, without opening any.
        /// </summary>
        public virtual int PnPEnumDevice()
        {
            return lsFindBridge().Count;
        }

        public virtual bool vbUSBMonitor_Init(int inIndex)
        {
            if (inIndex < 0 || inIndex >= m_lsDevice.Count)
            {
                return false;
            }
            vbUSBMonitor_Close(inIndex);
            HidStream hsStream;
            if (!m_lsDevice[inIndex].TryOpen(out hsStream))
            {
                return false;
            }
            hsStream.ReadTimeout = inReadTimeout_ms;
            m_hsStream[inIndex] = hsStream;
            return true;
        }

        /// <summary>
        /// Reads one input report into byData. False on failure or when none came within the
        /// read time-out.
        /// </summary>
        public virtual bool vbUSBMonitor_ReadData(int inIndex, ref byte[] byData)
        {
            HidStream hsStream = hsGetStream(inIndex);
            if (hsStream == null)
            {
                return false;
            }
            try
            {
                return hsStream.Read(byData, 0, byData.Length) > 0;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public virtual bool vbUSBMonitor_WriteData(int inIndex, byte[] byData)
        {
            HidStream hsStream = hsGetStream(inIndex);
            if (hsStream == null)
            {
                return false;
            }
            try
            {
                hsStream.Write(byData);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Reads the feature report whose ID is byData[0].
        /// </summary>
        public virtual bool vbUSBMonitor_GetFeaturee(int inIndex, ref byte[] byData)
        {
            HidStream hsStream = hsGetStream(inIndex);
            if (hsStream == null)
            {
                return false;
            }
            try
            {
                hsStream.GetFeature(byData);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public virtual void vbUSBMonitor_Close(int inIndex)
        {
            HidStream hsStream = hsGetStream(inIndex);
            if (hsStream != null)
            {
                hsStream.Close();
                m_hsStream[inIndex] = null;
            }
        }

        /// <summary>
        /// Waits inMs milliseconds while the window goes on handling its messages, so a sweep on
        /// the UI thread still answers Stop and repaints.
        /// </summary>
        public virtual void Delay_ms(int inMs)
        {
            Stopwatch swWait = Stopwatch.StartNew();
            while (swWait.ElapsedMilliseconds < inMs)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(1);
            }
        }

        /// <summary>
        /// Hex bytes with spaces, e.g. "F0 F0 00".
        /// </summary>
        public static string ByteArrayToString(byte[] ba)
        {
            return BitConverter.ToString(ba).Replace("-", " ");
        }

        private HidStream hsGetStream(int inIndex)
        {
            if (inIndex < 0 || inIndex >= m_hsStream.Length)
            {
                return null;
            }
            return m_hsStream[inIndex];
        }
    }
}
