using System;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// Lets the user choose the workgroup to send the program file to, then runs the upload to
    /// every device of that workgroup and closes with the upload's result.
    /// </summary>
    public class Dialog_Lan_Upload : Form
    {
        private int[] priorities;
        private WorkgroupSettings[] lanWorkgroups;
        private string fileName;

        internal Dialog_Lan_Upload(int[] priorities, WorkgroupSettings[] workgroups, string fileName)
        {
            InitializeComponent();
            this.UpdateControls();
            this.BackgroundImage = Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);
            this.priorities = priorities;
            this.lanWorkgroups = workgroups;
            this.fileName = fileName;
            // Null and unnamed workgroups are skipped, so the choice is looked up by name.
            foreach (WorkgroupSettings workgroup in this.lanWorkgroups)
            {
                if (workgroup != null && !string.IsNullOrEmpty(workgroup.workGroupName))
                    this.comboBoxWorkGroup.Items.Add(workgroup.workGroupName);
            }
            if (0 < this.comboBoxWorkGroup.Items.Count)
            {
                this.comboBoxWorkGroup.SelectedIndex = 0;
            }
        }

        private void buttonUpload_Click(object sender, EventArgs e)
        {
            if (this.comboBoxWorkGroup.SelectedItem == null)
                return;
            foreach (WorkgroupSettings workgroup in this.lanWorkgroups)
            {
                if (workgroup != null && this.comboBoxWorkGroup.SelectedItem.Equals(workgroup.workGroupName))
                {
                    Dialog_Lan_Upload_progress progress = new Dialog_Lan_Upload_progress(this.priorities, workgroup, this.fileName);
                    this.DialogResult = progress.ShowDialog();
                    return;
                }
            }
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        private void UpdateControls()
        {
            this.labelUpload.Text = Program.languageMng.lanUpload_labelUpload;
            this.buttonUpload.Text = Program.languageMng.lanUpload_buttonUpload;
            this.buttonCancel.Text = Program.languageMng.lanUpload_buttoncancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.labelUpload = new System.Windows.Forms.Label();
            this.comboBoxWorkGroup = new System.Windows.Forms.ComboBox();
            this.buttonUpload = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelUpload
            // 
            this.labelUpload.AutoSize = true;
            this.labelUpload.BackColor = System.Drawing.Color.Transparent;
            this.labelUpload.Font = new System.Drawing.Font("Arial", 20F);
            this.labelUpload.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelUpload.Location = new System.Drawing.Point(56, 144);
            this.labelUpload.Name = "labelUpload";
            this.labelUpload.Size = new System.Drawing.Size(100, 32);
            this.labelUpload.TabIndex = 0;
            this.labelUpload.Text = "Upload";
            // 
            // comboBoxWorkGroup
            // 
            this.comboBoxWorkGroup.BackColor = System.Drawing.Color.White;
            this.comboBoxWorkGroup.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWorkGroup.Font = new System.Drawing.Font("Arial", 10F);
            this.comboBoxWorkGroup.Location = new System.Drawing.Point(62, 217);
            this.comboBoxWorkGroup.Name = "comboBoxWorkGroup";
            this.comboBoxWorkGroup.Size = new System.Drawing.Size(236, 24);
            this.comboBoxWorkGroup.TabIndex = 1;
            // 
            // buttonUpload
            // 
            this.buttonUpload.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonUpload.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonUpload.Location = new System.Drawing.Point(680, 284);
            this.buttonUpload.Name = "buttonUpload";
            this.buttonUpload.Size = new System.Drawing.Size(100, 30);
            this.buttonUpload.TabIndex = 2;
            this.buttonUpload.Text = "Upload";
            this.buttonUpload.UseVisualStyleBackColor = false;
            this.buttonUpload.Click += new System.EventHandler(this.buttonUpload_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonCancel.Location = new System.Drawing.Point(786, 284);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 3;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // Dialog_Lan_Upload
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(951, 585);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonUpload);
            this.Controls.Add(this.comboBoxWorkGroup);
            this.Controls.Add(this.labelUpload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Dialog_Lan_Upload";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dialog_Lan_Upload";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelUpload;
        private System.Windows.Forms.ComboBox comboBoxWorkGroup;
        private System.Windows.Forms.Button buttonUpload;
        private System.Windows.Forms.Button buttonCancel;
    }
}
