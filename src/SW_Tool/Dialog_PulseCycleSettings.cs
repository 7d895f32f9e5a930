/*
 * Modal dialog for choosing a pulse duration and, optionally, a cycle period, each entered as
 * days, hours, minutes and seconds in two-digit combo boxes. Selection and text changes in every
 * combo pass through a per-unit guard handler into checkingComboBox. That method rebuilds both
 * spans as TimeSpans and, while the cycle fields are enabled, keeps the cycle at least one second
 * longer than the pulse. Leaving a combo snaps its text to a listed value, and key presses accept
 * digits only. On OK the picks are parsed into the public settings array for the caller to read.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
  internal class Dialog_PulseCycleSettings : Form
  {
    /// <summary>
    /// Eight values: indexes 0–3 hold pulse day, hour, minute, second and 4–7 hold the cycle
    /// fields; 4–7 are written only when showCycleParams is true, so otherwise they keep their
    /// initial 0.
    /// </summary>
    public int[] settings;
    /// <summary>
    /// Set only after the default selections, so the first user change to a day, hour or minute
    /// combo takes the reset branch in checkingComboBox once.
    /// </summary>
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
    private Label labelSecondPulse;
    private Label labelMinutePulse;
    private Label labelHourPulse;
    private Label labelSecondCycle;
    private Label labelMinuteCycle;
    private Label labelHourCycle;
    private Label labelDayCycle;

    public Dialog_PulseCycleSettings(bool showCycleParams)
    {
      this.InitializeComponent();
      this.UpdateControls();
      this.showCycleParams = showCycleParams;
      this.settings = new int[8];
      // Day lists hold 00–06, hour lists 00–23, and minute and second lists 00–59, so each item's
      // index equals its numeric value.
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
      // These assignments raise the change handlers, but checkingComboBox returns early until the
      // cycle seconds combo has a selection.
      this.pulseDayComboBox.SelectedItem = this.pulseDayComboBox.Items[0];
      this.pulseHourComboBox.SelectedItem = this.pulseHourComboBox.Items[0];
      this.pulseMinuteComboBox.SelectedItem = this.pulseMinuteComboBox.Items[0];
      this.pulseSecondComboBox.SelectedItem = this.pulseSecondComboBox.Items[1];
      this.cycleDayComboBox.SelectedItem = this.cycleDayComboBox.Items[0];
      this.cycleHourComboBox.SelectedItem = this.cycleHourComboBox.Items[0];
      this.cycleMinuteComboBox.SelectedItem = this.cycleMinuteComboBox.Items[0];
      // Defaults give a 1 s pulse and a 2 s cycle; this is the first assignment that lets
      // checkingComboBox run.
      this.cycleSecondComboBox.SelectedItem = this.cycleSecondComboBox.Items[2];
      this.firstTimePulseOrCycle = true;
      if (this.showCycleParams)
        return;
      // Disabling the cycle seconds combo also turns off the pulse-versus-cycle adjustment in
      // checkingComboBox.
      this.cycleDayComboBox.Enabled = false;
      this.cycleHourComboBox.Enabled = false;
      this.cycleMinuteComboBox.Enabled = false;
      this.cycleSecondComboBox.Enabled = false;
      // Pulse day and hour stay editable only when the current timer reports a weekly holiday.
      this.pulseHourComboBox.Enabled = this.pulseDayComboBox.Enabled = Program.usedTimer.weeklyHoliday;
    }

    /// <summary>
    /// A failed conversion is logged and the dialog still closes with OK; Convert.ToInt32 turns a
    /// null selection into 0.
    /// </summary>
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
        Program.errorMng.WriteLog(ex.ToString());
      }
      this.DialogResult = DialogResult.OK;
    }

    private void UpdateDayComboBox(object sender, EventArgs e)
    {
      // Skips the check while either combo of the pair has no selection, such as typed text that
      // matches no item; the same guard appears in the hour, minute and second handlers.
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
      // Passes a null sender, so changes to seconds never trigger the one-time reset in
      // checkingComboBox.
      this.checkingComboBox(null, e);
    }

    private void checkingComboBox(object sender, EventArgs e)
    {
      if (this.cycleSecondComboBox.SelectedItem == null)
        return;
      // The flag is cleared before any combo is set, because each assignment below raises the
      // handlers again and would otherwise re-enter this branch.
      if (this.firstTimePulseOrCycle && sender != null)
      {
        this.firstTimePulseOrCycle = !this.firstTimePulseOrCycle;
        this.pulseSecondComboBox.SelectedItem = this.pulseSecondComboBox.Items[0];
        this.cycleSecondComboBox.SelectedItem = this.cycleSecondComboBox.Items[0];
        // After both seconds are reset to 00, the pulse seconds become 01 only if day, hour and
        // minute are all zero, so the pulse never drops to zero.
        this.pulseSecondComboBox.SelectedIndex = this.pulseDayComboBox.SelectedIndex != 0 || this.pulseHourComboBox.SelectedIndex != 0 || this.pulseMinuteComboBox.SelectedIndex != 0 || this.pulseSecondComboBox.SelectedIndex != 0 ? 0 : 1;
      }
      TimeSpan pulseDuration = new TimeSpan(Convert.ToInt32(this.pulseDayComboBox.SelectedItem), Convert.ToInt32(this.pulseHourComboBox.SelectedItem), Convert.ToInt32(this.pulseMinuteComboBox.SelectedItem), Convert.ToInt32(this.pulseSecondComboBox.SelectedItem));
      TimeSpan cyclePeriod = new TimeSpan(Convert.ToInt32(this.cycleDayComboBox.SelectedItem), Convert.ToInt32(this.cycleHourComboBox.SelectedItem), Convert.ToInt32(this.cycleMinuteComboBox.SelectedItem), Convert.ToInt32(this.cycleSecondComboBox.SelectedItem));
      // Example: pulse 00:00:05:00 and cycle 00:00:02:00 give cycle 00:00:05:01. A pulse of 6 d
      // 23:59:59 would make the cycle 7 days, which is past the 00–06 day list, so both step back
      // one second to 6 d 23:59:58 and 6 d 23:59:59.
      if (this.cycleSecondComboBox.Enabled && pulseDuration >= cyclePeriod)
      {
        cyclePeriod = pulseDuration.Add(new TimeSpan(0, 0, 0, 1));
        if (cyclePeriod.Days > 6)
        {
          cyclePeriod = cyclePeriod.Subtract(new TimeSpan(0, 0, 0, 1));
          pulseDuration = pulseDuration.Subtract(new TimeSpan(0, 0, 0, 1));
        }
      }
      // Because each item's index equals its value, TimeSpan components index the lists directly.
      // Each assignment re-raises the change handlers.
      this.cycleDayComboBox.SelectedItem = this.cycleDayComboBox.Items[cyclePeriod.Days];
      this.cycleHourComboBox.SelectedItem = this.cycleHourComboBox.Items[cyclePeriod.Hours];
      this.cycleMinuteComboBox.SelectedItem = this.cycleMinuteComboBox.Items[cyclePeriod.Minutes];
      this.cycleSecondComboBox.SelectedItem = this.cycleSecondComboBox.Items[cyclePeriod.Seconds];
      // Pulse combos are set from the cycle seconds list. This works because the pulse items carry
      // the same two-digit text, and SelectedItem matches by value.
      this.pulseDayComboBox.SelectedItem = this.cycleSecondComboBox.Items[pulseDuration.Days];
      this.pulseHourComboBox.SelectedItem = this.cycleSecondComboBox.Items[pulseDuration.Hours];
      this.pulseMinuteComboBox.SelectedItem = this.cycleSecondComboBox.Items[pulseDuration.Minutes];
      this.pulseSecondComboBox.SelectedItem = this.cycleSecondComboBox.Items[pulseDuration.Seconds];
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
      this.labelHourPulse.Text = Program.languageMng.mainDialog_pulseHourColumn;
      this.labelMinutePulse.Text = Program.languageMng.mainDialog_pulseMinuteColumn;
      this.labelSecondPulse.Text = Program.languageMng.mainDialog_pulseSecondColumn;
      this.labelSecondCycle.Text = Program.languageMng.mainDialog_pulseSecondColumn;
      this.labelMinuteCycle.Text = Program.languageMng.mainDialog_pulseMinuteColumn;
      this.labelHourCycle.Text = Program.languageMng.mainDialog_pulseHourColumn;
    }

    private void pulseCycleSettingsComboBox_KeyPress(object sender, KeyPressEventArgs e)
    {
      // Every non-digit character is swallowed, so the text can only be typed digits.
      if (char.IsDigit(e.KeyChar))
        return;
      e.Handled = true;
    }

    /// <summary>
    /// Shared Leave handler for all eight combos: text that parses and equals a listed value
    /// selects it, e.g. "7" selects "07". Anything else selects the last item, so "75" in minutes
    /// becomes "59".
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

    /// <summary>
    /// Each combo routes both SelectedIndexChanged and TextChanged to its unit's guard handler,
    /// Leave to the snapping handler and KeyPress to the digit filter. Cancel closes through its
    /// DialogResult, while OK is handled in code.
    /// </summary>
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
      this.labelSecondPulse = new System.Windows.Forms.Label();
      this.labelMinutePulse = new System.Windows.Forms.Label();
      this.labelHourPulse = new System.Windows.Forms.Label();
      this.pulseLabel = new System.Windows.Forms.Label();
      this.cycleGroupBox = new System.Windows.Forms.GroupBox();
      this.labelSecondCycle = new System.Windows.Forms.Label();
      this.labelMinuteCycle = new System.Windows.Forms.Label();
      this.labelHourCycle = new System.Windows.Forms.Label();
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
      this.pulseDayComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyPress);
      this.pulseDayComboBox.TextChanged += new System.EventHandler(this.UpdateDayComboBox);
      this.pulseHourComboBox.FormattingEnabled = true;
      this.pulseHourComboBox.Location = new System.Drawing.Point(57, 21);
      this.pulseHourComboBox.Name = "pulseHourComboBox";
      this.pulseHourComboBox.Size = new System.Drawing.Size(45, 24);
      this.pulseHourComboBox.TabIndex = 2;
      this.pulseHourComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateHourComboBox);
      this.pulseHourComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.pulseHourComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyPress);
      this.pulseHourComboBox.TextChanged += new System.EventHandler(this.UpdateHourComboBox);
      this.pulseMinuteComboBox.FormattingEnabled = true;
      this.pulseMinuteComboBox.Location = new System.Drawing.Point(108, 21);
      this.pulseMinuteComboBox.Name = "pulseMinuteComboBox";
      this.pulseMinuteComboBox.Size = new System.Drawing.Size(45, 24);
      this.pulseMinuteComboBox.TabIndex = 3;
      this.pulseMinuteComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateMinuteComboBox);
      this.pulseMinuteComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.pulseMinuteComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyPress);
      this.pulseMinuteComboBox.TextChanged += new System.EventHandler(this.UpdateMinuteComboBox);
      this.pulseSecondComboBox.FormattingEnabled = true;
      this.pulseSecondComboBox.Location = new System.Drawing.Point(159, 19);
      this.pulseSecondComboBox.Name = "pulseSecondComboBox";
      this.pulseSecondComboBox.Size = new System.Drawing.Size(45, 24);
      this.pulseSecondComboBox.TabIndex = 4;
      this.pulseSecondComboBox.SelectedIndexChanged += new System.EventHandler(this.SecondComboBox_SelectedIndexChanged);
      this.pulseSecondComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.pulseSecondComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyPress);
      this.pulseSecondComboBox.TextChanged += new System.EventHandler(this.SecondComboBox_SelectedIndexChanged);
      this.cycleDayComboBox.FormattingEnabled = true;
      this.cycleDayComboBox.Location = new System.Drawing.Point(6, 21);
      this.cycleDayComboBox.Name = "cycleDayComboBox";
      this.cycleDayComboBox.Size = new System.Drawing.Size(45, 24);
      this.cycleDayComboBox.TabIndex = 5;
      this.cycleDayComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateDayComboBox);
      this.cycleDayComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.cycleDayComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyPress);
      this.cycleDayComboBox.TextChanged += new System.EventHandler(this.UpdateDayComboBox);
      this.cycleHourComboBox.FormattingEnabled = true;
      this.cycleHourComboBox.Location = new System.Drawing.Point(57, 21);
      this.cycleHourComboBox.Name = "cycleHourComboBox";
      this.cycleHourComboBox.Size = new System.Drawing.Size(45, 24);
      this.cycleHourComboBox.TabIndex = 6;
      this.cycleHourComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateHourComboBox);
      this.cycleHourComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.cycleHourComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyPress);
      this.cycleHourComboBox.TextChanged += new System.EventHandler(this.UpdateHourComboBox);
      this.cycleMinuteComboBox.FormattingEnabled = true;
      this.cycleMinuteComboBox.Location = new System.Drawing.Point(108, 21);
      this.cycleMinuteComboBox.Name = "cycleMinuteComboBox";
      this.cycleMinuteComboBox.Size = new System.Drawing.Size(45, 24);
      this.cycleMinuteComboBox.TabIndex = 7;
      this.cycleMinuteComboBox.SelectedIndexChanged += new System.EventHandler(this.UpdateMinuteComboBox);
      this.cycleMinuteComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.cycleMinuteComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyPress);
      this.cycleMinuteComboBox.TextChanged += new System.EventHandler(this.UpdateMinuteComboBox);
      this.cycleSecondComboBox.FormattingEnabled = true;
      this.cycleSecondComboBox.Location = new System.Drawing.Point(159, 21);
      this.cycleSecondComboBox.Name = "cycleSecondComboBox";
      this.cycleSecondComboBox.Size = new System.Drawing.Size(45, 24);
      this.cycleSecondComboBox.TabIndex = 8;
      this.cycleSecondComboBox.SelectedIndexChanged += new System.EventHandler(this.SecondComboBox_SelectedIndexChanged);
      this.cycleSecondComboBox.Leave += new System.EventHandler(this.pulseDayComboBox_Leave);
      this.cycleSecondComboBox.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.pulseCycleSettingsComboBox_KeyPress);
      this.cycleSecondComboBox.TextChanged += new System.EventHandler(this.SecondComboBox_SelectedIndexChanged);
      this.pulseGroupBox.AutoSize = true;
      this.pulseGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.pulseGroupBox.Controls.Add(this.labelSecondPulse);
      this.pulseGroupBox.Controls.Add(this.labelMinutePulse);
      this.pulseGroupBox.Controls.Add(this.labelHourPulse);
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
      this.labelSecondPulse.AutoSize = true;
      this.labelSecondPulse.Location = new System.Drawing.Point(165, 48);
      this.labelSecondPulse.Name = "labelSecondPulse";
      this.labelSecondPulse.Size = new System.Drawing.Size(22, 16);
      this.labelSecondPulse.TabIndex = 0;
      this.labelSecondPulse.Text = "ss";
      this.labelMinutePulse.AutoSize = true;
      this.labelMinutePulse.Location = new System.Drawing.Point(110, 48);
      this.labelMinutePulse.Name = "labelMinutePulse";
      this.labelMinutePulse.Size = new System.Drawing.Size(30, 16);
      this.labelMinutePulse.TabIndex = 0;
      this.labelMinutePulse.Text = "mm";
      this.labelHourPulse.AutoSize = true;
      this.labelHourPulse.Location = new System.Drawing.Point(62, 48);
      this.labelHourPulse.Name = "labelHourPulse";
      this.labelHourPulse.Size = new System.Drawing.Size(24, 16);
      this.labelHourPulse.TabIndex = 0;
      this.labelHourPulse.Text = "hh";
      this.pulseLabel.AutoSize = true;
      this.pulseLabel.Location = new System.Drawing.Point(9, 48);
      this.pulseLabel.Name = "pulseLabel";
      this.pulseLabel.Size = new System.Drawing.Size(24, 16);
      this.pulseLabel.TabIndex = 0;
      this.pulseLabel.Text = "dd";
      this.cycleGroupBox.AutoSize = true;
      this.cycleGroupBox.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.cycleGroupBox.Controls.Add(this.labelSecondCycle);
      this.cycleGroupBox.Controls.Add(this.labelMinuteCycle);
      this.cycleGroupBox.Controls.Add(this.labelHourCycle);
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
      this.labelSecondCycle.AutoSize = true;
      this.labelSecondCycle.Location = new System.Drawing.Point(165, 48);
      this.labelSecondCycle.Name = "labelSecondCycle";
      this.labelSecondCycle.Size = new System.Drawing.Size(22, 16);
      this.labelSecondCycle.TabIndex = 0;
      this.labelSecondCycle.Text = "ss";
      this.labelMinuteCycle.AutoSize = true;
      this.labelMinuteCycle.Location = new System.Drawing.Point(110, 48);
      this.labelMinuteCycle.Name = "labelMinuteCycle";
      this.labelMinuteCycle.Size = new System.Drawing.Size(30, 16);
      this.labelMinuteCycle.TabIndex = 0;
      this.labelMinuteCycle.Text = "mm";
      this.labelHourCycle.AutoSize = true;
      this.labelHourCycle.Location = new System.Drawing.Point(62, 48);
      this.labelHourCycle.Name = "labelHourCycle";
      this.labelHourCycle.Size = new System.Drawing.Size(24, 16);
      this.labelHourCycle.TabIndex = 0;
      this.labelHourCycle.Text = "hh";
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
