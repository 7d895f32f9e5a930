using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using Xunit;

namespace SW_Tool.Tests
{
    // The main window as the program builds it, driven through its own handlers
    public class MainWindowTests
    {
        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Instance;

        private static object Call(object target, string method, params object[] args)
        {
            // Overloads are matched by the runtime types of the arguments, so no argument may be
            // null.
            return target.GetType().GetMethod(method, Members, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
        }

        private static object Get(object target, string field)
        {
            return target.GetType().GetField(field, Members).GetValue(target);
        }

        // The window with a new, empty program for the model, as the New path of its Load handler
        // leaves it once the timer is chosen.
        private static Dialog_MainDialog NewProgram(string model)
        {
            Dialog_MainDialog window = TestEnvironment.Start();
            Program.usedTimer = new WelnodexTimer(model);
            // The order matters: the manager comes first, then the controls for the timer, then
            // the channel pages, then their icons.
            Call(window, "CreateManagerForTimer");
            typeof(Dialog_MainDialog).GetMethod("InitializeComponents", Members).Invoke(window, new object[] { Program.usedTimer, null });
            Call(window, "ChannelsTabCreatePages", Program.usedTimer.TotalChannels);
            Call(window, "AddIconToChannelsTab");
            return window;
        }

        // A click on the weekly graph cell of the day (0 = Monday) and time
        private static void ClickWeeklyGraph(Dialog_MainDialog window, int day, int hour, int minute)
        {
            // Each cell is 5 minutes, 12 to an hour, so 06:00 is column 72 and 22:00 is column
            // 264; the row is the day.
            Call(window, "weeklyGraphDataGridView_CellContentClick", window, new DataGridViewCellEventArgs(hour * 12 + minute / 5, day));
        }

