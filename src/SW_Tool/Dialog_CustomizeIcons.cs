using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    /// <summary>
    /// Manages the icons of the channel tabs. Load adds an image file to the icons, Change shows
    /// the selected icon on the selected channel's tab, Delete icon takes the icon off that tab, and
    /// Delete removes the selected icon from every tab and from the icons. Each change goes to the
    /// main window at once.
    /// </summary>
    public class Dialog_CustomizeIcons : Form
    {
        private List<AssignedIconToChannel> icons;
        private IContainer components = null;
        private Label labelSelectChannel;
        private ComboBox channelComboBox;
        private Label labelSelectIcon;
        private ListView iconListView;
        private ImageList iconImageList;
        private Button loadButton;
        private Button buttonDelete;
        private Button changeButton;
        private Button deleteiconButton;

        internal Dialog_CustomizeIcons(List<AssignedIconToChannel> icons)
        {
            this.InitializeComponent();
            this.BackgroundImage = Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);
            this.UpdateControls();
            this.icons = icons;
            for (int channel = 1; channel <= Program.usedTimer.TotalChannels; channel++)
                this.channelComboBox.Items.Add("CH " + channel);
            this.channelComboBox.SelectedIndex = 0;
            foreach (AssignedIconToChannel icon in icons)
                this.IconListAdd(icon.FileName);
        }

        private void IconListAdd(string fileName)
        {
            this.iconImageList.Images.Add(Image.FromFile(fileName));
            this.iconListView.Items.Add(fileName, System.IO.Path.GetFileName(fileName), this.iconImageList.Images.Count - 1);
        }

        private void loadButton_Click(object sender, EventArgs e)
        {
            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Images (*.ico;*.png;*.bmp;*.gif;*.jpg)|*.ico;*.png;*.bmp;*.gif;*.jpg";
            if (DialogResult.OK != openFileDialog.ShowDialog() || null != this.icons.Find(x => x.FileName == openFileDialog.FileName))
                return;
            // A new icon holds channel 0 as a program file loads it (0 is never a tab).
            this.icons.Add(new AssignedIconToChannel(openFileDialog.FileName, new List<int>(new int[] { 0 })));
            this.IconListAdd(openFileDialog.FileName);
        }

        private void changeButton_Click(object sender, EventArgs e)
        {
            if (0 == this.iconListView.SelectedItems.Count)
            {
                MessageBox.Show(Program.languageMng.messages_noIconSelected);
                return;
            }
            Program.mainDialog.SetNewIcon((string)this.channelComboBox.SelectedItem, this.iconListView.SelectedItems[0].Name);
            Program.mainDialog.fileSaved = false;
        }

        private void deleteiconButton_Click(object sender, EventArgs e)
        {
            Program.mainDialog.SetNewIcon((string)this.channelComboBox.SelectedItem, null);
            Program.mainDialog.fileSaved = false;
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            if (0 == this.iconListView.SelectedItems.Count)
            {
                MessageBox.Show(Program.languageMng.messages_noIconSelected);
                return;
            }
            AssignedIconToChannel icon = this.icons.Find(x => x.FileName == this.iconListView.SelectedItems[0].Name);
            // SetNewIcon takes the channels out of the icon's list, so a copy is walked.
            foreach (int channel in icon.Channels.ToArray())
            {
                if (0 != channel)
                    Program.mainDialog.SetNewIcon(channel, null);
            }
            this.icons.Remove(icon);
            this.iconListView.Items.Remove(this.iconListView.SelectedItems[0]);
            Program.mainDialog.fileSaved = false;
        }

        private void UpdateControls()
        {
            this.Text = Program.languageMng.customizeIcons_dialog_customize_Icon;
            this.labelSelectChannel.Text = Program.languageMng.customizeIcons_labelSelectChannel;
            this.labelSelectIcon.Text = Program.languageMng.customizeIcons_labelSelectIcon;
            this.loadButton.Text = Program.languageMng.customizeIcons_loadButton;
            this.buttonDelete.Text = Program.languageMng.customizeIcons_buttonDelete;
            this.changeButton.Text = Program.languageMng.customizeIcons_changeButton;
            this.deleteiconButton.Text = Program.languageMng.customizeIcons_deleteiconButton;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
                this.components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.labelSelectChannel = new System.Windows.Forms.Label();
            this.channelComboBox = new System.Windows.Forms.ComboBox();
            this.labelSelectIcon = new System.Windows.Forms.Label();
            this.iconListView = new System.Windows.Forms.ListView();
            this.iconImageList = new System.Windows.Forms.ImageList(this.components);
            this.loadButton = new System.Windows.Forms.Button();
            this.buttonDelete = new System.Windows.Forms.Button();
            this.changeButton = new System.Windows.Forms.Button();
            this.deleteiconButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            this.labelSelectChannel.AutoSize = true;
            this.labelSelectChannel.BackColor = System.Drawing.Color.Transparent;
            this.labelSelectChannel.Location = new System.Drawing.Point(12, 15);
            this.labelSelectChannel.Name = "labelSelectChannel";
            this.labelSelectChannel.TabIndex = 0;
            this.labelSelectChannel.Text = "Select channel:";
            this.channelComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.channelComboBox.Location = new System.Drawing.Point(12, 40);
            this.channelComboBox.Name = "channelComboBox";
            this.channelComboBox.Size = new System.Drawing.Size(150, 24);
            this.channelComboBox.TabIndex = 1;
            this.labelSelectIcon.AutoSize = true;
            this.labelSelectIcon.BackColor = System.Drawing.Color.Transparent;
            this.labelSelectIcon.Location = new System.Drawing.Point(12, 80);
            this.labelSelectIcon.Name = "labelSelectIcon";
            this.labelSelectIcon.TabIndex = 2;
            this.labelSelectIcon.Text = "Select icon:";
            this.iconImageList.ColorDepth = System.Windows.Forms.ColorDepth.Depth32Bit;
            this.iconImageList.ImageSize = new System.Drawing.Size(16, 16);
            this.iconListView.HideSelection = false;
            this.iconListView.Location = new System.Drawing.Point(12, 105);
            this.iconListView.MultiSelect = false;
            this.iconListView.Name = "iconListView";
            this.iconListView.Size = new System.Drawing.Size(330, 150);
            this.iconListView.SmallImageList = this.iconImageList;
            this.iconListView.TabIndex = 3;
            this.iconListView.View = System.Windows.Forms.View.List;
            this.loadButton.Location = new System.Drawing.Point(352, 105);
            this.loadButton.Name = "loadButton";
            this.loadButton.Size = new System.Drawing.Size(110, 30);
            this.loadButton.TabIndex = 4;
            this.loadButton.Text = "Load...";
            this.loadButton.UseVisualStyleBackColor = true;
            this.loadButton.Click += new System.EventHandler(this.loadButton_Click);
            this.buttonDelete.Location = new System.Drawing.Point(352, 145);
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Size = new System.Drawing.Size(110, 30);
            this.buttonDelete.TabIndex = 5;
            this.buttonDelete.Text = "Delete";
            this.buttonDelete.UseVisualStyleBackColor = true;
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            this.changeButton.Location = new System.Drawing.Point(172, 37);
            this.changeButton.Name = "changeButton";
            this.changeButton.Size = new System.Drawing.Size(110, 30);
            this.changeButton.TabIndex = 6;
            this.changeButton.Text = "Change";
            this.changeButton.UseVisualStyleBackColor = true;
            this.changeButton.Click += new System.EventHandler(this.changeButton_Click);
            this.deleteiconButton.Location = new System.Drawing.Point(292, 37);
            this.deleteiconButton.Name = "deleteiconButton";
            this.deleteiconButton.Size = new System.Drawing.Size(110, 30);
            this.deleteiconButton.TabIndex = 7;
            this.deleteiconButton.Text = "Delete icon";
            this.deleteiconButton.UseVisualStyleBackColor = true;
            this.deleteiconButton.Click += new System.EventHandler(this.deleteiconButton_Click);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(474, 267);
            this.Controls.Add(this.labelSelectChannel);
            this.Controls.Add(this.channelComboBox);
            this.Controls.Add(this.labelSelectIcon);
            this.Controls.Add(this.iconListView);
            this.Controls.Add(this.loadButton);
            this.Controls.Add(this.buttonDelete);
            this.Controls.Add(this.changeButton);
            this.Controls.Add(this.deleteiconButton);
            this.Font = new System.Drawing.Font("Arial", 10f);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "Dialog_CustomizeIcons";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Customize icons";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
