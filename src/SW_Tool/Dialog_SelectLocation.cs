/*
 * Borderless dialog that shows a timer picture and model name and lets the user pick a location
 * from a list read out of a semicolon-separated text file. Confirming stores the choice in the
 * public location field and in the configuration's holiday country.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace SW_Tool
{
  public class Dialog_SelectLocation : Form
  {
    public string location;
    private IContainer components = null;
    private ComboBox comboBoxlocation;
    private PictureBox pictureBoxTimer;
    private Button okButton;
    private Button cancelButton;
    private Label labelSelectLocation;
    private Label labelTimerType;

    public Dialog_SelectLocation(string previousLocation, string timerModel, string timerImage, string fileName)
    {
      this.InitializeComponent();
      this.UpdateControls();
      this.BackgroundImage = Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);
      this.pictureBoxTimer.Image = Image.FromFile(Program.customizationPath + timerImage);
      // The file is read as UTF-16. Each line whose split has at least three fields and contains
      // no "//" adds its third field once, e.g. "x;y;Spain" adds "Spain".
      StreamReader reader = new StreamReader(Program.applicationPath + fileName, Encoding.Unicode);
      string line = string.Empty;
      while (!reader.EndOfStream)
      {
        line = reader.ReadLine();
        string[] strArray = line.Split(new char[1]
        {
          ';'
        });
        if (strArray.Length > 2 && !this.comboBoxlocation.Items.Contains(strArray[2]) && !line.Contains("//"))
          this.comboBoxlocation.Items.Add(strArray[2]);
      }
      reader.Close();
      // The previous location is selected only if it matches a loaded entry.
      this.comboBoxlocation.SelectedItem = previousLocation;
      this.labelTimerType.Text = timerModel;
    }

    private void okButton_Click(object sender, EventArgs e)
    {
      // With nothing selected the click does nothing and the dialog stays open.
      if (this.comboBoxlocation.SelectedItem == null)
        return;
      this.location = this.comboBoxlocation.SelectedItem.ToString();
      this.DialogResult = DialogResult.OK;
      Program.configMng.holidayCountry = this.location;
    }

    private void cancelButton_Click(object sender, EventArgs e)
    {
      this.DialogResult = DialogResult.Cancel;
    }

    private void UpdateControls()
    {
      this.labelSelectLocation.Text = Program.languageMng.selectLocation_labelSelectLocation;
      this.okButton.Text = Program.languageMng.selectLocation_okButton;
      this.cancelButton.Text = Program.languageMng.selectLocation_cancelButton;
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      // Both images come from Image.FromFile, which keeps its file open until the image is
      // disposed.
      if (disposing && this.BackgroundImage != null)
        this.BackgroundImage.Dispose();
      if (disposing && this.pictureBoxTimer.Image != null)
        this.pictureBoxTimer.Image.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.comboBoxlocation = new System.Windows.Forms.ComboBox();
      this.pictureBoxTimer = new System.Windows.Forms.PictureBox();
      this.okButton = new System.Windows.Forms.Button();
      this.cancelButton = new System.Windows.Forms.Button();
      this.labelSelectLocation = new System.Windows.Forms.Label();
      this.labelTimerType = new System.Windows.Forms.Label();
      ((System.ComponentModel.ISupportInitialize) this.pictureBoxTimer).BeginInit();
      this.SuspendLayout();
      this.comboBoxlocation.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
      this.comboBoxlocation.Font = new System.Drawing.Font("Arial", 10f);
      this.comboBoxlocation.FormattingEnabled = true;
      this.comboBoxlocation.Location = new System.Drawing.Point(59, 507);
      this.comboBoxlocation.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.comboBoxlocation.Name = "comboBoxlocation";
      this.comboBoxlocation.Size = new System.Drawing.Size(287, 24);
      this.comboBoxlocation.TabIndex = 0;
      this.pictureBoxTimer.BackColor = System.Drawing.Color.Transparent;
      this.pictureBoxTimer.Location = new System.Drawing.Point(59, 197);
      this.pictureBoxTimer.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.pictureBoxTimer.Name = "pictureBoxTimer";
      this.pictureBoxTimer.Size = new System.Drawing.Size(214, 217);
      this.pictureBoxTimer.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
      this.pictureBoxTimer.TabIndex = 1;
      this.pictureBoxTimer.TabStop = false;
      this.okButton.BackColor = System.Drawing.Color.Gainsboro;
      this.okButton.Font = new System.Drawing.Font("Arial", 12f);
      this.okButton.Location = new System.Drawing.Point(680, 284);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(100, 30);
      this.okButton.TabIndex = 1;
      this.okButton.Text = SW_Tool.Properties.Settings.Default.message_ok;
      this.okButton.UseVisualStyleBackColor = false;
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      this.cancelButton.BackColor = System.Drawing.Color.Gainsboro;
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Font = new System.Drawing.Font("Arial", 12f);
      this.cancelButton.Location = new System.Drawing.Point(786, 284);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(100, 30);
      this.cancelButton.TabIndex = 2;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.UseVisualStyleBackColor = false;
      this.cancelButton.Click += new System.EventHandler(this.cancelButton_Click);
      this.labelSelectLocation.AutoSize = true;
      this.labelSelectLocation.BackColor = System.Drawing.Color.Transparent;
      this.labelSelectLocation.Font = new System.Drawing.Font("Arial", 12f);
      this.labelSelectLocation.Location = new System.Drawing.Point(56, 485);
      this.labelSelectLocation.Name = "labelSelectLocation";
      this.labelSelectLocation.Size = new System.Drawing.Size(202, 18);
      this.labelSelectLocation.TabIndex = 4;
      this.labelSelectLocation.Text = "Please Select your Location";
      this.labelTimerType.AutoSize = true;
      this.labelTimerType.BackColor = System.Drawing.Color.Transparent;
      this.labelTimerType.Font = new System.Drawing.Font("Arial", 12f);
      this.labelTimerType.Location = new System.Drawing.Point(56, 163);
      this.labelTimerType.Name = "labelTimerType";
      this.labelTimerType.Size = new System.Drawing.Size(84, 18);
      this.labelTimerType.TabIndex = 5;
      this.labelTimerType.Text = "Timer Type";
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.BackColor = System.Drawing.Color.White;
      this.ClientSize = new System.Drawing.Size(951, 585);
      this.Controls.Add(this.labelTimerType);
      this.Controls.Add(this.labelSelectLocation);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.okButton);
      this.Controls.Add(this.pictureBoxTimer);
      this.Controls.Add(this.comboBoxlocation);
      this.Font = new System.Drawing.Font("Arial", 10f, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte) 0);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.MaximizeBox = false;
      this.Name = "Dialog_SelectLocation";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Dialog_SelectLocation";
      ((System.ComponentModel.ISupportInitialize) this.pictureBoxTimer).EndInit();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
