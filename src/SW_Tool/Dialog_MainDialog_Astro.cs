/*
 * Drives the tab that edits sunrise and sunset switching programs, which are listed in
 * astroTableDataGridView and held in eventMng.astroEvents. A single click on a row only fills the
 * form from its event. A double click takes the row out of the grid, keeps it in rowtoadd and
 * AstroRowIndex, and sets programToModify so the form edits that event. Cancel puts the row back
 * at its old index, and AstroTabPageReset clears the edit state. The country and city lists read
 * the cities file to fill in coordinates and time zone, and the sunrise choice decides which
 * sunset choices are offered.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using System.Linq;
using System.Timers;
using SW_Tool.Properties;
using CustomControls;
using System.IO;
using System.Text;

namespace SW_Tool
{
  partial class Dialog_MainDialog
  {
    /// <summary>
    /// Puts the form back to its defaults and ends any edit. Each hour and minute up-down gets its
    /// last item, both program combos get their first item, and all four date pickers are limited
    /// to dateYear.
    /// </summary>
    private void AstroTabPageReset()
    {
      this.domainUpDownNightOffHour.SelectedIndex = this.domainUpDownNightOffHour.Items.Count - 1;
      this.domainUpDownNightOffMinute.SelectedIndex = this.domainUpDownNightOffMinute.Items.Count - 1;
      this.domainUpDownNightOnHour.SelectedIndex = this.domainUpDownNightOnHour.Items.Count - 1;
      this.domainUpDownNightOnMinute.SelectedIndex = this.domainUpDownNightOnMinute.Items.Count - 1;
      this.domainUpDownSunriseHour.SelectedIndex = this.domainUpDownSunriseHour.Items.Count - 1;
      this.domainUpDownSunriseMinute.SelectedIndex = this.domainUpDownSunriseMinute.Items.Count - 1;
      this.domainUpDownSunsetHour.SelectedIndex = this.domainUpDownSunsetHour.Items.Count - 1;
      this.domainUpDownSunsetMinute.SelectedIndex = this.domainUpDownSunsetMinute.Items.Count - 1;
      this.sunriseProgramComboBox.SelectedIndex = 0;
      this.sunsetProgramComboBox.SelectedIndex = 0;
      this.checkBoxOnNightReduction.Checked = true;
      this.radioButtonNoNigthOffperiod.Checked = true;
      this.fromDateTimePicker.MaxDate = new DateTime(dateYear, 12, 31);
      this.fromDateTimePicker.MinDate = new DateTime(dateYear, 1, 1);
      this.toDateTimePicker.MaxDate = new DateTime(dateYear, 12, 31);
      this.toDateTimePicker.MinDate = new DateTime(dateYear, 1, 1);
      this.dateTimePickerStart.MaxDate = new DateTime(dateYear, 12, 31);
      this.dateTimePickerStart.MinDate = new DateTime(dateYear, 1, 1);
      this.dateTimePickerEnd.MaxDate = new DateTime(dateYear, 12, 31);
      this.dateTimePickerEnd.MinDate = new DateTime(dateYear, 1, 1);
      // Every check box in the date-range group is a weekday or daily box, so all days are
      // selected again.
      foreach (Control c in this.groupBoxDateRange.Controls)
      {
        if (c is CheckBox)
        {
          ((CheckBox)c).Checked = true;
        }
      }
      this.daysIntervalNumericUpDown.Value = 2;
      // Clearing programToModify is what lets the next double click start an edit, because that
      // handler only acts while it is null.
      programToModify = null;
      // The double-click handler disables this button, so it is turned back on here.
      this.deleteProgramButton.Enabled = true;
    }
    /// <summary>
    /// Aborts an edit, or just clears the form when no edit is running.
    /// </summary>
    private void cancelButton_Click(object sender, EventArgs e)
    {
      this.deleteProgramButton.Enabled = true;
      if (programToModify != null)
      {
        // AstroRowIndex is -1 when no row was taken out, so only a removed row is put back, at the
        // index it came from, and its first cell is selected.
        if (0 <= AstroRowIndex)
        {
          astroTableDataGridView.Rows.Insert(AstroRowIndex, rowtoadd);
          astroTableDataGridView.CurrentCell = astroTableDataGridView.Rows[AstroRowIndex].Cells[0];
        }
        AstroRowIndex = -1;
        programToModify = null;
      }
      // Shows the channel check boxes again for the selected tab, passing its index plus one. The
      // double-click handler called this with the program's channels and false.
      ChannelCheckBoxShow(new List<int>() { channelsTabControl.SelectedIndex + 1 }, astroChannelCheckBox, true);
      AstroTabPageReset();
    }

    /// <summary>
    /// Appends one grid row for an event and gives it its own context menu. The cells are the event
    /// number, the from and to dates as "DD/MM", the sunrise and sunset offsets, the night-off and
    /// night-on times or the None text, and the sunrise and sunset type names.
    /// </summary>
    private void AstroTableDataGridViewRowAdd(int eventNumber, DateTime dateRangeFrom, DateTime dateRangeTo, string sunriseSign, TimeSpan sunriseOffset, string sunsetSign, TimeSpan sunsetOffset,
      bool existNightRedutionOff, TimeSpan nightRedutionOff, bool existNightRedutionOn, TimeSpan nightRedutionOn, PAINT_ID sunriseType, PAINT_ID sunsetType)
    {
      // Indexed below by the integer value of a PAINT_ID, so the order of these texts must follow
      // that enum's values.
      string[] SunTypeArray = { Program.languageMng.g11n_None, Program.languageMng.g11n_On, Program.languageMng.g11n_Off, Program.languageMng.g11n_Pulse };
      DataGridViewRowCollection rows = astroTableDataGridView.Rows;
      // An offset shows its sign only when it is not zero. A sunrise offset of 0:30 with sign "-"
      // gives "-00:30", and a zero offset gives "00:00" with no sign.
      rows.Add(new object[] { 
        eventNumber, 
        dateRangeFrom.Day.ToString("D2") + "/" + dateRangeFrom.Month.ToString("D2"),
        dateRangeTo.Day.ToString("D2") + "/" + dateRangeTo.Month.ToString("D2"),
        (0 != sunriseOffset.Hours || 0 != sunriseOffset.Minutes  ? sunriseSign : "") + sunriseOffset.Hours.ToString("D2") + ":" + sunriseOffset.Minutes.ToString("D2"),
        (0 != sunsetOffset.Hours || 0 != sunsetOffset.Minutes ? sunsetSign : "") + sunsetOffset.Hours.ToString("D2") + ":" + sunsetOffset.Minutes.ToString("D2"),
        (false == existNightRedutionOff ? Program.languageMng.g11n_None : nightRedutionOff.Hours.ToString("D2") + ":" + nightRedutionOff.Minutes.ToString("D2")),
        (false == existNightRedutionOn ? Program.languageMng.g11n_None : nightRedutionOn.Hours.ToString("D2") + ":" + nightRedutionOn.Minutes.ToString("D2")),
        SunTypeArray[(int)sunriseType],
        SunTypeArray[(int)sunsetType]});

      #region context menu row
      // Each row gets a separate menu, so its delete item can show that row's event number.
      ContextMenuStrip contextMenuItemsStrip = new ContextMenuStrip();
      contextMenuItemsStrip.Font = new Font("Arial", 10);

      string runMode = string.Empty;
      Image runModeImage = null;
      
      // ON or OFF at sunrise labels the menu with the On and Off texts joined. Otherwise a pulse
      // on either side uses the pulse text. In any other case the label stays empty and there is
      // no image.
      if ((PAINT_ID.ON == sunriseType) || (PAINT_ID.OFF == sunriseType))
      {
        runMode = Program.languageMng.g11n_On + Program.languageMng.g11n_Off;
        runModeImage = Resources.buttonOnoff_55x16;
      }
      else if ((PAINT_ID.PULSE == sunriseType) || (PAINT_ID.PULSE == sunsetType))
      {
        runMode = Program.languageMng.g11n_Pulse;
        runModeImage = Resources.Pulse;
      }

      ToolStripMenuItem modifyMenuItem = null;

      ContextMenuStrip contextDeleteMenuItemsStrip = new ContextMenuStrip();
      contextDeleteMenuItemsStrip.Font = new Font("Arial", 10);
      // The delete item's text is the delete word, the mode and the event number, such as "Delete
      // Pulse 3". Clicking it calls EventRemove.
      contextDeleteMenuItemsStrip.Items.Add(Program.languageMng.g11n_Delete + " " + runMode + " " + eventNumber,
        Resources.cancel, new System.EventHandler(EventRemove));
      // The delete item is reached only through this item's drop-down, so the row menu has a
      // single top entry.
      modifyMenuItem = new ToolStripMenuItem("  " + runMode + "...", runModeImage);
      
      modifyMenuItem.DropDown = contextDeleteMenuItemsStrip;
      modifyMenuItem.ImageScaling = ToolStripItemImageScaling.None;
      contextMenuItemsStrip.Items.Add(modifyMenuItem);

      // Rows.Add appends the row, so the new row is the one at RowCount - 1.
      astroTableDataGridView.Rows[astroTableDataGridView.RowCount - 1].ContextMenuStrip = contextMenuItemsStrip;
      #endregion

      TableDataGridViewSetReadOnlyCell(astroTableDataGridView, 0, astroTableDataGridView.ColumnCount - 1);
    }

    /// <summary>
    /// The event is found by its number minus one, so cell value 3 reads astroEvents[2]. While
    /// _updateDayCheckboxes is false, the date handler leaves the weekday boxes alone, so they keep
    /// the values loaded from the event. An exception during filling is swallowed, which can leave
    /// the form partly updated.
    /// </summary>
    private void UpdateAstroFormularData(DataGridViewRow row)
    {
      // The row only fills the form: programToModify is restored below, so that a click neither
      // starts an edit nor stops a later double-click from starting one.
      Event editedProgram = programToModify;
      try
      {
        int eventNumber = Convert.ToInt32(row.Cells[0].Value);
        programToModify = eventMng.astroEvents[eventNumber - 1];

        _updateDayCheckboxes = false;

        UpdateAstroFormularData();
      }
      catch (Exception) { }
      finally
      {
        programToModify = editedProgram;
        _updateDayCheckboxes = true;
      }
    }

    /// <summary>
    /// Row index -1 is the header row, so the range check lets only data rows fill the form and
    /// open the menu.
    /// </summary>
    private void astroTableDataGridView_CellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
    {
      if ((0 <= e.RowIndex) && (astroTableDataGridView.RowCount > e.RowIndex))
      {
        try
        {
          DataGridViewRow row = astroTableDataGridView.Rows[e.RowIndex];

          UpdateAstroFormularData(row);
        }
        catch (Exception) { }
        finally
        {
          // The flag is already restored inside UpdateAstroFormularData(row). Setting it again
          // keeps the date handler active even if that call fails early.
          _updateDayCheckboxes = true;
        }
        ShowContextMenuStrip(astroTableDataGridView, e);
      }
    }

    /// <summary>
    /// The combo boxes can only be turned on for the TOP timer, because for any other timer the
    /// argument is overridden with false.
    /// </summary>
    private void EnableAstroComboBoxes(bool enabled)
    {
      enabled = TIMER_ID.TOP_TIMER != Program.usedTimer.timerID ? false : enabled;
      //Ein-Ausgang
      for (int index = 0; index < astroTableLayoutPanel.ColumnStyles.Count - 2; index++)
      {
        // Covers columns 1 through ColumnStyles.Count - 2 in rows 2 and 3. With 5 column styles
        // the loop runs for columns 1, 2 and 3.
        astroTableLayoutPanel.GetControlFromPosition(index + 1, 2).Enabled = enabled;
        //Pulsausgang
        astroTableLayoutPanel.GetControlFromPosition(index + 1, 3).Enabled = enabled;
      }
    }

    /// <summary>
    /// Any added row locks the combo boxes, because the grid is no longer empty.
    /// </summary>
    private void astroTableDataGridView_RowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
    {
      EnableAstroComboBoxes(false);
    }

    private void astroTableDataGridView_RowsRemoved(object sender, DataGridViewRowsRemovedEventArgs e)
    {
      // The combo boxes are re-enabled only when the grid holds no row any more. Adding any row
      // disables them.
      EnableAstroComboBoxes(0 == astroTableDataGridView.RowCount);
    }

    /// <summary>
    /// Starts editing a row. The delete button is disabled before the checks, so it stays off even
    /// if no edit starts, until cancel or a reset turns it on.
    /// </summary>
    private void astroTableDataGridView_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
    {
      this.deleteProgramButton.Enabled = false;
      // An edit starts only when none is running. While programToModify is set, further double
      // clicks do nothing.
      if ((0 <= e.RowIndex) && (astroTableDataGridView.RowCount > e.RowIndex) && (null == programToModify))
      {
        DataGridViewRow row = astroTableDataGridView.Rows[e.RowIndex];
        this.rowtoadd = astroTableDataGridView.CurrentRow;
        // Removing the row raises RowsRemoved. If the grid becomes empty, the combo boxes are
        // enabled again, but only for the TOP timer.
        astroTableDataGridView.Rows.Remove(row);

        // The removed row object still holds its cell values, so the event number can be read
        // after the removal.
        int eventNumber = Convert.ToInt32(row.Cells[0].Value);
        programToModify = eventMng.astroEvents[eventNumber - 1];

        UpdateAstroFormularData();
        ChannelCheckBoxShow(programToModify.channel, astroChannelCheckBox, false);
        // Stored so that cancel can insert rowtoadd back at the same position.
        AstroRowIndex = e.RowIndex;
      }//if ((0 <= e.RowIndex) ...
    }

    /// <summary>
    /// Copies programToModify into the form, so it must not be null. Each up-down is set by looking
    /// up its text among the items. A text that is not in the list makes the Items indexer throw,
    /// and the catch in the row overload absorbs that.
    /// </summary>
    private void UpdateAstroFormularData()
    {
      int itemIndex = 0;

      // A TOP timer's disabled boxes show the location of the channel's programs.
      if (TIMER_ID.TOP_TIMER == Program.usedTimer.timerID)
      {
        // Coordinates are written as two-digit text, so 7 becomes "07".
        this.longitudeDegreesTextBox.Text = programToModify.longitudeDegrees.ToString("D2");
        this.longitudeMinutesTextBox.Text = programToModify.longitudeMinute.ToString("D2");
        this.latitudeDegreesTextBox.Text = programToModify.latitudeDegrees.ToString("D2");
        this.latitudeMinutesTextBox.Text = programToModify.latitudeMinute.ToString("D2");

        this.textBoxTimeZone.Text = programToModify.timeZoneSign;
        // The time zone item text has an unpadded hour and a two-digit minute, so 5 hours 30
        // minutes is looked up as "5:30". The sign is kept apart in textBoxTimeZone.
        itemIndex = this.timeZoneDomainUpDown.Items.IndexOf(programToModify.timeZone.Hours.ToString() + ":"
          + programToModify.timeZone.Minutes.ToString("D2"));
        this.timeZoneDomainUpDown.SelectedItem = this.timeZoneDomainUpDown.Items[itemIndex];

        // An empty country or city shows the select prompt instead of choosing an item.
        if (programToModify.country == string.Empty)
        {
          this.comboBoxCountry.Text = "--" + Program.languageMng.timerSettings_select + "--";
        }
        else
        {
          this.comboBoxCountry.SelectedItem = comboBoxCountry.Items[this.comboBoxCountry.Items.IndexOf(programToModify.country)];
        }

        if (programToModify.city == string.Empty)
        {
          this.comboBoxCity.Text = "--" + Program.languageMng.timerSettings_select + "--";
        }
        else
        {
          this.comboBoxCity.SelectedItem = comboBoxCity.Items[this.comboBoxCity.Items.IndexOf(programToModify.city)];
        }

        // Any dstConf other than these three values leaves the DST radio buttons as they are.
        switch (programToModify.dstConf)
        {
          case "Calibrate":
            this.radioButtonCalibrate.Checked = true;
            // Only the month and day of the stored DST dates are used, placed in dateYear, so the
            // dates stay inside the pickers' range.
            this.dateTimePickerStart.Value = new DateTime(dateYear, programToModify.dst.Start.Month, programToModify.dst.Start.Day);
            this.dateTimePickerEnd.Value = new DateTime(dateYear, programToModify.dst.End.Month, programToModify.dst.End.Day);
            break;

          case "Auto":
            this.radioButtonAuto.Checked = true;
            break;

          case "None":
            this.radioButtonNone.Checked = true;
            break;
        }//switch

      }//if (TIMER_ID.TOP_TIMER == Program.usedTimer.timerID)

      int tag;
      #region Einschaltintervalle
      // Each weekday box's Tag is its index into startingWeekday, and a stored 1 means the box is
      // checked.
      foreach (Control control in this.groupBoxDateRange.Controls)
      {
        if (control is CheckBox)
        {
          tag = Convert.ToInt32(((CheckBox)control).Tag);
          ((CheckBox)control).Checked = 1 == programToModify.startingWeekday[tag];
          control.Refresh();
        }
      }
      #endregion
      //Ein-/ Ausschaltzeit
      #region Ein/Ausschaltzeit
      textBoxOffsetSunrise.Text = programToModify.sunriseSign;
      // Hours and minutes are looked up as two-digit text, so an offset of 7 hours selects the
      // item "07".
      itemIndex = domainUpDownSunriseHour.Items.IndexOf(programToModify.sunriseOffset.Hours.ToString("D2"));
      this.domainUpDownSunriseHour.SelectedItem = this.domainUpDownSunriseHour.Items[itemIndex];

      itemIndex = domainUpDownSunriseMinute.Items.IndexOf(programToModify.sunriseOffset.Minutes.ToString("D2"));
      this.domainUpDownSunriseMinute.SelectedItem = this.domainUpDownSunriseMinute.Items[itemIndex];

      textBoxOffsetSunset.Text = programToModify.sunsetSign;
      itemIndex = domainUpDownSunsetHour.Items.IndexOf(programToModify.sunsetOffset.Hours.ToString("D2"));
      this.domainUpDownSunsetHour.SelectedItem = this.domainUpDownSunsetHour.Items[itemIndex];

      itemIndex = domainUpDownSunsetMinute.Items.IndexOf(programToModify.sunsetOffset.Minutes.ToString("D2"));
      this.domainUpDownSunsetMinute.SelectedItem = this.domainUpDownSunsetMinute.Items[itemIndex];

      // Only the first entry of dateRange is shown in the pickers.
      this.fromDateTimePicker.Value = new DateTime(dateYear, programToModify.dateRange[0].from.Month, programToModify.dateRange[0].from.Day);
      this.toDateTimePicker.Value = new DateTime(dateYear, programToModify.dateRange[0].to.Month, programToModify.dateRange[0].to.Day);

      // A value below 1 is not written back, so the control keeps its current value, which is 2
      // after a reset.
      if (1 <= programToModify.daysInterval)
      {
        this.daysIntervalNumericUpDown.Value = programToModify.daysInterval;
      }

      // The combo item is chosen by the text SunType returns for the stored type. Setting it runs
      // the SelectedIndexChanged handlers, which rebuild the sunset list and may open the pulse
      // dialog.
      this.sunriseProgramComboBox.SelectedItem = programToModify.SunType(programToModify.sunriseType);
      this.sunsetProgramComboBox.SelectedItem = programToModify.SunType(programToModify.sunsetType);
      #endregion

      // The night-on state is set only inside this branch. When night-off is not used, the
      // night-on box and up-downs keep their current values.
      this.radioButtonYesNigthOffperiod.Checked = programToModify.applyNightRedutionOff;
      if (programToModify.applyNightRedutionOff)
      {
        //Nachtabstrahlung
        itemIndex = domainUpDownNightOffHour.Items.IndexOf(programToModify.nightRedutionOff.Hours.ToString("D2"));
        this.domainUpDownNightOffHour.SelectedItem = this.domainUpDownNightOffHour.Items[itemIndex];

        itemIndex = domainUpDownNightOffMinute.Items.IndexOf(programToModify.nightRedutionOff.Minutes.ToString("D2"));
        this.domainUpDownNightOffMinute.SelectedItem = this.domainUpDownNightOffMinute.Items[itemIndex];

        this.checkBoxOnNightReduction.Checked = programToModify.applyNightRedutionOn;
        if (programToModify.applyNightRedutionOn)
        {
          itemIndex = domainUpDownNightOnHour.Items.IndexOf(programToModify.nightRedutionOn.Hours.ToString("D2"));
          this.domainUpDownNightOnHour.SelectedItem = this.domainUpDownNightOnHour.Items[itemIndex];

          itemIndex = domainUpDownNightOnMinute.Items.IndexOf(programToModify.nightRedutionOn.Minutes.ToString("D2"));
          this.domainUpDownNightOnMinute.SelectedItem = this.domainUpDownNightOnMinute.Items[itemIndex];
        }//if (programToModify.applyNightRedutionOn)
      }//if (programToModify.applyNightRedutionOff)
    }

    #region button click
    private void buttonOffsetSunset_Click(object sender, EventArgs e)
    {
      // Any text other than "+" becomes "+", so an empty box turns positive on the first click.
      if ("+" == this.textBoxOffsetSunset.Text)
      {
        this.textBoxOffsetSunset.Text = "-";
      }
      else
      {
        this.textBoxOffsetSunset.Text = "+";
      }
    }

    private void buttonOffsetSunrise_Click(object sender, EventArgs e)
    {
      if ("+" == this.textBoxOffsetSunrise.Text)
      {
        this.textBoxOffsetSunrise.Text = "-";
      }
      else
      {
        this.textBoxOffsetSunrise.Text = "+";
      }
    }

    private void buttonTimeZone_Click(object sender, EventArgs e)
    {
      if ("+" == this.textBoxTimeZone.Text)
      {
        this.textBoxTimeZone.Text = "-";
      }
      else
      {
        this.textBoxTimeZone.Text = "+";
      }

      // Changing the sign changes the offset's value, so the time zone check for the Auto option
      // runs again. It is passed nulls because the handler reads neither argument.
      timeZoneDomainUpDown_SelectedItemChanged(null, null);
    }
    #endregion

    #region drop down
    /// <summary>
    /// Rebuilds the city list from the cities file and clears the coordinates, because they
    /// belonged to the previous city.
    /// </summary>
    private void comboBoxCountry_SelectedIndexChanged(object sender, EventArgs e)
    {

      if (null != this.comboBoxCountry.SelectedItem)
      {
        longitudeDegreesTextBox.Text = string.Empty;
        longitudeMinutesTextBox.Text = string.Empty;
        latitudeDegreesTextBox.Text = string.Empty;
        latitudeMinutesTextBox.Text = string.Empty;

        string line = string.Empty;
        comboBoxCity.Items.Clear();
        StreamReader myFile = new StreamReader(Program.applicationPath + astroCities, Encoding.Default);
        while (!myFile.EndOfStream)
        {
          line = myFile.ReadLine();
          // Lines that contain "//" are skipped. The Contains test is only a quick filter, and the
          // first ';' field must equal the country exactly for the city in field two to be added.
          if ((line.Contains(comboBoxCountry.Text)) && (!line.Contains("//")))
          {
            string[] values = line.Split(';');
            if (values[0] == comboBoxCountry.Text)
            {
              comboBoxCity.Items.Add(values[1]);
            }
          }
        }
        myFile.Close();
      }
      else
      {
        comboBoxCity.Items.Clear();
      }

      // The city box always ends with the select prompt, so no city from an earlier country stays
      // selected.
      comboBoxCity.Text = "--" + Program.languageMng.timerSettings_select + "--";
    }

    /// <summary>
    /// Returns true only when all four coordinate boxes parse as int. A value with a decimal point,
    /// such as "12.5", counts as an error. The error mark is shown on the latitude minutes box
    /// only, and its text is a single space.
    /// </summary>
    private bool AreCoordinatesWithoutError()
    {
      try
      {
        int longitudeDegrees = 0;
        int longitudeMinute = 0;
        int latitudeDegrees = 0;
        int latitudeMinute = 0;

        bool isNoErr = int.TryParse(longitudeDegreesTextBox.Text, out longitudeDegrees);
        isNoErr &= int.TryParse(longitudeMinutesTextBox.Text, out longitudeMinute);
        isNoErr &= int.TryParse(latitudeDegreesTextBox.Text, out latitudeDegrees);
        isNoErr &= int.TryParse(latitudeMinutesTextBox.Text, out latitudeMinute);

        this.errorProvider1.SetError(
          this.latitudeMinutesTextBox, (false == isNoErr ? " " : string.Empty));

        return isNoErr;
      }
      catch (Exception) { this.errorProvider1.SetError(this.latitudeMinutesTextBox, " "); }

      // Reached only when the code above throws, after the error mark has been set.
      return false;
    }

    /// <summary>
    /// Fills the coordinates and time zone from the cities file line that matches the chosen
    /// country and city. Both tests are substring tests, and a later matching line overwrites an
    /// earlier one, so the last match wins.
    /// </summary>
    private void comboBoxCity_SelectedIndexChanged(object sender, EventArgs e)
    {
      int itemIndex = 0;

      if (null != this.comboBoxCity.SelectedItem)
      {
        string line = string.Empty;
        StreamReader myFile = new StreamReader(Program.applicationPath + astroCities, Encoding.Default);
        while (!myFile.EndOfStream)
        {
          line = myFile.ReadLine();
          if ((line.Contains(comboBoxCountry.Text)) && (line.Contains(comboBoxCity.Text)) && (!line.Contains("//")))
          {
            // Decimal commas become dots, so the GMT field can be split on '.' below.
            line = line.Replace(",", ".");
            //Reihenfolge Land;Stadt;Längengrad;Breitengrad;GMT;Zeitverschiebung;Datum Sommerzeitumschaltung
            string[] values = line.Split(';');
            // The file's longitude and latitude values go into the degree boxes, and the minutes
            // are set to "00".
            this.longitudeDegreesTextBox.Text = values[2];
            this.longitudeMinutesTextBox.Text = "00";
            this.latitudeDegreesTextBox.Text = values[3];
            this.latitudeMinutesTextBox.Text = "00";

            // If the GMT field contains '-', its first character is taken as the sign. Otherwise
            // the sign is "+".
            this.textBoxTimeZone.Text = (values[4].Contains("-")? values[4].Substring(0, 1) : "+");

            string[] strValues = values[4].Split('.');
            // A city GMT field such as "5.5" maps to "5:30", and any other fraction maps to ":00".
            // A negative value such as "-3" or "-3.5" has its sign stripped so it matches an item
            // like "3:00" or "3:30", because the sign lives in textBoxTimeZone.
            itemIndex = (1 < strValues.Length) ? this.timeZoneDomainUpDown.Items.IndexOf(strValues[0].TrimStart('-') + ":" + (("5" == strValues[1])? "30" : "00"))
              : (strValues[0].Contains("-")? this.timeZoneDomainUpDown.Items.IndexOf(strValues[0].Substring(1) + ":00") : this.timeZoneDomainUpDown.Items.IndexOf(strValues[0] + ":00"));

            this.timeZoneDomainUpDown.SelectedItem = this.timeZoneDomainUpDown.Items[itemIndex];

          }
        }
        myFile.Close();
      }//if (null != this.comboBoxCity.SelectedItem)

      // Runs on every city change, including a cleared selection, so the error mark always matches
      // what the boxes now hold.
      AreCoordinatesWithoutError();
    }

    /// <summary>
    /// Takes the coordinates and time zone from the configuration instead of a city line.
    /// </summary>
    private void setCoordinatesWithoutCity()
    {
      this.longitudeDegreesTextBox.Text = Program.configMng.longitudeDegrees.ToString();
      this.longitudeMinutesTextBox.Text = "00";
      this.latitudeDegreesTextBox.Text = Program.configMng.latitudeDegrees.ToString();
      this.latitudeMinutesTextBox.Text = "00";

      this.textBoxTimeZone.Text = (Program.configMng.gmt.Contains("-")) ? "-" : "+";

      // The sign and any "GMT" text are removed before splitting, so "GMT+5,5" becomes "5.5",
      // which selects "5:30" with sign "+". "GMT-3" becomes "3", which selects "3:00" with sign
      // "-".
      string[] strValues = Program.configMng.gmt.Replace(',', '.').Replace("+", "").Replace("-", "").Replace("GMT", "").Split('.');
      int itemIndex = (1 < strValues.Length) ? this.timeZoneDomainUpDown.Items.IndexOf(strValues[0] + ":" + (("5" == strValues[1]) ? "30" : "00"))
        : (strValues[0].Contains("-") ? this.timeZoneDomainUpDown.Items.IndexOf(strValues[0].Substring(1) + ":00") : this.timeZoneDomainUpDown.Items.IndexOf(strValues[0] + ":00"));

      this.timeZoneDomainUpDown.SelectedItem = this.timeZoneDomainUpDown.Items[itemIndex];
    }

    /// <summary>
    /// Rebuilds the sunset choices from the sunrise choice. Off gives On, On gives Off, None gives
    /// Pulse, and Pulse gives None and Pulse. It also sets which offset and night-reduction
    /// controls can be used.
    /// </summary>
    private void sunriseProgramComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      string rSunsetType = string.Empty;

      this.sunsetProgramComboBox.Items.Clear();

      this.buttonOffsetSunrise.Enabled = true;
      this.domainUpDownSunriseHour.Enabled = true;
      this.domainUpDownSunriseMinute.Enabled = true;

      // Stored pulse lengths are dropped whenever sunrise is not Pulse.
      if (Program.languageMng.g11n_Pulse != this.sunriseProgramComboBox.SelectedItem.ToString())
      {
        pulseHour = 0;
        pulseMinute = 0;
        pulseSecond = 0;
      }

      // Night reduction can be chosen for Off at sunrise, and for On only on a V10 timer. In every
      // other case it is forced off and its up-downs return to their last items.
      if (Program.languageMng.g11n_Off == this.sunriseProgramComboBox.SelectedItem.ToString()) //aus->an
      {
        this.radioButtonYesNigthOffperiod.Enabled = true;
        rSunsetType = Program.languageMng.g11n_On;
      }
        #region else if////start V10: user may enable night reduction off time for on->off transition/////
      else if (TIMER_ID.V10_TIMER == Program.usedTimer.timerID && Program.languageMng.g11n_On == this.sunriseProgramComboBox.SelectedItem.ToString())
      {
        this.radioButtonYesNigthOffperiod.Enabled = true;
      }
        #endregion///////////////////////////end V10////////////////////////
      else
      {
        this.radioButtonYesNigthOffperiod.Enabled = false;
        this.radioButtonNoNigthOffperiod.Checked = true;
        this.domainUpDownNightOffHour.SelectedIndex = this.domainUpDownNightOffHour.Items.Count - 1;
        this.domainUpDownNightOffMinute.SelectedIndex = this.domainUpDownNightOffMinute.Items.Count - 1;
        this.domainUpDownNightOnHour.SelectedIndex = this.domainUpDownNightOnHour.Items.Count - 1;
        this.domainUpDownNightOnMinute.SelectedIndex = this.domainUpDownNightOnMinute.Items.Count - 1;
      }

      //Pulsausgang
      if (Program.languageMng.g11n_On == this.sunriseProgramComboBox.SelectedItem.ToString()) //Start Position off
      {
        rSunsetType = Program.languageMng.g11n_Off;
      }
      else if (Program.languageMng.g11n_None == this.sunriseProgramComboBox.SelectedItem.ToString())
      {
        // With no sunrise action, the sunrise offset is locked and reset to the last items.
        this.buttonOffsetSunrise.Enabled = false;
        this.domainUpDownSunriseHour.Enabled = false; this.domainUpDownSunriseMinute.Enabled = false;
        this.domainUpDownSunriseMinute.SelectedIndex = this.domainUpDownSunriseMinute.Items.Count - 1;
        this.domainUpDownSunriseHour.SelectedIndex = this.domainUpDownSunriseHour.Items.Count - 1;

        rSunsetType = Program.languageMng.g11n_Pulse;
      }
      else if (Program.languageMng.g11n_Pulse == this.sunriseProgramComboBox.SelectedItem.ToString())
      {
        // The pulse dialog starts with the edited program's sunrise pulse if it has one. If all
        // three values are zero it starts at one second. Otherwise it keeps the last values.
        // Cancelling the dialog keeps them unchanged.
        if ((null != programToModify) && (PAINT_ID.PULSE == programToModify.sunriseType))
        {
          pulseHour = programToModify.pulseHour;
          pulseMinute = programToModify.pulseMinute;
          pulseSecond = programToModify.pulseSecond;
        }
        else if (0 == pulseHour && 0 == pulseMinute && 0 == pulseSecond)
        {
          pulseSecond = 1;
        }

        AstroPulse astroPulse = new AstroPulse(pulseHour, pulseMinute, pulseSecond, Program.languageMng.mainDialog_Sunriselabel);
        DialogResult result = astroPulse.ShowDialog();
        if (result == DialogResult.OK)
        {
          // settings holds hours, minutes and seconds, in that order.
          pulseHour = astroPulse.settings[0];
          pulseMinute = astroPulse.settings[1];
          pulseSecond = astroPulse.settings[2];
        }//if (result == DialogResult.OK)

        this.sunsetProgramComboBox.Items.Add(Program.languageMng.g11n_None);

        rSunsetType = Program.languageMng.g11n_Pulse;
      }//if (Program.languageMng.g11n_Pulse == this.sunriseProgramComboBox.SelectedItem.ToString())
      this.sunsetProgramComboBox.Items.Add(rSunsetType);
    }

    /// <summary>
    /// Handles the sunset side in the same way, using the second set of pulse fields. Choosing None
    /// locks the sunset offset and resets it to the last items.
    /// </summary>
    private void sunsetProgramComboBox_SelectedIndexChanged(object sender, EventArgs e)
    {
      this.buttonOffsetSunset.Enabled = true;
      this.domainUpDownSunsetHour.Enabled = true; this.domainUpDownSunsetMinute.Enabled = true;

      if (Program.languageMng.g11n_Pulse == this.sunsetProgramComboBox.SelectedItem.ToString())
      {
        if ((null != programToModify) && (PAINT_ID.PULSE == programToModify.sunsetType))
        {
          pulseHour2 = programToModify.pulseHour2;
          pulseMinute2 = programToModify.pulseMinute2;
          pulseSecond2 = programToModify.pulseSecond2;
        }
        else if (0 == pulseHour2 && 0 == pulseMinute2 && 0 == pulseSecond2)
        {
          pulseSecond2 = 1;
        }

        AstroPulse astroPulse = new AstroPulse(pulseHour2, pulseMinute2, pulseSecond2, Program.languageMng.mainDialog_Sunsetlabel);
        DialogResult result = astroPulse.ShowDialog();
        if (result == DialogResult.OK)
        {
          pulseHour2 = astroPulse.settings[0];
          pulseMinute2 = astroPulse.settings[1];
          pulseSecond2 = astroPulse.settings[2];
        }//if (result == DialogResult.OK)
      }
      else
      {
        // Any sunset choice other than Pulse clears the sunset pulse length.
        pulseHour2 = 0;
        pulseMinute2 = 0;
        pulseSecond2 = 0;
        if (Program.languageMng.g11n_None == this.sunsetProgramComboBox.SelectedItem.ToString())
        {
          this.buttonOffsetSunset.Enabled = false;
          this.domainUpDownSunsetHour.Enabled = false; this.domainUpDownSunsetMinute.Enabled = false;
          this.domainUpDownSunsetMinute.SelectedIndex = this.domainUpDownSunsetMinute.Items.Count - 1;
          this.domainUpDownSunsetHour.SelectedIndex = this.domainUpDownSunsetHour.Items.Count - 1;
        }
      }
    }

    /// <summary>
    /// Turns the hour and minute text into a number with a comma decimal separator. The minutes
    /// become decimals, not fractions of an hour, so "+5" and "30" give 5.30. Auto DST is allowed
    /// only from -1 to 2 or from -9 to -5. Outside those ranges None is forced. For example "+1:00"
    /// allows Auto, but "-3:30" gives -3.30 and forces None.
    /// </summary>
    private void timeZoneDomainUpDown_SelectedItemChanged(object sender, System.EventArgs e)
    {
      //limitation by using astro timer
      if (!string.IsNullOrEmpty(this.timeZoneDomainUpDown.Text))
      {
        string[] str = this.timeZoneDomainUpDown.Text.Split(':');
        // The explicit separators make the parse independent of the current culture.
        NumberFormatInfo provider = new NumberFormatInfo() { NumberDecimalSeparator = ",", NumberGroupSeparator = "." };
        double value = Convert.ToDouble(this.textBoxTimeZone.Text + str[0] + "," + str[1], provider);
        if (((-1 <= value) && (2 >= value)) || ((-9 <= value) && (-5 >= value)))
        {
          this.radioButtonAuto.Enabled = true;
        }
        else
        {
          this.radioButtonNone.Checked = true;
          this.radioButtonAuto.Enabled = false;
        }
      }
    }

    #endregion

    /// <summary>
    /// One flag drives all five controls: the night-off and night-on up-downs and the night-on
    /// check box.
    /// </summary>
    private void radioButtonYesNigthOffperiod_CheckedChanged(object sender, System.EventArgs e)
    {
      this.domainUpDownNightOffHour.Enabled = this.domainUpDownNightOffMinute.Enabled = this.domainUpDownNightOnHour.Enabled
        = this.domainUpDownNightOnMinute.Enabled = this.checkBoxOnNightReduction.Enabled = this.radioButtonYesNigthOffperiod.Checked;
    }

    private void radioButtonCalibrate_CheckedChanged(object sender, System.EventArgs e)
    {
      // The DST start and end pickers can only be used while the Calibrate option is selected.
      this.dateTimePickerStart.Enabled = this.dateTimePickerEnd.Enabled = this.radioButtonCalibrate.Checked;
    }

    private void checkBoxOnNightReduction_CheckedChanged(object sender, EventArgs e)
    {
      CheckBox cb = ((CheckBox)sender);
      this.domainUpDownNightOnMinute.Enabled = this.domainUpDownNightOnHour.Enabled = cb.Checked;
    }

    #region DST calculation
    /// <summary>
    /// Determines the DateTime for a daylight savings period from the month,
    /// DayOfWeek, index within month and the time of day.
    /// 
    /// e.g., March, Sunday, last, 02:00  or
    /// October, Sunday, last, 02:00
    /// </summary>
    internal DateTime DaylightTimeChange(int year, int month, DayOfWeek dayOfWeek, int dayOfWeekIndex, TimeSpan timeOfDay)
    {
      // set the date to the first of the month.
      DateTime testdate = new DateTime(year, month, 1);

      // move to the first day of the proper type (e.g., Sunday)
      if (testdate.DayOfWeek > dayOfWeek)
        testdate = testdate.AddDays(7 - (testdate.DayOfWeek - dayOfWeek));
      else if (testdate.DayOfWeek < dayOfWeek)
        testdate = testdate.AddDays(dayOfWeek - testdate.DayOfWeek);

      // add the week offset
      testdate = testdate.AddDays(7 * dayOfWeekIndex);

      // backup until we have the right month (e.g., five Sundays in a month?)
      while (testdate.Month > month)
        testdate = testdate.AddDays(-7);

      // add in the time of day
      testdate = testdate.Add(timeOfDay);

      // dayOfWeekIndex counts from zero. If a 31-day month starts on a Wednesday and Sunday is
      // wanted, the date moves 4 days to day 5. With index 4 it reaches day 33, which is in the
      // next month, so it steps back 7 days to day 26, the last Sunday.
      return testdate;
    }
    #endregion

    /// <summary>
    /// Keeps the to date on or after the from date and sets the weekday boxes by the range's
    /// length. Nothing happens while a row is only being shown.
    /// </summary>
    private void fromDateTimePicker_ValueChanged(object sender, CheckDateEventArgs e)
    {
      if (!_updateDayCheckboxes)
      {
        return;
      }
      bool shortRange = false;
      TimeSpan span;
      // A to date earlier than the from date is moved up to the from date, which makes the span
      // zero and so a short range.
      if (this.toDateTimePicker.Value < this.fromDateTimePicker.Value)
      {
        this.toDateTimePicker.Value = this.fromDateTimePicker.Value;
        span = this.fromDateTimePicker.Value.Subtract(this.toDateTimePicker.Value);
        shortRange = 7 > span.Days;
      }
      else 
      {
        span = this.toDateTimePicker.Value.Subtract(this.fromDateTimePicker.Value);
        shortRange = 7 > span.Days;
      }
      // A range under 7 days, such as day 1 to day 5 of a month, disables all weekday and daily
      // controls and checks them, so every day in the range counts. For a range of 7 days or more
      // the controls are enabled again but keep their current checked states.
      this.labelMonday.Enabled = this.labelTuesday.Enabled = this.labelWednesday.Enabled =
        this.labelThursday.Enabled = this.labelFriday.Enabled = this.labelSaturday.Enabled =
        this.labelSunday.Enabled = this.labelDaily.Enabled
        = this.checkBoxMonday.Enabled = this.checkBoxTuesday.Enabled = this.checkBoxWednesday.Enabled =
        this.checkBoxThursday.Enabled = this.checkBoxFriday.Enabled = this.checkBoxSaturday.Enabled =
        this.checkBoxSunday.Enabled = this.checkBoxDaily.Enabled = !shortRange;

      if (shortRange)
      {
        this.checkBoxMonday.Checked = this.checkBoxTuesday.Checked = this.checkBoxWednesday.Checked =
        this.checkBoxThursday.Checked = this.checkBoxFriday.Checked = this.checkBoxSaturday.Checked =
        this.checkBoxSunday.Checked = this.checkBoxDaily.Checked = shortRange;
      }
    }
  }
}
