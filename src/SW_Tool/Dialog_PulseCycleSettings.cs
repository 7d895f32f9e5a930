using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
  /// <summary>
  /// Lets the user pick a pulse duration and, when showCycleParams is set, a cycle period. Each is
  /// given as days (00-06), hours, minutes and seconds. While the cycle boxes are enabled, the
  /// cycle is pushed to stay longer than the pulse.
  /// </summary>
  internal class Dialog_PulseCycleSettings : Form
  {
    /// <summary>
    /// Filled by OK: [0..3] hold pulse day, hour, minute and second, and [4..7] the same for the
    /// cycle. The cycle slots stay 0 when the cycle is hidden.
    /// </summary>
    public int[] settings;
    private bool firstTimePulseOrCycle;
    public bool showCycleParams;
    private IContainer components = null;
    private ComboBox pulseDayComboBox;
    private ComboBox pulseHourComboBox;
    private ComboBox pulseMinuteComboBox;
    private ComboBox pulseSecondComboBox;
    private ComboBox cycleDayComboBox;
    private ComboBox cycleHourComboBox;
    private Button okButton;
    private ComboBox cycleMinuteComboBox;
    private ComboBox cycleSecondComboBox;
    private GroupBox pulseGroupBox;
    private GroupBox cycleGroupBox;
    private Label pulseLabel;
    private Button cancelButton;
    private Label label3;
    private Label label2;
    private Label label1;
    private Label label4;
    private Label label5;
    private Label label6;
    private Label labelDayCycle;

    public Dialog_PulseCycleSettings(bool showCycleParams)
    {
      this.InitializeComponent();
      this.UpdateControls();
      this.showCycleParams = showCycleParams;
      this.settings = new int[8];
      for (int index = 0; index < 7; ++index)
      {
        this.pulseDayComboBox.Items.Add(index.ToString("D2"));
        this.cycleDayComboBox.Items.Add(index.ToString("D2"));
      }
      for (int index = 0; index < 24; ++index)
      {
        this.pulseHourComboBox.Items.Add(index.ToString("D2"));
        this.cycleHourComboBox.Items.Add(index.ToString("D2"));
      }
      for (int index = 0; index < 60; ++index)
      {
        this.pulseMinuteComboBox.Items.Add(index.ToString("D2"));
        this.pulseSecondComboBox.Items.Add(index.ToString("D2"));
        this.cycleMinuteComboBox.Items.Add(index.ToString("D2"));
        this.cycleSecondComboBox.Items.Add(index.ToString("D2"));
      }
      // Defaults are a 1 s pulse and a 2 s cycle. Only the last assignment lets checkingComboBox
      // run, since it waits for cycle seconds to have a selection; 1 s < 2 s then leaves both
      // unchanged.
      this.pulseDayComboBox.SelectedItem = this.pulseDayComboBox.Items[0];
      this.pulseHourComboBox.SelectedItem = this.pulseHourComboBox.Items[0];
      this.pulseMinuteComboBox.SelectedItem = this.pulseMinuteComboBox.Items[0];
      this.pulseSecondComboBox.SelectedItem = this.pulseSecondComboBox.Items[1];
      this.cycleDayComboBox.SelectedItem = this.cycleDayComboBox.Items[0];
      this.cycleHourComboBox.SelectedItem = this.cycleHourComboBox.Items[0];
      this.cycleMinuteComboBox.SelectedItem = this.cycleMinuteComboBox.Items[0];
      this.cycleSecondComboBox.SelectedItem = this.cycleSecondComboBox.Items[2];
      // Set after the defaults so the one-time seconds reset waits for the user's first day, hour
      // or minute change.
      this.firstTimePulseOrCycle = true;
      // With the cycle hidden its boxes are disabled, which also turns off the pulse-versus-cycle
      // adjustment in checkingComboBox.
      if (this.showCycleParams)
        return;
      this.cycleDayComboBox.Enabled = false;
      this.cycleHourComboBox.Enabled = false;
      this.cycleMinuteComboBox.Enabled = false;
      this.cycleSecondComboBox.Enabled = false;
      // Pulse day and hour stay editable only when the timer has weeklyHoliday set.
      this.pulseHourComboBox.Enabled = this.pulseDayComboBox.Enabled = Program.usedTimer.weeklyHoliday;
    }

    private void okButton_Click(object sender, EventArgs e)
    {
      try
      {
        this.settings[0] = Convert.ToInt32(this.pulseDayComboBox.SelectedItem);
        this.settings[1] = Convert.ToInt32(this.pulseHourComboBox.SelectedItem);
        this.settings[2] = Convert.ToInt32(this.pulseMinuteComboBox.SelectedItem);
        this.settings[3] = Convert.ToInt32(this.pulseSecondComboBox.SelectedItem);
        if (this.showCycleParams)
        {
          this.settings[4] = Convert.ToInt32(this.cycleDayComboBox.SelectedItem);
          this.settings[5] = Convert.ToInt32(this.cycleHourComboBox.SelectedItem);
          this.settings[6] = Convert.ToInt32(this.cycleMinuteComboBox.SelectedItem);
          this.settings[7] = Convert.ToInt32(this.cycleSecondComboBox.SelectedItem);
        }
      }
      catch (Exception ex)
      {
        // A conversion failure is only logged. The dialog still closes with OK, and settings keeps
        // whatever was written before the failure.
        Program.errorMng.WriteLog(ex.ToString());
      }
      this.DialogResult = DialogResult.OK;
    }

    private void UpdateDayComboBox(object sender, EventArgs e)
    {
      // These handlers skip while either box of the pair has no selection, as during construction
      // or while typed text matches no item.
      if (0 > this.pulseDayComboBox.SelectedIndex || 0 > this.cycleDayComboBox.SelectedIndex)
        return;
      this.checkingComboBox(sender, e);
    }

    private void UpdateHourComboBox(object sender, EventArgs e)
    {
      if (0 > this.pulseHourComboBox.SelectedIndex || 0 > this.cycleHourComboBox.SelectedIndex)
        return;
      this.checkingComboBox(sender, e);
    }

    private void UpdateMinuteComboBox(object sender, EventArgs e)
    {
      if (0 > this.pulseMinuteComboBox.SelectedIndex || 0 > this.cycleMinuteComboBox.SelectedIndex)
        return;
      this.checkingComboBox(sender, e);
    }

    private void SecondComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      if (0 > this.pulseSecondComboBox.SelectedIndex || 0 > this.cycleSecondComboBox.SelectedIndex)
        return;
      // Passes null as sender so a seconds change never triggers the one-time reset in
      // checkingComboBox.
      this.checkingComboBox(null, e);
    }

    /// <summary>
    /// Reads both durations from the boxes, applies the adjustments below and writes them back.
    /// Every changed selection raises SelectedIndexChanged and re-enters this method.
    /// </summary>
    private void checkingComboBox(object sender, EventArgs e)
    {
      // Stays null until the constructor assigns its default, which keeps this method idle during
      // setup.
      if (this.cycleSecondComboBox.SelectedItem == null)
        return;
      // On the first day, hour or minute change, both seconds go to 00. Pulse seconds then return
      // to 01 only if every pulse field is 00, so the pulse does not become zero.
      if (this.firstTimePulseOrCycle && sender != null)
      {
        this.firstTimePulseOrCycle = !this.firstTimePulseOrCycle;
        this.pulseSecondComboBox.SelectedItem = this.pulseSecondComboBox.Items[0];
        this.cycleSecondComboBox.SelectedItem = this.cycleSecondComboBox.Items[0];
        this.pulseSecondComboBox.SelectedIndex = this.pulseDayComboBox.SelectedIndex != 0 || this.pulseHourComboBox.SelectedIndex != 0 || this.pulseMinuteComboBox.SelectedIndex != 0 || this.pulseSecondComboBox.SelectedIndex != 0 ? 0 : 1;
      }
      TimeSpan timeSpan1 = new TimeSpan(Convert.ToInt32(this.pulseDayComboBox.SelectedItem), Convert.ToInt32(this.pulseHourComboBox.SelectedItem), Convert.ToInt32(this.pulseMinuteComboBox.SelectedItem), Convert.ToInt32(this.pulseSecondComboBox.SelectedItem));
      TimeSpan timeSpan2 = new TimeSpan(Convert.ToInt32(this.cycleDayComboBox.SelectedItem), Convert.ToInt32(this.cycleHourComboBox.SelectedItem), Convert.ToInt32(this.cycleMinuteComboBox.SelectedItem), Convert.ToInt32(this.cycleSecondComboBox.SelectedItem));
      // A pulse at or above the cycle pushes the cycle to pulse + 1 s. If that reaches 7 days,
      // beyond the 00-06 day list, both step back 1 s: a pulse of 6d 23:59:59 gives a cycle of 6d
      // 23:59:59 and a pulse of 6d 23:59:58.
      if (this.cycleSecondComboBox.Enabled && timeSpan1 >= timeSpan2)
      {
        timeSpan2 = timeSpan1.Add(new TimeSpan(0, 0, 0, 1));
        if (timeSpan2.Days > 6)
        {
          timeSpan2 = timeSpan2.Subtract(new TimeSpan(0, 0, 0, 1));
          timeSpan1 = timeSpan1.Subtract(new TimeSpan(0, 0, 0, 1));
        }
      }
      this.cycleDayComboBox.SelectedItem = this.cycleDayComboBox.Items[timeSpan2.Days];
      this.cycleHourComboBox.SelectedItem = this.cycleHourComboBox.Items[timeSpan2.Hours];
      this.cycleMinuteComboBox.SelectedItem = this.cycleMinuteComboBox.Items[timeSpan2.Minutes];
      this.cycleSecondComboBox.SelectedItem = this.cycleSecondComboBox.Items[timeSpan2.Seconds];
      // The pulse boxes take strings from the seconds list. Selection matches by string equality,
      // so "03" from there selects the "03" item of a day or hour box.
      this.pulseDayComboBox.SelectedItem = this.cycleSecondComboBox.Items[timeSpan1.Days];
      this.pulseHourComboBox.SelectedItem = this.cycleSecondComboBox.Items[timeSpan1.Hours];
      this.pulseMinuteComboBox.SelectedItem = this.cycleSecondComboBox.Items[timeSpan1.Minutes];
      this.pulseSecondComboBox.SelectedItem = this.cycleSecondComboBox.Items[timeSpan1.Seconds];
    }

    private void UpdateControls()
    {
      this.Text = Program.languageMng.pulseCycleSettings_dialogPulseSettings;
      this.pulseGroupBox.Text = Program.languageMng.pulseCycleSettings_pulseGroupBox;
      this.pulseLabel.Text = Program.languageMng.pulseCycleSettings_pulseLabel;
      this.cycleGroupBox.Text = Program.languageMng.pulseCycleSettings_cycleGroupBox;
      this.labelDayCycle.Text = Program.languageMng.pulseCycleSettings_labelDayCycle;
      this.okButton.Text = Program.languageMng.pulseCycleSettings_okButton;
      this.cancelButton.Text = Program.languageMng.pulseCycleSettings_cancelButton;
      this.label1.Text = Program.languageMng.mainDialog_pulseHourColumn;
      this.label2.Text = Program.languageMng.mainDialog_pulseMinuteColumn;
      this.label3.Text = Program.languageMng.mainDialog_pulseSecondColumn;
      this.label4.Text = Program.languageMng.mainDialog_pulseSecondColumn;
      this.label5.Text = Program.languageMng.mainDialog_pulseMinuteColumn;
      this.label6.Text = Program.languageMng.mainDialog_pulseHourColumn;
    }

    /// <summary>
    /// Wired to KeyPress. Only digit characters get through; everything else, Backspace included,
    /// is dropped.
    /// </summary>
    private void pulseCycleSettingsComboBox_KeyDown(object sender, KeyPressEventArgs e)
    {
      if (char.IsDigit(e.KeyChar))
        return;
      e.Handled = true;
    }

    /// <summary>
    /// Leave handler shared by all eight boxes. Typed text is matched by numeric value, so "7"
    /// selects "07". Empty, unparseable or out-of-range text selects the last item, e.g. "80" in a
    /// minute box gives "59".
    /// </summary>
    private void pulseDayComboBox_Leave(object sender, EventArgs e)
    {
      ComboBox comboBox = (ComboBox) sender;
      int index = -1;
      int result;
      if (int.TryParse(comboBox.Text, out result))
      {
        foreach (string str in comboBox.Items)
        {
          if (result == Convert.ToInt32(str))
          {
            index = comboBox.Items.IndexOf(str);
            break;
          }
        }
      }
      comboBox.SelectedItem = -1 >= index ? comboBox.Items[comboBox.Items.Count - 1] : comboBox.Items[index];
    }

    protected override void Dispose(bool disposing)
    {
      if (disposing && this.components != null)
        this.components.Dispose();
      base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
      this.pulseDayComboBox = new System.Windows.Forms.ComboBox();
      this.pulseHourComboBox = new System.Windows.Forms.ComboBox();
      this.pulseMinuteComboBox = new System.Windows.Forms.ComboBox();
      this.pulseSecondComboBox = new System.Windows.Forms.ComboBox();
      this.cycleDayComboBox = new System.Windows.Forms.ComboBox();
      this.cycleHourComboBox = new System.Windows.Forms.ComboBox();
      this.cycleMinuteComboBox = new System.Windows.Forms.ComboBox();
      this.cycleSecondComboBox = new System.Windows.Forms.ComboBox();
      this.pulseGroupBox = new System.Windows.Forms.GroupBox();
      this.label3 = new System.Windows.Forms.Label();
      this.label2 = new System.Windows.Forms.Label();
      this.label1 = new System.Windows.Forms.Label();
      this.pulseLabel = new System.Windows.Forms.Label();
      this.cycleGroupBox = new System.Windows.Forms.GroupBox();
      this.label4 = new System.Windows.Forms.Label();
      this.label5 = new System.Windows.Forms.Label();
      this.label6 = new System.Windows.Forms.Label();
      this.labelDayCycle = new System.Windows.Forms.Label();
      this.cancelButton = new System.Windows.Forms.Button();
      this.okButton = new System.Windows.Forms.Button();
      this.pulseGroupBox.SuspendLayout();
      this.cycleGroupBox.SuspendLayout();
      this.SuspendLayout();
      this.pulseDayComboBox.FormattingEnabled = true;
      this.pulseDayComboBox.Location = new System.Drawing.Point(6, 21);
      this.pulseDayComboBox.Name = "pulseDayComboBox";
      this.pulseDayComboBox.Size = new System.Drawing.Size(45, 24);
      this.pulseDayComboBox.TabIndex = 1;
      this.pulseDayComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateDayComboBox);
      this.pulseDayComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.pulseDayComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyDown);
      this.pulseDayComboBox.TextChanged += new System.EventHandler(this.UpdateDayComboBox);
      this.pulseHourComboBox.FormattingEnabled = true;
      this.pulseHourComboBox.Location = new System.Drawing.Point(57, 21);
      this.pulseHourComboBox.Name = "pulseHourComboBox";
      this.pulseHourComboBox.Size = new System.Drawing.Size(45, 24);
      this.pulseHourComboBox.TabIndex = 2;
      this.pulseHourComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateHourComboBox);
      this.pulseHourComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.pulseHourComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyDown);
      this.pulseHourComboBox.TextChanged += new System.EventHandler(this.UpdateHourComboBox);
      this.pulseMinuteComboBox.FormattingEnabled = true;
      this.pulseMinuteComboBox.Location = new System.Drawing.Point(108, 21);
      this.pulseMinuteComboBox.Name = "pulseMinuteComboBox";
      this.pulseMinuteComboBox.Size = new System.Drawing.Size(45, 24);
      this.pulseMinuteComboBox.TabIndex = 3;
      this.pulseMinuteComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateMinuteComboBox);
      this.pulseMinuteComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.pulseMinuteComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyDown);
      this.pulseMinuteComboBox.TextChanged += new System.EventHandler(this.UpdateMinuteComboBox);
      this.pulseSecondComboBox.FormattingEnabled = true;
      this.pulseSecondComboBox.Location = new System.Drawing.Point(159, 19);
      this.pulseSecondComboBox.Name = "pulseSecondComboBox";
      this.pulseSecondComboBox.Size = new System.Drawing.Size(45, 24);
      this.pulseSecondComboBox.TabIndex = 4;
      this.pulseSecondComboBox.SelectedIndexChanged += new System.EventHandler(this.SecondComboBox_SelectedIndexChanged);
      this.pulseSecondComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.pulseSecondComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyDown);
      this.pulseSecondComboBox.TextChanged += new System.EventHandler(this.SecondComboBox_SelectedIndexChanged);
      this.cycleDayComboBox.FormattingEnabled = true;
      this.cycleDayComboBox.Location = new System.Drawing.Point(6, 21);
      this.cycleDayComboBox.Name = "cycleDayComboBox";
      this.cycleDayComboBox.Size = new System.Drawing.Size(45, 24);
      this.cycleDayComboBox.TabIndex = 5;
      this.cycleDayComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateDayComboBox);
      this.cycleDayComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.cycleDayComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyDown);
      this.cycleDayComboBox.TextChanged += new System.EventHandler(this.UpdateDayComboBox);
      this.cycleHourComboBox.FormattingEnabled = true;
      this.cycleHourComboBox.Location = new System.Drawing.Point(57, 21);
      this.cycleHourComboBox.Name = "cycleHourComboBox";
      this.cycleHourComboBox.Size = new System.Drawing.Size(45, 24);
      this.cycleHourComboBox.TabIndex = 6;
      this.cycleHourComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateHourComboBox);
      this.cycleHourComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.cycleHourComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyDown);
      this.cycleHourComboBox.TextChanged += new System.EventHandler(this.UpdateHourComboBox);
      this.cycleMinuteComboBox.FormattingEnabled = true;
      this.cycleMinuteComboBox.Location = new System.Drawing.Point(108, 21);
      this.cycleMinuteComboBox.Name = "cycleMinuteComboBox";
      this.cycleMinuteComboBox.Size = new System.Drawing.Size(45, 24);
      this.cycleMinuteComboBox.TabIndex = 7;
      this.cycleMinuteComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateMinuteComboBox);
      this.cycleMinuteComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.cycleMinuteComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyDown);
      this.cycleMinuteComboBox.TextChanged += new System.EventHandler(this.UpdateMinuteComboBox);
      this.cycleSecondComboBox.FormattingEnabled = true;
      this.cycleSecondComboBox.Location = new System.Drawing.Point(159, 21);
      this.cycleSecondComboBox.Name = "cycleSecondComboBox";
      this.cycleSecondComboBox.Size = new System.Drawing.Size(45, 24);
      this.cycleSecondComboBox.TabIndex = 8;
      this.cycleSecondComboBox.SelectedIndexChanged += new System.EventHandler(this.SecondComboBox_SelectedIndexChanged);
      this.cycleSecondComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.cycleSecondComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyDown);
      this.cycleSecondComboBox.TextChanged += new System.EventHandler(this.SecondComboBox_SelectedIndexChanged);
      this.pulseGroupBox.AutoSize = true;
      this.pulseGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.pulseGroupBox.Controls.Add(this.label3);
      this.pulseGroupBox.Controls.Add(this.label2);
      this.pulseGroupBox.Controls.Add(this.label1);
      this.pulseGroupBox.Controls.Add(this.pulseLabel);
      this.pulseGroupBox.Controls.Add(this.pulseSecondComboBox);
      this.pulseGroupBox.Controls.Add(this.pulseMinuteComboBox);
      this.pulseGroupBox.Controls.Add(this.pulseHourComboBox);
      this.pulseGroupBox.Controls.Add(this.pulseDayComboBox);
      this.pulseGroupBox.Location = new System.Drawing.Point(12, 12);
      this.pulseGroupBox.Name = "pulseGroupBox";
      this.pulseGroupBox.Size = new System.Drawing.Size(210, 83);
      this.pulseGroupBox.TabIndex = 0;
      this.pulseGroupBox.TabStop = false;
      this.pulseGroupBox.Text = "Pulse Duration";
      this.label3.AutoSize = true;
      this.label3.Location = new System.Drawing.Point(165, 48);
      this.label3.Name = "label3";
      this.label3.Size = new System.Drawing.Size(22, 16);
      this.label3.TabIndex = 0;
      this.label3.Text = "ss";
      this.label2.AutoSize = true;
      this.label2.Location = new System.Drawing.Point(110, 48);
      this.label2.Name = "label2";
      this.label2.Size = new System.Drawing.Size(30, 16);
      this.label2.TabIndex = 0;
      this.label2.Text = "mm";
      this.label1.AutoSize = true;
      this.label1.Location = new System.Drawing.Point(62, 48);
      this.label1.Name = "label1";
      this.label1.Size = new System.Drawing.Size(24, 16);
      this.label1.TabIndex = 0;
      this.label1.Text = "hh";
      this.pulseLabel.AutoSize = true;
      this.pulseLabel.Location = new System.Drawing.Point(9, 48);
      this.pulseLabel.Name = "pulseLabel";
      this.pulseLabel.Size = new System.Drawing.Size(24, 16);
      this.pulseLabel.TabIndex = 0;
      this.pulseLabel.Text = "dd";
      this.cycleGroupBox.AutoSize = true;
      this.cycleGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.cycleGroupBox.Controls.Add(this.label4);
      this.cycleGroupBox.Controls.Add(this.label5);
      this.cycleGroupBox.Controls.Add(this.label6);
      this.cycleGroupBox.Controls.Add(this.labelDayCycle);
      this.cycleGroupBox.Controls.Add(this.cycleSecondComboBox);
      this.cycleGroupBox.Controls.Add(this.cycleMinuteComboBox);
      this.cycleGroupBox.Controls.Add(this.cycleHourComboBox);
      this.cycleGroupBox.Controls.Add(this.cycleDayComboBox);
      this.cycleGroupBox.Location = new System.Drawing.Point(12, 100);
      this.cycleGroupBox.Name = "cycleGroupBox";
      this.cycleGroupBox.Size = new System.Drawing.Size(210, 83);
      this.cycleGroupBox.TabIndex = 1;
      this.cycleGroupBox.TabStop = false;
      this.cycleGroupBox.Text = "Cycle Period";
      this.label4.AutoSize = true;
      this.label4.Location = new System.Drawing.Point(165, 48);
      this.label4.Name = "label4";
      this.label4.Size = new System.Drawing.Size(22, 16);
      this.label4.TabIndex = 0;
      this.label4.Text = "ss";
      this.label5.AutoSize = true;
      this.label5.Location = new System.Drawing.Point(110, 48);
      this.label5.Name = "label5";
      this.label5.Size = new System.Drawing.Size(30, 16);
      this.label5.TabIndex = 0;
      this.label5.Text = "mm";
      this.label6.AutoSize = true;
      this.label6.Location = new System.Drawing.Point(62, 48);
      this.label6.Name = "label6";
      this.label6.Size = new System.Drawing.Size(24, 16);
      this.label6.TabIndex = 0;
      this.label6.Text = "hh";
      this.labelDayCycle.AutoSize = true;
      this.labelDayCycle.Location = new System.Drawing.Point(9, 48);
      this.labelDayCycle.Name = "labelDayCycle";
      this.labelDayCycle.Size = new System.Drawing.Size(24, 16);
      this.labelDayCycle.TabIndex = 0;
      this.labelDayCycle.Text = "dd";
      this.cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
      this.cancelButton.Location = new System.Drawing.Point(122, 188);
      this.cancelButton.Name = "cancelButton";
      this.cancelButton.Size = new System.Drawing.Size(100, 30);
      this.cancelButton.TabIndex = 10;
      this.cancelButton.Text = "Cancel";
      this.cancelButton.UseVisualStyleBackColor = true;
      this.okButton.Location = new System.Drawing.Point(12, 188);
      this.okButton.Name = "okButton";
      this.okButton.Size = new System.Drawing.Size(100, 30);
      this.okButton.TabIndex = 9;
      this.okButton.Text = SW_Tool.Properties.Settings.Default.message_ok;
      this.okButton.UseVisualStyleBackColor = true;
      this.okButton.Click += new System.EventHandler(this.okButton_Click);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
      this.AutoSize = true;
      this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.ClientSize = new System.Drawing.Size(294, 268);
      this.Controls.Add(this.cancelButton);
      this.Controls.Add(this.cycleGroupBox);
      this.Controls.Add(this.pulseGroupBox);
      this.Controls.Add(this.okButton);
      this.Font = new System.Drawing.Font("Arial", 10f);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
      this.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
      this.Name = "Dialog_PulseCycleSettings";
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Text = "Pulse Cycle Settings";
      this.pulseGroupBox.ResumeLayout(false);
      this.pulseGroupBox.PerformLayout();
      this.cycleGroupBox.ResumeLayout(false);
      this.cycleGroupBox.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }
  }
}
