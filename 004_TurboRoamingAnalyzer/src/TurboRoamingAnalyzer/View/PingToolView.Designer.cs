namespace TurboRoamingAnalyzer.View
{
    partial class PingToolView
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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(PingToolView));
            this.PingTableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.PingListGridView = new System.Windows.Forms.DataGridView();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.packet_label = new System.Windows.Forms.Label();
            this.pingSettingPanel = new System.Windows.Forms.Panel();
            this.label2 = new System.Windows.Forms.Label();
            this.pingIntervalNnumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.label1 = new System.Windows.Forms.Label();
            this.startPingBtn = new System.Windows.Forms.Button();
            this.refreshTimer = new System.Windows.Forms.Timer(this.components);
            this.chkBxSelect = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.AliasName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.IP_address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.mac_address = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.message = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.VA = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.PingTableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.PingListGridView)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.pingSettingPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pingIntervalNnumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // PingTableLayoutPanel
            // 
            this.PingTableLayoutPanel.BackColor = System.Drawing.SystemColors.Control;
            this.PingTableLayoutPanel.ColumnCount = 1;
            this.PingTableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.PingTableLayoutPanel.Controls.Add(this.PingListGridView, 0, 1);
            this.PingTableLayoutPanel.Controls.Add(this.tableLayoutPanel1, 0, 0);
            this.PingTableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PingTableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.PingTableLayoutPanel.Name = "PingTableLayoutPanel";
            this.PingTableLayoutPanel.Padding = new System.Windows.Forms.Padding(15, 0, 15, 15);
            this.PingTableLayoutPanel.RowCount = 2;
            this.PingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 52F));
            this.PingTableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.PingTableLayoutPanel.Size = new System.Drawing.Size(915, 586);
            this.PingTableLayoutPanel.TabIndex = 0;
            this.PingTableLayoutPanel.CellPaint += new System.Windows.Forms.TableLayoutCellPaintEventHandler(this.PingTableLayoutPanel_CellPaint);
            // 
            // PingListGridView
            // 
            this.PingListGridView.AccessibleRole = System.Windows.Forms.AccessibleRole.TitleBar;
            this.PingListGridView.AllowUserToAddRows = false;
            this.PingListGridView.AllowUserToDeleteRows = false;
            this.PingListGridView.AllowUserToOrderColumns = true;
            this.PingListGridView.AllowUserToResizeColumns = false;
            this.PingListGridView.AllowUserToResizeRows = false;
            this.PingListGridView.BackgroundColor = System.Drawing.Color.FloralWhite;
            this.PingListGridView.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.PingListGridView.ColumnHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle1.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PingListGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            this.PingListGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.PingListGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.chkBxSelect,
            this.AliasName,
            this.IP_address,
            this.mac_address,
            this.message,
            this.VA});
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.PingListGridView.DefaultCellStyle = dataGridViewCellStyle2;
            this.PingListGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PingListGridView.GridColor = System.Drawing.SystemColors.ControlLight;
            this.PingListGridView.Location = new System.Drawing.Point(18, 55);
            this.PingListGridView.MultiSelect = false;
            this.PingListGridView.Name = "PingListGridView";
            this.PingListGridView.ReadOnly = true;
            this.PingListGridView.RowHeadersBorderStyle = System.Windows.Forms.DataGridViewHeaderBorderStyle.Single;
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.PingListGridView.RowHeadersDefaultCellStyle = dataGridViewCellStyle3;
            this.PingListGridView.RowHeadersVisible = false;
            dataGridViewCellStyle4.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.PingListGridView.RowsDefaultCellStyle = dataGridViewCellStyle4;
            this.PingListGridView.RowTemplate.Height = 20;
            this.PingListGridView.RowTemplate.ReadOnly = true;
            this.PingListGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.PingListGridView.Size = new System.Drawing.Size(879, 513);
            this.PingListGridView.TabIndex = 27;
            this.PingListGridView.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.PingListGridView_CellClick);
            this.PingListGridView.CellPainting += new System.Windows.Forms.DataGridViewCellPaintingEventHandler(this.PingListGridView_CellPainting);
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 3;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 56.68693F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 43.31307F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 202F));
            this.tableLayoutPanel1.Controls.Add(this.packet_label, 2, 0);
            this.tableLayoutPanel1.Controls.Add(this.pingSettingPanel, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.startPingBtn, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(18, 3);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(879, 46);
            this.tableLayoutPanel1.TabIndex = 29;
            // 
            // packet_label
            // 
            this.packet_label.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.packet_label.AutoSize = true;
            this.packet_label.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this.packet_label.Location = new System.Drawing.Point(784, 31);
            this.packet_label.Name = "packet_label";
            this.packet_label.Size = new System.Drawing.Size(92, 15);
            this.packet_label.TabIndex = 4;
            this.packet_label.Text = "(Empty packet)";
            // 
            // pingSettingPanel
            // 
            this.pingSettingPanel.Controls.Add(this.label2);
            this.pingSettingPanel.Controls.Add(this.pingIntervalNnumericUpDown);
            this.pingSettingPanel.Controls.Add(this.label1);
            this.pingSettingPanel.Location = new System.Drawing.Point(3, 3);
            this.pingSettingPanel.Name = "pingSettingPanel";
            this.pingSettingPanel.Padding = new System.Windows.Forms.Padding(0, 10, 0, 0);
            this.pingSettingPanel.Size = new System.Drawing.Size(367, 40);
            this.pingSettingPanel.TabIndex = 28;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this.label2.Location = new System.Drawing.Point(257, 16);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(75, 15);
            this.label2.TabIndex = 3;
            this.label2.Text = "Millisecond ";
            // 
            // pingIntervalNnumericUpDown
            // 
            this.pingIntervalNnumericUpDown.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this.pingIntervalNnumericUpDown.Increment = new decimal(new int[] {
            50,
            0,
            0,
            0});
            this.pingIntervalNnumericUpDown.Location = new System.Drawing.Point(131, 13);
            this.pingIntervalNnumericUpDown.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            0});
            this.pingIntervalNnumericUpDown.Minimum = new decimal(new int[] {
            200,
            0,
            0,
            0});
            this.pingIntervalNnumericUpDown.Name = "pingIntervalNnumericUpDown";
            this.pingIntervalNnumericUpDown.Size = new System.Drawing.Size(120, 23);
            this.pingIntervalNnumericUpDown.TabIndex = 2;
            this.pingIntervalNnumericUpDown.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.pingIntervalNnumericUpDown.Value = new decimal(new int[] {
            200,
            0,
            0,
            0});
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F);
            this.label1.Location = new System.Drawing.Point(3, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(122, 15);
            this.label1.TabIndex = 1;
            this.label1.Text = "ICMP Send Interval : ";
            // 
            // startPingBtn
            // 
            this.startPingBtn.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.startPingBtn.Font = new System.Drawing.Font("Microsoft JhengHei UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.startPingBtn.Location = new System.Drawing.Point(386, 9);
            this.startPingBtn.Name = "startPingBtn";
            this.startPingBtn.Size = new System.Drawing.Size(75, 34);
            this.startPingBtn.TabIndex = 0;
            this.startPingBtn.Text = "Start";
            this.startPingBtn.UseVisualStyleBackColor = true;
            this.startPingBtn.Click += new System.EventHandler(this.StartPing_button_Click);
            // 
            // refreshTimer
            // 
            this.refreshTimer.Interval = 1000;
            this.refreshTimer.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // chkBxSelect
            // 
            this.chkBxSelect.DataPropertyName = "EnablePing";
            this.chkBxSelect.HeaderText = "";
            this.chkBxSelect.MinimumWidth = 30;
            this.chkBxSelect.Name = "chkBxSelect";
            this.chkBxSelect.ReadOnly = true;
            this.chkBxSelect.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            this.chkBxSelect.Width = 30;
            // 
            // AliasName
            // 
            this.AliasName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.AliasName.DataPropertyName = "Alias";
            this.AliasName.FillWeight = 5F;
            this.AliasName.HeaderText = "Alias Name";
            this.AliasName.Name = "AliasName";
            this.AliasName.ReadOnly = true;
            this.AliasName.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // IP_address
            // 
            this.IP_address.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.IP_address.DataPropertyName = "IP";
            this.IP_address.FillWeight = 4F;
            this.IP_address.HeaderText = "IP Address";
            this.IP_address.Name = "IP_address";
            this.IP_address.ReadOnly = true;
            this.IP_address.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // mac_address
            // 
            this.mac_address.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.mac_address.DataPropertyName = "MAC";
            this.mac_address.FillWeight = 4F;
            this.mac_address.HeaderText = "MAC";
            this.mac_address.Name = "mac_address";
            this.mac_address.ReadOnly = true;
            this.mac_address.Resizable = System.Windows.Forms.DataGridViewTriState.False;
            // 
            // message
            // 
            this.message.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.message.DataPropertyName = "message";
            this.message.FillWeight = 4F;
            this.message.HeaderText = "Reply/Request Packet";
            this.message.Name = "message";
            this.message.ReadOnly = true;
            // 
            // VA
            // 
            this.VA.HeaderText = "Column1";
            this.VA.Name = "VA";
            this.VA.ReadOnly = true;
            this.VA.Visible = false;
            // 
            // PingToolView
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(915, 586);
            this.Controls.Add(this.PingTableLayoutPanel);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "PingToolView";
            this.Text = "Ping tool";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.PingToolView_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.PingToolView_FormClosed);
            this.PingTableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.PingListGridView)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel1.PerformLayout();
            this.pingSettingPanel.ResumeLayout(false);
            this.pingSettingPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pingIntervalNnumericUpDown)).EndInit();
            this.ResumeLayout(false);
        }

        private System.Windows.Forms.TableLayoutPanel PingTableLayoutPanel;
        private System.Windows.Forms.DataGridView PingListGridView;
        private System.Windows.Forms.Panel pingSettingPanel;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button startPingBtn;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.NumericUpDown pingIntervalNnumericUpDown;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private System.Windows.Forms.Label packet_label;
        private System.Windows.Forms.Timer refreshTimer;
        private System.Windows.Forms.DataGridViewCheckBoxColumn chkBxSelect;
        private System.Windows.Forms.DataGridViewTextBoxColumn AliasName;
        private System.Windows.Forms.DataGridViewTextBoxColumn IP_address;
        private System.Windows.Forms.DataGridViewTextBoxColumn mac_address;
        private System.Windows.Forms.DataGridViewTextBoxColumn message;
        private System.Windows.Forms.DataGridViewTextBoxColumn VA;
    }
}
