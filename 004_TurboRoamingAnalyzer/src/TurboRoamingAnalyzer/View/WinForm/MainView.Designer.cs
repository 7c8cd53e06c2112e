namespace TurboRoamingAnalyzer.View.WinForm
{
    partial class MainView
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainView));
            this.icon_list = new System.Windows.Forms.ImageList(this.components);
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.FileMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.FileOpen = new System.Windows.Forms.ToolStripMenuItem();
            this.FileExit = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.controlSettingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.displayControlToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.breakTimeViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messageViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.networkStatusToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pingToolToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.ToolPreferences = new System.Windows.Forms.ToolStripMenuItem();
            this.HelpMenu = new System.Windows.Forms.ToolStripMenuItem();
            this.usersGuideToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.MainSplitContainer = new System.Windows.Forms.SplitContainer();
            this.richTextBox1 = new System.Windows.Forms.RichTextBox();
            this.SecondTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.interface_combo = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.ClientMacComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.CaptureBtn = new DevComponents.DotNetBar.ButtonX();
            this.SecondsplitContainer = new System.Windows.Forms.SplitContainer();
            this.DisplayTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.CharAndMessagesplitContainer = new System.Windows.Forms.SplitContainer();
            this.mainTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.ChartTitleLabel = new System.Windows.Forms.Label();
            this.informationBtn = new System.Windows.Forms.Button();
            this.dataGridViewTextBoxColumn1 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn2 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn3 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewTextBoxColumn4 = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.open_file_dialog = new System.Windows.Forms.OpenFileDialog();
            this.MenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).BeginInit();
            this.MainSplitContainer.Panel1.SuspendLayout();
            this.MainSplitContainer.Panel2.SuspendLayout();
            this.MainSplitContainer.SuspendLayout();
            this.SecondTableLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.SecondsplitContainer)).BeginInit();
            this.SecondsplitContainer.Panel1.SuspendLayout();
            this.SecondsplitContainer.Panel2.SuspendLayout();
            this.SecondsplitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.CharAndMessagesplitContainer)).BeginInit();
            this.CharAndMessagesplitContainer.Panel1.SuspendLayout();
            this.CharAndMessagesplitContainer.SuspendLayout();
            this.mainTableLayoutPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // icon_list
            // 
            this.icon_list.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("icon_list.ImageStream")));
            this.icon_list.TransparentColor = System.Drawing.Color.Transparent;
            this.icon_list.Images.SetKeyName(0, "Light-on.ico");
            this.icon_list.Images.SetKeyName(1, "Light-off.ico");
            this.icon_list.Images.SetKeyName(2, "Go,Start Monitoring.ico");
            this.icon_list.Images.SetKeyName(3, "Stop,Stop Monitoring.ico");
            this.icon_list.Images.SetKeyName(4, "Pause.png");
            this.icon_list.Images.SetKeyName(5, "Drawing.png");
            // 
            // MenuStrip
            // 
            this.MenuStrip.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileMenuItem,
            this.ViewMenuItem,
            this.ToolMenuItem,
            this.HelpMenu});
            this.MenuStrip.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip.Name = "MenuStrip";
            this.MenuStrip.Size = new System.Drawing.Size(1444, 24);
            this.MenuStrip.TabIndex = 0;
            this.MenuStrip.Text = "menuStrip1";
            // 
            // FileMenuItem
            // 
            this.FileMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.FileOpen,
            this.FileExit});
            this.FileMenuItem.Name = "FileMenuItem";
            this.FileMenuItem.Size = new System.Drawing.Size(38, 20);
            this.FileMenuItem.Text = "File";
            // 
            // FileOpen
            // 
            this.FileOpen.Name = "FileOpen";
            this.FileOpen.Size = new System.Drawing.Size(176, 22);
            this.FileOpen.Text = "Open Capture File";
            this.FileOpen.Click += new System.EventHandler(this.OpenToolStripMenuItem_Click);
            // 
            // FileExit
            // 
            this.FileExit.Name = "FileExit";
            this.FileExit.Size = new System.Drawing.Size(176, 22);
            this.FileExit.Text = "Exit Tool";
            this.FileExit.Click += new System.EventHandler(this.ExitToolStripMenuItem_Click);
            // 
            // ViewMenuItem
            // 
            this.ViewMenuItem.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.ViewMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.controlSettingsToolStripMenuItem,
            this.displayControlToolStripMenuItem,
            this.toolStripSeparator1,
            this.breakTimeViewToolStripMenuItem,
            this.messageViewToolStripMenuItem});
            this.ViewMenuItem.Name = "ViewMenuItem";
            this.ViewMenuItem.Size = new System.Drawing.Size(46, 20);
            this.ViewMenuItem.Text = "View";
            // 
            // controlSettingsToolStripMenuItem
            // 
            this.controlSettingsToolStripMenuItem.Checked = true;
            this.controlSettingsToolStripMenuItem.CheckOnClick = true;
            this.controlSettingsToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.controlSettingsToolStripMenuItem.Name = "controlSettingsToolStripMenuItem";
            this.controlSettingsToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.controlSettingsToolStripMenuItem.Text = "Control Settings";
            this.controlSettingsToolStripMenuItem.CheckedChanged += new System.EventHandler(this.ControlSettingsToolStripMenuItem_CheckedChanged);
            // 
            // displayControlToolStripMenuItem
            // 
            this.displayControlToolStripMenuItem.Checked = true;
            this.displayControlToolStripMenuItem.CheckOnClick = true;
            this.displayControlToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.displayControlToolStripMenuItem.Name = "displayControlToolStripMenuItem";
            this.displayControlToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.displayControlToolStripMenuItem.Text = "Display Settings";
            this.displayControlToolStripMenuItem.CheckedChanged += new System.EventHandler(this.DisplayControlToolStripMenuItem_CheckedChanged);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(204, 6);
            // 
            // breakTimeViewToolStripMenuItem
            // 
            this.breakTimeViewToolStripMenuItem.Checked = true;
            this.breakTimeViewToolStripMenuItem.CheckOnClick = true;
            this.breakTimeViewToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.breakTimeViewToolStripMenuItem.Name = "breakTimeViewToolStripMenuItem";
            this.breakTimeViewToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.breakTimeViewToolStripMenuItem.Text = "Latency and Break Time";
            this.breakTimeViewToolStripMenuItem.CheckedChanged += new System.EventHandler(this.BreakTimeViewToolStripMenuItem_CheckedChanged);
            // 
            // messageViewToolStripMenuItem
            // 
            this.messageViewToolStripMenuItem.Checked = true;
            this.messageViewToolStripMenuItem.CheckOnClick = true;
            this.messageViewToolStripMenuItem.CheckState = System.Windows.Forms.CheckState.Checked;
            this.messageViewToolStripMenuItem.Name = "messageViewToolStripMenuItem";
            this.messageViewToolStripMenuItem.Size = new System.Drawing.Size(207, 22);
            this.messageViewToolStripMenuItem.Text = "Event Logs";
            this.messageViewToolStripMenuItem.CheckedChanged += new System.EventHandler(this.MessageViewToolStripMenuItem_CheckedChanged);
            // 
            // ToolMenuItem
            // 
            this.ToolMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.networkStatusToolStripMenuItem,
            this.pingToolToolStripMenuItem,
            this.toolStripSeparator2,
            this.ToolPreferences});
            this.ToolMenuItem.Name = "ToolMenuItem";
            this.ToolMenuItem.Size = new System.Drawing.Size(45, 20);
            this.ToolMenuItem.Text = "Tool";
            // 
            // networkStatusToolStripMenuItem
            // 
            this.networkStatusToolStripMenuItem.Name = "networkStatusToolStripMenuItem";
            this.networkStatusToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.networkStatusToolStripMenuItem.Text = "Network status";
            this.networkStatusToolStripMenuItem.Click += new System.EventHandler(this.NetworkStatusToolStripMenuItem_Click);
            // 
            // pingToolToolStripMenuItem
            // 
            this.pingToolToolStripMenuItem.Name = "pingToolToolStripMenuItem";
            this.pingToolToolStripMenuItem.Size = new System.Drawing.Size(157, 22);
            this.pingToolToolStripMenuItem.Text = "Ping tool";
            this.pingToolToolStripMenuItem.Click += new System.EventHandler(this.pingToolToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(154, 6);
            // 
            // ToolPreferences
            // 
            this.ToolPreferences.Name = "ToolPreferences";
            this.ToolPreferences.Size = new System.Drawing.Size(157, 22);
            this.ToolPreferences.Text = "Preferences";
            this.ToolPreferences.Click += new System.EventHandler(this.OptionToolStripMenuItem1_Click);
            // 
            // HelpMenu
            // 
            this.HelpMenu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.usersGuideToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.HelpMenu.Name = "HelpMenu";
            this.HelpMenu.Size = new System.Drawing.Size(46, 20);
            this.HelpMenu.Text = "Help";
            // 
            // usersGuideToolStripMenuItem
            // 
            this.usersGuideToolStripMenuItem.Name = "usersGuideToolStripMenuItem";
            this.usersGuideToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.usersGuideToolStripMenuItem.Text = "User's Guide";
            this.usersGuideToolStripMenuItem.Click += new System.EventHandler(this.UsersGuideToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(144, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.AboutToolStripMenuItem_Click);
            // 
            // MainSplitContainer
            // 
            this.MainSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MainSplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.MainSplitContainer.IsSplitterFixed = true;
            this.MainSplitContainer.Location = new System.Drawing.Point(0, 24);
            this.MainSplitContainer.Name = "MainSplitContainer";
            this.MainSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // MainSplitContainer.Panel1
            // 
            this.MainSplitContainer.Panel1.Controls.Add(this.richTextBox1);
            this.MainSplitContainer.Panel1.Controls.Add(this.SecondTableLayout);
            // 
            // MainSplitContainer.Panel2
            // 
            this.MainSplitContainer.Panel2.Controls.Add(this.SecondsplitContainer);
            this.MainSplitContainer.Size = new System.Drawing.Size(1444, 780);
            this.MainSplitContainer.SplitterDistance = 80;
            this.MainSplitContainer.TabIndex = 3;
            // 
            // richTextBox1
            // 
            this.richTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.richTextBox1.BackColor = System.Drawing.SystemColors.Control;
            this.richTextBox1.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.richTextBox1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.richTextBox1.Location = new System.Drawing.Point(915, 12);
            this.richTextBox1.Name = "richTextBox1";
            this.richTextBox1.ReadOnly = true;
            this.richTextBox1.ScrollBars = System.Windows.Forms.RichTextBoxScrollBars.None;
            this.richTextBox1.Size = new System.Drawing.Size(542, 65);
            this.richTextBox1.TabIndex = 25;
            this.richTextBox1.Text = resources.GetString("richTextBox1.Text");
            this.richTextBox1.Visible = false;
            // 
            // SecondTableLayout
            // 
            this.SecondTableLayout.ColumnCount = 3;
            this.SecondTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.SecondTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.SecondTableLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.SecondTableLayout.Controls.Add(this.interface_combo, 1, 0);
            this.SecondTableLayout.Controls.Add(this.label5, 0, 1);
            this.SecondTableLayout.Controls.Add(this.ClientMacComboBox, 1, 1);
            this.SecondTableLayout.Controls.Add(this.label1, 0, 0);
            this.SecondTableLayout.Controls.Add(this.CaptureBtn, 2, 0);
            this.SecondTableLayout.Location = new System.Drawing.Point(0, 0);
            this.SecondTableLayout.Name = "SecondTableLayout";
            this.SecondTableLayout.Padding = new System.Windows.Forms.Padding(15, 5, 0, 5);
            this.SecondTableLayout.RowCount = 2;
            this.SecondTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.SecondTableLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.SecondTableLayout.Size = new System.Drawing.Size(883, 66);
            this.SecondTableLayout.TabIndex = 3;
            // 
            // interface_combo
            // 
            this.interface_combo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.interface_combo.DisplayMember = "Key";
            this.interface_combo.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.interface_combo.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.interface_combo.FormattingEnabled = true;
            this.interface_combo.Location = new System.Drawing.Point(159, 8);
            this.interface_combo.Name = "interface_combo";
            this.interface_combo.Size = new System.Drawing.Size(414, 23);
            this.interface_combo.TabIndex = 1;
            this.interface_combo.SelectedIndexChanged += new System.EventHandler(this.Interface_combo_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(18, 41);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(42, 15);
            this.label5.TabIndex = 19;
            this.label5.Text = "Client:";
            this.label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ClientMacComboBox
            // 
            this.ClientMacComboBox.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.ClientMacComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.ClientMacComboBox.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ClientMacComboBox.FormattingEnabled = true;
            this.ClientMacComboBox.Location = new System.Drawing.Point(159, 37);
            this.ClientMacComboBox.Name = "ClientMacComboBox";
            this.ClientMacComboBox.Size = new System.Drawing.Size(250, 23);
            this.ClientMacComboBox.TabIndex = 20;
            this.ClientMacComboBox.SelectedIndexChanged += new System.EventHandler(this.ClientMacComboBox_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(18, 12);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(135, 15);
            this.label1.TabIndex = 0;
            this.label1.Text = "Data capture interface:";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // CaptureBtn
            // 
            this.CaptureBtn.AccessibleRole = System.Windows.Forms.AccessibleRole.PushButton;
            this.CaptureBtn.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.CaptureBtn.AutoSize = true;
            this.CaptureBtn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.CaptureBtn.ColorTable = DevComponents.DotNetBar.eButtonColor.OrangeWithBackground;
            this.CaptureBtn.Image = ((System.Drawing.Image)(resources.GetObject("CaptureBtn.Image")));
            this.CaptureBtn.ImageFixedSize = new System.Drawing.Size(16, 16);
            this.CaptureBtn.Location = new System.Drawing.Point(579, 8);
            this.CaptureBtn.Name = "CaptureBtn";
            this.CaptureBtn.Shape = new DevComponents.DotNetBar.RoundRectangleShapeDescriptor(2);
            this.CaptureBtn.Size = new System.Drawing.Size(25, 22);
            this.CaptureBtn.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.CaptureBtn.TabIndex = 3;
            this.CaptureBtn.Click += new System.EventHandler(this.CaptureBtn_Click);
            // 
            // SecondsplitContainer
            // 
            this.SecondsplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SecondsplitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.SecondsplitContainer.IsSplitterFixed = true;
            this.SecondsplitContainer.Location = new System.Drawing.Point(0, 0);
            this.SecondsplitContainer.Name = "SecondsplitContainer";
            // 
            // SecondsplitContainer.Panel1
            // 
            this.SecondsplitContainer.Panel1.Controls.Add(this.DisplayTableLayoutPanel);
            this.SecondsplitContainer.Panel1.Padding = new System.Windows.Forms.Padding(15, 0, 0, 15);
            // 
            // SecondsplitContainer.Panel2
            // 
            this.SecondsplitContainer.Panel2.Controls.Add(this.CharAndMessagesplitContainer);
            this.SecondsplitContainer.Panel2.Padding = new System.Windows.Forms.Padding(0, 0, 15, 15);
            this.SecondsplitContainer.Size = new System.Drawing.Size(1444, 696);
            this.SecondsplitContainer.SplitterDistance = 300;
            this.SecondsplitContainer.SplitterWidth = 5;
            this.SecondsplitContainer.TabIndex = 0;
            // 
            // DisplayTableLayoutPanel
            // 
            this.DisplayTableLayoutPanel.ColumnCount = 1;
            this.DisplayTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.DisplayTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DisplayTableLayoutPanel.Location = new System.Drawing.Point(15, 0);
            this.DisplayTableLayoutPanel.Name = "DisplayTableLayoutPanel";
            this.DisplayTableLayoutPanel.RowCount = 1;
            this.DisplayTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.DisplayTableLayoutPanel.Size = new System.Drawing.Size(285, 681);
            this.DisplayTableLayoutPanel.TabIndex = 0;
            // 
            // CharAndMessagesplitContainer
            // 
            this.CharAndMessagesplitContainer.BackColor = System.Drawing.Color.Gray;
            this.CharAndMessagesplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CharAndMessagesplitContainer.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.CharAndMessagesplitContainer.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.CharAndMessagesplitContainer.Location = new System.Drawing.Point(0, 0);
            this.CharAndMessagesplitContainer.Name = "CharAndMessagesplitContainer";
            this.CharAndMessagesplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // CharAndMessagesplitContainer.Panel1
            // 
            this.CharAndMessagesplitContainer.Panel1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.CharAndMessagesplitContainer.Panel1.Controls.Add(this.mainTableLayoutPanel);
            this.CharAndMessagesplitContainer.Panel1MinSize = 30;
            // 
            // CharAndMessagesplitContainer.Panel2
            // 
            this.CharAndMessagesplitContainer.Panel2.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.CharAndMessagesplitContainer.Panel2MinSize = 30;
            this.CharAndMessagesplitContainer.Size = new System.Drawing.Size(1124, 681);
            this.CharAndMessagesplitContainer.SplitterDistance = 499;
            this.CharAndMessagesplitContainer.SplitterWidth = 5;
            this.CharAndMessagesplitContainer.TabIndex = 0;
            this.CharAndMessagesplitContainer.MouseDown += new System.Windows.Forms.MouseEventHandler(this.SplitContainer_MouseDown);
            this.CharAndMessagesplitContainer.MouseMove += new System.Windows.Forms.MouseEventHandler(this.SplitContainer_MouseMove);
            this.CharAndMessagesplitContainer.MouseUp += new System.Windows.Forms.MouseEventHandler(this.SplitContainer_MouseUp);
            // 
            // mainTableLayoutPanel
            // 
            this.mainTableLayoutPanel.BackColor = System.Drawing.Color.Transparent;
            this.mainTableLayoutPanel.ColumnCount = 2;
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.mainTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 285F));
            this.mainTableLayoutPanel.Controls.Add(this.ChartTitleLabel, 0, 0);
            this.mainTableLayoutPanel.Controls.Add(this.informationBtn, 1, 0);
            this.mainTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.mainTableLayoutPanel.Name = "mainTableLayoutPanel";
            this.mainTableLayoutPanel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.mainTableLayoutPanel.RowCount = 2;
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 26F));
            this.mainTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 420F));
            this.mainTableLayoutPanel.Size = new System.Drawing.Size(1124, 499);
            this.mainTableLayoutPanel.TabIndex = 0;
            this.mainTableLayoutPanel.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.MainTableLayoutPanel_CellPaint);
            // 
            // ChartTitleLabel
            // 
            this.ChartTitleLabel.AutoSize = true;
            this.ChartTitleLabel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.ChartTitleLabel.ForeColor = System.Drawing.Color.FloralWhite;
            this.ChartTitleLabel.Location = new System.Drawing.Point(3, 5);
            this.ChartTitleLabel.Name = "ChartTitleLabel";
            this.ChartTitleLabel.Padding = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ChartTitleLabel.Size = new System.Drawing.Size(39, 22);
            this.ChartTitleLabel.TabIndex = 0;
            this.ChartTitleLabel.Text = "SNR ";
            // 
            // informationBtn
            // 
            this.informationBtn.Anchor = System.Windows.Forms.AnchorStyles.Right;
            this.informationBtn.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.informationBtn.BackColor = System.Drawing.Color.FromArgb(0, 135, 135);
            this.informationBtn.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.informationBtn.Cursor = System.Windows.Forms.Cursors.Hand;
            this.informationBtn.FlatAppearance.BorderColor = System.Drawing.Color.FromArgb(0, 135, 135);
            this.informationBtn.FlatAppearance.BorderSize = 0;
            this.informationBtn.FlatAppearance.MouseDownBackColor = System.Drawing.Color.FromArgb(0, 135, 135);
            this.informationBtn.FlatAppearance.MouseOverBackColor = System.Drawing.Color.FromArgb(0, 135, 135);
            this.informationBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.informationBtn.ForeColor = System.Drawing.SystemColors.Control;
            this.informationBtn.Location = new System.Drawing.Point(1101, 8);
            this.informationBtn.Name = "informationBtn";
            this.informationBtn.Size = new System.Drawing.Size(20, 20);
            this.informationBtn.TabIndex = 1;
            this.informationBtn.UseVisualStyleBackColor = false;
            this.informationBtn.Click += new System.EventHandler(this.InformationBtn_Click);
            // 
            // dataGridViewTextBoxColumn1
            // 
            this.dataGridViewTextBoxColumn1.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn1.FillWeight = 20F;
            this.dataGridViewTextBoxColumn1.HeaderText = "Timestamp";
            this.dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            this.dataGridViewTextBoxColumn2.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn2.FillWeight = 20F;
            this.dataGridViewTextBoxColumn2.HeaderText = "Event";
            this.dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            this.dataGridViewTextBoxColumn3.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn3.FillWeight = 20F;
            this.dataGridViewTextBoxColumn3.HeaderText = "Information";
            this.dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            this.dataGridViewTextBoxColumn4.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.dataGridViewTextBoxColumn4.HeaderText = "Information";
            this.dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // open_file_dialog
            // 
            this.open_file_dialog.FileName = "openFileDialog1";
            // 
            // MainView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.AutoValidate = System.Windows.Forms.AutoValidate.Disable;
            this.ClientSize = new System.Drawing.Size(1444, 804);
            this.Controls.Add(this.MainSplitContainer);
            this.Controls.Add(this.MenuStrip);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MenuStrip;
            this.Name = "MainView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Turbo Roaming Analyzer";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.RSSITurboRoamingAnalyzer_FormClosing);
            this.ResizeBegin += new System.EventHandler(this.RSSITurboRoamingAnalyzer_ResizeBegin);
            this.ResizeEnd += new System.EventHandler(this.RSSITurboRoamingAnalyzer_ResizeEnd);
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            this.MainSplitContainer.Panel1.ResumeLayout(false);
            this.MainSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.MainSplitContainer)).EndInit();
            this.MainSplitContainer.ResumeLayout(false);
            this.SecondTableLayout.ResumeLayout(false);
            this.SecondTableLayout.PerformLayout();
            this.SecondsplitContainer.Panel1.ResumeLayout(false);
            this.SecondsplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.SecondsplitContainer)).EndInit();
            this.SecondsplitContainer.ResumeLayout(false);
            this.CharAndMessagesplitContainer.Panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.CharAndMessagesplitContainer)).EndInit();
            this.CharAndMessagesplitContainer.ResumeLayout(false);
            this.mainTableLayoutPanel.ResumeLayout(false);
            this.mainTableLayoutPanel.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.MenuStrip MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem FileMenuItem;
        private System.Windows.Forms.ToolStripMenuItem FileOpen;
        private System.Windows.Forms.ToolStripMenuItem FileExit;
        private System.Windows.Forms.ToolStripMenuItem ViewMenuItem;
        private System.Windows.Forms.ToolStripMenuItem HelpMenu;
        private System.Windows.Forms.ToolStripMenuItem ToolMenuItem;
        private System.Windows.Forms.ImageList icon_list;
        private System.Windows.Forms.ToolStripMenuItem ToolPreferences;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.SplitContainer MainSplitContainer;
        private System.Windows.Forms.ToolStripMenuItem displayControlToolStripMenuItem;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private System.Windows.Forms.DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private System.Windows.Forms.OpenFileDialog open_file_dialog;
        private System.Windows.Forms.TableLayoutPanel SecondTableLayout;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.SplitContainer SecondsplitContainer;
        private System.Windows.Forms.SplitContainer CharAndMessagesplitContainer;
        private System.Windows.Forms.ComboBox interface_combo;
        private System.Windows.Forms.ComboBox ClientMacComboBox;
        private System.Windows.Forms.TableLayoutPanel mainTableLayoutPanel;
        private System.Windows.Forms.TableLayoutPanel DisplayTableLayoutPanel;
        private System.Windows.Forms.RichTextBox richTextBox1;
        private System.Windows.Forms.Label ChartTitleLabel;
        private System.Windows.Forms.ToolStripMenuItem usersGuideToolStripMenuItem;
        private System.Windows.Forms.Button informationBtn;
        private DevComponents.DotNetBar.ButtonX CaptureBtn;
        private System.Windows.Forms.ToolStripMenuItem networkStatusToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pingToolToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem breakTimeViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem messageViewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem controlSettingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    }
}
