#pragma warning disable CS1591

using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    public partial class BannerForDownloading
    {
        private IContainer components;
        private PictureBox pictureBoxLogo;
        private Label labelDownloadWait;
        private ProgressBar progressBarDownload;
        private Button buttonCancel;

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.pictureBoxLogo = new PictureBox();
            this.labelDownloadWait = new Label();
            this.progressBarDownload = new ProgressBar();
            this.buttonCancel = new Button();
            ((ISupportInitialize)this.pictureBoxLogo).BeginInit();
            base.SuspendLayout();
            this.pictureBoxLogo.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBoxLogo.Location = new Point(28, 25);
            this.pictureBoxLogo.Name = "pictureBoxLogo";
            this.pictureBoxLogo.Size = new Size(76, 59);
            this.pictureBoxLogo.TabIndex = 0;
            this.pictureBoxLogo.TabStop = false;
            this.labelDownloadWait.AutoSize = true;
            this.labelDownloadWait.Location = new Point(145, 12);
            this.labelDownloadWait.Name = "labelDownloadWait";
            this.labelDownloadWait.Size = new Size(135, 13);
            this.labelDownloadWait.TabIndex = 1;
            this.labelDownloadWait.Text = "Downloading... Please wait";
            this.progressBarDownload.Location = new Point(148, 32);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new Size(132, 13);
            this.progressBarDownload.TabIndex = 2;
            this.buttonCancel.Location = new Point(177, 61);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.buttonCancel_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(217, 218, 219);
            base.ClientSize = new Size(332, 109);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.progressBarDownload);
            base.Controls.Add(this.labelDownloadWait);
            base.Controls.Add(this.pictureBoxLogo);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "BannerForDownloading";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Form1";
            base.TopMost = true;
            base.Load += new EventHandler(this.BannerForDownloading_Load);
            ((ISupportInitialize)this.pictureBoxLogo).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
#pragma warning restore CS1591