        // Answers the next dialog that opens over the main window.
        private static void Answer(Action<Form> answer)
        {
            // A Windows Forms timer ticks on the UI thread while a modal dialog runs, so Answer
            // must be called before the call that opens the dialog.
            Timer timer = new Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // Only a modal, visible form, so the main window itself is never answered.
                Form dialog = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Modal && f.Visible);
                if (dialog != null)
                {
                    // Disposed at once, so the answer is given to only one dialog.
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        private static List<Event> WeeklyEvents(Dialog_MainDialog window)
        {
            return ((Event_Manager)Get(window, "eventMng")).weeklyEvents;
        }

        private static string Describe(Event e)
        {
            // Only the first seven weekday entries, Monday to Sunday, are compared.
            return string.Join(" ", e.id, e.startingHour, e.startingMinute, string.Concat(e.startingWeekday.Take(7)),
                e.endingHour, e.endingMinute, string.Concat(e.endingWeekday.Take(7)), e.pulseMinute, e.pulseSecond, string.Join(",", e.channel));
        }

        // An on/off from Tuesday 06:00 to Thursday 22:00 on channels 1 and 2, and a pulse on Sunday
        // 12:00 on channel 1 with the settings dialog's 1 second
        private static void AddWeeklyEvents(Dialog_MainDialog window)
        {
            Call(window, "onOffButton_Click", window, EventArgs.Empty);
            ((CheckBox[])Get(window, "weeklyChannelCheckBox"))[1].Checked = true;
            ClickWeeklyGraph(window, 1, 6, 0);
            ClickWeeklyGraph(window, 3, 22, 0);
            Call(window, "pulseButton_Click", window, EventArgs.Empty);
            // Queued before the graph click below, which opens the pulse settings dialog and
            // blocks until it is answered.
            Answer(dialog => ((Button)Get(dialog, "okButton")).PerformClick());
            ClickWeeklyGraph(window, 6, 12, 0);
        }

        [Fact]
        public void GraphClicksCreateWeeklyEvents()
        {
            Dialog_MainDialog window = NewProgram("Digital 2");
            AddWeeklyEvents(window);

            // The check box for channel 2 was ticked, so the on/off event runs on channels 1 and 2
            // and the pulse on channel 1 only.
            Assert.Equal(new[] { "ON_OFF 6 0 0100000 22 0 0001000 0 0 1,2", "PULSE 12 0 0000001 12 1 0000001 0 1 1" },
                WeeklyEvents(window).Select(Describe));
            // Graph edits mark the program as unsaved.
            Assert.False(window.fileSaved);
        }

        [Fact]
        public void ARightClickOnAnEventOpensItsMenuWhoseDeleteRemovesIt()
        {
            Dialog_MainDialog window = NewProgram("Top 2");
            Call(window, "onOffButton_Click", window, EventArgs.Empty);
            ClickWeeklyGraph(window, 1, 6, 0);
            ClickWeeklyGraph(window, 3, 22, 0);

            // A right-click on the event's first cell as Mono raises it: mouse-down, then click
            Call(window, "weeklyGraphDataGridView_CellMouseDown", window, new DataGridViewCellMouseEventArgs(72, 1, 0, 0, new MouseEventArgs(MouseButtons.Right, 1, 0, 0, 0)));
            ClickWeeklyGraph(window, 1, 6, 0);
            ContextMenuStrip menu = ((DataGridView)Get(window, "weeklyGraphDataGridView")).Rows[1].Cells[72].ContextMenuStrip;
            Assert.True(menu.Visible);
            Assert.Single(WeeklyEvents(window));

            ((ToolStripMenuItem)menu.Items[0]).DropDown.Items[0].PerformClick();
            Assert.Empty(WeeklyEvents(window));
        }

        // Saves the window's program to a new temporary file, as File/Save does once it has a name.
        private static string SaveToTempFile(Dialog_MainDialog window)
        {
            string file = Path.GetTempFileName();
            // With a file name set, saving writes straight to the file and asks for no name.
            typeof(Dialog_MainDialog).GetField("savedFileName", Members).SetValue(window, file);
            Assert.Equal(DialogResult.OK, window.SaveToFile(false, "Save", false));
            return file;
        }

        [Theory]
        [InlineData("Digital 2")]
        [InlineData("Top 2")]
        [InlineData("Astro 4")]
        public void ASavedProgramLoadsWithItsEvents(string model)
        {
            Dialog_MainDialog window = NewProgram(model);
            AddWeeklyEvents(window);
            string[] saved = WeeklyEvents(window).Select(Describe).ToArray();
            string file = SaveToTempFile(window);
            // A fresh start before the load, so the events compared afterwards can only come from
            // the file.
            NewProgram(model);
            Assert.True((bool)Call(window, "LoadFromFile", file, false));

            Assert.Equal(model, Program.usedTimer.name);
            Assert.Equal(saved, WeeklyEvents(window).Select(Describe));
            // A program just loaded counts as saved.
            Assert.True(window.fileSaved);
            File.Delete(file);
        }

        // Loads a program file of the model, as the program saves one, that holds these annual
        // records after its weekly events.
        private static Dialog_MainDialog LoadAnnualRecords(string model, params string[] records)
        {
            Dialog_MainDialog window = NewProgram(model);
            AddWeeklyEvents(window);
            string file = SaveToTempFile(window);
            // The records are inserted before the closing events tag; the whitespace in front of
            // the tag is consumed and a newline is put back.
            File.WriteAllText(file, Regex.Replace(File.ReadAllText(file), @"\s*</events>", end => Environment.NewLine + string.Join(Environment.NewLine, records) + end.Value));

            Assert.True((bool)Call(window, "LoadFromFile", file, false));
            File.Delete(file);
            return window;
        }

        [Theory]
        [InlineData("Top 2")]
        [InlineData("Astro 4")]
        public void AnnualProgramsThatDifferInTheirWeekdaysLoadAsTwo(string model)
        {
            // On/off on CH 1, 09:00 to 18:00 from 01.01. to 31.01.2027, Mo to Fr and Sa + Su
            Dialog_MainDialog window = LoadAnnualRecords(model, "04,00,00,01,3E,12,00,3E,09,00,00,00,00,00,00,00,00,00,00,01,1F,11,1B,1B",
                "04,00,00,01,C0,12,00,C0,09,00,00,00,00,00,00,00,00,00,00,01,1F,11,1B,1B");

            // The two records differ only in their weekday fields, and they must load as two
            // events, not one.
            Assert.Equal(new[] { "ON_OFF 9 0 1111100 18 0 1111100 0 0 1", "ON_OFF 9 0 0000011 18 0 0000011 0 0 1" },
                ((Event_Manager)Get(window, "eventMng")).annualEvents.Select(Describe));
        }

        [Fact]
        public void DetailRowsThatScrollIntoTheAnnualGraphAreFilled()
        {
            // 20 on/off programs on CH 1 in January 2027 from 09:00, 09:01 and so on to 18:00
            Dialog_MainDialog window = LoadAnnualRecords("Top 2", Enumerable.Range(0, 20).Select(minute =>
                "04,00,00,01,FE,12,00,FE,09," + minute.ToString("X2") + ",00,00,00,00,00,00,00,00,00,01,1F,11,1B,1B").ToArray());
            ((TabControl)Get(window, "programsTabControl")).SelectedTab = (TabPage)Get(window, "annualTabPage");
            Call(window, "channelsTabControl_SelectedIndexChanged", window, EventArgs.Empty);
            DataGridView graph = (DataGridView)Get(window, "annualGraphDataGridView");
            Call(window, "annualGraphDataGridView_CellMouseDoubleClick", graph, new DataGridViewCellMouseEventArgs(1, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 2, 0, 0, 0)));
            // The last row is taken before scrolling, and the same row is checked again
            // afterwards.
            DataGridViewRow last = graph.Rows[graph.RowCount - 1];
            // Rows are filled only once they scroll into view, so the last row is still empty
            // here.
            Assert.All(last.Cells.OfType<MyImageCell>(), cell => Assert.True(cell.Empty));

            // The scroll bar dragged to the end, as Mono scrolls the grid
            typeof(DataGridView).GetMethod("OnVScrollBarScroll", Members).Invoke(graph, new object[] { graph, new ScrollEventArgs(ScrollEventType.ThumbPosition, 0, graph.RowCount * graph.RowTemplate.Height) });
            Assert.Contains(last.Cells.OfType<MyImageCell>(), cell => !cell.Empty);
        }

