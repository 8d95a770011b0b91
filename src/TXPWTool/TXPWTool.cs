/*
 * Sweeps a device setting across a user-chosen range, records one reading per target node (TXPW
 * mode) or per slave (frequency-scan mode) at each step, writes the results to a CSV file and
 * plots that file on the chart. Device presence comes from WM_DEVICECHANGE messages: removal
 * disables the controls at once, while arrival starts a timer that re-enumerates once events
 * settle. m_btnTXPWStart_Click builds the list of step values in lstinTXPW, calls MMaping once per
 * step (more than once in frequency mode when Repeat is above 1) and fills inTXPWData.
 * vfSaveTXPWLog then writes the CSV and calls vfUpdateTeeChart, which re-reads and checks the file
 * before charting it, so saved and loaded logs take the same path. Most device state is shared
 * through GlobeVariable.AppState, and the form fields hold the latest sweep for the save step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using DrariTra;
using GlobeVariable;
namespace TXPWTool
{
    public partial class TXPWTool : Form
    {
        /// <summary>
        /// Start, step and end of the last sweep, copied from whichever set of numeric inputs is
        /// visible; in frequency mode these hold the kHz inputs, truncated to int. They appear only
        /// in the log file name.
        /// </summary>
        int inTXPWStart = 0;
        int inTXPWStep = 0;
        int inTXPWEnd = 0;
        /// <summary>
        /// Node or slave labels checked against the mode's pattern when Start is pressed; their
        /// order sets the rows of inTXPWData and the data columns of the log.
        /// </summary>
        List<string> lststrNodes = new List<string>();
        /// <summary>
        /// Readings indexed [node, step], allocated fresh for each sweep with lststrNodes.Count
        /// rows and lstinTXPW.Count columns.
        /// </summary>
        int[,] inTXPWData;
        /// <summary>
        /// Set by the Stop button and read between node reads inside the sweep loop; cleared at the
        /// start of every sweep.
        /// </summary>
        bool boForceStop = false;

        /// <summary>
        /// Deferred re-enumeration after a device arrival; see m_tiPnpAddDevice_Tick.
        /// </summary>
        System.Timers.Timer m_tiPnpAddDevice = new System.Timers.Timer(); // Timer for PNP add device
        /// <summary>
        /// Values passed to the device for each sweep step: the TXPW values themselves, or in
        /// frequency mode the value derived from each frequency.
        /// </summary>
        List<int> lstinTXPW = new List<int>();

        /// <summary>
        /// Nine series colours, three shades each of red, green and blue; series index i takes
        /// coDefault[i % 9], so a tenth series reuses the first colour.
        /// </summary>
        Color[] coDefault = { Color.FromArgb(100, 0, 0), Color.FromArgb(175, 0, 0), Color.FromArgb(255, 0, 0),
                                   Color.FromArgb(0, 100, 0), Color.FromArgb(0, 175, 0), Color.FromArgb(0, 255, 0),
                                   Color.FromArgb(0, 0, 100), Color.FromArgb(0, 0, 175), Color.FromArgb(0, 0, 255) };


        public TXPWTool()
        {
            // The designer layout must exist before the tab strip and the controls below are
            // adjusted.
            InitializeComponent();
            m_tctlMain.Appearance = TabAppearance.FlatButtons;
            // A one-pixel item height with fixed sizing shrinks the tab strip so that the headers
            // are effectively not shown.
            m_tctlMain.ItemSize = new Size(0, 1);
            m_tctlMain.SizeMode = TabSizeMode.Fixed;
            // IXBENIXBridge is one of the two modes that OnDevicechange handles, so device events
            // are processed from the start.
            GlobeVariable.AppState.TPStudio.moModeSelected = GlobeVariable.AppState.TPStudio.Mode.IXBENIXBridge;

            GlobeVariable.AppState.Globe.MainFormHandle = this.Handle;
            // Registration uses this window's handle, so device-change notifications arrive
            // through WndProc below.
            DrariTra.UsbNotification.RegisterUsbDeviceNotification(this.Handle);
            // The protocol object is chosen before vfProtocolInit is called on it, since the init
            // runs on whatever Protocol points to.
            GlobeVariable.AppState.Globe.Protocol = GlobeVariable.AppState.Globe.MmpV301Protocol;
            GlobeVariable.AppState.Globe.Protocol.vfProtocolInit();

            // The timer stays off until a device arrival turns it on.
            m_tiPnpAddDevice.Enabled = false;
            m_tiPnpAddDevice.Interval = 1000;
            m_tiPnpAddDevice.Elapsed += m_tiPnpAddDevice_Tick;
            // AutoReset keeps it firing every second until the tick itself disables it.
            m_tiPnpAddDevice.AutoReset = true;
            // With the form as SynchronizingObject, Elapsed runs on the UI thread, so the tick can
            // change controls directly.
            m_tiPnpAddDevice.SynchronizingObject = this;
        }

        /// <summary>
        /// Waits until at least two seconds have passed since the last device-change event, then
        /// enumerates once. For example, if arrivals are logged at 0.0 s and 1.5 s, ticks at 1 s
        /// and 2 s do nothing and the tick at 4 s does the work. The UI is enabled only when the
        /// count has grown past the stored count and system info can be read.
        /// </summary>
        private void m_tiPnpAddDevice_Tick(object sender, System.Timers.ElapsedEventArgs e)
        {
            int inStatus = 0;
            if (DateTime.Now.Subtract(GlobeVariable.AppState.Globe.dtPnpTrigerTime).TotalSeconds >= 2)
            {
                // The timer is stopped before enumerating, so one arrival burst leads to at most
                // one enumeration.
                m_tiPnpAddDevice.Enabled = false;
                inStatus = 0;
                inStatus = GlobeVariable.AppState.Globe.HIDHandle.PnPEnumDevice();
                if (inStatus > 0)
                {
                    // Only a rise in the number of devices counts as a new arrival; an equal or
                    // lower count leaves the stored count and the UI unchanged.
                    if (inStatus > GlobeVariable.AppState.Globe.inIXBENIXDeviceNu)
                    {
                        GlobeVariable.AppState.Globe.inIXBENIXDeviceNu = GlobeVariable.AppState.Globe.HIDHandle.EnumDevice();
                        GlobeVariable.AppState.TPStudio.Styel = 1;
                        if (GlobeVariable.AppState.Globe.MMaping.vbGetSysInfo())
                        {
                            flowLayoutPanel1.Enabled = true;
                            m_gbxTXPWSetting.Enabled = true;
                            m_gbxTXPWType.Enabled = true;
                            vfTypeChangeUpdateUI();
                        }
                    }
                }
            }
        }

        protected override void WndProc(ref Message m)
        {
            if (m.Msg == 0x0219) // WM_DEVICECHANGE;
            {
                Console.WriteLine("Device Changed1: " + m.WParam.ToString());
                OnDevicechange(ref m);
            }
            base.WndProc(ref m);
        }
        /// <summary>
        /// Only the two bridge modes react. Each event stamps dtPnpTrigerTime, which the timer uses
        /// to hold off until events stop.
        /// </summary>
        private void OnDevicechange(ref Message m)
        {
            if (GlobeVariable.AppState.TPStudio.moModeSelected == GlobeVariable.AppState.TPStudio.Mode.HIDBridge ||
                GlobeVariable.AppState.TPStudio.moModeSelected == GlobeVariable.AppState.TPStudio.Mode.IXBENIXBridge)
            {
                Console.WriteLine("Device Changed2: " + m.WParam.ToString());
                String sysMsg = "";
                int inStatus = 0;
                GlobeVariable.AppState.Globe.dtPnpTrigerTime = System.DateTime.Now;
                switch ((int)m.WParam)
                {
                    // On removal the UI is disabled as soon as the enumerated count is zero or no
                    // longer matches the stored count, and the stored count is refreshed.
                    case (int)DBT.DBT_DEVICEREMOVECOMPLETE:
                        sysMsg = String.Format("DbtDeviceremovecomplete :: m.Msg = {0:x} ; m.WParam = {1:x}", m.Msg, m.WParam);
                        System.Threading.Thread.Sleep(10);   // Wait a little bit to let hid layer finish device removal event processing.
                        inStatus = GlobeVariable.AppState.Globe.HIDHandle.PnPEnumDevice();
                        if (inStatus <= 0 || inStatus != GlobeVariable.AppState.Globe.inIXBENIXDeviceNu)
                        {
                            // Check if the device has be removed or not.
                            GlobeVariable.AppState.Globe.inIXBENIXDeviceNu = GlobeVariable.AppState.Globe.HIDHandle.EnumDevice();
                            GlobeVariable.AppState.TPStudio.Styel = 0;
                            flowLayoutPanel1.Enabled = false;
                            m_gbxTXPWSetting.Enabled = false;
                            m_gbxTXPWType.Enabled = false;
                        }
                        break;

                    // Arrival work is deferred to the timer rather than done here.
                    case (int)DBT.DBT_DEVICEARRIVAL:
                        Console.WriteLine("Device Changed3: " + m.WParam.ToString());
                        sysMsg = String.Format("DbtDevicearrival :: m.Msg = {0:x} ; m.WParam = {1:x}", m.Msg, m.WParam);
                        System.Threading.Thread.Sleep(10);   // Wait a little bit to let hid layer finish device arrival event processing.
                        m_tiPnpAddDevice.Enabled = true;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs once when the form first appears: enumerates devices and enables the sweep controls
        /// only when at least one device is found and its system info can be read. Either way the
        /// log path box is set to the TXPW_Data folder under the startup path.
        /// </summary>
        private void TXPWTool_Shown(object sender, EventArgs e)
        {
            int inStatus = 0;
            GlobeVariable.AppState.Globe.inIXBENIXDeviceNu = GlobeVariable.AppState.Globe.HIDHandle.EnumDevice();
            if (GlobeVariable.AppState.Globe.inIXBENIXDeviceNu > 0)
            {
                GlobeVariable.AppState.TPStudio.Styel = 1;
                if (GlobeVariable.AppState.Globe.MMaping.vbGetSysInfo())
                {
                    flowLayoutPanel1.Enabled = true;
                    m_gbxTXPWSetting.Enabled = true;
                    m_gbxTXPWType.Enabled = true;
                    // Fills the node list and the input labels for the selected mode now that the
                    // device's channel counts are available.
                    vfTypeChangeUpdateUI();
                }
                else
                {
                    flowLayoutPanel1.Enabled = false;
                    m_gbxTXPWSetting.Enabled = false;
                    m_gbxTXPWType.Enabled = false;
                }
            }
            else
            {
                GlobeVariable.AppState.TPStudio.Styel = 0;
                flowLayoutPanel1.Enabled = false;
                m_gbxTXPWSetting.Enabled = false;
                m_gbxTXPWType.Enabled = false;
            }

            m_txtLogPath.Text = Application.StartupPath + "\\TXPW_Data";
        }

        /// <summary>
        /// Runs a whole sweep on the UI thread. It checks the inputs, builds the step list, reads
        /// the device at each step, saves and charts the log, and finally issues a soft reset. Any
        /// failed read or a Stop press returns early, with the UI re-enabled and no log written.
        /// </summary>
        private void m_btnTXPWStart_Click(object sender, EventArgs e)
        {
            GlobeVariable.AppState.Globe.MMaping.inRetry_Setting = (int)m_nudRetry.Value;
            int inNumOfTXPW = 0;
            // r counts the passes left at the current frequency; it stays at 1 in TXPW mode.
            int r = 1;  // for repeat at frequence scan.
            if (m_rbtnTXPWData.Checked)
            {
                inTXPWStart = (int)m_nudTXPWStart.Value;
                inTXPWStep = (int)m_nudTXPWStep.Value;
                inTXPWEnd = (int)m_nudTXPWEnd.Value;
            }
            else if (m_rbtnFrequenceScan.Checked)
            {
                inTXPWStart = (int)m_nudFrequencyScanStart.Value;
                inTXPWStep = (int)m_nudFrequencyScanStep.Value;
                inTXPWEnd = (int)m_nudFrequencyScanEnd.Value;
                r = (int)m_nudFrequencyScanRepeat.Value;
            }

            // In frequency mode this compares the kHz inputs, for example 24 and 120.
            if (inTXPWStart > inTXPWEnd)
            {
                MessageBox.Show("The Value of start can not greater than the value of end.", "TXPW Tool", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            if (m_lstNode.Items.Count == 0)
            {
                MessageBox.Show("Please set the Target Nodes.", "TXPW Tool", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // Each list entry must match the mode's pattern, "(x,y)" or "SlaveN". The first entry
            // that does not match stops the sweep before anything is sent to the device.
            string strPattern = @"\((\d+),(\d+)\)";
            lststrNodes.Clear();
            if (m_rbtnFrequenceScan.Checked)
            {
                strPattern = @"Slave(\d+)";
            }
            foreach (var item in m_lstNode.Items)
            {
                string strInput = item.ToString();
                Match match = Regex.Match(strInput, strPattern);
                if (match.Success)
                {
                    lststrNodes.Add(strInput);
                }
                else
                {
                    MessageBox.Show("There has no correct format in Nodes.");
                    return;
                }
            }
            
            if (m_rbtnFrequenceScan.Checked)
            {
                MessageBox.Show("Please put The Finger on the panel until finishing.", "TXPW Tool", MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            // Controls are disabled before the system-info read, and re-enabled if that read
            // fails.
            boForceStop = false;
            vfSetUIEnableStatus(false);
            m_prgbTXPW.Value = 0;
            if (!GlobeVariable.AppState.Globe.MMaping.vbGetSysInfo())
            {
                MessageBox.Show("Can not get system information.", "TXPW Tool", MessageBoxButtons.OK, MessageBoxIcon.Error);
                vfSetUIEnableStatus(true);
                return;
            }
            // The list box is refilled for display with nine nodes from the channel counts (2,
            // half and count minus 2 on each axis). lststrNodes keeps the entries checked above,
            // and those are what the sweep reads.
            if (m_rbtnTXPWData.Checked)
            {
                m_lblTargeTitle.Text = "Target Node:";
                m_lstNode.Items.Clear();
                m_lstNode.Items.Add(String.Format("({0},{1})", 2, 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", 2, GlobeVariable.AppState.CdcData.inAllNodeChannelY / 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", 2, GlobeVariable.AppState.CdcData.inAllNodeChannelY - 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", GlobeVariable.AppState.CdcData.inAllNodeChannelX / 2, 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", GlobeVariable.AppState.CdcData.inAllNodeChannelX / 2, GlobeVariable.AppState.CdcData.inAllNodeChannelY / 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", GlobeVariable.AppState.CdcData.inAllNodeChannelX / 2, GlobeVariable.AppState.CdcData.inAllNodeChannelY - 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", GlobeVariable.AppState.CdcData.inAllNodeChannelX - 2, 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", GlobeVariable.AppState.CdcData.inAllNodeChannelX - 2, GlobeVariable.AppState.CdcData.inAllNodeChannelY / 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", GlobeVariable.AppState.CdcData.inAllNodeChannelX - 2, GlobeVariable.AppState.CdcData.inAllNodeChannelY - 2));
            }
            else if (m_rbtnFrequenceScan.Checked)
            {
                m_lblTargeTitle.Text = "All Slaves:";
                int inSlaveNumb = GlobeVariable.AppState.Globe.MMaping.viGetSlavesNumber();
                m_lstNode.Items.Clear();
                for (int i = 0; i < inSlaveNumb; i++)
                {
                    m_lstNode.Items.Add(String.Format("Slave{0:d}", i));
                }
            }

            // TXPW mode: every value from start to end in steps. For example, 200, 5, 1000 gives
            // 200, 205 up to 1000, which is 161 values; the end is included only when it lies on a
            // step.
            lstinTXPW.Clear();
            if (m_rbtnTXPWData.Checked)
            {
                for (int i = inTXPWStart; i <= inTXPWEnd; i += inTXPWStep)
                {
                    lstinTXPW.Add(i);
                }
            }
            else if (m_rbtnFrequenceScan.Checked)
            {
                // Frequency mode: the step input is in units of 100 Hz, so 5 adds 0.5 kHz. Each
                // frequency f is turned into 48000/(2*f), truncated to int; 24 kHz gives 1000 and
                // 120 kHz gives 200. The do-while adds at least one value even when start equals
                // end.
                decimal deTXPW = m_nudFrequencyScanStart.Value;
                decimal deFrequency = 0;
                do 
                {
                    deFrequency = 48000/(2*deTXPW);
                    lstinTXPW.Add((int)deFrequency);
                    deTXPW += m_nudFrequencyScanStep.Value/10;
                } while (deTXPW <= m_nudFrequencyScanEnd.Value);
                    
            }

            inNumOfTXPW = lstinTXPW.Count;
            inTXPWData = new int[lststrNodes.Count,inNumOfTXPW];
            for (int i = 0; i < inNumOfTXPW; i++)
            {
                if (m_rbtnTXPWData.Checked)
                {
                    this.Text = String.Format("TXPW Tool, Processing TXPW Value: {0}", lstinTXPW[i]);
                }
                else if (m_rbtnFrequenceScan.Checked)
                {
                    // The displayed frequency is recomputed from start plus i steps; for example,
                    // 24 + 2*5/10 gives 25.
                    this.Text = String.Format("TXPW Tool, Processing Frequency Value: {0} kHz", (m_nudFrequencyScanStart.Value + i * m_nudFrequencyScanStep.Value / 10));
                }

                int inStatus = 0;
                if (m_rbtnTXPWData.Checked)
                {
                    inStatus = GlobeVariable.AppState.Globe.MMaping.viGetTXPWData(lstinTXPW[i]);
                }
                else if (m_rbtnFrequenceScan.Checked)
                {
                    inStatus = GlobeVariable.AppState.Globe.MMaping.viGetFrequenceScanData(lstinTXPW[i]);
                }
                // GET_INPUT_SUCCESS is the only status this form accepts as a good read. Any other
                // value is cast to the ErrorCode enum for the message, and the sweep aborts without
                // saving a log.
                if (inStatus != (int)DevInterface.MemoryMapping.ErrorCode.GET_INPUT_SUCCESS)
                {
                    MessageBox.Show("Get Data Failed.\nGet Error: " + (DevInterface.MemoryMapping.ErrorCode)inStatus + String.Format("\nTXPW Value: {0}", lstinTXPW[i]), "TXPW Tool");
                    vfSetUIEnableStatus(true);
                    return;
                }
                else
                { 
                    // Stop is checked before each node, but only after the current step's device
                    // read has finished.
                    for (int j = 0; j < lststrNodes.Count; j++)
                    {
                        if (boForceStop)
                        {
                            vfSetUIEnableStatus(true);
                            MessageBox.Show("The process has been stop.", "TXPW Tool");
                            return;
                        }

                        if (m_rbtnTXPWData.Checked)
                        {
                            Match match = Regex.Match(lststrNodes[j], strPattern);
                            if (match.Success)
                            {
                                // Group 1 is the first index and group 2 the second index of
                                // inAllNodeTableOriginal_X_Y, so "(2,58)" reads [2, 58].
                                inTXPWData[j, i] = GlobeVariable.AppState.CdcData.inAllNodeTableOriginal_X_Y[Convert.ToInt32(match.Groups[1].ToString()), Convert.ToInt32(match.Groups[2].ToString())];
                            }
                        }
                        else if (m_rbtnFrequenceScan.Checked)
                        {
                            // In frequency mode the first pass at a step (r equal to Repeat)
                            // overwrites the cell, and later passes keep the larger value. The
                            // result is the highest reading per slave over Repeat reads.
                            if (r < m_nudFrequencyScanRepeat.Value)
                            {
                                if (inTXPWData[j,i] < GlobeVariable.AppState.Globe.MMaping.inFrequenceScanData[j])
                                {
                                    inTXPWData[j,i] = GlobeVariable.AppState.Globe.MMaping.inFrequenceScanData[j];
                                }
                            }
                            else
                            {
                                inTXPWData[j, i] = GlobeVariable.AppState.Globe.MMaping.inFrequenceScanData[j];
                            }
                        }
                    }
                }
                if (m_rbtnTXPWData.Checked)
                {
                    m_prgbTXPW.Value = 100 * (i + 1) / inNumOfTXPW;
                }
                else if (m_rbtnFrequenceScan.Checked)
                {
                    // Counts completed reads out of steps times Repeat. With Repeat 3 and 10
                    // steps, the first read at i=0, r=3 gives 100*1/30, or 3 percent.
                    m_prgbTXPW.Value = 100 * (i * (int)m_nudFrequencyScanRepeat.Value + ((int)m_nudFrequencyScanRepeat.Value - r + 1)) / (inNumOfTXPW * (int)m_nudFrequencyScanRepeat.Value);
                }

                // Counting r down and stepping i back repeats the same frequency index. With
                // Repeat 3, index i is read at r=3, 2 and 1, and then r resets and the loop moves
                // to i+1.
                if (m_rbtnFrequenceScan.Checked)
                {
                    r--;
                    if (r == 0)
                    {
                        r = (int)m_nudFrequencyScanRepeat.Value;
                    }
                    else
                    {
                        i--;
                    }
                }
            }
            vfSaveTXPWLog();

            vfSetUIEnableStatus(true);
            // The soft reset runs only after a complete sweep and log save.
            // WRITE_ADDRESS_DATA_SUCCESS is the only status treated as success.
            int inStatus1 = GlobeVariable.AppState.Globe.MMaping.viSoftReset();
            if (inStatus1 != (int)DevInterface.MemoryMapping.ErrorCode.WRITE_ADDRESS_DATA_SUCCESS)
            {
                MessageBox.Show("Soft Reset command Failed", "TXPW Tool");
                return;
            }
        }
        /// <summary>
        /// Writes the last sweep to a CSV under StartupPath\TXPW_Data. The name has the form
        /// prefix_StartS_StepP_EndE_ plus a 14-digit timestamp (year, month, day, hour, minute,
        /// second), so runs started in different seconds get different files. It then points the
        /// path box at the new file and redraws the chart from it.
        /// </summary>
        private void vfSaveTXPWLog()
        {
            string strFilePath = "";
            DateTime date = System.DateTime.Now;
            string strFileName = "TXPW";
            if (m_rbtnFrequenceScan.Checked)
            {
                strFileName = "FrequenceScan";
            }
            strFilePath = Application.StartupPath + String.Format("\\TXPW_Data\\" + strFileName + "_Start{0}_Step{1}_End{2}_{3:D4}{4:D2}{5:D2}{6:D2}{7:D2}{8:D2}.csv",
                                                                inTXPWStart.ToString(), inTXPWStep.ToString(), inTXPWEnd.ToString(),
                                                                date.Year, date.Month, date.Day, date.Hour, date.Minute, date.Second);
            // The folder is created on first use; an existing file of the same name is overwritten
            // (append is false).
            if (!System.IO.Directory.Exists(System.IO.Path.GetDirectoryName(strFilePath)))
            {
                System.IO.Directory.CreateDirectory(System.IO.Path.GetDirectoryName(strFilePath));
            }
            using (System.IO.StreamWriter _SW = new System.IO.StreamWriter(strFilePath, false))
            {
                string strNumberName = "Node Number";
                if (m_rbtnFrequenceScan.Checked)
                {
                    strNumberName = "Slave Number";
                }
                // This header splits into exactly six comma fields, with the node or slave count
                // last. vfUpdateTeeChart requires six fields and reads field 5 as the number of
                // series.
                _SW.WriteLine(String.Format("Panel X Channel Number, {0}, Panel Y Channel Number, {1}, " + strNumberName + ", {2}",
                                 GlobeVariable.AppState.CdcData.inAllNodeChannelX.ToString(), GlobeVariable.AppState.CdcData.inAllNodeChannelY.ToString(), lststrNodes.Count.ToString()));
                if (m_rbtnTXPWData.Checked)
                {
                    _SW.Write("TXPW");
                }
                else if (m_rbtnFrequenceScan.Checked)
                {
                    _SW.Write("Frequency(kHz)");
                }
                   
                foreach (string strNode in lststrNodes)
                {
                    // Commas inside "(x,y)" become underscores so each node stays one CSV field;
                    // the chart loader turns them back into commas for series titles.
                    _SW.Write("," + strNode.Replace(",", "_"));
                }

                // Frequency logs get an extra last column holding the derived value sent for each
                // row. The chart loader reads only the first count+1 columns, so it ignores this
                // one.
                if (m_rbtnFrequenceScan.Checked)
                {
                    _SW.Write(",TXPW");
                }
                _SW.WriteLine();
                for (int i = 0; i < lstinTXPW.Count;i++ )
                {
                    if (m_rbtnTXPWData.Checked)
                    {
                        _SW.Write(lstinTXPW[i].ToString());
                    }
                    else if (m_rbtnFrequenceScan.Checked)
                    {
                        // The row key in frequency mode is the frequency recomputed from start
                        // plus i steps, not the value in lstinTXPW.
                        _SW.Write(String.Format("{0}", m_nudFrequencyScanStart.Value + i * m_nudFrequencyScanStep.Value / 10));
                    }
                    for (int j = 0; j < lststrNodes.Count; j++)
                    {
                        _SW.Write("," + inTXPWData[j, i].ToString());
                    }
                    if (m_rbtnFrequenceScan.Checked)
                    {
                        _SW.Write(String.Format(",{0}", lstinTXPW[i]));
                    }
                    _SW.WriteLine();
                }
            }
            m_txtLogPath.Text = strFilePath;
            vfUpdateTeeChart();
        }

        /// <summary>
        /// Opens the node editor with a copy of the current list; on OK, the editor's list is
        /// appended to the current one, sorted as strings and shown in the list box.
        /// </summary>
        private void m_btnSettingNode_Click(object sender, EventArgs e)
        {
            using (SettingNodes _SN = new SettingNodes())
            {
                _SN.lststrNodes.Clear();
                _SN.lststrNodes.AddRange(lststrNodes);
                if (_SN.ShowDialog() == DialogResult.OK)
                {
                    lststrNodes.AddRange(_SN.lststrNodes);
                    lststrNodes.Sort();
                    m_lstNode.Items.Clear();
                    m_lstNode.Items.AddRange(lststrNodes.ToArray());
                }
            }
        }

        /// <summary>
        /// GetDirectoryName drops the last part of the path, so the dialog opens in the folder
        /// holding the shown path. Before any save this is the startup folder, since the box then
        /// holds the TXPW_Data folder itself. A folder that no longer exists falls back to the
        /// dialog's default.
        /// </summary>
        private void m_btnTXPWLoadLog_Click(object sender, EventArgs e)
        {
            string strDir = System.IO.Path.GetDirectoryName(m_txtLogPath.Text);
            
            if (!System.IO.Directory.Exists(strDir))
            {
                strDir = "";
            }

            OpenFileDialog _Dialog = new OpenFileDialog();
            _Dialog.Filter = "Excel File (*.csv)|*.csv";
            _Dialog.DefaultExt = "csv";
            _Dialog.InitialDirectory = strDir;
            _Dialog.FileName = "";
            _Dialog.CheckFileExists = true;
            _Dialog.CheckPathExists = true;
            _Dialog.Multiselect = false;
            if (_Dialog.ShowDialog() != DialogResult.OK)
            {
                return;
            }
            m_txtLogPath.Text = _Dialog.FileName;
            vfUpdateTeeChart();
        }

        /// <summary>
        /// Reads the whole file without locking out other writers, checks the layout that
        /// vfSaveTXPWLog writes, and replaces all chart series with one line per node or slave. The
        /// first column of each data row is the X value. Any layout mismatch shows a message and
        /// leaves the existing series untouched, because Series.Clear runs only after every row has
        /// been parsed.
        /// </summary>
        private void vfUpdateTeeChart()
        {
            List<string> lststrData = new List<string>();
            using (System.IO.Stream _stream = System.IO.File.Open(m_txtLogPath.Text, System.IO.FileMode.Open, System.IO.FileAccess.Read, System.IO.FileShare.ReadWrite))
            {
                using (System.IO.StreamReader _SR = new System.IO.StreamReader(_stream))
                {
                    while (!_SR.EndOfStream)
                    {
                        lststrData.Add(_SR.ReadLine().Replace("\n", "").Replace("\r", ""));
                    }
                    _SR.Close();
                }
            }

            // A header and a column-title line are the minimum; a file with only those two lines
            // gives series with no points.
            if (lststrData.Count < 2)
            {
                MessageBox.Show("The format of the file is not correct.", "TXPW Tool");
                return;
            }

            string strFirstLine = lststrData[0];
            string[] strSplitData;
            strSplitData = strFirstLine.Split(',');
            if (strSplitData.Length != 6)
            {
                MessageBox.Show("The format of the file is not correct.", "TXPW Tool");
            }
            else
            {
                int inTXPWInfo = 0;
                // Field 5 is the series count N; text that is not a whole number throws here
                // instead of showing the format message.
                inTXPWInfo = Convert.ToInt32(strSplitData[5]);
                // Spaces are removed before matching, and the pattern is not anchored, so extra
                // trailing columns such as the frequency log's TXPW column still pass. With N=9,
                // the line must contain "TXPW" followed by nine ",(x_y)" groups.
                string strSecondLinePattern = "TXPW" + @"(,\(\d+_\d+\)){" + inTXPWInfo.ToString() + "}";
                if (lststrData[1].StartsWith("Frequency"))
                {
                    strSecondLinePattern = "Frequency" + @"\(kHz\)" + @"(,Slave(\d+)){" + inTXPWInfo.ToString() + "}";
                }
                Match match = Regex.Match(lststrData[1].Replace(" ", ""), strSecondLinePattern);
                if (match.Success)
                {
                    string[] strSecondLineItem;
                    strSecondLineItem = lststrData[1].Split(',');
                    // daData[0, row] holds the X values and daData[j+1, row] holds series j.
                    double[,] daData = new double[inTXPWInfo + 1, lststrData.Count - 2];
                    // Each data row must contain a number followed by N comma-separated numbers,
                    // with optional decimals and no sign. Only the first N+1 fields are converted.
                    string strThirdLinePattern = @"(([0-9]*[.])?[0-9]+){1}" + @"(,([0-9]*[.])?[0-9]+)" + "{" + inTXPWInfo.ToString() + "}";
                    for (int i = 2; i < lststrData.Count; i++)
                    {
                        Match match1 = Regex.Match(lststrData[i], strThirdLinePattern);
                        if (match1.Success)
                        {
                            string[] strDataItem = lststrData[i].Split(',');
                            for (int j = 0; j < (inTXPWInfo + 1); j++)
                            {
                                daData[j, i - 2] = Convert.ToDouble(strDataItem[j].Replace(" ", ""));
                            }
                        }
                        else
                        {
                            MessageBox.Show("The format of the file is not correct.", "TXPW Tool");
                            return;
                        }
                    }
                    tChart1.Series.Clear();
                    Steema.TeeChart.Styles.Line[] _line = new Steema.TeeChart.Styles.Line[inTXPWInfo];
                    for (int i = 0; i < inTXPWInfo; i++)
                    {
                        _line[i] = new Steema.TeeChart.Styles.Line();
                        _line[i].Color = coDefault[i % 9];
                        _line[i].Pointer.Visible = true;
                        // Titles come from the second line after the first column, with
                        // underscores turned back into commas, such as "(2,58)".
                        _line[i].Title = strSecondLineItem[i + 1].Replace("_", ",");
                        tChart1.Series.Add(_line[i]);
                    }
                    for (int i = 2; i < lststrData.Count; i++)
                    {
                        for (int j = 0; j < inTXPWInfo; j++)
                        {
                            _line[j].Add(daData[0, i - 2], daData[j + 1, i - 2]);
                        }
                    }
                }
                else
                {
                    MessageBox.Show("The format of the file is not correct.", "TXPW Tool");
                    return;
                }
            }
        }

        /// <summary>
        /// Only raises the flag; the sweep loop notices it at its next node check, then re-enables
        /// the UI and returns without saving.
        /// </summary>
        private void m_btnStop_Click(object sender, EventArgs e)
        {
            boForceStop = true;
            m_prgbTXPW.Value = 0;
        }

        /// <summary>
        /// Passing true gives the idle state (Start, settings and Load enabled, Stop disabled);
        /// false gives the running state. Both reset the progress bar and the window title.
        /// </summary>
        private void vfSetUIEnableStatus(bool IsReadyStatus)
        {
            m_btnTXPWStop.Enabled = !IsReadyStatus;
            m_btnTXPWStart.Enabled = IsReadyStatus;
            m_gbxTXPWSetting.Enabled = IsReadyStatus;
            m_gbxTXPWType.Enabled = IsReadyStatus;
            m_btnTXPWLoadLog.Enabled = IsReadyStatus;
            m_prgbTXPW.Value = 0;
            this.Text = "TXPW Tool";
        }

        private void TXPWTool_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Escape)
            {
                this.Close();
            }
        }

        /// <summary>
        /// Both radio handlers act only on the button that became checked, so one switch rebuilds
        /// the UI once rather than twice.
        /// </summary>
        private void m_rbtnTXPWData_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbtnTXPWData.Checked)
            {
                vfTypeChangeUpdateUI();
            }
        }

        private void m_rbtnFrequenceScan_CheckedChanged(object sender, EventArgs e)
        {
            if (m_rbtnFrequenceScan.Checked)
            {
                vfTypeChangeUpdateUI();
            }
        }

        /// <summary>
        /// Rebuilds the node list, labels and visible inputs for the selected mode. TXPW mode lists
        /// nine nodes from the channel counts; frequency mode asks the device for its slave count
        /// and lists Slave0 up to count minus 1. The two modes' input boxes share positions, so
        /// exactly one set is shown.
        /// </summary>
        public void vfTypeChangeUpdateUI()
        {
            if (m_rbtnTXPWData.Checked)
            {
                m_lblTargeTitle.Text = "Target Node:";
                m_lstNode.Items.Clear();
                m_lstNode.Items.Add(String.Format("({0},{1})", 2, 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", 2, GlobeVariable.AppState.CdcData.inAllNodeChannelY / 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", 2, GlobeVariable.AppState.CdcData.inAllNodeChannelY - 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", GlobeVariable.AppState.CdcData.inAllNodeChannelX / 2, 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", GlobeVariable.AppState.CdcData.inAllNodeChannelX / 2, GlobeVariable.AppState.CdcData.inAllNodeChannelY / 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", GlobeVariable.AppState.CdcData.inAllNodeChannelX / 2, GlobeVariable.AppState.CdcData.inAllNodeChannelY - 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", GlobeVariable.AppState.CdcData.inAllNodeChannelX - 2, 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", GlobeVariable.AppState.CdcData.inAllNodeChannelX - 2, GlobeVariable.AppState.CdcData.inAllNodeChannelY / 2));
                m_lstNode.Items.Add(String.Format("({0},{1})", GlobeVariable.AppState.CdcData.inAllNodeChannelX - 2, GlobeVariable.AppState.CdcData.inAllNodeChannelY - 2));

                m_lblStart.Text = "Start TXPW";
                m_lblStep.Text = "Step";
                m_lblEnd.Text = "End TXPW";

                m_nudTXPWStart.Visible = true;
                m_nudTXPWStep.Visible = true;
                m_nudTXPWEnd.Visible = true;
                m_nudFrequencyScanStart.Visible = false;
                m_nudFrequencyScanStep.Visible = false;
                m_nudFrequencyScanEnd.Visible = false;
                m_lblFrequencyScanRepeat.Visible = false;
                m_nudFrequencyScanRepeat.Visible = false;
            }
            else if (m_rbtnFrequenceScan.Checked)
            {
                m_lblTargeTitle.Text = "All Slaves:";
                int inSlaveNumb = GlobeVariable.AppState.Globe.MMaping.viGetSlavesNumber();
                m_lstNode.Items.Clear();
                for (int i = 0; i < inSlaveNumb; i++)
                {
                    m_lstNode.Items.Add(String.Format("Slave{0:d}", i));
                }

                m_lblStart.Text = "Start (kHz)";
                m_lblStep.Text = "Step (100Hz)";
                m_lblEnd.Text = "End (kHz)";

                m_nudTXPWStart.Visible = false;
                m_nudTXPWStep.Visible = false;
                m_nudTXPWEnd.Visible = false;
                m_nudFrequencyScanStart.Visible = true;
                m_nudFrequencyScanStep.Visible = true;
                m_nudFrequencyScanEnd.Visible = true;
                m_lblFrequencyScanRepeat.Visible = true;
                m_nudFrequencyScanRepeat.Visible = true;
            }
        }

        /// <summary>
        /// Disposes the form and then ends the whole process with exit code 0.
        /// </summary>
        private void TXPWTool_FormClosed(object sender, FormClosedEventArgs e)
        {
            this.Dispose();
            Environment.Exit(0);
        }

        /// <summary>
        /// Point marks are shown only while the chart is zoomed in, and hidden again when the zoom
        /// is undone.
        /// </summary>
        private void tChart1_Zoomed(object sender, EventArgs e)
        {
            for (int i = 0; i < tChart1.Series.Count; i++)
            {
                tChart1.Series[i].Marks.Visible = true;
            }
        }

        private void tChart1_UndoneZoom(object sender, EventArgs e)
        {
            for (int i = 0; i < tChart1.Series.Count; i++)
            {
                tChart1.Series[i].Marks.Visible = false;
            }
        }
    }
}
