/*
 * Drives the main window's program editors, their modal dialogs and some table controls directly,
 * and checks the events left in the window's event manager. WithDialogs runs an action and answers
 * the dialogs it opens in queue order from a UI timer; a dialog left without an answer is
 * cancelled, so a wrong path fails instead of blocking. NewProgram creates a program through
 * File/New, with its timer and settings dialogs, and shows one program tab. AddAnnualPulse,
 * SaveAstroProgram and EditAstroProgramEnd then build or change events as clicks in the graphs,
 * tables and astro fields would. Shared settings, such as the summer time or
 * Program.applicationPath, are put back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SW_Tool.Tests
{
    // The dialogs and controls that create and edit programs, as the main window uses them
    public class ProgramDialogsTests
    {
        // An answer to the next dialog of type T
        private static KeyValuePair<Type, Action<Form>> Answer<T>(Action<T> answer) where T : Form
        {
            // The key is the dialog type that WithDialogs matches, and the cast succeeds because
            // WithDialogs hands over only forms that are instances of that type.
            return new KeyValuePair<Type, Action<Form>>(typeof(T), form => answer((T)form));
        }

        /// <summary>
        /// Runs the action and answers the modal dialogs it opens, in the order given. An answer
        /// runs from the dialog's own message loop, so it may open further dialogs. A dialog that
        /// nobody answers is cancelled after two seconds, so a test fails instead of hanging.
        /// </summary>
        private static void WithDialogs(Action action, params KeyValuePair<Type, Action<Form>>[] answers)
        {
            // Answers are taken strictly in the order given; while the answer at the front matches
            // no open dialog, no other answer is used.
            Queue<KeyValuePair<Type, Action<Form>>> pending = new Queue<KeyValuePair<Type, Action<Form>>>(answers);
            // Each dialog is answered once, even while it stays open beneath a nested dialog that
            // its answer opened.
            List<Form> answered = new List<Form>();
            // Counts the 20 ms ticks with a dialog open but no matching answer. After 100 of them,
            // two seconds, every such dialog is given Cancel, which ends its modal loop; the count
            // restarts when a dialog is answered.
            int idleTicks = 0;
            Timer timer = new Timer { Interval = 20 };
            timer.Tick += (sender, e) =>
            {
                List<Form> open = new List<Form>();
                foreach (Form form in Application.OpenForms)
                {
                    // A form whose DialogResult is already set is closing, so it is neither
                    // answered nor cancelled again.
                    if (form.Visible && form != Program.mainDialog && DialogResult.None == form.DialogResult && !answered.Contains(form))
                        open.Add(form);
                }
                // Find takes the first open form of the front answer's type; Answer<Form> matches
                // any open dialog.
                Form dialog = 0 < pending.Count ? open.Find(pending.Peek().Key.IsInstanceOfType) : null;
                if (null != dialog)
                {
                    idleTicks = 0;
                    answered.Add(dialog);
                    Action<Form> answer = pending.Dequeue().Value;
                    // BeginInvoke lets this tick return first. The answer then runs from the
                    // dialog's own message loop and may open further modal dialogs, which later
                    // ticks answer.
                    dialog.BeginInvoke((Action)(() => answer(dialog)));
                }
                else if (0 < open.Count && 100 < ++idleTicks)
                    open.ForEach(form => form.DialogResult = DialogResult.Cancel);
            };
            timer.Start();
            try
            {
                action();
            }
            finally
            {
                // The timer is disposed even when the action throws, so it cannot answer the
                // dialogs of a later test.
                timer.Dispose();
            }
            // A leftover answer means that an expected dialog never opened.
            Assert.Empty(pending);
        }

        private static object Invoke(object target, string method, params object[] arguments)
        {
            // The method is found by name alone, so null arguments are allowed, but the name must
            // not be overloaded.
            return target.GetType().GetMethod(method, BindingFlags.NonPublic | BindingFlags.Instance).Invoke(target, arguments);
        }

        private static object Get(object target, string field)
        {
            return target.GetType().GetField(field, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        private static Event_Manager Events(Dialog_MainDialog window)
        {
            // eventMng stays null until a timer's managers are created, which NewProgram checks.
            return (Event_Manager)Get(window, "eventMng");
        }

        /// <summary>
        /// The window with a new program for the model, chosen as File/New does: the timer dialog,
        /// then for a model without weekly holidays the settings dialog, answered by settings or
        /// with OK. The program tab of that name is shown.
        /// </summary>
        private static Dialog_MainDialog NewProgram(string model, string tab, params KeyValuePair<Type, Action<Form>>[] settings)
        {
            Dialog_MainDialog window = TestEnvironment.Start();
            window.SetUpHolidays(DateTime.Now.Year);
            // With fileSaved true, SelectNewTimer does not ask to save the earlier program first.
            window.fileSaved = true;
            // File/New is offered once a program exists.
            if (null == Get(window, "eventMng"))
            {
                // A manager for a timer of the same model makes eventMng non-null, which File/New
                // needs.
                Program.usedTimer = new WelnodexTimer(model);
                Invoke(window, "CreateManagerForTimer");
            }
            List<KeyValuePair<Type, Action<Form>>> answers = new List<KeyValuePair<Type, Action<Form>>>();
            // The model combo box holds the timer entries of availableTimers, so the answer
            // selects the entry with that name, not a text.
            answers.Add(Answer<Dialog_SelectTimer>(dialog =>
            {
                ((ComboBox)Get(dialog, "comboBoxModel")).SelectedItem = Program.configMng.availableTimers.Find(t => t.name == model);
                Invoke(dialog, "okButton_Click", null, EventArgs.Empty);
            }));
            // Settings that are given replace the default answer. Without them, a model whose
            // weeklyHoliday is set expects no settings dialog, and any other model gets OK on its
            // settings dialog.
            if (0 < settings.Length)
                answers.AddRange(settings);
            else if (!Program.configMng.availableTimers.Find(t => t.name == model).weeklyHoliday)
                answers.Add(Answer<Form>(dialog => Invoke(dialog, dialog is TimerSettings ? "buttonOk_Click" : "okButton_Click", null, EventArgs.Empty)));
            // SelectNewTimer(false) is the File/New path; the extensions test calls it with true.
            WithDialogs(() => Invoke(window, "SelectNewTimer", false), answers.ToArray());
            ((TabControl)Get(window, "programsTabControl")).SelectedTab = (TabPage)Get(window, tab);
            return window;
        }

        /// <summary>
        /// Two weeks of July 2024, used as the chosen dates in the calendar.
        /// </summary>
        private static readonly DateRange Summer = new DateRange(new DateTime(2024, 7, 1), new DateTime(2024, 7, 14));
        /// <summary>
        /// Christmas Day 2024 as a one-day United Kingdom holiday, put into the calendar's fixed
        /// holidays.
        /// </summary>
        private static readonly DateRange Christmas = new DateRange(new DateTime(2024, 12, 25), new DateTime(2024, 12, 25), true, "United Kingdom", "Christmas Day", true);

        // A 1 second pulse at 12:30 on channel 1, on the summer dates and Christmas, every year
        private static Event AddAnnualPulse(Dialog_MainDialog window)
        {
            // The pulse button selects the program type that the next click in the graph creates.
            Invoke(window, "pulseButton_Click", window, EventArgs.Empty);
            // The graph has 12 columns an hour, five minutes each, so column 12 * 12 + 6 is 12:30;
            // row 0 gives channel 1, as the test below asserts.
            WithDialogs(() => Invoke(window, "annualGraphDataGridView_CellContentClick", window, new DataGridViewCellEventArgs(12 * 12 + 6, 0)),
                Answer<Dialog_PulseCycleSettings>(pulse => Invoke(pulse, "okButton_Click", null, EventArgs.Empty)),
                Answer<PopUpCalendar>(calendar =>
                {
                    // The answer fills the calendar's lists directly before Apply, in place of
                    // clicks on dates.
                    calendar.selectedDates.Add(Summer);
                    calendar.fixedHolidays.Add(Christmas);
                    Invoke(calendar, "buttonApply_Click", null, EventArgs.Empty);
                }),
                Answer<AROrNon>(question => Invoke(question, "buttonAR_Click", null, EventArgs.Empty)));
            // buttonAR_Click on the last question gives the one ANNUALLY event asserted below;
            // Assert.Single checks there is exactly one annual event and returns it.
            return Assert.Single(Events(window).annualEvents);
        }

        [Fact]
        public void AnnualPulseOnChosenDatesEveryYear()
        {
            Event pulse = AddAnnualPulse(NewProgram("Astro 4", "annualTabPage"));

            Assert.Equal(PROGRAM_ID.PULSE, pulse.id);
            Assert.Equal(PROGRAM_TYPE.ANNUALLY, pulse.type);
            Assert.Equal(new[] { 12, 30, 12, 30, 1 }, new[] { pulse.startingHour, pulse.startingMinute, pulse.endingHour, pulse.endingMinute, pulse.pulseSecond });
            // The stored list holds the holiday before the summer range.
            Assert.Equal(new[] { Christmas, Summer }, pulse.dateRange);
            // All eight weekday flags are set for this annual program.
            Assert.Equal(new[] { 1, 1, 1, 1, 1, 1, 1, 1 }, pulse.startingWeekday);
            Assert.Equal(new[] { 1 }, pulse.channel);
        }

        [Fact]
        public void AnnualProgramForThisYearOnHolidaysSplitsOffTheFloatingOnes()
        {
            Dialog_MainDialog window = NewProgram("Top 2", "annualTabPage");
            // Two years ahead, so the floating holiday needs dates for three years: this year,
            // next year and lastYear.
            int lastYear = DateTime.Now.Year + 2;
            Invoke(window, "onOffButton_Click", window, EventArgs.Empty);
            // The first click, at column 8 * 12 (08:00), sets the start; the second, at 18:00,
            // ends the on/off and opens the calendar.
            Invoke(window, "annualGraphDataGridView_CellContentClick", window, new DataGridViewCellEventArgs(8 * 12, 0));
            // The answers nest: the calendar's Holidays button opens HolidayDateSelection, whose
            // Holidays button opens the holiday list. buttonANR_Click on the question then leads
            // to the YearForFloating question answered last.
            WithDialogs(() => Invoke(window, "annualGraphDataGridView_CellContentClick", window, new DataGridViewCellEventArgs(18 * 12, 0)),
                Answer<PopUpCalendar>(calendar =>
                {
                    Invoke(calendar, "buttonHolidays_Click", null, EventArgs.Empty);
                    Invoke(calendar, "buttonApply_Click", null, EventArgs.Empty);
                }),
                Answer<HolidayDateSelection>(selection => Invoke(selection, "buttonHolidays_Click", null, EventArgs.Empty)),
                Answer<Dialog_HolidaysOther>(holidays =>
                {
                    // Only Christmas Day and Easter Monday stay checked; every other listed
                    // holiday is unchecked.
                    foreach (ListViewItem item in ((ListView)Get(holidays, "listViewHolidays")).Items)
                        item.Checked = item.Text == "Christmas Day" || item.Text == "Easter Monday";
                    Invoke(holidays, "buttonOk_Click", null, EventArgs.Empty);
                }),
                Answer<AROrNon>(question => Invoke(question, "buttonANR_Click", null, EventArgs.Empty)),
                Answer<YearForFloating>(year =>
                {
                    ((NumericUpDown)Get(year, "numericUpDownYear")).Value = lastYear;
                    Invoke(year, "buttonOk_Click", null, EventArgs.Empty);
                }));

            // The fixed holiday stays in a yearly program; Easter Monday gets its own dates up to
            // the year asked for.
            List<Event> events = Events(window).annualEvents;
            Assert.Equal(2, events.Count);
            Assert.Equal(PROGRAM_TYPE.ANNUALLY, events[0].type);
            DateRange christmas = Assert.Single(events[0].dateRange);
            Assert.Equal(new[] { 12, 25 }, new[] { christmas.from.Month, christmas.from.Day });
            Assert.True(christmas.fixedDay);
            Assert.Equal(PROGRAM_TYPE.SINGLEDAY_ANNUAL, events[1].type);
            // Easter Monday moves from year to year, so it gets one dated range for each year,
            // each on a Monday.
            Assert.Equal(new[] { lastYear - 2, lastYear - 1, lastYear }, events[1].dateRange.ConvertAll(d => d.from.Year));
            Assert.All(events[1].dateRange, d => Assert.Equal(DayOfWeek.Monday, d.from.DayOfWeek));
            // Both programs keep the 08:00 to 18:00 times.
            Assert.All(events, e => Assert.Equal(new[] { 8, 0, 18, 0 }, new[] { e.startingHour, e.startingMinute, e.endingHour, e.endingMinute }));
        }

        [Fact]
        public void ExtensionsOfTheSameModelKeepTheProgramAndAddChannels()
        {
            Dialog_MainDialog window = NewProgram("Astro 4", "annualTabPage");
            Event pulse = AddAnnualPulse(window);
            // Not asked to save first
            window.fileSaved = true;

            // SelectNewTimer(true) returns the dialog result, which must be OK.
            WithDialogs(() => Assert.Equal(DialogResult.OK, Invoke(window, "SelectNewTimer", true)),
                Answer<Dialog_SelectTimer>(dialog =>
                {
                    ((ComboBox)Get(dialog, "comboBoxExtensions")).SelectedIndex = 2;
                    // Extension index 2 gives the eight channels asserted below, and the settings
                    // dialog that follows is answered with OK.
                    Invoke(dialog, "okButton_Click", null, EventArgs.Empty);
                }),
                Answer<TimerSettings>(settings => Invoke(settings, "buttonOk_Click", null, EventArgs.Empty)));

            Assert.Equal(8, Program.usedTimer.TotalChannels);
            Assert.Equal(8, ((TabControl)Get(window, "channelsTabControl")).TabCount);
            // Assert.Same checks that the existing event object is kept, not rebuilt.
            Assert.Same(pulse, Assert.Single(Events(window).annualEvents));
        }

        [Fact]
        public void CancellingTheRepeatQuestionLeavesAnEditedProgramAsItWas()
        {
            Dialog_MainDialog window = NewProgram("Astro 4", "annualTabPage");
            Event pulse = AddAnnualPulse(window);

            // A double click on cell 1 of row 0 opens the first annual program's dates in the
            // calendar.
            WithDialogs(() => Invoke(window, "annualTableDataGridView_CellDoubleClick", window, new DataGridViewCellEventArgs(1, 0)),
                Answer<PopUpCalendar>(calendar =>
                {
                    // Selecting 1 July touches the Summer range, which removes it from the chosen
                    // dates, as the calendar test shows.
                    Invoke(calendar, "monthCalendar_DateSelected", null, new DateRangeEventArgs(Summer.from, Summer.from));
                    Invoke(calendar, "buttonApply_Click", null, EventArgs.Empty);
                }),
                Answer<AROrNon>(question => Invoke(question, "buttonCancel_Click", null, EventArgs.Empty)));

            // Cancel on the question must drop the changed dates, so the event still holds Summer
            // and stays ANNUALLY.
            Assert.Same(pulse, Assert.Single(Events(window).annualEvents));
            Assert.Equal(new[] { Christmas, Summer }, pulse.dateRange);
            Assert.Equal(PROGRAM_TYPE.ANNUALLY, pulse.type);
        }

        [Fact]
        public void TheTimeCellsOfATableEditTheProgram()
        {
            Dialog_MainDialog window = NewProgram("Astro 4", "annualTabPage");
            Event pulse = AddAnnualPulse(window);
            DataGridView table = (DataGridView)Get(window, "annualTableDataGridView");
            // The pulse's minutes and seconds, shown as "mm:ss"
            table.CurrentCell = table.Rows[0].Cells[5];
            Assert.True(table.BeginEdit(true));
            ((DateTimePicker)table.EditingControl).Value = new DateTime(2024, 1, 1, 0, 2, 7);
            Assert.True(table.EndEdit());

            // Only minutes and seconds are taken from the picker: 00:02:07 gives minute 2 and
            // second 7, with day and hour 0.
            Assert.Equal(new[] { 0, 0, 2, 7 }, new[] { pulse.pulseDay, pulse.pulseHour, pulse.pulseMinute, pulse.pulseSecond });
        }

        [Fact]
        public void AWeeklyProgramGetsTheHolidayPeriod()
        {
            Dialog_MainDialog window = NewProgram("Digital 2", "weeklyTabPage");
            ((CheckBox)Get(window, "holidayCheckBox")).Checked = true;
            // With the holiday box checked, finishing the on/off opens Dialog_HolidaySettings.
            Invoke(window, "onOffButton_Click", window, EventArgs.Empty);
            // Row 0 at 08:00 starts the on/off; row 4 at 17:00 ends it and opens the holiday
            // dialog.
            Invoke(window, "weeklyGraphDataGridView_CellContentClick", window, new DataGridViewCellEventArgs(8 * 12, 0));
            WithDialogs(() => Invoke(window, "weeklyGraphDataGridView_CellContentClick", window, new DataGridViewCellEventArgs(17 * 12, 4)),
                Answer<Dialog_HolidaySettings>(holiday =>
                {
                    ((DateTimePicker)Get(holiday, "dateTimePickerStart")).Value = new DateTime(2024, 12, 24);
                    ((DateTimePicker)Get(holiday, "dateTimePickerEnd")).Value = new DateTime(2025, 1, 6);
                    Invoke(holiday, "okButton_Click", null, EventArgs.Empty);
                }));

            Event onOff = Assert.Single(Events(window).weeklyEvents);
            Assert.True(onOff.holiday);
            // Only the month and day of each end are kept, even for a period from 24 December to 6
            // January across the year's end.
            Assert.Equal(new[] { 12, 24, 1, 6 }, new[] { onOff.holidayStartingMonth, onOff.holidayStartingDay, onOff.holidayEndingMonth, onOff.holidayEndingDay });
        }

        // The entered dates are taken; a begin later than the end moves the end up to it.
        [Theory]
        [InlineData(3, 25, 10, 28)]
        [InlineData(11, 4, 11, 4)]
        public void CalibratedDaylightSavingTakesTheEnteredDates(int beginMonth, int beginDay, int endMonth, int endDay)
        {
            // Start runs first so that configMng exists before its summer-time values are saved
            // for the finally block.
            TestEnvironment.Start();
            ConfigurationManager.DSTMODE mode = Program.configMng.DSTSet;
            DateTime start = Program.configMng.DSTStart, end = Program.configMng.DSTEnd;
            try
            {
                // The answers replace NewProgram's default: choosing the first calibrated mode and
                // OK opens EnterDST, which the second answer fills.
                NewProgram("Astro 4", "astroTabPage",
                    Answer<TimerSettings>(settings =>
                    {
                        ((ComboBox)Get(settings, "comboBoxDST")).SelectedItem = Program.languageMng.timerSettings_calibrate1;
                        Invoke(settings, "buttonOk_Click", null, EventArgs.Empty);
                    }),
                    Answer<EnterDST>(dst =>
                    {
                        ((CustomControls.DatePicker)Get(dst, "dateTimePickerDateBegin")).Value = new DateTime(2012, 3, 25);
                        ((CustomControls.DatePicker)Get(dst, "dateTimePickerDateEnd")).Value = new DateTime(2012, 10, 28);
                        ((CustomControls.DatePicker)Get(dst, "dateTimePickerDateBegin")).Value = new DateTime(2012, beginMonth, beginDay);
                        // Begin and end are first set to 25 March and 28 October, so every case
                        // starts from the same end. Then begin is set: 25 March keeps 28 October
                        // as the end, while 4 November lies after 28 October, so the end moves up
                        // to 4 November.
                        Invoke(dst, "buttonOk_Click", null, EventArgs.Empty);
                    }));

                Assert.Equal(ConfigurationManager.DSTMODE.CALIBRATE1, Program.configMng.DSTSet);
                Assert.Equal(new DateTime(2012, beginMonth, beginDay), Program.configMng.DSTStart);
                Assert.Equal(new DateTime(2012, endMonth, endDay), Program.configMng.DSTEnd);
            }
            finally
            {
                // The three summer-time settings are shared, so they are put back even after a
                // failed assertion.
                Program.configMng.DSTSet = mode;
                Program.configMng.DSTStart = start;
                Program.configMng.DSTEnd = end;
            }
        }

        [Fact]
        public void AstroProgramWithSunrisePulseOnADateRange()
        {
            Dialog_MainDialog window = NewProgram("Astro 4", "astroTabPage");
            // Choosing Pulse for sunrise opens AstroPulse at once, so the selection itself runs
            // inside WithDialogs.
            WithDialogs(() => ((ComboBox)Get(window, "sunriseProgramComboBox")).SelectedItem = Program.languageMng.g11n_Pulse,
                Answer<AstroPulse>(pulse =>
                {
                    // settings is read back as hour, minute and second, and setting DialogResult
                    // closes the modal dialog without its OK handler.
                    pulse.settings = new[] { 0, 2, 30 };
                    pulse.DialogResult = DialogResult.OK;
                }));
            ((ComboBox)Get(window, "sunsetProgramComboBox")).SelectedItem = Program.languageMng.g11n_None;
            ((CustomControls.DatePicker)Get(window, "fromDateTimePicker")).Value = new DateTime(2012, 3, 1);
            ((CustomControls.DatePicker)Get(window, "toDateTimePicker")).Value = new DateTime(2012, 10, 31);
            // With sunset set to none, the save must give a single astro event, the sunrise pulse
            // on 1 March to 31 October.
            Invoke(window, "saveProgramButton_Click", window, EventArgs.Empty);

            Event astro = Assert.Single(Events(window).astroEvents);
            Assert.Equal(PROGRAM_ID.PULSE, astro.id);
            Assert.Equal(new[] { 0, 2, 30 }, new[] { astro.pulseHour, astro.pulseMinute, astro.pulseSecond });
            Assert.Equal(new DateTime(2012, 3, 1), astro.dateRange[0].from);
            Assert.Equal(new DateTime(2012, 10, 31), astro.dateRange[0].to);
        }

        [Fact]
        public void ATickedWeekdayInATableChangesItsEventOnce()
        {
            Dialog_MainDialog window = NewProgram("Top 2", "weeklyTabPage");
            Invoke(window, "pulseButton_Click", window, EventArgs.Empty);
            WithDialogs(() => Invoke(window, "weeklyGraphDataGridView_CellContentClick", window, new DataGridViewCellEventArgs(12 * 12, 0)),
                Answer<Dialog_PulseCycleSettings>(pulse => Invoke(pulse, "okButton_Click", null, EventArgs.Empty)));
            DataGridView table = (DataGridView)Get(window, "weeklyTableDataGridView");
            // The click on Friday's check box, as the mouse and the space key raise it
            table.CurrentCell = table.Rows[0].Cells[7 + 4];
            // Monday comes from the click on the graph's row 0, and this one raise of the content
            // click must add Friday, index 4, without toggling it back.
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { new DataGridViewCellEventArgs(7 + 4, 0) });

            Event pulse = Assert.Single(Events(window).weeklyEvents);
            Assert.Equal(new[] { 1, 0, 0, 0, 1, 0, 0, 0 }, pulse.startingWeekday);
        }

        [Fact]
        public void TheAnnualGraphScrollsOverItsHiddenDetailRows()
        {
            Dialog_MainDialog window = NewProgram("Top 2", "annualTabPage");
            AddAnnualPulse(window);
            // Refreshing the channel tab rebuilds the graph, and at least one of its detail rows
            // is hidden.
            Invoke(window, "channelsTabControl_SelectedIndexChanged", null, null);
            DataGridView graph = (DataGridView)Get(window, "annualGraphDataGridView");
            // The scroll that follows must run without an exception over a graph that has hidden
            // rows; the test makes no further assertion.
            Assert.Contains(graph.Rows.Cast<DataGridViewRow>(), row => !row.Visible);

            // The scroll that a click in the graph raises
            Invoke(window, "annualGraphDataGridView_Scroll", graph, new ScrollEventArgs(ScrollEventType.EndScroll, 0));
        }

        [Fact]
        public void ALaterAstroProgramOnAChannelGetsTheChannelsLocation()
        {
            Dialog_MainDialog window = NewProgram("Top 2 Astro", "astroTabPage");
            ((TextBox)Get(window, "longitudeDegreesTextBox")).Text = "13";
            ((TextBox)Get(window, "longitudeMinutesTextBox")).Text = "24";
            ((TextBox)Get(window, "latitudeDegreesTextBox")).Text = "52";
            ((TextBox)Get(window, "latitudeMinutesTextBox")).Text = "31";
            ((TextBox)Get(window, "textBoxTimeZone")).Text = "+";
            ((DomainUpDown)Get(window, "timeZoneDomainUpDown")).SelectedItem = "1:00";
            ((RadioButton)Get(window, "radioButtonAuto")).Checked = true;
            ((ComboBox)Get(window, "sunriseProgramComboBox")).SelectedItem = Program.languageMng.g11n_On;
            ((ComboBox)Get(window, "sunsetProgramComboBox")).SelectedItem = Program.languageMng.g11n_Off;
            ((CheckBox)Get(window, "checkBoxSaturday")).Checked = ((CheckBox)Get(window, "checkBoxSunday")).Checked = false;
            // The first save stores longitude 13°24', latitude 52°31', time zone +1:00 and
            // automatic summer time for the channel.
            Invoke(window, "saveProgramButton_Click", window, EventArgs.Empty);
            // The weekend on the same dates, the channel's boxes now disabled
            foreach (string day in new[] { "checkBoxDaily", "checkBoxMonday", "checkBoxTuesday", "checkBoxWednesday", "checkBoxThursday", "checkBoxFriday" })
                ((CheckBox)Get(window, day)).Checked = false;
            ((CheckBox)Get(window, "checkBoxSaturday")).Checked = ((CheckBox)Get(window, "checkBoxSunday")).Checked = true;
            // The second save does not set the location fields again, so the values below must
            // come from the channel's first program.
            Invoke(window, "saveProgramButton_Click", window, EventArgs.Empty);

            List<Event> astro = Events(window).astroEvents;
            Assert.Equal(2, astro.Count);
            // The second program must hold the same location, time zone sign, one-hour zone and
            // Auto summer time as the first.
            Assert.Equal(new object[] { 13, 24, 52, 31, "+", new TimeSpan(1, 0, 0), "Auto" },
                new object[] { astro[1].longitudeDegrees, astro[1].longitudeMinute, astro[1].latitudeDegrees, astro[1].latitudeMinute, astro[1].timeZoneSign, astro[1].timeZone, astro[1].dstConf });
            // Both programs also share the same summer-time start.
            Assert.Equal(astro[0].dst.Start, astro[1].dst.Start);
        }

        [Fact]
        public void NewFromATopModelToAV10ModelReachesItsTabs()
        {
            // The first call leaves a Top 2 Astro program, and the second runs File/New from it to
            // Astro 4.
            NewProgram("Top 2 Astro", "astroTabPage");
            Dialog_MainDialog window = NewProgram("Astro 4", "astroTabPage");

            Assert.Equal("Astro 4", Program.usedTimer.name);
            Assert.Same(Get(window, "astroTabPage"), ((TabControl)Get(window, "programsTabControl")).SelectedTab);
        }

        [Fact]
        public void CalendarSortsTheDatesAndSelectingChosenDaysRemovesThem()
        {
            TestEnvironment.Start();
            DateTime easterMonday = new DateTime(2024, 4, 1), christmas = new DateTime(2024, 12, 25);
            List<DateRange> ranges = new List<DateRange>
            {
                new DateRange(new DateTime(2024, 7, 1), new DateTime(2024, 7, 14)),
                new DateRange(christmas, christmas, true, "United Kingdom", "Christmas Day", true),
                new DateRange(easterMonday, easterMonday, "United Kingdom", "Easter Monday", true),
            };
            // The constructor sorts the three ranges into chosen dates, fixed holidays and
            // floating holidays, and keeps the same objects.
            using (PopUpCalendar calendar = new PopUpCalendar(ranges, new[] { 1, 1, 1, 1, 1, 0, 0, 0 }, false, false))
            {
                Assert.Same(ranges[0], Assert.Single(calendar.selectedDates));
                Assert.Same(ranges[1], Assert.Single(calendar.fixedHolidays));
                Assert.Same(ranges[2], Assert.Single(calendar.floatingHolidays));

                // Days that touch a chosen range or holiday remove it; free days are added.
                Invoke(calendar, "monthCalendar_DateSelected", null, new DateRangeEventArgs(new DateTime(2024, 7, 10), new DateTime(2024, 7, 20)));
                // Selecting Christmas removes the fixed holiday.
                Invoke(calendar, "monthCalendar_DateSelected", null, new DateRangeEventArgs(christmas, christmas));
                // 5 to 6 August touches nothing, so it is added and becomes the only chosen range.
                Invoke(calendar, "monthCalendar_DateSelected", null, new DateRangeEventArgs(new DateTime(2024, 8, 5), new DateTime(2024, 8, 6)));

                DateRange added = Assert.Single(calendar.selectedDates);
                Assert.Equal(new DateTime(2024, 8, 5), added.from);
                Assert.Equal(new DateTime(2024, 8, 6), added.to);
                Assert.Empty(calendar.fixedHolidays);
                // Easter Monday was not touched and stays.
                Assert.Single(calendar.floatingHolidays);
            }
        }

        // A masked cell whose text no longer fits the mask shows that text, not the one before.
        [Fact]
        public void AMaskedCellShowsItsTextThatDoesNotFitTheMask()
        {
            using (DataGridView table = new DataGridView())
            {
                // The mask 00:00 shows the four digits 1230 as 12:30.
                table.Columns.Add(new MaskedTextBoxColumn { Mask = "00:00" });
                table.Rows.Add("1230");
                DataGridViewCell cell = table.Rows[0].Cells[0];
                Assert.Equal("12:30", cell.Value);

                cell.Value = "noon";
                Assert.Equal("noon", cell.Value);
            }
        }

        // Ticks Friday on the first row of the table, as a click on its check box does
        private static void TickFriday(DataGridView table)
        {
            // The weekday boxes begin at column 7, so 7 + 4 is Friday, index 4 of the weekday
            // flags; the content click is raised once, as one mouse click does.
            table.CurrentCell = table.Rows[0].Cells[7 + 4];
            typeof(DataGridView).GetMethod("OnCellContentClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(table, new object[] { new DataGridViewCellEventArgs(7 + 4, 0) });
        }

        [Fact]
        public void AWeekdayTickedOnAWeeklyProgramOverDaysKeepsItsOtherDays()
        {
            // On from Tuesday 06:00 to Thursday 22:00
            Dialog_MainDialog window = NewProgram("Top 2", "weeklyTabPage");
            Invoke(window, "onOffButton_Click", window, EventArgs.Empty);
            // In the weekly graph, row 1 is Tuesday and row 3 Thursday; 6 * 12 is 06:00 and 22 *
            // 12 is 22:00.
            Invoke(window, "weeklyGraphDataGridView_CellContentClick", window, new DataGridViewCellEventArgs(6 * 12, 1));
            Invoke(window, "weeklyGraphDataGridView_CellContentClick", window, new DataGridViewCellEventArgs(22 * 12, 3));
            TickFriday((DataGridView)Get(window, "weeklyTableDataGridView"));

            Event onOff = Assert.Single(Events(window).weeklyEvents);
            // Ticking Friday adds a start on Friday and keeps the two-day span by adding an end on
            // Sunday, index 6.
            Assert.Equal(new[] { 0, 1, 0, 0, 1, 0, 0, 0 }, onOff.startingWeekday);
            Assert.Equal(new[] { 0, 0, 0, 1, 0, 0, 1, 0 }, onOff.endingWeekday);
        }

        [Fact]
        public void AWeekdayTickedOnAHolidayProgramOverDaysKeepsItsOtherDays()
        {
            // On from Tuesday 06:00 to Thursday 22:00 in the summer
            Dialog_MainDialog window = NewProgram("Astro 4", "holidayTabPage");
            Invoke(window, "onOffButton_Click", window, EventArgs.Empty);
            Invoke(window, "dataGridViewHolidayGraph_CellContentClick", window, new DataGridViewCellEventArgs(6 * 12, 1));
            // Ending the on/off in the holiday graph opens HolidayDateSelection, answered with OK
            // on its shown dates.
            WithDialogs(() => Invoke(window, "dataGridViewHolidayGraph_CellContentClick", window, new DataGridViewCellEventArgs(22 * 12, 3)),
                Answer<HolidayDateSelection>(dates => Invoke(dates, "buttonOk_Click", null, EventArgs.Empty)));
            TickFriday((DataGridView)Get(window, "dataGridViewHolidayTable"));

            Event onOff = Assert.Single(Events(window).holidayEvents);
            Assert.Equal(new[] { 0, 1, 0, 0, 1, 0, 0, 0 }, onOff.startingWeekday);
            Assert.Equal(new[] { 0, 0, 0, 1, 0, 0, 1, 0 }, onOff.endingWeekday);
        }

        [Fact]
        public void AnAnnualProgramEditedToAFloatingHolidayAndOtherDatesIsSplitInTwo()
        {
            Dialog_MainDialog window = NewProgram("Top 2", "annualTabPage");
            Event pulse = AddAnnualPulse(window);
            // Easter Monday 2024 as a floating United Kingdom holiday, added to the calendar's
            // floating list.
            DateRange easterMonday = new DateRange(new DateTime(2024, 4, 1), new DateTime(2024, 4, 1), "United Kingdom", "Easter Monday");
            WithDialogs(() => Invoke(window, "annualTableDataGridView_CellDoubleClick", window, new DataGridViewCellEventArgs(1, 0)),
                Answer<PopUpCalendar>(calendar =>
                {
                    calendar.floatingHolidays.Add(easterMonday);
                    Invoke(calendar, "buttonApply_Click", null, EventArgs.Empty);
                }),
                Answer<AROrNon>(question => Invoke(question, "buttonANR_Click", null, EventArgs.Empty)));

            // Easter Monday up to this year, then the other dates in a second program
            List<Event> events = Events(window).annualEvents;
            Assert.Equal(2, events.Count);
            Assert.Same(pulse, events[0]);
            // The pulse itself gets one Easter Monday per year from 2024 to this year; in 2026
            // that is three ranges, 2024 to 2026.
            Assert.Equal(Enumerable.Range(2024, DateTime.Now.Year - 2023), events[0].dateRange.ConvertAll(d => d.from.Year));
            Assert.All(events[0].dateRange, d => Assert.Equal("Easter Monday", d.holidayName));
            // The second program keeps the fixed holiday, the summer dates, 12:30 and the
            // one-second pulse.
            Assert.Equal(new[] { Christmas, Summer }, events[1].dateRange);
            Assert.Equal(new[] { 12, 30, 1 }, new[] { events[1].startingHour, events[1].startingMinute, events[1].pulseSecond });
        }

        [Fact]
        public void AFloatingHolidayOnTheLastLineOfItsFileIsCalculated()
        {
            Dialog_MainDialog window = TestEnvironment.Start();
            // A folder under the temp path gets its own holidays file, and Program.applicationPath
            // points there while the calculation runs.
            string path = Program.applicationPath, folder = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "SW_Tool.Tests.floating") + System.IO.Path.DirectorySeparatorChar;
            System.IO.Directory.CreateDirectory(folder);
            // A header line and one rule line with no line break after it, so the rule is the
            // file's last line.
            System.IO.File.WriteAllText(folder + "Holidays_floating.csv", "// rule;weekday rule;country;name" + Environment.NewLine + "5-1-8;yes;United Kingdom;Summer Bank Holiday");
            Event program = new Event();
            program.dateRange.Add(new DateRange(new DateTime(2024, 8, 26), new DateTime(2024, 8, 26), "United Kingdom", "Summer Bank Holiday"));
            try
            {
                Program.applicationPath = folder;
                // calculateFloatingDates gets the program with its 2024 holiday date and the last
                // year, 2026, and returns one date per year.
                List<DateRange> dates = (List<DateRange>)Invoke(window, "calculateFloatingDates", program, 2026);

                // The date moves each year: 26 August 2024, 25 August 2025 and 31 August 2026.
                Assert.Equal(new[] { new DateTime(2024, 8, 26), new DateTime(2025, 8, 25), new DateTime(2026, 8, 31) }, dates.ConvertAll(d => d.from));
            }
            finally
            {
                // The application path is put back even after a failed assertion.
                Program.applicationPath = path;
            }
        }

        /// <summary>
        /// Indexes 0 to 6 are Monday to Sunday and 7 is the daily box, so a weekday of 0 to 4 ticks
        /// one of Monday to Friday.
        /// </summary>
        private static readonly string[] Weekdays = { "checkBoxMonday", "checkBoxTuesday", "checkBoxWednesday", "checkBoxThursday", "checkBoxFriday", "checkBoxSaturday", "checkBoxSunday", "checkBoxDaily" };

        // Saves the astro tab's program of Top 2 Astro: on at sunrise and off at sunset, or off and
        // on (which gives the trick unit's event too), every day from..to on the channel's weekday
        private static void SaveAstroProgram(Dialog_MainDialog window, string sunrise, DateTime from, DateTime to, int channel, int weekday)
        {
            ((TextBox)Get(window, "longitudeDegreesTextBox")).Text = "13";
            ((TextBox)Get(window, "longitudeMinutesTextBox")).Text = "24";
            ((TextBox)Get(window, "latitudeDegreesTextBox")).Text = "52";
            ((TextBox)Get(window, "latitudeMinutesTextBox")).Text = "31";
            ((TextBox)Get(window, "textBoxTimeZone")).Text = "+";
            ((DomainUpDown)Get(window, "timeZoneDomainUpDown")).SelectedItem = "1:00";
            ((ComboBox)Get(window, "sunriseProgramComboBox")).SelectedItem = sunrise;
            ((ComboBox)Get(window, "sunsetProgramComboBox")).SelectedItem = sunrise == Program.languageMng.g11n_On ? Program.languageMng.g11n_Off : Program.languageMng.g11n_On;
            ((CustomControls.DatePicker)Get(window, "fromDateTimePicker")).Value = from;
            ((CustomControls.DatePicker)Get(window, "toDateTimePicker")).Value = to;
            ((NumericUpDown)Get(window, "daysIntervalNumericUpDown")).Value = 1;
            // Every other box is cleared, the daily box included.
            for (int day = 0; day < Weekdays.Length; day++)
                ((CheckBox)Get(window, Weekdays[day])).Checked = day == weekday;
            CheckBox[] channels = (CheckBox[])Get(window, "astroChannelCheckBox");
            // channel counts from 1 and the boxes from 0, so channel 2 ticks only
            // astroChannelCheckBox[1].
            for (int box = 0; box < channels.Length; box++)
                channels[box].Checked = box + 1 == channel;
            Invoke(window, "saveProgramButton_Click", window, EventArgs.Empty);
        }

        // Opens channel 1's first astro program for editing, gives it the new end date and saves it
        private static void EditAstroProgramEnd(Dialog_MainDialog window, DateTime to)
        {
            // Refreshing the channel tab fills the astro table, whose row 0 is then double-clicked
            // to load that program into the editor fields.
            Invoke(window, "channelsTabControl_SelectedIndexChanged", null, null);
            Invoke(window, "astroTableDataGridView_CellDoubleClick", window, new DataGridViewCellEventArgs(0, 0));
            ((CustomControls.DatePicker)Get(window, "toDateTimePicker")).Value = to;
            Invoke(window, "saveProgramButton_Click", window, EventArgs.Empty);
        }

        // Five programs over the whole year on channel 2, each on its own weekday: 1830 of Top 2
        // Astro's 2048 entries
        private static void FillAstroMemory(Dialog_MainDialog window)
        {
            // 2012 is a leap year, so each whole-year program takes 366 entries: 5 × 366 = 1830.
            for (int day = 0; day < 5; day++)
                SaveAstroProgram(window, Program.languageMng.g11n_On, new DateTime(2012, 1, 1), new DateTime(2012, 12, 31), 2, day);
            Assert.Equal(1830, Events(window).memorySize);
        }

        [Fact]
        public void AnAstroProgramEditedOnATrickUnitChangesTheTrickEventOfItsChannel()
        {
            Dialog_MainDialog window = NewProgram("Top 2 Astro", "astroTabPage");
            // Off at sunrise and on at sunset on both channels gives each channel a trick event;
            // channel 2's program is saved first.
            SaveAstroProgram(window, Program.languageMng.g11n_Off, new DateTime(2012, 2, 1), new DateTime(2012, 2, 20), 2, 0);
            SaveAstroProgram(window, Program.languageMng.g11n_Off, new DateTime(2012, 2, 1), new DateTime(2012, 2, 20), 1, 0);
            EditAstroProgramEnd(window, new DateTime(2012, 2, 25));

            List<Event> tricks = Events(window).trickEvents;
            // Channel 2's trick event keeps 20 February, while channel 1's follows the edit to 25
            // February.
            Assert.Equal(new[] { "2 20.02.", "1 25.02." }, tricks.Select(t => string.Join(",", t.channel) + " " + t.dateRange[0].to.ToString("dd.MM.")));
        }

        [Fact]
        public void AnAstroProgramFrom29FebruaryIsEditedOnATrickUnit()
        {
            Dialog_MainDialog window = NewProgram("Top 2 Astro", "astroTabPage");
            // The program starts on 29 February of the leap year 2012, and its trick event must
            // keep that day after the end moves to 20 March.
            SaveAstroProgram(window, Program.languageMng.g11n_Off, new DateTime(2012, 2, 29), new DateTime(2012, 3, 10), 1, 0);
            EditAstroProgramEnd(window, new DateTime(2012, 3, 20));

            DateRange trick = Assert.Single(Events(window).trickEvents).dateRange[0];
            Assert.Equal(new[] { 2, 29, 3, 20 }, new[] { trick.from.Month, trick.from.Day, trick.to.Month, trick.to.Day });
        }

        [Fact]
        public void AnAstroProgramThatNoLongerFitsLeavesItsTrickEventAsItWas()
        {
            Dialog_MainDialog window = NewProgram("Top 2 Astro", "astroTabPage");
            FillAstroMemory(window);
            // 1 to 29 February adds 29 entries, which makes 1859.
            SaveAstroProgram(window, Program.languageMng.g11n_Off, new DateTime(2012, 2, 1), new DateTime(2012, 2, 29), 1, 0);
            // An end of 30 September makes the program 243 days long, and 1830 + 243 = 2073 is
            // past 2048, so a message opens and Close answers it.
            WithDialogs(() => EditAstroProgramEnd(window, new DateTime(2012, 9, 30)),
                Answer<Form>(message => message.Close()));

            // astroEvents[5] is the sixth program, after the five that fill the memory, and its
            // end stays 29 February.
            Assert.Equal(new DateTime(2012, 2, 29), Events(window).astroEvents[5].dateRange[0].to);
            DateRange trick = Assert.Single(Events(window).trickEvents).dateRange[0];
            Assert.Equal(new[] { 2, 29 }, new[] { trick.to.Month, trick.to.Day });
        }

        [Fact]
        public void AShorterAstroProgramIsSavedWhenTheMemoryIsNearlyFull()
        {
            Dialog_MainDialog window = NewProgram("Top 2 Astro", "astroTabPage");
            FillAstroMemory(window);
            // 1 January to 31 July 2012 is 213 entries, and 1830 + 213 = 2043 stays within 2048.
            SaveAstroProgram(window, Program.languageMng.g11n_On, new DateTime(2012, 1, 1), new DateTime(2012, 7, 31), 1, 0);
            // With no message about a full memory
            WithDialogs(() => EditAstroProgramEnd(window, new DateTime(2012, 6, 30)));

            // The old 213 entries counted beside the new 182 would make 2225, past 2048; the
            // expected 1830 + 182 counts only the shortened program, 1 January to 30 June.
            Assert.Equal(new DateTime(2012, 6, 30), Events(window).astroEvents[5].dateRange[0].to);
            Assert.Equal(1830 + 182, Events(window).memorySize);
        }
    }
}