        [Fact]
        public void AnAstroProgramIsSavedInALoadedFile()
        {
            Dialog_MainDialog window = NewProgram("Astro 4");
            AddWeeklyEvents(window);
            string file = SaveToTempFile(window);
            // The offset hours as the start window's Open finds them
            foreach (string hours in new[] { "domainUpDownSunriseHour", "domainUpDownSunsetHour" })
            {
                ((DomainUpDown)Get(window, hours)).SelectedIndex = -1;
                ((DomainUpDown)Get(window, hours)).Items.Clear();
            }
            Assert.True((bool)Call(window, "LoadFromFile", file, false));

            ((TabControl)Get(window, "programsTabControl")).SelectedTab = (TabPage)Get(window, "astroTabPage");
            Call(window, "saveProgramButton_Click", window, EventArgs.Empty);
            // The astro program saved on the tab is added to the program loaded from the file.
            Assert.Single(((Event_Manager)Get(window, "eventMng")).astroEvents);
            File.Delete(file);
        }

        [Fact]
        public void AFileThatIsNoProgramIsRefused()
        {
            Dialog_MainDialog window = NewProgram("Top 2");
            AddWeeklyEvents(window);
            string[] events = WeeklyEvents(window).Select(Describe).ToArray();
            string file = Path.GetTempFileName();
            File.WriteAllText(file, "not a program");

            // The refusal is told in a message box.
            Answer(message => message.Close());
            // A refused file leaves the model and the events as they were.
            Assert.False((bool)Call(window, "LoadFromFile", file, false));

            Assert.Equal("Top 2", Program.usedTimer.name);
            Assert.Equal(events, WeeklyEvents(window).Select(Describe));
            File.Delete(file);
        }

        // The astro program of the tab's fields, saved as its Save program button does
        private static DataGridView SaveAstroProgram(Dialog_MainDialog window)
        {
            ((TabControl)Get(window, "programsTabControl")).SelectedTab = (TabPage)Get(window, "astroTabPage");
            Call(window, "saveProgramButton_Click", window, EventArgs.Empty);
            return (DataGridView)Get(window, "astroTableDataGridView");
        }

        // Answers the timer selection with the model, and the location dialog after it with OK
        // or Cancel.
        private static void AnswerModelAndLocation(string model, string locationButton)
        {
            Answer(select =>
            {
                ComboBox models = (ComboBox)Get(select, "comboBoxModel");
                models.SelectedItem = models.Items.Cast<WelnodexTimer>().First(t => t.name == model);
                // Queued before OK, because OK opens the location dialog and blocks until that
                // dialog is answered.
                Answer(location => ((Button)Get(location, locationButton)).PerformClick());
                ((Button)Get(select, "okButton")).PerformClick();
            });
        }

