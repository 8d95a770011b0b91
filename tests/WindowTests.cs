/*
 * Drives the TXPW Tool window through its own controls. Work is run on the window through Ui,
 * which returns a value, or through Post, which the tests use for actions followed by a message
 * box or dialog that CloseMessageBox or a wait then handles. The constructor starts the program
 * and selects TXPW mode, so each test begins with that mode's labels and default nodes. Helpers
 * set the sweep inputs, click Start, wait for a sweep to end or be saved, read the log path and
 * the chart, pass device-change messages to WndProc and write temporary CSV logs. The last test
 * launches a second process and closes it with Escape through xdotool.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GlobeVariable;
using Xunit;
using static Tests.TheProgram;

namespace Tests
{
    /// <summary>
    /// The jobs of the TXPW Tool window, run on the program started with the stand-in bridge.
    /// </summary>
    public class WindowTests
    {
        /// <summary>
        /// The nine defaults take x from 2, 54 and 106 and y from 2, 30 and 58, listed x first.
        /// </summary>
        private static readonly string[] strDefaultNodes = { "(2,2)", "(2,30)", "(2,58)", "(54,2)", "(54,30)", "(54,58)", "(106,2)", "(106,30)", "(106,58)" };

        public WindowTests()
        {
            Start();
            Ui(() =>
            {
                Get<RadioButton>("m_rbtnTXPWData").Checked = true;
                // The UI is refreshed explicitly so that labels and the node list match TXPW mode,
                // even when the previous test left frequency scan selected.
                Window.vfTypeChangeUpdateUI();
            });
        }

        private static string[] ListedNodes()
        {
            return Ui(() => Get<ListBox>("m_lstNode").Items.Cast<object>().Select(o => o.ToString()).ToArray());
        }

        private static bool ControlsEnabled()
        {
            return Ui(() => Get<FlowLayoutPanel>("flowLayoutPanel1").Enabled && Get<GroupBox>("m_gbxTXPWSetting").Enabled && Get<GroupBox>("m_gbxTXPWType").Enabled);
        }

        private static void SetSweep(string strPrefix, int inStart, int inStep, int inEnd)
        {
            Ui(() =>
            {
                // The control names are built from the prefix, for example m_nudTXPWEnd. End is
                // set first, then Start, then Step.
                Get<NumericUpDown>("m_nud" + strPrefix + "End").Value = inEnd;
                Get<NumericUpDown>("m_nud" + strPrefix + "Start").Value = inStart;
                Get<NumericUpDown>("m_nud" + strPrefix + "Step").Value = inStep;
            });
        }

        private static void ClickStart()
        {
            // Posted rather than waited on, because Start can open a message box that would block
            // until it is closed.
            Post(() => Get<Button>("m_btnTXPWStart").PerformClick());
        }

        private static void WaitSweepEnd()
        {
            // The Start button becomes enabled again when a sweep ends. The limit is two minutes.
            WaitUntil(() => Ui(() => Get<Button>("m_btnTXPWStart").Enabled), 120000);
        }

        /// <summary>
        /// A saved sweep ends with the soft reset, after the controls are enabled again.
        /// </summary>
        private static void WaitSweepSaved(int inResetsBefore)
        {
            // Callers read the count before clicking Start, so any rise means this sweep reached
            // its reset.
            WaitUntil(() => Bridge.inSoftResetCount > inResetsBefore, 120000);
        }

        private static string LogPath()
        {
            return Ui(() => Get<TextBox>("m_txtLogPath").Text);
        }

        private static Steema.TeeChart.TChart Chart()
        {
            return Get<Steema.TeeChart.TChart>("tChart1");
        }

        private static void DeviceChange(DrariTra.DBT dbtEvent)
        {
            // 0x0219 is the Windows WM_DEVICECHANGE message. The event code goes in wParam, and
            // the window's WndProc is called through Call on the UI thread.
            Message m = Message.Create(Window.Handle, 0x0219, (IntPtr)(int)dbtEvent, IntPtr.Zero);
            Ui(() => Call("WndProc", m));
        }

        private static string WriteLog(string strText)
        {
            // A GUID in "N" form makes every log file name unique, so files never clash across
            // tests or runs.
            string strPath = Path.Combine(Path.GetTempPath(), "txpw_test_" + Guid.NewGuid().ToString("N") + ".csv");
            File.WriteAllText(strPath, strText);
            return strPath;
        }

        private static void LoadLog(string strPath)
        {
            // Posted because a file in the wrong form opens a message box from vfUpdateTeeChart.
            Post(() =>
            {
                Get<TextBox>("m_txtLogPath").Text = strPath;
                Call("vfUpdateTeeChart");
            });
        }

        [Fact]
        public void StartFindsBridgeEnablesControlsAndListsDefaultNodes()
        {
            Assert.True(ControlsEnabled());
            Assert.Equal(strDefaultNodes, ListedNodes());
        }

        [Fact]
        public void StartWithoutBridgeLeavesControlsDisabled()
        {
            // A fresh USBHID has no bridge opened, so the second window starts without one.
            AppState.Globe.HIDHandle = new DrariTra.USBHID();
            try
            {
                TXPWTool.TXPWTool second = Ui(() =>
                {
                    TXPWTool.TXPWTool form = new TXPWTool.TXPWTool();
                    form.Show();
                    return form;
                });
                // The log path ending in TXPW_Data marks that the second window has finished
                // starting up.
                WaitUntil(() => Ui(() => ((TextBox)second.Controls.Find("m_txtLogPath", true)[0]).Text.EndsWith("TXPW_Data")), 30000);
                Assert.False(Ui(() => second.Controls.Find("flowLayoutPanel1", true)[0].Enabled || second.Controls.Find("m_gbxTXPWSetting", true)[0].Enabled));
                // Closing would end the process; the second window is only hidden.
                Ui(() => second.Hide());
            }
            finally
            {
                AppState.Globe.HIDHandle = Bridge;
                // The handle and the device enumeration are put back on the first window, so later
                // tests keep working against it.
                AppState.Globe.MainFormHandle = Window.Handle;
                Ui(() => AppState.Globe.inIXBENIXDeviceNu = Bridge.EnumDevice());
            }
        }

        [Fact]
        public void TxpwSweepSavesLogPlotsItAndResets()
        {
            int inResets = Bridge.inSoftResetCount;
            // A start of 200, a step of 100 and an end of 300 give exactly two values, 200 and
            // 300.
            SetSweep("TXPW", 200, 100, 300);
            ClickStart();
            WaitUntil(() => Ui(() => Window.Text) == "TXPW Tool, Processing TXPW Value: 300", 60000);
            // While the second of the two values is being processed, the progress bar reads 50.
            Assert.Equal(50, Ui(() => Get<ProgressBar>("m_prgbTXPW").Value));
            WaitSweepSaved(inResets);

            string strLog = LogPath();
            // The name holds the start, step and end values, followed by a 14-digit stamp.
            Assert.Matches(@"TXPW_Data.TXPW_Start200_Step100_End300_\d{14}\.csv$", strLog);
            string[] strLines = File.ReadAllLines(strLog);
            Assert.Equal(new[]
            {
                "Panel X Channel Number, 108, Panel Y Channel Number, 60, Node Number, 9",
                "TXPW,(2_2),(2_30),(2_58),(54_2),(54_30),(54_58),(106_2),(106_30),(106_58)",
            }, strLines.Take(2));
            // The device's value of node (x,y) rises with TXPW: TXPW * (8 + (x + y) % 8) / 8 + x.
            Assert.Equal("200,302,202,302,254,354,254,406,306,406", strLines[2]);
            Assert.Equal("300,452,302,452,354,504,354,556,406,556", strLines[3]);
            // The file holds two header lines and one line per sweep value.
            Assert.Equal(4, strLines.Length);

            Steema.TeeChart.TChart chart = Chart();
            Assert.Equal(9, Ui(() => chart.Series.Count));
            // Chart series titles show the comma again, and the window title goes back to its
            // plain text after the sweep.
            Assert.Equal("(106,2)", Ui(() => chart.Series[6].Title));
            Assert.Equal("TXPW Tool", Ui(() => Window.Text));
        }

        [Fact]
        public void FrequencyScanListsSlavesKeepsDriveValuesAndPlots()
        {
            int inResets = Bridge.inSoftResetCount;
            Ui(() =>
            {
                Get<RadioButton>("m_rbtnFrequenceScan").Checked = true;
                // The repeat control is only visible in frequency scan mode.
                Get<NumericUpDown>("m_nudFrequencyScanRepeat").Value = 2;
            });
            // The step is counted in 100 Hz, so a step of 5 from 24 to 25 kHz gives 24, 24.5 and
            // 25.
            SetSweep("FrequencyScan", 24, 5, 25);
            ClickStart();
            Assert.Equal("Please put The Finger on the panel until finishing.", CloseMessageBox());
            WaitSweepSaved(inResets);

            Assert.Equal(new[] { "Slave0", "Slave1", "Slave2", "Slave3" }, ListedNodes());
            string strLog = LogPath();
            Assert.Matches(@"TXPW_Data.FrequenceScan_Start24_Step5_End25_\d{14}\.csv$", strLog);
            string[] strLines = File.ReadAllLines(strLog);
            Assert.Equal("Panel X Channel Number, 108, Panel Y Channel Number, 60, Slave Number, 4", strLines[0]);
            Assert.Equal("Frequency(kHz),Slave0,Slave1,Slave2,Slave3,TXPW", strLines[1]);
            // 24, 24.5 and 25 kHz are driven with 48000 / (2 x kHz), truncated.
            string[][] strRows = strLines.Skip(2).Select(l => l.Split(',')).ToArray();
            Assert.Equal(new[] { "24", "24.5", "25" }, strRows.Select(r => r[0]));
            // For example, 48000 / 49 = 979.59, which is truncated to 979.
            Assert.Equal(new[] { "1000", "979", "960" }, strRows.Select(r => r[5]));
            // Slave 0 peaks at 30 kHz, so its value rises along the scan and leads the others.
            int[] inSlave0 = strRows.Select(r => int.Parse(r[1])).ToArray();
            Assert.True(inSlave0[0] < inSlave0[1] && inSlave0[1] < inSlave0[2]);
            Assert.True(strRows.All(r => int.Parse(r[1]) > int.Parse(r[2])));
            // In frequency scan mode the chart has one series per slave.
            Assert.Equal(new[] { "Slave0", "Slave1", "Slave2", "Slave3" }, Ui(() => Enumerable.Range(0, Chart().Series.Count).Select(i => Chart().Series[i].Title).ToArray()));
        }

        [Fact]
        public void StopEndsSweepWithoutSaving()
        {
            string strLogBefore = LogPath();
            // A step of 5 from 200 to 1000 gives many values, so the sweep is still running when
            // Stop is clicked.
            SetSweep("TXPW", 200, 5, 1000);
            ClickStart();
            WaitUntil(() => Ui(() => Window.Text).StartsWith("TXPW Tool, Processing TXPW Value"), 60000);
            Ui(() => Get<Button>("m_btnTXPWStop").PerformClick());
            Assert.Equal("The process has been stop.", CloseMessageBox());
            WaitSweepEnd();
            // An unchanged path shows that no log was written.
            Assert.Equal(strLogBefore, LogPath());
        }

        [Fact]
        public void StartRefusesBadSettingsBeforeAnyDeviceCall()
        {
            // A start value above the end value is refused first.
            SetSweep("TXPW", 300, 5, 200);
            ClickStart();
            Assert.Equal("The Value of start can not greater than the value of end.", CloseMessageBox());

            SetSweep("TXPW", 200, 5, 300);
            Ui(() => Get<ListBox>("m_lstNode").Items.Clear());
            ClickStart();
            Assert.Equal("Please set the Target Nodes.", CloseMessageBox());

            // Mixing the node format with a slave name is refused as a format error. The Start
            // button stays enabled after each refusal.
            Ui(() => Get<ListBox>("m_lstNode").Items.AddRange(new object[] { "(2,2)", "Slave1" }));
            ClickStart();
            Assert.Equal("There has no correct format in Nodes.", CloseMessageBox());
            Assert.True(Ui(() => Get<Button>("m_btnTXPWStart").Enabled));
        }

        [Fact]
        public void DeviceFailuresStopTheSweepWithTheirMessage()
        {
            SetSweep("TXPW", 200, 5, 300);
            // With the bridge unplugged before Start, the first step, reading system information,
            // fails.
            Bridge.boPluggedIn = false;
            ClickStart();
            Assert.Equal("Can not get system information.", CloseMessageBox());
            Bridge.boPluggedIn = true;
            Bridge.EnumDevice();

            ClickStart();
            WaitUntil(() => Ui(() => Window.Text) == "TXPW Tool, Processing TXPW Value: 200", 60000);
            Bridge.boPluggedIn = false;
            // Which device call fails first depends on where the sweep is when the unplug happens,
            // so either error code is accepted.
            Assert.Matches(@"^Get Data Failed.\nGet Error: (SWITCH_PAGE_FAIL|GET_INPUT_ERROR)\nTXPW Value: 200$", CloseMessageBox());
            WaitSweepEnd();
            Bridge.boPluggedIn = true;
            Bridge.EnumDevice();
        }

        [Fact]
        public void SetNodesJoinsDialogListToCurrentSorted()
        {
            // The window's private node list is read directly to give the expected dialog
            // contents.
            string[] strCurrent = Get<System.Collections.Generic.List<string>>("lststrNodes").ToArray();
            // The designer keeps the Modify Node button hidden, so its handler is called directly.
            Post(() => Call("m_btnSettingNode_Click", null, EventArgs.Empty));
            Form dialog = null;
            WaitUntil(() => (dialog = OpenForms().FirstOrDefault(f => f is TXPWTool.SettingNodes && f.Visible)) != null, 10000);
            TextBox nodes = dialog.Controls.OfType<TextBox>().Single();
            // The text is read through the dialog's Invoke so the read runs on the dialog's
            // thread. Blank lines are dropped.
            Func<string[]> dialogNodes = () => ((string)dialog.Invoke(new Func<string>(() => nodes.Text))).Split(new[] { '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries);
            // The dialog fills its text box after it appears, so the test waits until it has as
            // many lines as the current list.
            WaitUntil(() => dialogNodes().Length == strCurrent.Length, 5000);
            Assert.Equal(strCurrent, dialogNodes());
            dialog.Invoke(new Action(() =>
            {
                nodes.Text = "(7,3)\r\n(1,9)\r\n";
                dialog.Controls.OfType<Button>().Single(b => b.Text == "OK").PerformClick();
            }));
            WaitUntil(() => !dialog.Visible, 10000);
            // The two typed nodes are added to the current ones, and the whole list is sorted with
            // the current-culture comparer.
            Assert.Equal(strCurrent.Concat(new[] { "(7,3)", "(1,9)" }).OrderBy(s => s, StringComparer.CurrentCulture).ToArray(), ListedNodes());
        }

        [Fact]
        public void LoadLogPlotsOneLinePerNodeOrSlave()
        {
            // The log holds two nodes and two TXPW rows. Each node becomes one series titled with
            // a comma.
            LoadLog(WriteLog("Panel X Channel Number, 20, Panel Y Channel Number, 10, Node Number, 2\r\nTXPW,(3_4),(5_6)\r\n200,10,20\r\n205,11,22\r\n"));
            WaitUntil(() => Ui(() => Chart().Series.Count == 2), 10000);
            Assert.Equal(new[] { "(3,4)", "(5,6)" }, Ui(() => new[] { Chart().Series[0].Title, Chart().Series[1].Title }));
            ZedGraph.IPointList points = Ui(() => Chart().GraphPane.CurveList[1].Points);
            // The checks read the X of the first point, 200, and the Y of the second point of the
            // second curve, 22.
            Assert.Equal(new[] { 200.0, 22.0 }, new[] { points[0].X, points[1].Y });

            // A frequency log's trailing drive-value column is not plotted.
            LoadLog(WriteLog("Panel X Channel Number, 20, Panel Y Channel Number, 10, Slave Number, 1\nFrequency(kHz),Slave0,TXPW\n24.5,7,979\n"));
            WaitUntil(() => Ui(() => Chart().Series.Count == 1 && Chart().Series[0].Title == "Slave0"), 10000);
            Assert.Equal(24.5, Ui(() => Chart().GraphPane.CurveList[0].Points[0].X));
        }

        /// <summary>
        /// The cases are a header cut short, a node count with no number, a count of 2 with only
        /// one column, a slave name under a Node Number header, and a row that is not numbers.
        /// </summary>
        [Theory]
        [InlineData("Panel X Channel Number, 20\r\n")]
        [InlineData("Panel X Channel Number, 20, Panel Y Channel Number, 10, Node Number\r\nTXPW,(3_4)\r\n200,1\r\n")]
        [InlineData("Panel X Channel Number, 20, Panel Y Channel Number, 10, Node Number, 2\r\nTXPW,(3_4)\r\n200,1\r\n")]
        [InlineData("Panel X Channel Number, 20, Panel Y Channel Number, 10, Node Number, 1\r\nTXPW,Slave0\r\n200,1\r\n")]
        [InlineData("Panel X Channel Number, 20, Panel Y Channel Number, 10, Node Number, 1\r\nTXPW,(3_4)\r\n200,1\r\nabc,x\r\n")]
        public void LoadLogRefusesFileOfWrongForm(string strText)
        {
            LoadLog(WriteLog(strText));
            Assert.Equal("The format of the file is not correct.", CloseMessageBox());
        }

        [Fact]
        public void SwitchingModeChangesLabelsInputsAndTargets()
        {
            Ui(() => Get<RadioButton>("m_rbtnFrequenceScan").Checked = true);
            Assert.Equal(new[] { "All Slaves:", "Start (kHz)", "Step (100Hz)", "End (kHz)" }, Ui(() => new[] { "m_lblTargeTitle", "m_lblStart", "m_lblStep", "m_lblEnd" }.Select(n => Get<Label>(n).Text).ToArray()));
            Assert.Equal(new[] { true, false }, Ui(() => new[] { Get<NumericUpDown>("m_nudFrequencyScanRepeat").Visible, Get<NumericUpDown>("m_nudTXPWStart").Visible }));
            // Frequency scan mode lists every slave as a target.
            Assert.Equal(new[] { "Slave0", "Slave1", "Slave2", "Slave3" }, ListedNodes());

            Ui(() => Get<RadioButton>("m_rbtnTXPWData").Checked = true);
            Assert.Equal(new[] { "Target Node:", "Start TXPW", "Step", "End TXPW" }, Ui(() => new[] { "m_lblTargeTitle", "m_lblStart", "m_lblStep", "m_lblEnd" }.Select(n => Get<Label>(n).Text).ToArray()));
            Assert.Equal(new[] { false, true }, Ui(() => new[] { Get<NumericUpDown>("m_nudFrequencyScanRepeat").Visible, Get<NumericUpDown>("m_nudTXPWStart").Visible }));
            Assert.Equal(strDefaultNodes, ListedNodes());
        }

        [Fact]
        public void UnplugDisablesAndPlugEnablesAfterQuietTime()
        {
            // After the unplug message, all three control panels are disabled.
            Bridge.boPluggedIn = false;
            DeviceChange(DrariTra.DBT.DBT_DEVICEREMOVECOMPLETE);
            Assert.False(Ui(() => Get<FlowLayoutPanel>("flowLayoutPanel1").Enabled || Get<GroupBox>("m_gbxTXPWSetting").Enabled || Get<GroupBox>("m_gbxTXPWType").Enabled));

            Bridge.boPluggedIn = true;
            // The list is cleared so the test can show that the arrival message fills it again.
            Ui(() => Get<ListBox>("m_lstNode").Items.Clear());
            DateTime dtArrival = DateTime.Now;
            DeviceChange(DrariTra.DBT.DBT_DEVICEARRIVAL);
            WaitUntil(ControlsEnabled, 10000);
            // The controls come back only after at least two seconds have passed since the arrival
            // message.
            Assert.True((DateTime.Now - dtArrival).TotalSeconds >= 2);
            Assert.Equal(strDefaultNodes, ListedNodes());
        }

        [Fact]
        public void ZoomShowsPointMarksAndUndoHidesThem()
        {
            LoadLog(WriteLog("Panel X Channel Number, 20, Panel Y Channel Number, 10, Node Number, 1\nTXPW,(3_4)\n200,10\n205,30\n210,20\n"));
            Steema.TeeChart.TChart chart = Chart();
            WaitUntil(() => Ui(() => chart.Series.Count == 1 && chart.GraphPane.CurveList[0].Points.Count == 3), 10000);
            // The mouse handlers are protected on Control, so reflection calls them to drag from
            // (150,100) to (500,300) with the left button.
            MethodInfo[] miMouse = new[] { "OnMouseDown", "OnMouseMove", "OnMouseUp" }.Select(n => typeof(Control).GetMethod(n, BindingFlags.NonPublic | BindingFlags.Instance)).ToArray();
            Ui(() =>
            {
                miMouse[0].Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 150, 100, 0) });
                miMouse[1].Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 0, 500, 300, 0) });
                miMouse[2].Invoke(chart, new object[] { new MouseEventArgs(MouseButtons.Left, 1, 500, 300, 0) });
            });
            Assert.True(Ui(() => chart.Series[0].Marks.Visible));
            // After the zoom, the marks are shown and the pane holds three graph objects, one for
            // each point in the log.
            Assert.Equal(3, Ui(() => chart.GraphPane.GraphObjList.Count));

            // Zooming out fully hides the marks again and removes all the graph objects.
            Ui(() => chart.ZoomOutAll(chart.GraphPane));
            Assert.False(Ui(() => chart.Series[0].Marks.Visible));
            Assert.Empty(Ui(() => chart.GraphPane.GraphObjList));
        }

        [Fact]
        public void EscapeClosesTheWindow()
        {
            // The windows already visible with this exact title are recorded, so the launched
            // window can be found as the one new entry.
            string[] strBefore = Xdotool("search --onlyvisible --name \"^TXPW Tool$\"").Split('\n');
            Process launcher = Process.Start(new ProcessStartInfo("mono", "IxbenixBridge.exe")
            {
                WorkingDirectory = AppDomain.CurrentDomain.BaseDirectory,
                UseShellExecute = false,
            });
            try
            {
                string strWindow = "";
                WaitUntil(() => (strWindow = Xdotool("search --onlyvisible --name \"^TXPW Tool$\"").Split('\n').Except(strBefore).FirstOrDefault()) != null, 60000);
                // Sent to that window alone, so this process's own window never gets it; sent
                // again until the window has started taking keys.
                WaitUntil(() =>
                {
                    Xdotool("key --window " + strWindow + " Escape");
                    return launcher.WaitForExit(2000);
                }, 60000);
                Assert.Equal(0, launcher.ExitCode);
            }
            finally
            {
                // If the launched process is still running at the end, it is killed so it does not
                // outlive the test.
                if (!launcher.HasExited)
                {
                    launcher.Kill();
                }
            }
        }

        private static string Xdotool(string strArguments)
        {
            Process p = Process.Start(new ProcessStartInfo("xdotool", strArguments) { UseShellExecute = false, RedirectStandardOutput = true });
            // Standard output is read to the end before waiting for exit, because waiting first
            // can hang if the pipe fills.
            string strOutput = p.StandardOutput.ReadToEnd().Trim();
            p.WaitForExit();
            return strOutput;
        }
    }
}
