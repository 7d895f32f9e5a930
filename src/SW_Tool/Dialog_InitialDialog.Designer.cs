namespace SW_Tool
{
    partial class Dialog_InitialDialog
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
            if (disposing && (BackgroundImage != null))
            {
                BackgroundImage.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Dialog_InitialDialog));
            this.newButton = new System.Windows.Forms.Button();
            this.loadButton = new System.Windows.Forms.Button();
            this.exitButton = new System.Windows.Forms.Button();
            this.labelSelectTask = new System.Windows.Forms.Label();
            this.labelSelectLanguage = new System.Windows.Forms.Label();
            this.languageComboBox = new System.Windows.Forms.ComboBox();
            this.labelCompany = new System.Windows.Forms.Label();
            this.buttonLoadTaxxi = new System.Windows.Forms.Button();
            this.buttonLoadLan = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // newButton
            // 
            this.newButton.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.newButton, "newButton");
            this.newButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.newButton.Name = "newButton";
            this.newButton.UseVisualStyleBackColor = false;
            this.newButton.Click += new System.EventHandler(this.newButton_Click);
            // 
            // loadButton
            // 
            this.loadButton.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.loadButton, "loadButton");
            this.loadButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.loadButton.Name = "loadButton";
            this.loadButton.UseVisualStyleBackColor = false;
            this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
            // 
            // exitButton
            // 
            this.exitButton.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.exitButton, "exitButton");
            this.exitButton.ForeColor = System.Drawing.SystemColors.ControlText;
            this.exitButton.Name = "exitButton";
            this.exitButton.UseVisualStyleBackColor = false;
            this.exitButton.Click += new System.EventHandler(this.exitButton_Click);
            // 
            // labelSelectTask
            // 
            resources.ApplyResources(this.labelSelectTask, "labelSelectTask");
            this.labelSelectTask.BackColor = System.Drawing.Color.Transparent;
            this.labelSelectTask.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelSelectTask.Name = "labelSelectTask";
            // 
            // labelSelectLanguage
            // 
            resources.ApplyResources(this.labelSelectLanguage, "labelSelectLanguage");
            this.labelSelectLanguage.BackColor = System.Drawing.Color.Transparent;
            this.labelSelectLanguage.ForeColor = System.Drawing.SystemColors.ControlText;
            this.labelSelectLanguage.Name = "labelSelectLanguage";
            // 
            // languageComboBox
            // 
            this.languageComboBox.BackColor = System.Drawing.Color.White;
            this.languageComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.languageComboBox, "languageComboBox");
            this.languageComboBox.ForeColor = System.Drawing.SystemColors.WindowText;
            this.languageComboBox.FormattingEnabled = true;
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Sorted = true;
            this.languageComboBox.SelectedIndexChanged += new System.EventHandler(this.languageComboBox_SelectedIndexChanged);
            // 
            // labelCompany
            // 
            resources.ApplyResources(this.labelCompany, "labelCompany");
            this.labelCompany.BackColor = System.Drawing.Color.Transparent;
            this.labelCompany.Name = "labelCompany";
            // 
            // buttonLoadTaxxi
            // 
            this.buttonLoadTaxxi.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.buttonLoadTaxxi, "buttonLoadTaxxi");
            this.buttonLoadTaxxi.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonLoadTaxxi.Name = "buttonLoadTaxxi";
            this.buttonLoadTaxxi.UseVisualStyleBackColor = false;
            this.buttonLoadTaxxi.Click += new System.EventHandler(this.buttonLoadTaxxi_Click);
            // 
            // buttonLoadLan
            // 
            this.buttonLoadLan.BackColor = System.Drawing.Color.Gainsboro;
            resources.ApplyResources(this.buttonLoadLan, "buttonLoadLan");
            this.buttonLoadLan.ForeColor = System.Drawing.SystemColors.ControlText;
            this.buttonLoadLan.Name = "buttonLoadLan";
            this.buttonLoadLan.UseVisualStyleBackColor = false;
            this.buttonLoadLan.Click += new System.EventHandler(this.buttonLoadLan_Click);
            // 
            // Dialog_InitialDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.labelCompany);
            this.Controls.Add(this.languageComboBox);
            this.Controls.Add(this.labelSelectLanguage);
            this.Controls.Add(this.labelSelectTask);
            this.Controls.Add(this.buttonLoadLan);
            this.Controls.Add(this.exitButton);
            this.Controls.Add(this.buttonLoadTaxxi);
            this.Controls.Add(this.loadButton);
            this.Controls.Add(this.newButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.Name = "Dialog_InitialDialog";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button newButton;
        private System.Windows.Forms.Button loadButton;
        private System.Windows.Forms.Button exitButton;
        private System.Windows.Forms.Label labelSelectTask;
        private System.Windows.Forms.Label labelSelectLanguage;
        private System.Windows.Forms.ComboBox languageComboBox;
        private System.Windows.Forms.Label labelCompany;
        private System.Windows.Forms.Button buttonLoadTaxxi;
        private System.Windows.Forms.Button buttonLoadLan;
    }
}
