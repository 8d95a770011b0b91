namespace TXPWTool
{
    partial class TXPWTool
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void vfSetBevel(Steema.TeeChart.Drawing.Shape shape)
        {
            shape.Bevel.ColorOne = System.Drawing.Color.FromArgb(255, 255, 255);
            shape.Bevel.ColorTwo = System.Drawing.Color.FromArgb(128, 128, 128);
            shape.Bevel.StringColorOne = "FFFFFFFF";
            shape.Bevel.StringColorTwo = "FF808080";
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TXPWTool));
            this.m_tctlMain = new System.Windows.Forms.TabControl();
            this.m_tPagTXPW = new System.Windows.Forms.TabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.tChart1 = new Steema.TeeChart.TChart();
            this.m_btnTXPWLoadLog = new System.Windows.Forms.Button();
            this.m_txtLogPath = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.panel1 = new System.Windows.Forms.Panel();
            this.m_gbxTXPWType = new System.Windows.Forms.GroupBox();
            this.m_rbtnFrequenceScan = new System.Windows.Forms.RadioButton();
            this.m_rbtnTXPWData = new System.Windows.Forms.RadioButton();
            this.m_prgbTXPW = new System.Windows.Forms.ProgressBar();
            this.m_gbxTXPWSetting = new System.Windows.Forms.GroupBox();
            this.m_nudRetry = new System.Windows.Forms.NumericUpDown();
            this.label6 = new System.Windows.Forms.Label();
            this.m_btnSettingNode = new System.Windows.Forms.Button();
            this.m_lblTargeTitle = new System.Windows.Forms.Label();
            this.m_lstNode = new System.Windows.Forms.ListBox();
            this.m_nudTXPWEnd = new System.Windows.Forms.NumericUpDown();
            this.m_nudTXPWStep = new System.Windows.Forms.NumericUpDown();
            this.m_nudTXPWStart = new System.Windows.Forms.NumericUpDown();
            this.m_lblStart = new System.Windows.Forms.Label();
            this.m_lblEnd = new System.Windows.Forms.Label();
            this.m_lblStep = new System.Windows.Forms.Label();
            this.flowLayoutPanel1 = new System.Windows.Forms.FlowLayoutPanel();
            this.m_btnTXPWStart = new System.Windows.Forms.Button();
            this.m_btnTXPWStop = new System.Windows.Forms.Button();
            this.m_tPagTuning = new System.Windows.Forms.TabPage();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.loadFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveSettingToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.saveAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.m_nudFrequencyScanRepeat = new System.Windows.Forms.NumericUpDown();
            this.m_lblFrequencyScanRepeat = new System.Windows.Forms.Label();
            this.m_nudFrequencyScanStart = new System.Windows.Forms.NumericUpDown();
            this.m_nudFrequencyScanStep = new System.Windows.Forms.NumericUpDown();
            this.m_nudFrequencyScanEnd = new System.Windows.Forms.NumericUpDown();
            this.m_tctlMain.SuspendLayout();
            this.m_tPagTXPW.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.m_gbxTXPWType.SuspendLayout();
            this.m_gbxTXPWSetting.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudRetry)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudTXPWEnd)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudTXPWStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudTXPWStart)).BeginInit();
            this.flowLayoutPanel1.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudFrequencyScanRepeat)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudFrequencyScanStart)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudFrequencyScanStep)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudFrequencyScanEnd)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tctlMain
            // 
            this.m_tctlMain.Controls.Add(this.m_tPagTXPW);
            this.m_tctlMain.Controls.Add(this.m_tPagTuning);
            this.m_tctlMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tctlMain.Location = new System.Drawing.Point(0, 0);
            this.m_tctlMain.Name = "m_tctlMain";
            this.m_tctlMain.SelectedIndex = 0;
            this.m_tctlMain.Size = new System.Drawing.Size(922, 660);
            this.m_tctlMain.TabIndex = 0;
            // 
            // m_tPagTXPW
            // 
            this.m_tPagTXPW.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.m_tPagTXPW.Controls.Add(this.panel2);
            this.m_tPagTXPW.Controls.Add(this.panel1);
            this.m_tPagTXPW.Location = new System.Drawing.Point(4, 23);
            this.m_tPagTXPW.Name = "m_tPagTXPW";
            this.m_tPagTXPW.Padding = new System.Windows.Forms.Padding(3);
            this.m_tPagTXPW.Size = new System.Drawing.Size(914, 633);
            this.m_tPagTXPW.TabIndex = 0;
            this.m_tPagTXPW.Text = "TXPW";
            // 
            // panel2
            // 
            this.panel2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel2.BackColor = System.Drawing.SystemColors.Control;
            this.panel2.Controls.Add(this.tChart1);
            this.panel2.Controls.Add(this.m_btnTXPWLoadLog);
            this.panel2.Controls.Add(this.m_txtLogPath);
            this.panel2.Controls.Add(this.label5);
            this.panel2.Location = new System.Drawing.Point(8, 206);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(898, 424);
            this.panel2.TabIndex = 3;
            // 
            // tChart1
            // 
            this.tChart1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tChart1.Aspect.View3D = false;
            this.vfSetBevel(this.tChart1.Axes.Bottom.Labels);
            this.vfSetBevel(this.tChart1.Axes.Bottom.Title);
            this.vfSetBevel(this.tChart1.Axes.Depth.Labels);
            this.vfSetBevel(this.tChart1.Axes.Depth.Title);
            this.vfSetBevel(this.tChart1.Axes.DepthTop.Labels);
            this.vfSetBevel(this.tChart1.Axes.DepthTop.Title);
            this.vfSetBevel(this.tChart1.Axes.Left.Labels);
            this.vfSetBevel(this.tChart1.Axes.Left.Title);
            this.vfSetBevel(this.tChart1.Axes.Right.Labels);
            this.vfSetBevel(this.tChart1.Axes.Right.Title);
            this.vfSetBevel(this.tChart1.Axes.Top.Labels);
            this.vfSetBevel(this.tChart1.Axes.Top.Title);
            this.tChart1.Cursor = System.Windows.Forms.Cursors.Default;
            this.vfSetBevel(this.tChart1.Footer);
            this.vfSetBevel(this.tChart1.Header);
            this.tChart1.Header.Lines = new string[] {
        "TXPW"};
            this.vfSetBevel(this.tChart1.Legend);
            this.tChart1.Legend.CheckBoxes = true;
            this.vfSetBevel(this.tChart1.Legend.Title);
            this.tChart1.Location = new System.Drawing.Point(0, 42);
            this.tChart1.Name = "tChart1";
            this.vfSetBevel(this.tChart1.Panel);
            this.tChart1.Size = new System.Drawing.Size(895, 379);
            this.vfSetBevel(this.tChart1.SubFooter);
            this.vfSetBevel(this.tChart1.SubHeader);
            this.tChart1.TabIndex = 0;
            this.vfSetBevel(this.tChart1.Walls.Back);
            this.vfSetBevel(this.tChart1.Walls.Bottom);
            this.vfSetBevel(this.tChart1.Walls.Left);
            this.vfSetBevel(this.tChart1.Walls.Right);
            this.tChart1.UndoneZoom += new System.EventHandler(this.tChart1_UndoneZoom);
            this.tChart1.Zoomed += new System.EventHandler(this.tChart1_Zoomed);
            // 
            // m_btnTXPWLoadLog
            // 
            this.m_btnTXPWLoadLog.Font = new System.Drawing.Font("Consolas", 10F);
            this.m_btnTXPWLoadLog.Location = new System.Drawing.Point(614, 5);
            this.m_btnTXPWLoadLog.Name = "m_btnTXPWLoadLog";
            this.m_btnTXPWLoadLog.Size = new System.Drawing.Size(104, 31);
            this.m_btnTXPWLoadLog.TabIndex = 10;
            this.m_btnTXPWLoadLog.Text = "Load File";
            this.m_btnTXPWLoadLog.UseVisualStyleBackColor = true;
            this.m_btnTXPWLoadLog.Click += new System.EventHandler(this.m_btnTXPWLoadLog_Click);
            // 
            // m_txtLogPath
            // 
            this.m_txtLogPath.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_txtLogPath.Location = new System.Drawing.Point(144, 7);
            this.m_txtLogPath.Name = "m_txtLogPath";
            this.m_txtLogPath.ReadOnly = true;
            this.m_txtLogPath.Size = new System.Drawing.Size(464, 26);
            this.m_txtLogPath.TabIndex = 11;
            this.m_txtLogPath.Text = "c:\\Windows";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Consolas", 12F);
            this.label5.Location = new System.Drawing.Point(3, 10);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(135, 19);
            this.label5.TabIndex = 10;
            this.label5.Text = "Log File Path:";
            // 
            // panel1
            // 
            this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.panel1.BackColor = System.Drawing.SystemColors.Control;
            this.panel1.Controls.Add(this.m_gbxTXPWType);
            this.panel1.Controls.Add(this.m_prgbTXPW);
            this.panel1.Controls.Add(this.m_gbxTXPWSetting);
            this.panel1.Controls.Add(this.flowLayoutPanel1);
            this.panel1.Location = new System.Drawing.Point(8, 6);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(898, 194);
            this.panel1.TabIndex = 2;
            // 
            // m_gbxTXPWType
            // 
            this.m_gbxTXPWType.Controls.Add(this.m_rbtnFrequenceScan);
            this.m_gbxTXPWType.Controls.Add(this.m_rbtnTXPWData);
            this.m_gbxTXPWType.Font = new System.Drawing.Font("Consolas", 10F);
            this.m_gbxTXPWType.Location = new System.Drawing.Point(357, 6);
            this.m_gbxTXPWType.Name = "m_gbxTXPWType";
            this.m_gbxTXPWType.Size = new System.Drawing.Size(144, 153);
            this.m_gbxTXPWType.TabIndex = 6;
            this.m_gbxTXPWType.TabStop = false;
            this.m_gbxTXPWType.Text = "Type";
            // 
            // m_rbtnFrequenceScan
            // 
            this.m_rbtnFrequenceScan.AutoSize = true;
            this.m_rbtnFrequenceScan.Location = new System.Drawing.Point(6, 55);
            this.m_rbtnFrequenceScan.Name = "m_rbtnFrequenceScan";
            this.m_rbtnFrequenceScan.Size = new System.Drawing.Size(138, 21);
            this.m_rbtnFrequenceScan.TabIndex = 1;
            this.m_rbtnFrequenceScan.Text = "Frequency Scan";
            this.m_rbtnFrequenceScan.UseVisualStyleBackColor = true;
            this.m_rbtnFrequenceScan.CheckedChanged += new System.EventHandler(this.m_rbtnFrequenceScan_CheckedChanged);
            // 
            // m_rbtnTXPWData
            // 
            this.m_rbtnTXPWData.AutoSize = true;
            this.m_rbtnTXPWData.Checked = true;
            this.m_rbtnTXPWData.Location = new System.Drawing.Point(6, 24);
            this.m_rbtnTXPWData.Name = "m_rbtnTXPWData";
            this.m_rbtnTXPWData.Size = new System.Drawing.Size(98, 21);
            this.m_rbtnTXPWData.TabIndex = 0;
            this.m_rbtnTXPWData.TabStop = true;
            this.m_rbtnTXPWData.Text = "TXPW Data";
            this.m_rbtnTXPWData.UseVisualStyleBackColor = true;
            this.m_rbtnTXPWData.CheckedChanged += new System.EventHandler(this.m_rbtnTXPWData_CheckedChanged);
            // 
            // m_prgbTXPW
            // 
            this.m_prgbTXPW.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_prgbTXPW.Location = new System.Drawing.Point(3, 165);
            this.m_prgbTXPW.Name = "m_prgbTXPW";
            this.m_prgbTXPW.Size = new System.Drawing.Size(892, 23);
            this.m_prgbTXPW.TabIndex = 5;
            // 
            // m_gbxTXPWSetting
            // 
            this.m_gbxTXPWSetting.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.m_gbxTXPWSetting.Controls.Add(this.m_nudFrequencyScanEnd);
            this.m_gbxTXPWSetting.Controls.Add(this.m_nudFrequencyScanStep);
            this.m_gbxTXPWSetting.Controls.Add(this.m_nudFrequencyScanStart);
            this.m_gbxTXPWSetting.Controls.Add(this.m_nudFrequencyScanRepeat);
            this.m_gbxTXPWSetting.Controls.Add(this.m_lblFrequencyScanRepeat);
            this.m_gbxTXPWSetting.Controls.Add(this.m_nudRetry);
            this.m_gbxTXPWSetting.Controls.Add(this.label6);
            this.m_gbxTXPWSetting.Controls.Add(this.m_btnSettingNode);
            this.m_gbxTXPWSetting.Controls.Add(this.m_lblTargeTitle);
            this.m_gbxTXPWSetting.Controls.Add(this.m_lstNode);
            this.m_gbxTXPWSetting.Controls.Add(this.m_nudTXPWEnd);
            this.m_gbxTXPWSetting.Controls.Add(this.m_nudTXPWStep);
            this.m_gbxTXPWSetting.Controls.Add(this.m_nudTXPWStart);
            this.m_gbxTXPWSetting.Controls.Add(this.m_lblStart);
            this.m_gbxTXPWSetting.Controls.Add(this.m_lblEnd);
            this.m_gbxTXPWSetting.Controls.Add(this.m_lblStep);
            this.m_gbxTXPWSetting.Font = new System.Drawing.Font("Consolas", 10F);
            this.m_gbxTXPWSetting.Location = new System.Drawing.Point(501, 6);
            this.m_gbxTXPWSetting.Name = "m_gbxTXPWSetting";
            this.m_gbxTXPWSetting.Size = new System.Drawing.Size(394, 153);
            this.m_gbxTXPWSetting.TabIndex = 4;
            this.m_gbxTXPWSetting.TabStop = false;
            this.m_gbxTXPWSetting.Text = "TXPW Settings";
            // 
            // m_nudRetry
            // 
            this.m_nudRetry.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_nudRetry.Location = new System.Drawing.Point(350, 41);
            this.m_nudRetry.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.m_nudRetry.Name = "m_nudRetry";
            this.m_nudRetry.Size = new System.Drawing.Size(61, 26);
            this.m_nudRetry.TabIndex = 11;
            this.m_nudRetry.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_nudRetry.Value = new decimal(new int[] {
            2000,
            0,
            0,
            0});
            this.m_nudRetry.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Consolas", 12F);
            this.label6.Location = new System.Drawing.Point(346, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(63, 19);
            this.label6.TabIndex = 10;
            this.label6.Text = "Retry:";
            this.label6.Visible = false;
            // 
            // m_btnSettingNode
            // 
            this.m_btnSettingNode.Location = new System.Drawing.Point(144, 14);
            this.m_btnSettingNode.Name = "m_btnSettingNode";
            this.m_btnSettingNode.Size = new System.Drawing.Size(104, 31);
            this.m_btnSettingNode.TabIndex = 9;
            this.m_btnSettingNode.Text = "Modify Node";
            this.m_btnSettingNode.UseVisualStyleBackColor = true;
            this.m_btnSettingNode.Visible = false;
            this.m_btnSettingNode.Click += new System.EventHandler(this.m_btnSettingNode_Click);
            // 
            // m_lblTargeTitle
            // 
            this.m_lblTargeTitle.AutoSize = true;
            this.m_lblTargeTitle.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_lblTargeTitle.Location = new System.Drawing.Point(2, 22);
            this.m_lblTargeTitle.Name = "m_lblTargeTitle";
            this.m_lblTargeTitle.Size = new System.Drawing.Size(117, 19);
            this.m_lblTargeTitle.TabIndex = 8;
            this.m_lblTargeTitle.Text = "Target Node:";
            // 
            // m_lstNode
            // 
            this.m_lstNode.FormattingEnabled = true;
            this.m_lstNode.ItemHeight = 15;
            this.m_lstNode.Items.AddRange(new object[] {
            "(2,2)",
            "(2,58)",
            "(106,2)",
            "(106,58)"});
            this.m_lstNode.Location = new System.Drawing.Point(6, 48);
            this.m_lstNode.Name = "m_lstNode";
            this.m_lstNode.Size = new System.Drawing.Size(113, 94);
            this.m_lstNode.TabIndex = 7;
            // 
            // m_nudTXPWEnd
            // 
            this.m_nudTXPWEnd.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_nudTXPWEnd.Location = new System.Drawing.Point(255, 114);
            this.m_nudTXPWEnd.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_nudTXPWEnd.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.m_nudTXPWEnd.Name = "m_nudTXPWEnd";
            this.m_nudTXPWEnd.Size = new System.Drawing.Size(120, 26);
            this.m_nudTXPWEnd.TabIndex = 6;
            this.m_nudTXPWEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_nudTXPWEnd.Value = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            // 
            // m_nudTXPWStep
            // 
            this.m_nudTXPWStep.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_nudTXPWStep.Location = new System.Drawing.Point(255, 82);
            this.m_nudTXPWStep.Maximum = new decimal(new int[] {
            10000,
            0,
            0,
            0});
            this.m_nudTXPWStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_nudTXPWStep.Name = "m_nudTXPWStep";
            this.m_nudTXPWStep.Size = new System.Drawing.Size(120, 26);
            this.m_nudTXPWStep.TabIndex = 5;
            this.m_nudTXPWStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_nudTXPWStep.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            // 
            // m_nudTXPWStart
            // 
            this.m_nudTXPWStart.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_nudTXPWStart.Location = new System.Drawing.Point(255, 50);
            this.m_nudTXPWStart.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_nudTXPWStart.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.m_nudTXPWStart.Name = "m_nudTXPWSatrt";
            this.m_nudTXPWStart.Size = new System.Drawing.Size(120, 26);
            this.m_nudTXPWStart.TabIndex = 4;
            this.m_nudTXPWStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_nudTXPWStart.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // m_lblStart
            // 
            this.m_lblStart.AutoSize = true;
            this.m_lblStart.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_lblStart.Location = new System.Drawing.Point(141, 52);
            this.m_lblStart.Name = "m_lblStart";
            this.m_lblStart.Size = new System.Drawing.Size(108, 19);
            this.m_lblStart.TabIndex = 1;
            this.m_lblStart.Text = "Start TXPW:";
            // 
            // m_lblEnd
            // 
            this.m_lblEnd.AutoSize = true;
            this.m_lblEnd.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_lblEnd.Location = new System.Drawing.Point(141, 116);
            this.m_lblEnd.Name = "m_lblEnd";
            this.m_lblEnd.Size = new System.Drawing.Size(90, 19);
            this.m_lblEnd.TabIndex = 3;
            this.m_lblEnd.Text = "End TXPW:";
            // 
            // m_lblStep
            // 
            this.m_lblStep.AutoSize = true;
            this.m_lblStep.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_lblStep.Location = new System.Drawing.Point(141, 84);
            this.m_lblStep.Name = "m_lblStep";
            this.m_lblStep.Size = new System.Drawing.Size(54, 19);
            this.m_lblStep.TabIndex = 2;
            this.m_lblStep.Text = "Step:";
            // 
            // flowLayoutPanel1
            // 
            this.flowLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
            this.flowLayoutPanel1.Controls.Add(this.m_btnTXPWStart);
            this.flowLayoutPanel1.Controls.Add(this.m_btnTXPWStop);
            this.flowLayoutPanel1.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel1.Name = "flowLayoutPanel1";
            this.flowLayoutPanel1.Size = new System.Drawing.Size(348, 156);
            this.flowLayoutPanel1.TabIndex = 0;
            // 
            // m_btnTXPWStart
            // 
            this.m_btnTXPWStart.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.m_btnTXPWStart.Image = global::TXPWTool.Properties.Resources.Actions_player_play_icon;
            this.m_btnTXPWStart.Location = new System.Drawing.Point(3, 3);
            this.m_btnTXPWStart.Name = "m_btnTXPWStart";
            this.m_btnTXPWStart.Size = new System.Drawing.Size(167, 153);
            this.m_btnTXPWStart.TabIndex = 0;
            this.m_btnTXPWStart.Text = "Start";
            this.m_btnTXPWStart.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_btnTXPWStart.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_btnTXPWStart.UseVisualStyleBackColor = true;
            this.m_btnTXPWStart.Click += new System.EventHandler(this.m_btnTXPWStart_Click);
            // 
            // m_btnTXPWStop
            // 
            this.m_btnTXPWStop.Enabled = false;
            this.m_btnTXPWStop.Font = new System.Drawing.Font("Consolas", 12F, System.Drawing.FontStyle.Bold);
            this.m_btnTXPWStop.Image = global::TXPWTool.Properties.Resources.Actions_process_stop_icon;
            this.m_btnTXPWStop.Location = new System.Drawing.Point(176, 3);
            this.m_btnTXPWStop.Name = "m_btnTXPWStop";
            this.m_btnTXPWStop.Size = new System.Drawing.Size(167, 153);
            this.m_btnTXPWStop.TabIndex = 1;
            this.m_btnTXPWStop.Text = "Stop";
            this.m_btnTXPWStop.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.m_btnTXPWStop.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.m_btnTXPWStop.UseVisualStyleBackColor = true;
            this.m_btnTXPWStop.Click += new System.EventHandler(this.m_btnStop_Click);
            // 
            // m_tPagTuning
            // 
            this.m_tPagTuning.Location = new System.Drawing.Point(4, 23);
            this.m_tPagTuning.Name = "m_tPagTuning";
            this.m_tPagTuning.Padding = new System.Windows.Forms.Padding(3);
            this.m_tPagTuning.Size = new System.Drawing.Size(914, 633);
            this.m_tPagTuning.TabIndex = 1;
            this.m_tPagTuning.Text = "Tuning";
            this.m_tPagTuning.UseVisualStyleBackColor = true;
            // 
            // menuStrip1
            // 
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem});
            this.menuStrip1.Location = new System.Drawing.Point(0, 0);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(922, 24);
            this.menuStrip1.TabIndex = 1;
            this.menuStrip1.Text = "menuStrip1";
            this.menuStrip1.Visible = false;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.loadFileToolStripMenuItem,
            this.saveSettingToolStripMenuItem,
            this.saveAsToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Size = new System.Drawing.Size(39, 20);
            this.fileToolStripMenuItem.Text = "File";
            // 
            // loadFileToolStripMenuItem
            // 
            this.loadFileToolStripMenuItem.Name = "loadFileToolStripMenuItem";
            this.loadFileToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.loadFileToolStripMenuItem.Text = "Load";
            // 
            // saveSettingToolStripMenuItem
            // 
            this.saveSettingToolStripMenuItem.Name = "saveSettingToolStripMenuItem";
            this.saveSettingToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.saveSettingToolStripMenuItem.Text = "Save";
            // 
            // saveAsToolStripMenuItem
            // 
            this.saveAsToolStripMenuItem.Name = "saveAsToolStripMenuItem";
            this.saveAsToolStripMenuItem.Size = new System.Drawing.Size(119, 22);
            this.saveAsToolStripMenuItem.Text = "Save As";
            // 
            // m_nudFrequencyScanRepeat
            // 
            this.m_nudFrequencyScanRepeat.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_nudFrequencyScanRepeat.Location = new System.Drawing.Point(255, 17);
            this.m_nudFrequencyScanRepeat.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.m_nudFrequencyScanRepeat.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_nudFrequencyScanRepeat.Name = "m_nudFrequencyScanRepeat";
            this.m_nudFrequencyScanRepeat.Size = new System.Drawing.Size(120, 26);
            this.m_nudFrequencyScanRepeat.TabIndex = 13;
            this.m_nudFrequencyScanRepeat.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_nudFrequencyScanRepeat.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
            this.m_nudFrequencyScanRepeat.Visible = false;
            // 
            // m_lblFrequencyScanRepeat
            // 
            this.m_lblFrequencyScanRepeat.AutoSize = true;
            this.m_lblFrequencyScanRepeat.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_lblFrequencyScanRepeat.Location = new System.Drawing.Point(141, 19);
            this.m_lblFrequencyScanRepeat.Name = "m_lblFrequencyScanRepeat";
            this.m_lblFrequencyScanRepeat.Size = new System.Drawing.Size(72, 19);
            this.m_lblFrequencyScanRepeat.TabIndex = 12;
            this.m_lblFrequencyScanRepeat.Text = "Repeat:";
            this.m_lblFrequencyScanRepeat.Visible = false;
            // 
            // m_nudFrequencyScanStart
            // 
            this.m_nudFrequencyScanStart.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_nudFrequencyScanStart.Location = new System.Drawing.Point(255, 50);
            this.m_nudFrequencyScanStart.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.m_nudFrequencyScanStart.Minimum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.m_nudFrequencyScanStart.Name = "m_nudFrequencyScanStart";
            this.m_nudFrequencyScanStart.Size = new System.Drawing.Size(120, 26);
            this.m_nudFrequencyScanStart.TabIndex = 14;
            this.m_nudFrequencyScanStart.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_nudFrequencyScanStart.Value = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.m_nudFrequencyScanStart.Visible = false;
            // 
            // m_nudFrequencyScanStep
            // 
            this.m_nudFrequencyScanStep.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_nudFrequencyScanStep.Location = new System.Drawing.Point(255, 82);
            this.m_nudFrequencyScanStep.Maximum = new decimal(new int[] {
            960,
            0,
            0,
            0});
            this.m_nudFrequencyScanStep.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_nudFrequencyScanStep.Name = "m_nudFrequencyScanStep";
            this.m_nudFrequencyScanStep.Size = new System.Drawing.Size(120, 26);
            this.m_nudFrequencyScanStep.TabIndex = 15;
            this.m_nudFrequencyScanStep.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_nudFrequencyScanStep.Value = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.m_nudFrequencyScanStep.Visible = false;
            // 
            // m_nudFrequencyScanEnd
            // 
            this.m_nudFrequencyScanEnd.Font = new System.Drawing.Font("Consolas", 12F);
            this.m_nudFrequencyScanEnd.Location = new System.Drawing.Point(255, 114);
            this.m_nudFrequencyScanEnd.Maximum = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.m_nudFrequencyScanEnd.Minimum = new decimal(new int[] {
            24,
            0,
            0,
            0});
            this.m_nudFrequencyScanEnd.Name = "m_nudFrequencyScanEnd";
            this.m_nudFrequencyScanEnd.Size = new System.Drawing.Size(120, 26);
            this.m_nudFrequencyScanEnd.TabIndex = 16;
            this.m_nudFrequencyScanEnd.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.m_nudFrequencyScanEnd.Value = new decimal(new int[] {
            120,
            0,
            0,
            0});
            this.m_nudFrequencyScanEnd.Visible = false;
            // 
            // TXPWTool
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 14F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(249)))), ((int)(((byte)(240)))), ((int)(((byte)(255)))));
            this.ClientSize = new System.Drawing.Size(922, 660);
            this.Controls.Add(this.m_tctlMain);
            this.Controls.Add(this.menuStrip1);
            this.Font = new System.Drawing.Font("Consolas", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.KeyPreview = true;
            this.Name = "TXPWTool";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "TXPW Tool";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Shown += new System.EventHandler(this.TXPWTool_Shown);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TXPWTool_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.TXPWTool_KeyDown);
            this.m_tctlMain.ResumeLayout(false);
            this.m_tPagTXPW.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.m_gbxTXPWType.ResumeLayout(false);
            this.m_gbxTXPWType.PerformLayout();
            this.m_gbxTXPWSetting.ResumeLayout(false);
            this.m_gbxTXPWSetting.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudRetry)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudTXPWEnd)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudTXPWStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudTXPWStart)).EndInit();
            this.flowLayoutPanel1.ResumeLayout(false);
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudFrequencyScanRepeat)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudFrequencyScanStart)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudFrequencyScanStep)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_nudFrequencyScanEnd)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.TabControl m_tctlMain;
        private System.Windows.Forms.TabPage m_tPagTXPW;
        private System.Windows.Forms.TabPage m_tPagTuning;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel1;
        private System.Windows.Forms.Button m_btnTXPWStart;
        private System.Windows.Forms.Button m_btnTXPWStop;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label m_lblEnd;
        private System.Windows.Forms.Label m_lblStep;
        private System.Windows.Forms.Label m_lblStart;
        private System.Windows.Forms.GroupBox m_gbxTXPWSetting;
        private System.Windows.Forms.NumericUpDown m_nudTXPWEnd;
        private System.Windows.Forms.NumericUpDown m_nudTXPWStep;
        private System.Windows.Forms.NumericUpDown m_nudTXPWStart;
        private System.Windows.Forms.ListBox m_lstNode;
        private System.Windows.Forms.Button m_btnSettingNode;
        private System.Windows.Forms.Label m_lblTargeTitle;
        private System.Windows.Forms.TextBox m_txtLogPath;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button m_btnTXPWLoadLog;
        private Steema.TeeChart.TChart tChart1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem loadFileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveSettingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ProgressBar m_prgbTXPW;
        private System.Windows.Forms.NumericUpDown m_nudRetry;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.GroupBox m_gbxTXPWType;
        private System.Windows.Forms.RadioButton m_rbtnFrequenceScan;
        private System.Windows.Forms.RadioButton m_rbtnTXPWData;
        private System.Windows.Forms.NumericUpDown m_nudFrequencyScanRepeat;
        private System.Windows.Forms.Label m_lblFrequencyScanRepeat;
        private System.Windows.Forms.NumericUpDown m_nudFrequencyScanEnd;
        private System.Windows.Forms.NumericUpDown m_nudFrequencyScanStep;
        private System.Windows.Forms.NumericUpDown m_nudFrequencyScanStart;
    }
}
