namespace TurboRoamingAnalyzer.View.WinForm.WinControl
{
    partial class DisplayView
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

        private void InitializeComponent()
        {
            this.tableLayoutPanel4 = new System.Windows.Forms.TableLayoutPanel();
            this.label3 = new System.Windows.Forms.Label();
            this.label10 = new System.Windows.Forms.Label();
            this.displayNameComboBox = new System.Windows.Forms.ComboBox();
            this.DataTypeControlPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.SNR_Button = new System.Windows.Forms.RadioButton();
            this.SignalStrength_Button = new System.Windows.Forms.RadioButton();
            this.showThresholdecheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.thresholdflowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.threshold_trackBar = new System.Windows.Forms.TrackBar();
            this.threshold_value_Label = new System.Windows.Forms.Label();
            this.unitLabel = new System.Windows.Forms.Label();
            this.showIperfLinecheckBox = new System.Windows.Forms.CheckBox();
            this.showTunnelcheckBox = new System.Windows.Forms.CheckBox();
            this.showConnectcheckBox = new System.Windows.Forms.CheckBox();
            this.IperfileName = new System.Windows.Forms.Label();
            this.showRoamingCheckBox = new System.Windows.Forms.CheckBox();
            this.tableLayoutPanel4.SuspendLayout();
            this.DataTypeControlPanel.SuspendLayout();
            this.tableLayoutPanel1.SuspendLayout();
            this.panel1.SuspendLayout();
            this.thresholdflowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.threshold_trackBar)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel4
            // 
            this.tableLayoutPanel4.BackColor = System.Drawing.Color.FloralWhite;
            this.tableLayoutPanel4.ColumnCount = 2;
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 30.98592F));
            this.tableLayoutPanel4.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 69.01408F));
            this.tableLayoutPanel4.Controls.Add(this.label3, 0, 1);
            this.tableLayoutPanel4.Controls.Add(this.label10, 0, 0);
            this.tableLayoutPanel4.Controls.Add(this.displayNameComboBox, 1, 1);
            this.tableLayoutPanel4.Controls.Add(this.DataTypeControlPanel, 1, 0);
            this.tableLayoutPanel4.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.tableLayoutPanel4.Location = new System.Drawing.Point(3, 33);
            this.tableLayoutPanel4.Name = "tableLayoutPanel4";
            this.tableLayoutPanel4.RowCount = 3;
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 58F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 28F));
            this.tableLayoutPanel4.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 8F));
            this.tableLayoutPanel4.Size = new System.Drawing.Size(284, 98);
            this.tableLayoutPanel4.TabIndex = 27;
            // 
            // label3
            // 
            this.label3.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label3.Location = new System.Drawing.Point(3, 64);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 15);
            this.label3.TabIndex = 31;
            this.label3.Text = "Display type:";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.Location = new System.Drawing.Point(3, 0);
            this.label10.Name = "label10";
            this.label10.Padding = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.label10.Size = new System.Drawing.Size(65, 24);
            this.label10.TabIndex = 26;
            this.label10.Text = "Data type:";
            // 
            // displayNameComboBox
            // 
            this.displayNameComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.displayNameComboBox.Enabled = false;
            this.displayNameComboBox.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.displayNameComboBox.FormattingEnabled = true;
            this.displayNameComboBox.Items.AddRange(new object[] {
            "MAC address",
            "IP address",
            "Customize alias"});
            this.displayNameComboBox.Location = new System.Drawing.Point(98, 61);
            this.displayNameComboBox.Margin = new System.Windows.Forms.Padding(10, 3, 10, 3);
            this.displayNameComboBox.Name = "displayNameComboBox";
            this.displayNameComboBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.displayNameComboBox.Size = new System.Drawing.Size(134, 23);
            this.displayNameComboBox.TabIndex = 32;
            this.displayNameComboBox.SelectedIndexChanged += new System.EventHandler(this.DisplaycomboBox_SelectedIndexChanged);
            this.displayNameComboBox.EnabledChanged += new System.EventHandler(this.displayNameComboBox_EnabledChanged);
            // 
            // DataTypeControlPanel
            // 
            this.DataTypeControlPanel.Controls.Add(this.SNR_Button);
            this.DataTypeControlPanel.Controls.Add(this.SignalStrength_Button);
            this.DataTypeControlPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DataTypeControlPanel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.DataTypeControlPanel.Location = new System.Drawing.Point(91, 3);
            this.DataTypeControlPanel.Name = "DataTypeControlPanel";
            this.DataTypeControlPanel.Padding = new System.Windows.Forms.Padding(5, 2, 0, 0);
            this.DataTypeControlPanel.Size = new System.Drawing.Size(190, 52);
            this.DataTypeControlPanel.TabIndex = 29;
            // 
            // SNR_Button
            // 
            this.SNR_Button.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.SNR_Button.AutoSize = true;
            this.SNR_Button.Checked = true;
            this.SNR_Button.Location = new System.Drawing.Point(8, 5);
            this.SNR_Button.Name = "SNR_Button";
            this.SNR_Button.Size = new System.Drawing.Size(76, 19);
            this.SNR_Button.TabIndex = 14;
            this.SNR_Button.TabStop = true;
            this.SNR_Button.Text = "SNR (dB)";
            this.SNR_Button.UseVisualStyleBackColor = true;
            this.SNR_Button.CheckedChanged += new System.EventHandler(this.SNR_Button_CheckedChanged);
            // 
            // SignalStrength_Button
            // 
            this.SignalStrength_Button.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.SignalStrength_Button.AutoSize = true;
            this.SignalStrength_Button.Enabled = false;
            this.SignalStrength_Button.Location = new System.Drawing.Point(8, 30);
            this.SignalStrength_Button.Name = "SignalStrength_Button";
            this.SignalStrength_Button.Size = new System.Drawing.Size(148, 19);
            this.SignalStrength_Button.TabIndex = 27;
            this.SignalStrength_Button.TabStop = true;
            this.SignalStrength_Button.Text = "Signal Strength (dBm)";
            this.SignalStrength_Button.UseVisualStyleBackColor = true;
            this.SignalStrength_Button.Visible = false;
            this.SignalStrength_Button.CheckedChanged += new System.EventHandler(this.SignalStrength_Button_CheckedChanged);
            // 
            // showThresholdecheckBox
            // 
            this.showThresholdecheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showThresholdecheckBox.Checked = true;
            this.showThresholdecheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showThresholdecheckBox.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showThresholdecheckBox.Location = new System.Drawing.Point(2, 276);
            this.showThresholdecheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.showThresholdecheckBox.Name = "showThresholdecheckBox";
            this.showThresholdecheckBox.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.showThresholdecheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.showThresholdecheckBox.Size = new System.Drawing.Size(233, 26);
            this.showThresholdecheckBox.TabIndex = 30;
            this.showThresholdecheckBox.Text = "Show Roaming Threshold ";
            this.showThresholdecheckBox.UseVisualStyleBackColor = true;
            this.showThresholdecheckBox.CheckedChanged += new System.EventHandler(this.ShowThresholdecheckBox_CheckedChanged);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.panel1, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel4, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.thresholdflowLayoutPanel, 0, 8);
            this.tableLayoutPanel1.Controls.Add(this.showThresholdecheckBox, 0, 7);
            this.tableLayoutPanel1.Controls.Add(this.showIperfLinecheckBox, 0, 5);
            this.tableLayoutPanel1.Controls.Add(this.showTunnelcheckBox, 0, 4);
            this.tableLayoutPanel1.Controls.Add(this.showConnectcheckBox, 0, 3);
            this.tableLayoutPanel1.Controls.Add(this.IperfileName, 0, 9);
            this.tableLayoutPanel1.Controls.Add(this.showRoamingCheckBox, 0, 2);
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(0, 0, 0, 1);
            this.tableLayoutPanel1.RowCount = 11;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 30F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 130F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 16F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(290, 476);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.FromArgb(0, 135, 135);
            this.panel1.Controls.Add(this.label2);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(2, 2);
            this.panel1.Margin = new System.Windows.Forms.Padding(2);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(286, 26);
            this.panel1.TabIndex = 29;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.FromArgb(0, 135, 135);
            this.label2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.label2.ForeColor = System.Drawing.Color.FloralWhite;
            this.label2.Location = new System.Drawing.Point(1, 4);
            this.label2.Margin = new System.Windows.Forms.Padding(2);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(108, 17);
            this.label2.TabIndex = 24;
            this.label2.Text = "Display Settings";
            this.label2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // thresholdflowLayoutPanel
            // 
            this.thresholdflowLayoutPanel.Controls.Add(this.threshold_trackBar);
            this.thresholdflowLayoutPanel.Controls.Add(this.threshold_value_Label);
            this.thresholdflowLayoutPanel.Controls.Add(this.unitLabel);
            this.thresholdflowLayoutPanel.Location = new System.Drawing.Point(3, 307);
            this.thresholdflowLayoutPanel.Name = "thresholdflowLayoutPanel";
            this.thresholdflowLayoutPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.thresholdflowLayoutPanel.Size = new System.Drawing.Size(284, 123);
            this.thresholdflowLayoutPanel.TabIndex = 2;
            // 
            // threshold_trackBar
            // 
            this.threshold_trackBar.AutoSize = false;
            this.threshold_trackBar.LargeChange = 1;
            this.threshold_trackBar.Location = new System.Drawing.Point(3, 3);
            this.threshold_trackBar.Name = "threshold_trackBar";
            this.threshold_trackBar.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.threshold_trackBar.Size = new System.Drawing.Size(214, 43);
            this.threshold_trackBar.TabIndex = 22;
            this.threshold_trackBar.TickFrequency = 5;
            this.threshold_trackBar.TickStyle = System.Windows.Forms.TickStyle.Both;
            this.threshold_trackBar.Value = 10;
            this.threshold_trackBar.ValueChanged += new System.EventHandler(this.Threshold_trackBar_ValueChanged);
            // 
            // threshold_value_Label
            // 
            this.threshold_value_Label.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.threshold_value_Label.AutoSize = true;
            this.threshold_value_Label.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.threshold_value_Label.Location = new System.Drawing.Point(220, 17);
            this.threshold_value_Label.Margin = new System.Windows.Forms.Padding(0);
            this.threshold_value_Label.Name = "threshold_value_Label";
            this.threshold_value_Label.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.threshold_value_Label.Size = new System.Drawing.Size(17, 15);
            this.threshold_value_Label.TabIndex = 23;
            this.threshold_value_Label.Text = "\"\"";
            this.threshold_value_Label.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // unitLabel
            // 
            this.unitLabel.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.unitLabel.AutoSize = true;
            this.unitLabel.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.unitLabel.Location = new System.Drawing.Point(237, 17);
            this.unitLabel.Margin = new System.Windows.Forms.Padding(0);
            this.unitLabel.Name = "unitLabel";
            this.unitLabel.Size = new System.Drawing.Size(22, 15);
            this.unitLabel.TabIndex = 24;
            this.unitLabel.Text = "dB";
            this.unitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // showIperfLinecheckBox
            // 
            this.showIperfLinecheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showIperfLinecheckBox.Checked = true;
            this.showIperfLinecheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showIperfLinecheckBox.Enabled = false;
            this.showIperfLinecheckBox.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showIperfLinecheckBox.Location = new System.Drawing.Point(2, 226);
            this.showIperfLinecheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.showIperfLinecheckBox.Name = "showIperfLinecheckBox";
            this.showIperfLinecheckBox.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.showIperfLinecheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.showIperfLinecheckBox.Size = new System.Drawing.Size(233, 25);
            this.showIperfLinecheckBox.TabIndex = 33;
            this.showIperfLinecheckBox.Text = "Show Bandwidth Line";
            this.showIperfLinecheckBox.UseVisualStyleBackColor = true;
            this.showIperfLinecheckBox.CheckedChanged += new System.EventHandler(this.showIperfLinecheckBox_CheckedChanged);
            // 
            // showTunnelcheckBox
            // 
            this.showTunnelcheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showTunnelcheckBox.Checked = true;
            this.showTunnelcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showTunnelcheckBox.Enabled = false;
            this.showTunnelcheckBox.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showTunnelcheckBox.Location = new System.Drawing.Point(2, 196);
            this.showTunnelcheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.showTunnelcheckBox.Name = "showTunnelcheckBox";
            this.showTunnelcheckBox.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.showTunnelcheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.showTunnelcheckBox.Size = new System.Drawing.Size(233, 25);
            this.showTunnelcheckBox.TabIndex = 32;
            this.showTunnelcheckBox.Text = "Show Tunnel Line";
            this.showTunnelcheckBox.UseVisualStyleBackColor = true;
            this.showTunnelcheckBox.CheckedChanged += new System.EventHandler(this.ShowTunnelcheckBox_CheckedChanged);
            // 
            // showConnectcheckBox
            // 
            this.showConnectcheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showConnectcheckBox.Checked = true;
            this.showConnectcheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showConnectcheckBox.Enabled = false;
            this.showConnectcheckBox.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showConnectcheckBox.Location = new System.Drawing.Point(2, 166);
            this.showConnectcheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.showConnectcheckBox.Name = "showConnectcheckBox";
            this.showConnectcheckBox.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.showConnectcheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.showConnectcheckBox.Size = new System.Drawing.Size(233, 25);
            this.showConnectcheckBox.TabIndex = 31;
            this.showConnectcheckBox.Text = "Show Connect/Disconnect Line";
            this.showConnectcheckBox.UseVisualStyleBackColor = true;
            this.showConnectcheckBox.CheckedChanged += new System.EventHandler(this.ShowConnectcheckBox_CheckedChanged);
            // 
            // IperfileName
            // 
            this.IperfileName.AutoSize = true;
            this.IperfileName.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this.IperfileName.Location = new System.Drawing.Point(2, 434);
            this.IperfileName.Margin = new System.Windows.Forms.Padding(2, 0, 2, 2);
            this.IperfileName.Name = "IperfileName";
            this.IperfileName.Padding = new System.Windows.Forms.Padding(5, 0, 0, 0);
            this.IperfileName.Size = new System.Drawing.Size(5, 14);
            this.IperfileName.TabIndex = 34;
            // 
            // showRoamingCheckBox
            // 
            this.showRoamingCheckBox.CheckAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.showRoamingCheckBox.Checked = true;
            this.showRoamingCheckBox.CheckState = System.Windows.Forms.CheckState.Checked;
            this.showRoamingCheckBox.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.showRoamingCheckBox.Location = new System.Drawing.Point(2, 136);
            this.showRoamingCheckBox.Margin = new System.Windows.Forms.Padding(2);
            this.showRoamingCheckBox.Name = "showRoamingCheckBox";
            this.showRoamingCheckBox.Padding = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.showRoamingCheckBox.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.showRoamingCheckBox.Size = new System.Drawing.Size(233, 25);
            this.showRoamingCheckBox.TabIndex = 36;
            this.showRoamingCheckBox.Text = "Show Roaming Points Line";
            this.showRoamingCheckBox.UseVisualStyleBackColor = true;
            this.showRoamingCheckBox.CheckedChanged += new System.EventHandler(this.showRoamingCheckBox_CheckedChanged);
            // 
            // DisplayView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FloralWhite;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "DisplayView";
            this.Size = new System.Drawing.Size(290, 476);
            this.tableLayoutPanel4.ResumeLayout(false);
            this.tableLayoutPanel4.PerformLayout();
            this.DataTypeControlPanel.ResumeLayout(false);
            this.DataTypeControlPanel.PerformLayout();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.thresholdflowLayoutPanel.ResumeLayout(false);
            this.thresholdflowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.threshold_trackBar)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel4;
        private System.Windows.Forms.FlowLayoutPanel DataTypeControlPanel;
        private System.Windows.Forms.RadioButton SNR_Button;
        private System.Windows.Forms.RadioButton SignalStrength_Button;
        private System.Windows.Forms.CheckBox showThresholdecheckBox;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.ComboBox displayNameComboBox;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.FlowLayoutPanel thresholdflowLayoutPanel;
        private System.Windows.Forms.TrackBar threshold_trackBar;
        private System.Windows.Forms.Label threshold_value_Label;
        private System.Windows.Forms.Label unitLabel;
        private System.Windows.Forms.CheckBox showConnectcheckBox;
        private System.Windows.Forms.CheckBox showTunnelcheckBox;
        private System.Windows.Forms.CheckBox showIperfLinecheckBox;
        private System.Windows.Forms.Label IperfileName;
        private System.Windows.Forms.CheckBox showRoamingCheckBox;
    }
}
