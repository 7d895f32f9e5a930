/*
 * Implements a modal settings dialog for time format, time zone, daylight-saving mode and first
 * day of week and, in astro mode, a country, city and whole-degree longitude and latitude. The
 * constructor copies values from Program.configMng into the internal fields and fills the
 * controls. buttonOk_Click copies the controls back into those fields and closes with OK. Country
 * and city lists, and each city's coordinates and offset, come from a Unicode text file of
 * semicolon-separated lines that is reread on every lookup. Two flags mute the DST date dialog and
 * the clearing of the city choice while code, rather than the user, sets controls.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using SW_Tool;

namespace SW_Tool
{
	/// <summary>
	/// The internal fields are the dialog's result. They start as the configuration's values, and
	/// buttonOk_Click overwrites them only when it closes with OK. The exception is the DST dates,
	/// which change as soon as EnterDST is accepted.
	/// </summary>
	public class TimerSettings : System.Windows.Forms.Form
	{
		#region Fields & Properties
		
		internal System.DateTime StartingDate;
		internal DateTime EndingDate;
		/// <summary>
		/// Filled by Convert.ToInt16 and Convert.ToSByte from the up-down texts, whose ranges of
		/// ±180 and ±90 fit these types.
		/// </summary>
		internal short longitudeDegrees;
		internal sbyte latitudeDegrees;
		internal string country;
		internal string city;
		internal ConfigurationManager.DSTMODE dstType;
		internal bool timeFormat24h;
		internal string timeZone;
		internal DayOfWeek firstDayOfWeek;
		internal string projectName;
		internal string creator;

		/// <summary>
		/// Stays false until the constructor has picked the saved DST mode, so that programmatic
		/// selection never opens EnterDST.
		/// </summary>
		private bool showDSTDialog;
		private string[] DSTModes;
		private bool longitudeOrLatitudeModiffied;

		#endregion

		#region Windows-Form Controls
		private System.ComponentModel.IContainer components;
		private Label labelTimerSetting;
		private Label labelLongitude;
		private Label labelLongDegreesMark;
		private Label labelLatitude;
		private DomainUpDown DomainUpDownTimeZone;
		private ComboBox comboBoxTimeFormat;
		private Button buttonCancel;
		private Button buttonOk;
		private Label labelTimeFormat;
		private Label labelTimeZone;
		private ComboBox comboBoxDST;
		private Label labelDST;
		private Label labelCity;
		private Label labelCountry;
		private ComboBox comboBoxCity;
		private ComboBox comboBoxCountry;
		private Label labelLatDegreesMark;
		private Label labelFDW;
		private ComboBox comboBoxFirstDayOfWeek;
		private NumericUpDown numericUpDownLongitudeDegrees;
		private NumericUpDown numericUpDownLatitudeDegrees;
		#endregion

		#region user defined methods
		/// <summary>
		/// isAstro shows or hides every location control. When it is false, buttonOk_Click skips
		/// them and the location fields keep their configuration values.
		/// </summary>
		public TimerSettings(bool isAstro)
		{
			InitializeComponent();
            UpdateControls();

			//Set Fields with the most recent config.
			StartingDate = Program.configMng.DSTStart;
			EndingDate = Program.configMng.DSTEnd;
			longitudeDegrees = Program.configMng.longitudeDegrees;
			latitudeDegrees = Program.configMng.latitudeDegrees;
            country = Program.configMng.astroCountry;
            city = Program.configMng.astroCity;
			dstType = Program.configMng.DSTSet;
			timeFormat24h = Program.configMng.timeFormat24h;
			timeZone = Program.configMng.gmt;
			firstDayOfWeek = Program.configMng.firstDayOfWeek;
			this.showDSTDialog = false;
            BackgroundImage = Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);
			projectName = Program.configMng.projectName;
			creator = Program.configMng.creator;

            // Each used line reads country;city;longitude;latitude;offset. Lines containing "//"
            // anywhere are skipped, and a country listed on many lines is added once.
            System.IO.StreamReader streamReader = new System.IO.StreamReader(Program.applicationPath + Program.mainDialog.astroCities, System.Text.Encoding.Unicode);
            String line = string.Empty;

            while (!streamReader.EndOfStream)
            {
                line = streamReader.ReadLine();
                string[] linedata = line.Split(new char[] { ';' }, StringSplitOptions.None);
                if (!comboBoxCountry.Items.Contains(linedata[0]) && !line.Contains("//"))
                {
                    comboBoxCountry.Items.Add(linedata[0]);
                }
            }
            streamReader.Close();

            numericUpDownLatitudeDegrees.Visible =
            numericUpDownLongitudeDegrees.Visible =
            comboBoxCountry.Visible =
            comboBoxCity.Visible =
            labelCountry.Visible =
            labelCity.Visible =
            labelLatitude.Visible =
            labelLongitude.Visible =
            labelLongDegreesMark.Visible =
            labelLatDegreesMark.Visible = isAstro;
			
			// Both texts must stay in the designer list, because a -1 index would throw at
			// Items[formatIndex].
			int formatIndex = (timeFormat24h) ? comboBoxTimeFormat.Items.IndexOf("24 h") : comboBoxTimeFormat.Items.IndexOf("12 h");
            comboBoxTimeFormat.SelectedItem = comboBoxTimeFormat.Items[formatIndex];

            // Matching is by exact string. If the saved zone is not listed, nothing is selected
            // and the control keeps its designer text.
            foreach (string s in DomainUpDownTimeZone.Items)
            {
                if (s.Equals(timeZone))
                {
                    DomainUpDownTimeZone.SelectedItem = s;
                    break;
                }
            }
			
			// comboBoxDST is sorted, so a mode's place in the list can differ from its place in
			// DSTModes, which is why the item is found by text.
			comboBoxDST.SelectedIndex = comboBoxDST.Items.IndexOf(DSTModes[(int)dstType]);

            int firstDayIndex = comboBoxFirstDayOfWeek.Items.IndexOf((firstDayOfWeek == DayOfWeek.Monday) ? Program.languageMng.timerSettings_monday : Program.languageMng.timerSettings_sunday);
			// Set only after the saved DST mode is selected, so a saved calibrate mode does not
			// pop up the date dialog on opening.
			showDSTDialog = true;
			comboBoxFirstDayOfWeek.SelectedIndex = (-1 < firstDayIndex) ? firstDayIndex : 0;
			
			// Nonzero saved coordinates replace the placeholder with empty text.
			if(longitudeDegrees != 0 || latitudeDegrees != 0)
			{
				comboBoxCity.Text = comboBoxCountry.Text = string.Empty;
			}
			
			// Selecting the country fires SelectedCountryChanged, which fills comboBoxCity, so the
			// city lookup below can only succeed after this step.
			if(!string.IsNullOrEmpty(country) && comboBoxCountry.Items.Contains(country))
			{
				comboBoxCountry.SelectedItem = comboBoxCountry.Items[comboBoxCountry.Items.IndexOf(country)];
			}
			
			if(!string.IsNullOrEmpty(city) && comboBoxCity.Items.Contains(city))
			{
				comboBoxCity.SelectedItem = comboBoxCity.Items[comboBoxCity.Items.IndexOf(city)];
			}

			// While this flag is false, numericUpDownDegrees_ValueChanged leaves country and city
			// alone, so loading the saved coordinates does not wipe the saved selection.
			longitudeOrLatitudeModiffied = false;
			// These run after the city selection, so the saved numbers replace the ones
			// comboBoxCity_SelectedIndexChanged read from the file.
			numericUpDownLongitudeDegrees.Value = longitudeDegrees;
			numericUpDownLatitudeDegrees.Value = latitudeDegrees;
			longitudeOrLatitudeModiffied = true;
		}
		
		private void comboBoxDST_SelectedIndexChanged(object sender, System.EventArgs e)
		{			
			if(showDSTDialog)
			{
				// Only the two calibrate modes need start and end dates, so only they open
				// EnterDST, seeded with the current dates.
				if(DSTModes[(int)ConfigurationManager.DSTMODE.CALIBRATE1] == (string)comboBoxDST.SelectedItem || DSTModes[(int)ConfigurationManager.DSTMODE.CALIBRATE2] == (string)comboBoxDST.SelectedItem)
				{
					EnterDST secondDialog = new EnterDST(comboBoxDST.SelectedItem.ToString(), StartingDate, EndingDate);
					DialogResult res = secondDialog.ShowDialog();
					
					if(DialogResult.OK == res)
					{
						StartingDate = secondDialog.StartingDate;
						EndingDate = secondDialog.EndingDate;
					}
					else
					{
                        // On cancel the choice falls back to the "none" text, or to the first
                        // item. Setting it raises this event again, but the new item is not a
                        // calibrate mode, so no second dialog opens.
                        int index = comboBoxDST.Items.IndexOf(Program.languageMng.timerSettings_none);
                        comboBoxDST.SelectedItem = (index > -1) ? comboBoxDST.Items[index] : comboBoxDST.Items[0];
					}
					secondDialog.Dispose();
				}
			}
		}
		
		private void comboBoxCountry_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			SelectedCountryChanged();
		}

		private void SelectedCountryChanged()
		{
			if (comboBoxCountry.SelectedItem != null)
			{
                // The city list is rebuilt from the file for every country change.
                comboBoxCity.Text = "--" + Program.languageMng.timerSettings_select + "--";
				comboBoxCity.Items.Clear();

                System.IO.StreamReader streamReader = new System.IO.StreamReader(Program.applicationPath + Program.mainDialog.astroCities, System.Text.Encoding.Unicode);
				string line = string.Empty;
	    		
    			while (!streamReader.EndOfStream)
				{
					line = streamReader.ReadLine();
					// Contains is only a cheap prefilter. The exact test on the first field keeps
					// out lines where the chosen name merely appears inside another country or
					// city.
					if (line.Contains(comboBoxCountry.Text) && !line.Contains("//"))
					{
						string[] linedata = line.Split(new char[] {';'}, StringSplitOptions.None);
						if (linedata[0] == comboBoxCountry.Text)
						{
							comboBoxCity.Items.Add(linedata[1]);
						}
					}
				}
				streamReader.Close();
			}
			else
			{
				comboBoxCity.Items.Clear();
				comboBoxCity.Text = "--" + Program.languageMng.timerSettings_select + "--";
			}
		}
		
		private void comboBoxCity_SelectedIndexChanged(object sender, System.EventArgs e)
		{
			if(comboBoxCity.SelectedItem != null)
			{
                System.IO.StreamReader streamReader = new System.IO.StreamReader(Program.applicationPath + Program.mainDialog.astroCities, System.Text.Encoding.Unicode);
				string line = string.Empty;

				// Filling the coordinates from the chosen city must not fire the clearing in
				// numericUpDownDegrees_ValueChanged, which would unselect the city just picked.
				longitudeOrLatitudeModiffied = false;
				
				while (!streamReader.EndOfStream)
				{
					line = streamReader.ReadLine();
					// Only the line whose first two fields are the chosen country and city updates
					// the fields.
					if (line.StartsWith(comboBoxCountry.Text + ";" + comboBoxCity.Text + ";") && !line.Contains("//"))
					{
						string[] linedata = line.Split(new char[] {';'}, StringSplitOptions.None);
						// Values outside the control's range throw ArgumentOutOfRangeException,
						// and non-numeric fields throw FormatException.
						numericUpDownLongitudeDegrees.Value = Convert.ToInt32(linedata[2]);
						numericUpDownLatitudeDegrees.Value = Convert.ToInt32(linedata[3]);

                        foreach (string s in DomainUpDownTimeZone.Items)
                        {
                            // The field's sign picks the separator and the text after it is
                            // compared with the item's text after the same sign. For example,
                            // "-3,5" gives '-' and "3,5", matching "GMT-3,5". An unsigned "5,5"
                            // gives '+' and matches "GMT+5,5".
                            char ch = (linedata[4].Contains("-") ? '-' : '+');
                            string dataFilter = (ch == '-') ? linedata[4].Split(new char[] { ch }, StringSplitOptions.None)[1] : linedata[4];

                            if (s.Contains(ch))
                            {
                                if (s.Split(new char[] { ch }, StringSplitOptions.None)[1] == dataFilter)
                                {
                                    DomainUpDownTimeZone.SelectedItem = s;
                                    break;
                                }
                            }
                        }
                    }
                }
                // Reenabled only after the file is read, so the two Value assignments above did
                // not clear the city.
                longitudeOrLatitudeModiffied = true;

                streamReader.Close();
			}
        }
			
		private void buttonOk_Click(System.Object sender, System.EventArgs e)
		{
			bool isAllOk = true;
			
			// Visibility stands in for isAstro, which is not stored.
			if(comboBoxCountry.Visible)
			{
				// In astro mode a remaining placeholder keeps the dialog open, because
				// DialogResult is never set. The drop-down lists show no placeholder text, so its
				// cases are checked: a country without its city, or neither with no coordinates.
				if(comboBoxCity.SelectedItem == null && (comboBoxCountry.SelectedItem != null || (numericUpDownLongitudeDegrees.Value == 0 && numericUpDownLatitudeDegrees.Value == 0)))
				{
					isAllOk = false;
				}
				else
				{
					// The Text of each up-down is parsed rather than its Value.
					longitudeDegrees = Convert.ToInt16(numericUpDownLongitudeDegrees.Text);
					latitudeDegrees = Convert.ToSByte(numericUpDownLatitudeDegrees.Text);
					country = comboBoxCountry.Text;
					city = comboBoxCity.Text;

                    // Holiday country goes straight into the configuration. Country texts starting
                    // with these two prefixes map to fixed names, and any other country is used as
                    // it is.
                    if(comboBoxCountry.Text.StartsWith("Deutschland"))
                    {
                        Program.configMng.holidayCountry = "Deutschland Baden-Württemberg";
                    }
                    else if(comboBoxCountry.Text.StartsWith("Russia"))
                    {
                        Program.configMng.holidayCountry = "Россия";
                    }
                    else
                    {
                        Program.configMng.holidayCountry = country;
                    }
				}
			}
				
			if(isAllOk)
			{
				// The list is sorted, so the mode is the chosen text's place in DSTModes.
				dstType = (ConfigurationManager.DSTMODE)Array.IndexOf(DSTModes, comboBoxDST.SelectedItem);
				// Any format text containing "24" means 24-hour, and anything else means 12-hour.
				timeFormat24h = comboBoxTimeFormat.Text.Contains("24");
				timeZone = (string)DomainUpDownTimeZone.SelectedItem;
				// Any text other than the localized Monday yields Sunday.
				firstDayOfWeek = (Program.languageMng.timerSettings_monday == comboBoxFirstDayOfWeek.Text) ? DayOfWeek.Monday : DayOfWeek.Sunday;

				DialogResult = System.Windows.Forms.DialogResult.OK;
			}
        }
		
		private void buttonCancel_Click(System.Object sender, System.EventArgs e)
		{
			DialogResult = System.Windows.Forms.DialogResult.Cancel;
		}
        #endregion

        private void UpdateControls()
        {
            labelTimerSetting.Text = Program.languageMng.timerSettings_header;
            labelTimeFormat.Text = Program.languageMng.timerSettings_timeFormat;
            labelTimeZone.Text = Program.languageMng.timerSettings_timeZone;
            labelDST.Text = Program.languageMng.timerSettings_DST;
            labelFDW.Text = Program.languageMng.timerSettings_FDW;
            labelCountry.Text = Program.languageMng.timerSettings_country;
            labelCity.Text = Program.languageMng.timerSettings_city;
            labelLongitude.Text = Program.languageMng.timerSettings_longitude;
            labelLatitude.Text = Program.languageMng.timerSettings_latitude;
            buttonOk.Text = Program.languageMng.timerSettings_okButton;
            buttonCancel.Text = Program.languageMng.timerSettings_cancelButton;
            // The constructor and the DST handler index this array by (int)DSTMODE, and
            // buttonOk_Click casts a position back to DSTMODE. The order of the array is therefore
            // the mapping between modes and their texts.
            DSTModes = new String[5] { Program.languageMng.timerSettings_autoUE, Program.languageMng.timerSettings_autoUS, Program.languageMng.timerSettings_calibrate1, Program.languageMng.timerSettings_calibrate2, Program.languageMng.timerSettings_none };
            // Clearing the list raises no dialog here, since showDSTDialog is still false.
            comboBoxDST.Items.Clear();
            comboBoxDST.Items.AddRange(DSTModes);
            comboBoxFirstDayOfWeek.Items.Clear();
            comboBoxFirstDayOfWeek.Items.AddRange(new String[2] { Program.languageMng.timerSettings_monday, Program.languageMng.timerSettings_sunday }); 
            comboBoxCity.Text = "--" + Program.languageMng.timerSettings_select + "--";
            comboBoxCountry.Text = "--" + Program.languageMng.timerSettings_select + "--";
        }

        /// <summary>
        /// Shared by both coordinate controls.
        /// </summary>
        private void numericUpDownDegrees_ValueChanged(object sender, EventArgs e)
		{
			if (longitudeOrLatitudeModiffied)
			{
				// Hand-entered coordinates no longer belong to a listed city. Unselecting a
				// selected country runs SelectedCountryChanged, which also empties the city list.
				comboBoxCountry.SelectedItem = null;
				comboBoxCity.SelectedItem = null;
				comboBoxCity.Text = string.Empty;
				comboBoxCountry.Text = string.Empty;

				// When both coordinates are zero, no location is chosen at all, so the placeholder
				// text returns.
				if(numericUpDownLatitudeDegrees.Value == 0 && numericUpDownLongitudeDegrees.Value == 0)
				{
                    comboBoxCity.Text = "--" + Program.languageMng.timerSettings_select + "--";
					comboBoxCountry.Text = "--" + Program.languageMng.timerSettings_select + "--";
				}
			}
		}
		
		#region Windows Form Designer generated code
		
		protected override void Dispose(bool disposing)
	    {
	        if (disposing)
	        {
	            if (components != null)
	            {
	                components.Dispose();
	            }
	        }
	        base.Dispose(disposing);
	    }
		
    	/// <summary>
    	/// The English item texts for DST mode and first day are replaced by UpdateControls. The
    	/// time zone items stay fixed and use a comma decimal, which city-file offsets must match
    	/// after the sign.
    	/// </summary>
    	private void InitializeComponent()
    	{
    		labelTimerSetting = new Label();
    		labelLongitude = new Label();
    		labelLongDegreesMark = new Label();
    		labelLatitude = new Label();
    		DomainUpDownTimeZone = new DomainUpDown();
    		comboBoxTimeFormat = new ComboBox();
    		buttonCancel = new Button();
    		buttonOk = new Button();
    		labelTimeFormat = new Label();
    		labelTimeZone = new Label();
    		comboBoxDST = new ComboBox();
    		labelDST = new Label();
    		labelCity = new Label();
    		labelCountry = new Label();
    		comboBoxCity = new ComboBox();
    		comboBoxCountry = new ComboBox();
    		labelLatDegreesMark = new Label();
    		labelFDW = new Label();
    		comboBoxFirstDayOfWeek = new ComboBox();
    		numericUpDownLongitudeDegrees = new NumericUpDown();
    		numericUpDownLatitudeDegrees = new NumericUpDown();
    		((ISupportInitialize)numericUpDownLongitudeDegrees).BeginInit();
    		((ISupportInitialize)numericUpDownLatitudeDegrees).BeginInit();
    		this.SuspendLayout();
    		// 
    		// labelTimerSetting
    		// 
    		labelTimerSetting.AutoSize = true;
    		labelTimerSetting.BackColor = System.Drawing.Color.Transparent;
    		labelTimerSetting.Font = new Font("Arial", 20F);
    		labelTimerSetting.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
    		labelTimerSetting.ImeMode = ImeMode.NoControl;
    		labelTimerSetting.Location = new Point(56, 157);
    		labelTimerSetting.Margin = new Padding(4, 0, 4, 0);
    		labelTimerSetting.Name = "labelTimerSetting";
    		labelTimerSetting.Size = new Size(189, 32);
    		labelTimerSetting.TabIndex = 41;
    		labelTimerSetting.Text = "Timer Settings";
    		// 
    		// labelLongitude
    		// 
    		labelLongitude.AutoSize = true;
    		labelLongitude.BackColor = System.Drawing.Color.Transparent;
    		labelLongitude.Font = new Font("Arial", 10F);
    		labelLongitude.Location = new Point(366, 386);
    		labelLongitude.MaximumSize = new Size(85, 32);
    		labelLongitude.Name = "labelLongitude";
    		labelLongitude.Size = new Size(75, 16);
    		labelLongitude.TabIndex = 41;
    		labelLongitude.Text = "Longitude:";
    		// 
    		// labelLongDegreesMark
    		// 
    		labelLongDegreesMark.AutoSize = true;
    		labelLongDegreesMark.BackColor = System.Drawing.Color.Transparent;
    		labelLongDegreesMark.Font = new Font("Arial", 10F);
    		labelLongDegreesMark.Location = new Point(529, 383);
    		labelLongDegreesMark.Name = "labelLongDegreesMark";
    		labelLongDegreesMark.Size = new Size(14, 16);
    		labelLongDegreesMark.TabIndex = 31;
    		labelLongDegreesMark.Text = "°";
    		// 
    		// labelLatitude
    		// 
    		labelLatitude.AutoSize = true;
    		labelLatitude.BackColor = System.Drawing.Color.Transparent;
    		labelLatitude.Font = new Font("Arial", 10F);
    		labelLatitude.Location = new Point(366, 456);
    		labelLatitude.MaximumSize = new Size(85, 32);
    		labelLatitude.Name = "labelLatitude";
    		labelLatitude.Size = new Size(63, 16);
    		labelLatitude.TabIndex = 41;
    		labelLatitude.Text = "Latitude:";
    		// 
    		// DomainUpDownTimeZone
    		// 
    		DomainUpDownTimeZone.BackColor = System.Drawing.Color.White;
    		DomainUpDownTimeZone.Font = new Font("Arial", 10F);
    		DomainUpDownTimeZone.Items.Add("GMT+14");
    		DomainUpDownTimeZone.Items.Add("GMT+13");
    		DomainUpDownTimeZone.Items.Add("GMT+12");
    		DomainUpDownTimeZone.Items.Add("GMT+11");
    		DomainUpDownTimeZone.Items.Add("GMT+10");
    		DomainUpDownTimeZone.Items.Add("GMT+9,5");
    		DomainUpDownTimeZone.Items.Add("GMT+9");
    		DomainUpDownTimeZone.Items.Add("GMT+8");
    		DomainUpDownTimeZone.Items.Add("GMT+7");
    		DomainUpDownTimeZone.Items.Add("GMT+6,5");
    		DomainUpDownTimeZone.Items.Add("GMT+6");
    		DomainUpDownTimeZone.Items.Add("GMT+5,75");
    		DomainUpDownTimeZone.Items.Add("GMT+5,5");
    		DomainUpDownTimeZone.Items.Add("GMT+5");
    		DomainUpDownTimeZone.Items.Add("GMT+4,5");
    		DomainUpDownTimeZone.Items.Add("GMT+4");
    		DomainUpDownTimeZone.Items.Add("GMT+3,5");
    		DomainUpDownTimeZone.Items.Add("GMT+3");
    		DomainUpDownTimeZone.Items.Add("GMT+2");
    		DomainUpDownTimeZone.Items.Add("GMT+1");
    		DomainUpDownTimeZone.Items.Add("GMT+0");
    		DomainUpDownTimeZone.Items.Add("GMT-1");
    		DomainUpDownTimeZone.Items.Add("GMT-2");
    		DomainUpDownTimeZone.Items.Add("GMT-3");
    		DomainUpDownTimeZone.Items.Add("GMT-3,5");
    		DomainUpDownTimeZone.Items.Add("GMT-4");
    		DomainUpDownTimeZone.Items.Add("GMT-4,5");
    		DomainUpDownTimeZone.Items.Add("GMT-5");
    		DomainUpDownTimeZone.Items.Add("GMT-5,5");
    		DomainUpDownTimeZone.Items.Add("GMT-5,75");
    		DomainUpDownTimeZone.Items.Add("GMT-6");
    		DomainUpDownTimeZone.Items.Add("GMT-6,5");
    		DomainUpDownTimeZone.Items.Add("GMT-7");
    		DomainUpDownTimeZone.Items.Add("GMT-8");
    		DomainUpDownTimeZone.Items.Add("GMT-9");
    		DomainUpDownTimeZone.Items.Add("GMT-9,5");
    		DomainUpDownTimeZone.Items.Add("GMT-10");
    		DomainUpDownTimeZone.Items.Add("GMT-11");
    		DomainUpDownTimeZone.Items.Add("GMT-12");
    		DomainUpDownTimeZone.Location = new Point(215, 315);
    		DomainUpDownTimeZone.Name = "DomainUpDownTimeZone";
    		DomainUpDownTimeZone.ReadOnly = true;
    		DomainUpDownTimeZone.Size = new Size(101, 23);
    		DomainUpDownTimeZone.TabIndex = 2;
    		DomainUpDownTimeZone.Text = "GMT";
    		// 
    		// comboBoxTimeFormat
    		// 
    		comboBoxTimeFormat.DropDownStyle = ComboBoxStyle.DropDownList;
    		comboBoxTimeFormat.Font = new Font("Arial", 10F);
    		comboBoxTimeFormat.FormattingEnabled = true;
    		comboBoxTimeFormat.ImeMode = ImeMode.On;
    		comboBoxTimeFormat.Items.AddRange(new object[] {
            "12 h",
            "24 h"});
    		comboBoxTimeFormat.Location = new Point(215, 245);
    		comboBoxTimeFormat.Name = "comboBoxTimeFormat";
    		comboBoxTimeFormat.Size = new Size(101, 24);
    		comboBoxTimeFormat.Sorted = true;
    		comboBoxTimeFormat.TabIndex = 1;
    		// 
    		// buttonCancel
    		// 
    		buttonCancel.BackColor = System.Drawing.Color.Gainsboro;
    		buttonCancel.Font = new Font("Arial", 12F);
    		buttonCancel.Location = new Point(787, 285);
    		buttonCancel.Margin = new Padding(3, 4, 3, 4);
    		buttonCancel.Name = "buttonCancel";
    		buttonCancel.Size = new Size(100, 30);
    		buttonCancel.TabIndex = 10;
    		buttonCancel.Text = "Cancel";
    		buttonCancel.UseVisualStyleBackColor = false;
    		buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
    		// 
    		// buttonOk
    		// 
    		buttonOk.BackColor = System.Drawing.Color.Gainsboro;
    		buttonOk.Font = new Font("Arial", 12F);
    		buttonOk.Location = new Point(680, 285);
    		buttonOk.Margin = new Padding(4);
    		buttonOk.Name = "buttonOk";
    		buttonOk.Size = new Size(100, 30);
    		buttonOk.TabIndex = 9;
    		buttonOk.Text = "Ok";
    		buttonOk.UseVisualStyleBackColor = false;
    		buttonOk.Click += new System.EventHandler(this.buttonOk_Click);
    		// 
    		// labelTimeFormat
    		// 
    		labelTimeFormat.AutoSize = true;
    		labelTimeFormat.BackColor = System.Drawing.Color.Transparent;
    		labelTimeFormat.Font = new Font("Arial", 10F);
    		labelTimeFormat.Location = new Point(59, 247);
    		labelTimeFormat.MaximumSize = new Size(141, 32);
    		labelTimeFormat.Name = "labelTimeFormat";
    		labelTimeFormat.Size = new Size(82, 16);
    		labelTimeFormat.TabIndex = 41;
    		labelTimeFormat.Text = "Time format";
    		// 
    		// labelTimeZone
    		// 
    		labelTimeZone.AutoSize = true;
    		labelTimeZone.BackColor = System.Drawing.Color.Transparent;
    		labelTimeZone.Font = new Font("Arial", 10F);
    		labelTimeZone.Location = new Point(59, 317);
    		labelTimeZone.MaximumSize = new Size(141, 32);
    		labelTimeZone.Name = "labelTimeZone";
    		labelTimeZone.Size = new Size(72, 16);
    		labelTimeZone.TabIndex = 41;
    		labelTimeZone.Text = "Time zone";
    		// 
    		// comboBoxDST
    		// 
    		comboBoxDST.DropDownStyle = ComboBoxStyle.DropDownList;
    		comboBoxDST.Font = new Font("Arial", 10F);
    		comboBoxDST.FormattingEnabled = true;
    		comboBoxDST.ImeMode = ImeMode.On;
    		comboBoxDST.Items.AddRange(new object[] {
            "Auto Europe",
            "Auto US",
            "Calibrate 1",
            "Calibrate 2",
            "None"});
    		comboBoxDST.Location = new Point(215, 383);
    		comboBoxDST.Name = "comboBoxDST";
    		comboBoxDST.Size = new Size(101, 24);
    		comboBoxDST.Sorted = true;
    		comboBoxDST.TabIndex = 3;
    		comboBoxDST.SelectedIndexChanged += new System.EventHandler(this.comboBoxDST_SelectedIndexChanged);
    		// 
    		// labelDST
    		// 
    		labelDST.AutoSize = true;
    		labelDST.BackColor = System.Drawing.Color.Transparent;
    		labelDST.Font = new Font("Arial", 10F);
    		labelDST.Location = new Point(59, 386);
    		labelDST.MaximumSize = new Size(141, 32);
    		labelDST.Name = "labelDST";
    		labelDST.Size = new Size(140, 16);
    		labelDST.TabIndex = 41;
    		labelDST.Text = "Daylight Saving Time";
    		// 
    		// labelCity
    		// 
    		labelCity.AutoSize = true;
    		labelCity.BackColor = System.Drawing.Color.Transparent;
    		labelCity.Font = new Font("Arial", 10F);
    		labelCity.Location = new Point(366, 317);
    		labelCity.MaximumSize = new Size(85, 32);
    		labelCity.Name = "labelCity";
    		labelCity.Size = new Size(36, 16);
    		labelCity.TabIndex = 41;
    		labelCity.Text = "City:";
    		// 
    		// labelCountry
    		// 
    		labelCountry.AutoSize = true;
    		labelCountry.BackColor = System.Drawing.Color.Transparent;
    		labelCountry.Font = new Font("Arial", 10F);
    		labelCountry.Location = new Point(366, 248);
    		labelCountry.MaximumSize = new Size(85, 32);
    		labelCountry.Name = "labelCountry";
    		labelCountry.Size = new Size(62, 16);
    		labelCountry.TabIndex = 41;
    		labelCountry.Text = "Country:";
    		// 
    		// comboBoxCity
    		// 
    		comboBoxCity.DropDownStyle = ComboBoxStyle.DropDownList;
    		comboBoxCity.Font = new Font("Arial", 10F);
    		comboBoxCity.FormattingEnabled = true;
    		comboBoxCity.Location = new Point(466, 314);
    		comboBoxCity.Name = "comboBoxCity";
    		comboBoxCity.Size = new Size(190, 24);
    		comboBoxCity.Sorted = true;
    		comboBoxCity.TabIndex = 6;
    		comboBoxCity.SelectedIndexChanged += new System.EventHandler(this.comboBoxCity_SelectedIndexChanged);
    		// 
    		// comboBoxCountry
    		// 
    		comboBoxCountry.DropDownStyle = ComboBoxStyle.DropDownList;
    		comboBoxCountry.Font = new Font("Arial", 10F);
    		comboBoxCountry.FormattingEnabled = true;
    		comboBoxCountry.ImeMode = ImeMode.On;
    		comboBoxCountry.Location = new Point(466, 244);
    		comboBoxCountry.Name = "comboBoxCountry";
    		comboBoxCountry.Size = new Size(190, 24);
    		comboBoxCountry.Sorted = true;
    		comboBoxCountry.TabIndex = 5;
    		comboBoxCountry.SelectedIndexChanged += new System.EventHandler(this.comboBoxCountry_SelectedIndexChanged);
    		// 
    		// labelLatDegreesMark
    		// 
    		labelLatDegreesMark.AutoSize = true;
    		labelLatDegreesMark.BackColor = System.Drawing.Color.Transparent;
    		labelLatDegreesMark.Font = new Font("Arial", 10F);
    		labelLatDegreesMark.Location = new Point(528, 453);
    		labelLatDegreesMark.Name = "labelLatDegreesMark";
    		labelLatDegreesMark.Size = new Size(14, 16);
    		labelLatDegreesMark.TabIndex = 31;
    		labelLatDegreesMark.Text = "°";
    		// 
    		// labelFDW
    		// 
    		labelFDW.AutoSize = true;
    		labelFDW.BackColor = System.Drawing.Color.Transparent;
    		labelFDW.Font = new Font("Arial", 10F);
    		labelFDW.Location = new Point(59, 453);
    		labelFDW.MaximumSize = new Size(141, 32);
    		labelFDW.Name = "labelFDW";
    		labelFDW.Size = new Size(121, 16);
    		labelFDW.TabIndex = 41;
    		labelFDW.Text = "First Day of Week";
    		// 
    		// comboBoxFirstDayOfWeek
    		// 
    		comboBoxFirstDayOfWeek.DropDownStyle = ComboBoxStyle.DropDownList;
    		comboBoxFirstDayOfWeek.Font = new Font("Arial", 10F);
    		comboBoxFirstDayOfWeek.FormattingEnabled = true;
    		comboBoxFirstDayOfWeek.ImeMode = ImeMode.On;
    		comboBoxFirstDayOfWeek.Items.AddRange(new object[] {
            "Monday",
            "Sunday"});
    		comboBoxFirstDayOfWeek.Location = new Point(215, 450);
    		comboBoxFirstDayOfWeek.Name = "comboBoxFirstDayOfWeek";
    		comboBoxFirstDayOfWeek.Size = new Size(101, 24);
    		comboBoxFirstDayOfWeek.Sorted = true;
    		comboBoxFirstDayOfWeek.TabIndex = 4;
    		// 
    		// numericUpDownLongitudeDegrees
    		// 
    		numericUpDownLongitudeDegrees.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
    		numericUpDownLongitudeDegrees.Location = new Point(466, 384);
    		numericUpDownLongitudeDegrees.Maximum = new decimal(new int[] {
            180,
            0,
            0,
            0});
    		numericUpDownLongitudeDegrees.Minimum = new decimal(new int[] {
            180,
            0,
            0,
            -2147483648});
    		numericUpDownLongitudeDegrees.Name = "numericUpDownLongitudeDegrees";
    		numericUpDownLongitudeDegrees.Size = new Size(56, 23);
    		numericUpDownLongitudeDegrees.TabIndex = 7;
    		numericUpDownLongitudeDegrees.TextAlign = HorizontalAlignment.Center;
    		numericUpDownLongitudeDegrees.ValueChanged += new System.EventHandler(this.numericUpDownDegrees_ValueChanged);
    		// 
    		// numericUpDownLatitudeDegrees
    		// 
    		numericUpDownLatitudeDegrees.Font = new Font("Arial", 10F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
    		numericUpDownLatitudeDegrees.Location = new Point(466, 454);
    		numericUpDownLatitudeDegrees.Maximum = new decimal(new int[] {
            90,
            0,
            0,
            0});
    		numericUpDownLatitudeDegrees.Minimum = new decimal(new int[] {
            90,
            0,
            0,
            -2147483648});
    		numericUpDownLatitudeDegrees.Name = "numericUpDownLatitudeDegrees";
    		numericUpDownLatitudeDegrees.Size = new Size(56, 23);
    		numericUpDownLatitudeDegrees.TabIndex = 8;
    		numericUpDownLatitudeDegrees.TextAlign = HorizontalAlignment.Center;
    		numericUpDownLatitudeDegrees.ValueChanged += new System.EventHandler(this.numericUpDownDegrees_ValueChanged);
    		// 
    		// TimerSettings
    		// 
    		AutoScaleDimensions = new SizeF(6F, 13F);
    		AutoScaleMode = AutoScaleMode.Font;
    		BackColor = System.Drawing.Color.White;
    		ClientSize = new Size(951, 585);
    		Controls.Add(numericUpDownLatitudeDegrees);
    		Controls.Add(numericUpDownLongitudeDegrees);
    		Controls.Add(labelFDW);
    		Controls.Add(comboBoxFirstDayOfWeek);
    		Controls.Add(comboBoxCountry);
    		Controls.Add(comboBoxCity);
    		Controls.Add(DomainUpDownTimeZone);
    		Controls.Add(labelLongitude);
    		Controls.Add(labelCountry);
    		Controls.Add(labelLatDegreesMark);
    		Controls.Add(labelTimeZone);
    		Controls.Add(labelLongDegreesMark);
    		Controls.Add(labelCity);
    		Controls.Add(labelLatitude);
    		Controls.Add(labelDST);
    		Controls.Add(comboBoxDST);
    		Controls.Add(labelTimeFormat);
    		Controls.Add(comboBoxTimeFormat);
    		Controls.Add(buttonCancel);
    		Controls.Add(buttonOk);
    		Controls.Add(labelTimerSetting);
    		FormBorderStyle = FormBorderStyle.None;
    		Name = "TimerSettings";
    		ShowInTaskbar = false;
    		StartPosition = FormStartPosition.CenterScreen;
    		Text = "Form3";
    		((ISupportInitialize)numericUpDownLongitudeDegrees).EndInit();
    		((ISupportInitialize)numericUpDownLatitudeDegrees).EndInit();
    		this.ResumeLayout(false);
    		this.PerformLayout();
    	}

		#endregion
	}
}
