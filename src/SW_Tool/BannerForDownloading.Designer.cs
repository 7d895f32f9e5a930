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
        private PictureBox pictureBox1;
        private Label labelDownloadWait;
        private ProgressBar progressBar1;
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
            this.pictureBox1 = new PictureBox();
            this.labelDownloadWait = new Label();
            this.progressBar1 = new ProgressBar();
            this.buttonCancel = new Button();
            ((ISupportInitialize)this.pictureBox1).BeginInit();
            base.SuspendLayout();
            this.pictureBox1.BackgroundImageLayout = ImageLayout.Stretch;
            this.pictureBox1.Location = new Point(28, 25);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new Size(76, 59);
            this.pictureBox1.TabIndex = 0;
            this.pictureBox1.TabStop = false;
            this.labelDownloadWait.AutoSize = true;
            this.labelDownloadWait.Location = new Point(145, 12);
            this.labelDownloadWait.Name = "label1";
            this.labelDownloadWait.Size = new Size(135, 13);
            this.labelDownloadWait.TabIndex = 1;
            this.labelDownloadWait.Text = "Downloading... Please wait";
            this.progressBar1.Location = new Point(148, 32);
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new Size(132, 13);
            this.progressBar1.TabIndex = 2;
            this.buttonCancel.Location = new Point(177, 61);
            this.buttonCancel.Name = "button1";
            this.buttonCancel.Size = new Size(75, 23);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = true;
            this.buttonCancel.Click += new EventHandler(this.button1_Click);
            base.AutoScaleDimensions = new SizeF(6f, 13f);
            base.AutoScaleMode = AutoScaleMode.Font;
            this.BackColor = Color.FromArgb(217, 218, 219);
            base.ClientSize = new Size(332, 109);
            base.Controls.Add(this.buttonCancel);
            base.Controls.Add(this.progressBar1);
            base.Controls.Add(this.labelDownloadWait);
            base.Controls.Add(this.pictureBox1);
            base.FormBorderStyle = FormBorderStyle.None;
            base.Name = "BannerForDownloading";
            base.ShowInTaskbar = false;
            base.StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Form1";
            base.TopMost = true;
            base.Load += new EventHandler(this.Form1_Load);
            ((ISupportInitialize)this.pictureBox1).EndInit();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
    }
}
#pragma warning restore CS1591
