/*
 * Edits two groups of settings: the report service values in CaptureConfig.Default and the capture
 * options held on SharedManager and its IOTask. Every time the form becomes visible, the controls
 * are reloaded from those stores, so edits left behind by Cancel never reappear. OkButton_Click is
 * the only place that writes the controls back; it saves CaptureConfig and sets DialogResult.OK
 * before closing.
 */
using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace TurboRoamingAnalyzer.View.WinForm
{
    /// <summary>
    /// Tool › Preferences: the RSSI report service (CaptureConfig) and the capture workspace,
    /// pcap files and chart images (SharedManager, IOTask). OK applies and saves, Cancel drops
    /// the edits.
    /// </summary>
    public class PreferenceView : Form
    {
        private SharedManager _manager;

        private GroupBox serviceGroupBox;
        private Label portLabel;
        private NumericUpDown portNumericUpDown;
        private CheckBox enableUDPCheckBox;
        private CheckBox enableTLSCheckBox;
        private Label certificateLabel;
        private TextBox certificatePathTextBox;
        private Button certificateBrowseButton;
        private Label passwordLabel;
        private TextBox certificatePasswordTextBox;
        private GroupBox captureGroupBox;
        private Label workspaceLabel;
        private TextBox workspaceTextBox;
        private Button workspaceBrowseButton;
        private CheckBox savePcapCheckBox;
        private RadioButton rotateBySizeRadioButton;
        private NumericUpDown sizeNumericUpDown;
        private Label sizeUnitLabel;
        private RadioButton rotateByTimeRadioButton;
        private NumericUpDown timeNumericUpDown;
        private Label timeUnitLabel;
        private CheckBox saveImageCheckBox;
        private Button okButton;
        private Button cancelButton;

        public PreferenceView()
        {
            InitializeComponent();
            _manager = SharedManager.Instance;
        }

        /// <summary>
        /// Shows the values in use each time the dialog opens.
        /// </summary>
        private void PreferenceView_VisibleChanged(object sender, EventArgs e)
        {
            // VisibleChanged also fires when the form hides; only the shown case reloads.
            if (!this.Visible)
            {
                return;
            }
            // The port is stored as a string; it must parse as an int from 1 to 65535, the box's
            // range, for the assignment to succeed.
            portNumericUpDown.Value = int.Parse(CaptureConfig.Default.RSSIReportPort);
            enableUDPCheckBox.Checked = CaptureConfig.Default.enableUDP;
            enableTLSCheckBox.Checked = CaptureConfig.Default.enableTLS;
            certificatePathTextBox.Text = CaptureConfig.Default.certificatePath;
            certificatePasswordTextBox.Text = CaptureConfig.Default.certificatePassword;
            // The services read these settings again when they stop, so they stay as they are
            // while capturing.
            serviceGroupBox.Enabled = _manager.ServerState != RunState.OnlineStart;

            workspaceTextBox.Text = _manager.IOTask.CaptureDirPath;
            savePcapCheckBox.Checked = _manager.SavePcap;
            // SelectCaptureWay 1 selects time rotation and any other value selects size, which
            // matches OkButton_Click writing 1 or 0.
            rotateByTimeRadioButton.Checked = _manager.SelectCaptureWay == 1;
            rotateBySizeRadioButton.Checked = _manager.SelectCaptureWay != 1;
            // CaptureSize is kept in bytes and shown in megabytes; the result must fall in the
            // box's range of 1 to 2048.
            sizeNumericUpDown.Value = _manager.IOTask.CaptureSize / Constants.UNIT_MEGA_BYTES_TO_BYTES;
            // In single-file mode there is no minute count to show, so the box keeps its previous
            // value, at first Constants.DEFAULT_SCALE_MIN_PER_FILE set in InitializeComponent.
            if (_manager.IOTask.CaptureFileScaleTime != Constants.SCALE_IN_SINGLE_FILE)
            {
                timeNumericUpDown.Value = _manager.IOTask.CaptureFileScaleTime / Constants.UNIT_MIN_TO_SECS;
            }
            saveImageCheckBox.Checked = _manager.EnableSaveImage;
        }

        private void CertificateBrowseButton_Click(object sender, EventArgs e)
        {
            // Picking a file only fills the text box; nothing is stored until OK.
            using (OpenFileDialog dialog = new OpenFileDialog() { Filter = "Certificate (*.pfx;*.p12)|*.pfx;*.p12|All files (*.*)|*.*" })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    certificatePathTextBox.Text = dialog.FileName;
                }
            }
        }

        private void WorkspaceBrowseButton_Click(object sender, EventArgs e)
        {
            // The folder dialog opens at the workspace currently in the text box.
            using (FolderBrowserDialog dialog = new FolderBrowserDialog() { SelectedPath = workspaceTextBox.Text })
            {
                if (dialog.ShowDialog(this) == DialogResult.OK)
                {
                    workspaceTextBox.Text = dialog.SelectedPath;
                }
            }
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            CaptureConfig.Default.RSSIReportPort = portNumericUpDown.Value.ToString();
            CaptureConfig.Default.enableUDP = enableUDPCheckBox.Checked;
            CaptureConfig.Default.enableTLS = enableTLSCheckBox.Checked;
            CaptureConfig.Default.certificatePath = certificatePathTextBox.Text;
            CaptureConfig.Default.certificatePassword = certificatePasswordTextBox.Text;
            CaptureConfig.Default.Save();

            // File names are joined to the workspace without a separator of their own.
            string workspace = workspaceTextBox.Text;
            if (!workspace.EndsWith(Path.DirectorySeparatorChar.ToString()))
            {
                workspace += Path.DirectorySeparatorChar;
            }
            _manager.IOTask.CaptureDirPath = workspace;
            _manager.SavePcap = savePcapCheckBox.Checked;
            // Size rotation runs only on a single-file time scale (PacketProducer.Start).
            if (rotateByTimeRadioButton.Checked)
            {
                _manager.SelectCaptureWay = 1;
                // Minutes are multiplied by Constants.UNIT_MIN_TO_SECS, the reverse of the
                // division used when the form opens.
                _manager.IOTask.CaptureFileScaleTime = (int)timeNumericUpDown.Value * Constants.UNIT_MIN_TO_SECS;
            }
            else
            {
                _manager.SelectCaptureWay = 0;
                // Size mode stores Constants.SCALE_IN_SINGLE_FILE, the value the reload step
                // checks before leaving the minute box alone.
                _manager.IOTask.CaptureFileScaleTime = Constants.SCALE_IN_SINGLE_FILE;
            }
            // The size is written in both modes, so a size entered while time mode is chosen is
            // still kept.
            _manager.IOTask.CaptureSize = (long)sizeNumericUpDown.Value * Constants.UNIT_MEGA_BYTES_TO_BYTES;
            _manager.EnableSaveImage = saveImageCheckBox.Checked;

            // Setting DialogResult before Close lets a ShowDialog caller see OK.
            this.DialogResult = DialogResult.OK;
            this.Close();
        }

        /// <summary>
        /// cancelButton carries DialogResult.Cancel and is the form's CancelButton, so Cancel or
        /// Esc closes the form without running any of the writes in OkButton_Click.
        /// </summary>
        private void InitializeComponent()
        {
            this.serviceGroupBox = new GroupBox();
            this.portLabel = new Label();
            this.portNumericUpDown = new NumericUpDown();
            this.enableUDPCheckBox = new CheckBox();
            this.enableTLSCheckBox = new CheckBox();
            this.certificateLabel = new Label();
            this.certificatePathTextBox = new TextBox();
            this.certificateBrowseButton = new Button();
            this.passwordLabel = new Label();
            this.certificatePasswordTextBox = new TextBox();
            this.captureGroupBox = new GroupBox();
            this.workspaceLabel = new Label();
            this.workspaceTextBox = new TextBox();
            this.workspaceBrowseButton = new Button();
            this.savePcapCheckBox = new CheckBox();
            this.rotateBySizeRadioButton = new RadioButton();
            this.sizeNumericUpDown = new NumericUpDown();
            this.sizeUnitLabel = new Label();
            this.rotateByTimeRadioButton = new RadioButton();
            this.timeNumericUpDown = new NumericUpDown();
            this.timeUnitLabel = new Label();
            this.saveImageCheckBox = new CheckBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            // 
            // serviceGroupBox
            // 
            this.serviceGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.portLabel, this.portNumericUpDown, this.enableUDPCheckBox, this.enableTLSCheckBox,
            this.certificateLabel, this.certificatePathTextBox, this.certificateBrowseButton,
            this.passwordLabel, this.certificatePasswordTextBox});
            this.serviceGroupBox.Location = new Point(12, 12);
            this.serviceGroupBox.Name = "serviceGroupBox";
            this.serviceGroupBox.Size = new Size(460, 145);
            this.serviceGroupBox.Text = "RSSI report service";
            this.portLabel.Location = new Point(15, 25);
            this.portLabel.Size = new Size(110, 20);
            this.portLabel.Text = "Report port:";
            this.portNumericUpDown.Location = new Point(130, 22);
            this.portNumericUpDown.Maximum = 65535;
            this.portNumericUpDown.Minimum = 1;
            this.portNumericUpDown.Name = "portNumericUpDown";
            this.portNumericUpDown.Size = new Size(90, 23);
            this.enableUDPCheckBox.Location = new Point(240, 22);
            this.enableUDPCheckBox.Name = "enableUDPCheckBox";
            this.enableUDPCheckBox.Size = new Size(80, 22);
            this.enableUDPCheckBox.Text = "UDP";
            this.enableTLSCheckBox.Location = new Point(330, 22);
            this.enableTLSCheckBox.Name = "enableTLSCheckBox";
            this.enableTLSCheckBox.Size = new Size(80, 22);
            this.enableTLSCheckBox.Text = "TLS";
            this.certificateLabel.Location = new Point(15, 63);
            this.certificateLabel.Size = new Size(110, 20);
            this.certificateLabel.Text = "Certificate:";
            this.certificatePathTextBox.Location = new Point(130, 60);
            this.certificatePathTextBox.Name = "certificatePathTextBox";
            this.certificatePathTextBox.Size = new Size(230, 23);
            this.certificateBrowseButton.Location = new Point(370, 59);
            this.certificateBrowseButton.Size = new Size(75, 25);
            this.certificateBrowseButton.Text = "Browse...";
            this.certificateBrowseButton.Click += new EventHandler(this.CertificateBrowseButton_Click);
            this.passwordLabel.Location = new Point(15, 101);
            this.passwordLabel.Size = new Size(110, 20);
            this.passwordLabel.Text = "Password:";
            this.certificatePasswordTextBox.Location = new Point(130, 98);
            this.certificatePasswordTextBox.Name = "certificatePasswordTextBox";
            this.certificatePasswordTextBox.PasswordChar = '*';
            this.certificatePasswordTextBox.Size = new Size(230, 23);
            // 
            // captureGroupBox
            // 
            this.captureGroupBox.Controls.AddRange(new System.Windows.Forms.Control[] {
            this.workspaceLabel, this.workspaceTextBox, this.workspaceBrowseButton, this.savePcapCheckBox,
            this.rotateBySizeRadioButton, this.sizeNumericUpDown, this.sizeUnitLabel,
            this.rotateByTimeRadioButton, this.timeNumericUpDown, this.timeUnitLabel, this.saveImageCheckBox});
            this.captureGroupBox.Location = new Point(12, 167);
            this.captureGroupBox.Name = "captureGroupBox";
            this.captureGroupBox.Size = new Size(460, 185);
            this.captureGroupBox.Text = "Capture";
            this.workspaceLabel.Location = new Point(15, 28);
            this.workspaceLabel.Size = new Size(110, 20);
            this.workspaceLabel.Text = "Workspace:";
            this.workspaceTextBox.Location = new Point(130, 25);
            this.workspaceTextBox.Name = "workspaceTextBox";
            this.workspaceTextBox.Size = new Size(230, 23);
            this.workspaceBrowseButton.Location = new Point(370, 24);
            this.workspaceBrowseButton.Size = new Size(75, 25);
            this.workspaceBrowseButton.Text = "Browse...";
            this.workspaceBrowseButton.Click += new EventHandler(this.WorkspaceBrowseButton_Click);
            this.savePcapCheckBox.Location = new Point(15, 60);
            this.savePcapCheckBox.Name = "savePcapCheckBox";
            this.savePcapCheckBox.Size = new Size(300, 22);
            this.savePcapCheckBox.Text = "Save captured packets to pcap files";
            this.rotateBySizeRadioButton.Location = new Point(35, 90);
            this.rotateBySizeRadioButton.Name = "rotateBySizeRadioButton";
            this.rotateBySizeRadioButton.Size = new Size(150, 22);
            this.rotateBySizeRadioButton.Text = "New file every";
            this.sizeNumericUpDown.Location = new Point(190, 89);
            this.sizeNumericUpDown.Maximum = 2048;
            this.sizeNumericUpDown.Minimum = 1;
            this.sizeNumericUpDown.Name = "sizeNumericUpDown";
            this.sizeNumericUpDown.Size = new Size(80, 23);
            this.sizeUnitLabel.Location = new Point(280, 92);
            this.sizeUnitLabel.Size = new Size(60, 20);
            this.sizeUnitLabel.Text = "MB";
            this.rotateByTimeRadioButton.Location = new Point(35, 120);
            this.rotateByTimeRadioButton.Name = "rotateByTimeRadioButton";
            this.rotateByTimeRadioButton.Size = new Size(150, 22);
            this.rotateByTimeRadioButton.Text = "New file every";
            this.timeNumericUpDown.Location = new Point(190, 119);
            this.timeNumericUpDown.Maximum = 1440;
            this.timeNumericUpDown.Minimum = 1;
            this.timeNumericUpDown.Name = "timeNumericUpDown";
            this.timeNumericUpDown.Size = new Size(80, 23);
            this.timeNumericUpDown.Value = Constants.DEFAULT_SCALE_MIN_PER_FILE;
            this.timeUnitLabel.Location = new Point(280, 122);
            this.timeUnitLabel.Size = new Size(60, 20);
            this.timeUnitLabel.Text = "minutes";
            this.saveImageCheckBox.Location = new Point(15, 152);
            this.saveImageCheckBox.Name = "saveImageCheckBox";
            this.saveImageCheckBox.Size = new Size(400, 22);
            this.saveImageCheckBox.Text = "Save the chart as an image every minute while capturing";
            // 
            // okButton
            // 
            this.okButton.Location = new Point(316, 362);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 27);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // cancelButton
            // 
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(397, 362);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 27);
            this.cancelButton.Text = "Cancel";
            // 
            // PreferenceView
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(484, 401);
            this.Controls.Add(this.serviceGroupBox);
            this.Controls.Add(this.captureGroupBox);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.cancelButton);
            this.Font = new Font("Microsoft JhengHei UI", 9F);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PreferenceView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Preferences";
            this.VisibleChanged += new EventHandler(this.PreferenceView_VisibleChanged);
            this.ResumeLayout(false);
        }
    }
}