        [Fact]
        public void AnotherModelOfTheFamilyKeepsEachTrickEventOnce()
        {
            // A sunrise off, sunset on program in London on the trick model
            Dialog_MainDialog window = NewProgram("Top 2 Astro");
            ((TabControl)Get(window, "programsTabControl")).SelectedTab = (TabPage)Get(window, "astroTabPage");
            ((ComboBox)Get(window, "comboBoxCity")).SelectedItem = "London";
            SaveAstroProgram(window);
            Event_Manager events = (Event_Manager)Get(window, "eventMng");
            Assert.Single(events.trickEvents);
            File.Delete(SaveToTempFile(window));

            // Queued before the menu handler, whose selection dialog is modal.
            AnswerModelAndLocation("Top 2 LAN", "okButton");
            Call(window, "setDeviceToolStripMenuItem_Click", window, EventArgs.Empty);

            Assert.Equal("Top 2 LAN", Program.usedTimer.name);
            Assert.Single(events.astroEvents);
            // After the switch to another model of the same family, each event is still there
            // exactly once.
            Assert.Single(events.trickEvents);
        }

        [Fact]
        public void ADoubleClickAfterAClickOpensAnAstroProgramForEditing()
        {
            Dialog_MainDialog window = NewProgram("Astro 4");
            DataGridView table = SaveAstroProgram(window);
            Assert.Equal(1, table.RowCount);

            // The first click of the double-click on the program's row, then the double-click
            Call(window, "astroTableDataGridView_CellMouseClick", table, new DataGridViewCellMouseEventArgs(1, 0, 0, 0, new MouseEventArgs(MouseButtons.Left, 1, 0, 0, 0)));
            Call(window, "astroTableDataGridView_CellDoubleClick", table, new DataGridViewCellEventArgs(1, 0));

            // The program is taken out of the table while it is edited.
            Assert.Equal(0, table.RowCount);
        }

        [Fact]
        public void AProgramThatCannotBeWrittenIsToldAndNotTakenAsSaved()
        {
            Dialog_MainDialog window = NewProgram("Top 2");
            AddWeeklyEvents(window);
            // A file in a folder that is not there any more
            string file = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString(), "program.swp");
            typeof(Dialog_MainDialog).GetField("savedFileName", Members).SetValue(window, file);

            Answer(message => message.Close());
            // A failed write returns Cancel and leaves the program marked as unsaved.
            Assert.Equal(DialogResult.Cancel, window.SaveToFile(false, "Save", false));
            Assert.False(window.fileSaved);
        }

        [Fact]
        public void ACityHalfAnHourBehindAWholeHourGetsItsTimeZone()
        {
            Dialog_MainDialog window = NewProgram("Top 2 Astro");
            string cities = "SW_Tool.Tests.cities.csv";
            // Semicolon-separated fields with a decimal comma; a time zone of -3,5 is shown as the
            // sign "-" and the time "3:30".
            File.WriteAllText(Program.applicationPath + cities, "Canada;St. John's;-53;48;-3,5" + Environment.NewLine, System.Text.Encoding.Unicode);
            // Points the window at the test file; the finally block restores the shipped name.
            window.astroCities = cities;
            try
            {
                ComboBox country = (ComboBox)Get(window, "comboBoxCountry");
                // SelectedItem only takes an item that the list holds.
                country.Items.Add("Canada");
                country.SelectedItem = "Canada";
                ((ComboBox)Get(window, "comboBoxCity")).SelectedItem = "St. John's";

                Assert.Equal("-", ((TextBox)Get(window, "textBoxTimeZone")).Text);
                Assert.Equal("3:30", ((DomainUpDown)Get(window, "timeZoneDomainUpDown")).SelectedItem);
            }
            finally
            {
                window.astroCities = "AstroCoordinates.csv";
                File.Delete(Program.applicationPath + cities);
            }
        }

        [Fact]
        public void CancellingTheLocationOfANewModelKeepsTheProjectNameAndCreator()
        {
            Dialog_MainDialog window = NewProgram("Astro 4");
            Program.configMng.projectName = "Garden";
            Program.configMng.creator = "Ann";

            // Cancelling the location keeps the old model along with the project name and creator.
            AnswerModelAndLocation("Top 2", "cancelButton");
            Call(window, "newToolStripMenuItem_Click", window, EventArgs.Empty);

            Assert.Equal("Astro 4", Program.usedTimer.name);
            Assert.Equal("Garden", Program.configMng.projectName);
            Assert.Equal("Ann", Program.configMng.creator);
        }
    }
}
