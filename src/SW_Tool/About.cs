using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// Shows the application's name, version and company from the configuration, with the
    /// company's link.
    /// </summary>
    public class About : Form
    {
        private IContainer components = null;
        private Label labelApplicationName;
        private Label labelVersion;
        private Label labelCompany;
        private LinkLabel linkLabelCompany;
        private Button okButton;

        public About()
        {
            this.InitializeComponent();
            this.BackgroundImage = Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);
            this.UpdateControls();
            this.labelApplicationName.Text = Program.configMng.applicationName;
            this.labelVersion.Text = "Version " + Program.configMng.version;
            this.labelCompany.Text = Program.configMng.company;
            this.linkLabelCompany.Text = Program.configMng.companyLink;
        }

        private void linkLabelCompany_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // As the main window's logo does, the link opens in the system's browser.
            try
            {
                Process.Start(Program.configMng.companyLink);
            }
            catch (Exception ex)
            {
                string msg = "linkLabelCompany_LinkClicked: " + ex.ToString();
                Program.errorMng.WriteLog(msg);
                MessageBox.Show(msg);
            }
        }

        private void UpdateControls()
        {
            this.Text = Program.languageMng.g11n_About;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.labelApplicationName = new System.Windows.Forms.Label();
            this.labelVersion = new System.Windows.Forms.Label();
            this.labelCompany = new System.Windows.Forms.Label();
            this.linkLabelCompany = new System.Windows.Forms.LinkLabel();
            this.okButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelApplicationName.AutoSize = true;
            this.labelApplicationName.BackColor = System.Drawing.Color.Transparent;
            this.labelApplicationName.Font = new System.Drawing.Font("Arial", 14f, System.Drawing.FontStyle.Bold);
            this.labelApplicationName.Location = new System.Drawing.Point(12, 15);
            this.labelApplicationName.Name = "labelApplicationName";
            this.labelApplicationName.TabIndex = 0;
            this.labelVersion.AutoSize = true;
            this.labelVersion.BackColor = System.Drawing.Color.Transparent;
            this.labelVersion.Location = new System.Drawing.Point(12, 50);
            this.labelVersion.Name = "labelVersion";
            this.labelVersion.TabIndex = 1;
            this.labelCompany.AutoSize = true;
            this.labelCompany.BackColor = System.Drawing.Color.Transparent;
            this.labelCompany.Location = new System.Drawing.Point(12, 75);
            this.labelCompany.Name = "labelCompany";
            this.labelCompany.TabIndex = 2;
            this.linkLabelCompany.AutoSize = true;
            this.linkLabelCompany.BackColor = System.Drawing.Color.Transparent;
            this.linkLabelCompany.Location = new System.Drawing.Point(12, 100);
            this.linkLabelCompany.Name = "linkLabelCompany";
            this.linkLabelCompany.TabIndex = 3;
            this.linkLabelCompany.TabStop = true;
            this.linkLabelCompany.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabelCompany_LinkClicked);
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(222, 135);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(100, 30);
            this.okButton.TabIndex = 4;
            this.okButton.Text = SW_Tool.Properties.Settings.Default.message_ok;
            this.okButton.UseVisualStyleBackColor = true;
            this.AcceptButton = this.okButton;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(334, 177);
            this.Controls.Add(this.labelApplicationName);
            this.Controls.Add(this.labelVersion);
            this.Controls.Add(this.labelCompany);
            this.Controls.Add(this.linkLabelCompany);
            this.Controls.Add(this.okButton);
            this.Font = new System.Drawing.Font("Arial", 10f);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "About";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
