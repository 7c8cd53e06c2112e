/*
 * Shows a fixed-size About dialog whose two labels get the application name and version from
 * Constants when the form is built; the OK button, also the Enter key's accept button, only closes
 * it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace TurboRoamingAnalyzer.View.WinForm
{
    /// <summary>
    /// Help › About: the program's name and version.
    /// </summary>
    public class HelpFormView : Form
    {
        private Label nameLabel;
        private Label versionLabel;
        private Button okButton;

        public HelpFormView()
        {
            InitializeComponent();
            // The labels exist only after InitializeComponent, so their texts are set after it.
            this.nameLabel.Text = Constants.RES_APPLICATION_NAME;
            this.versionLabel.Text = "Version " + Constants.VERSION;
        }

        private void OkButton_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void InitializeComponent()
        {
            this.nameLabel = new Label();
            this.versionLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();
            // 
            // nameLabel
            // 
            this.nameLabel.Font = new Font("Microsoft JhengHei UI", 12F, FontStyle.Bold);
            this.nameLabel.Location = new Point(20, 20);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new Size(300, 25);
            // 
            // versionLabel
            // 
            this.versionLabel.Font = new Font("Microsoft JhengHei UI", 9F);
            this.versionLabel.Location = new Point(20, 55);
            this.versionLabel.Name = "versionLabel";
            this.versionLabel.Size = new Size(300, 20);
            // 
            // okButton
            // 
            this.okButton.Location = new Point(245, 90);
            this.okButton.Name = "okButton";
            this.okButton.Size = new Size(75, 26);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.OkButton_Click);
            // 
            // HelpFormView
            // 
            this.AcceptButton = this.okButton;
            this.ClientSize = new Size(340, 130);
            this.Controls.Add(this.nameLabel);
            this.Controls.Add(this.versionLabel);
            this.Controls.Add(this.okButton);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "HelpFormView";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About";
            this.ResumeLayout(false);
        }
    }
}
