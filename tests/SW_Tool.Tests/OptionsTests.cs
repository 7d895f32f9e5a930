/*
 * Drives the main window's Options and Help handlers and its print handlers through reflection, as
 * menu and tool bar clicks would. Each test then checks what the handlers left in the shared
 * Program state, in a saved file, on the window's tabs or in a printed PDF. Each test builds a
 * fresh program with NewProgram, which repeats the New path of the Load handler, and may add
 * events through the window's event manager. A modal dialog blocks the click that opens it, so a
 * test schedules Answer before that click, and the answer then works the dialog from inside its
 * message loop. Tests that change global settings such as the language, the summer time or the
 * country put them back in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SW_Tool.Tests
{
    // The Options and Help menus' dialogs and the printing, through the main window's handlers
    public class OptionsTests
    {
        /// <summary>
        /// The handlers, fields and setup methods reached here are private instance members of the
        /// forms, so every lookup in this class uses these flags.
        /// </summary>
        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Instance;

        private static object Get(object target, string field)
        {
            return target.GetType().GetField(field, Members).GetValue(target);
        }

        private static void Call(object target, string method, params object[] args)
        {
            // The overload is chosen by each argument's runtime type, so no argument may be null;
            // Click passes the target itself as the sender, as a control's own event would.
            target.GetType().GetMethod(method, Members, null, args.Select(a => a.GetType()).ToArray(), null).Invoke(target, args);
        }

        private static void Click(object target, string handler)
        {
            Call(target, handler, target, EventArgs.Empty);
        }

        // The window with a new program for the model, as the New path of its Load handler leaves it
        private static Dialog_MainDialog NewProgram(string model)
        {
            Dialog_MainDialog window = TestEnvironment.Start();
            Program.usedTimer = new WelnodexTimer(model);
            Program.configMng.InitializeTimerSettings();
            // The event manager is created from Program.usedTimer after its settings are
            // initialized, and only then are the components and one channel page per channel of
            // that timer built.
            Call(window, "CreateManagerForTimer");
            typeof(Dialog_MainDialog).GetMethod("InitializeComponents", Members).Invoke(window, new object[] { Program.usedTimer, null });
            Call(window, "ChannelsTabCreatePages", Program.usedTimer.TotalChannels);
            return window;
        }

        // Answers the next dialog of the type that opens over the main window.
        private static void Answer<T>(Action<T> answer) where T : Form
        {
            // A WinForms timer ticks on the UI thread and keeps ticking while ShowDialog runs its
            // modal loop, so Answer must be called before the click that opens the dialog; the
            // answer then reaches the dialog from inside that loop.
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                // The main window is excluded so that Answer<Form> takes only a newly opened
                // dialog, and a form that is not yet visible is passed over until a later tick.
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f != Program.mainDialog && f.Visible);
                if (dialog != null)
                {
                    // The timer is disposed before the answer runs, so each call answers a single
                    // dialog, even if that dialog stays open for a while.
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        // An on/off on Monday on each of the two channels: a cover page and a page for each channel
        private static Dialog_MainDialog TwoChannelProgram()
        {
            // One on/off per channel gives the three printed pages the print tests count: the
            // cover page and one page for each of the two channels.
            Dialog_MainDialog window = NewProgram("Top 2");
            Event_Manager events = (Event_Manager)Get(window, "eventMng");
            // Start and end both use these weekday flags, with 06:00 and 22:00 as the times, so
            // each event switches on and off on the same day.
            int[] monday = { 1, 0, 0, 0, 0, 0, 0, 0 };
            foreach (int channel in new[] { 1, 2 })
                events.OnOffEventAdd(PROGRAM_TYPE.WEEKLY, PROGRAM_ID.ON_OFF, monday, 6, 0, monday, 22, 0, new List<int> { channel }, null);
            return window;
        }

        [Fact]
        public void ChangingTheLanguageChangesTheMainWindowsTexts()
        {
            Dialog_MainDialog window = NewProgram("Top 2");
            ToolStripMenuItem fileMenu = (ToolStripMenuItem)Get(window, "fileToolStripMenuItem");
            try
            {
                Answer<Dialog_ChangeLanguage>(dialog =>
                {
                    ((ComboBox)Get(dialog, "languageComboBox")).SelectedItem = "Deutsch";
                    Click(dialog, "okButton_Click");
                });
                // The click returns only after the dialog is closed by its OK handler, so the
                // asserts below see the state that OK left.
                Click(window, "changeLanguageToolStripMenuItem_Click");

                // The File menu's text is read from the window itself, so the test checks that the
                // window's texts were updated and not only the saved language setting.
                Assert.Equal("&Datei", fileMenu.Text);
                Assert.Equal("Deutsch", Program.configMng.language);
            }
            finally
            {
                // The language manager and configMng are shared by every test, so English is
                // reloaded and the window's texts refreshed even after a failed assertion.
                Program.languageMng.LanguageLoad("English");
                Call(window, "UpdateControls");
            }
        }

        [Fact]
        public void PriorityTableChangeIsSavedWithTheProgram()
        {
            Dialog_MainDialog window = TwoChannelProgram();
            // Row 3's value cell is the fourth of the five priorities; setting it to 9 gives {1,
            // 2, 3, 9, 5}, with the other four values unchanged.
            Answer<Dialog_Priority_Table>(dialog =>
            {
                ((DataGridView)Get(dialog, "priorityDataGridView")).Rows[3].Cells[1].Value = 9;
                Click(dialog, "buttonOkPriority_Click");
            });
            Click(window, "priorityTableToolStripMenuItem_Click");

            Assert.Equal(new[] { 1, 2, 3, 9, 5 }, Program.configMng.priorityValues);
            string file = Path.Combine(Program.localApplicationPath, "priorities.swp");
            // With savedFileName set, SaveToFile writes straight to that file in the local
            // application folder without asking for a path.
            typeof(Dialog_MainDialog).GetField("savedFileName", Members).SetValue(window, file);
            window.SaveToFile(false, string.Empty, false);
            // The saved priorities are written with two digits each and separated by commas, so 9
            // appears as 09.
            Assert.Contains("<prioritytable>01,02,03,09,05</prioritytable>", File.ReadAllText(file));
        }

        [Fact]
        public void ChosenIconShowsOnTheChannelsTab()
        {
            Dialog_MainDialog window = NewProgram("Top 2");
            string file = Program.imagesPath + "on-16x16.ico";
            // The icon file is registered for channel index 0 in the shared settings before the
            // dialog opens.
            Program.configMng.imagesForChannelTab.Add(new AssignedIconToChannel(file, new List<int> { 0 }));
            Answer<Dialog_CustomizeIcons>(dialog =>
            {
                ((ComboBox)Get(dialog, "channelComboBox")).SelectedItem = "CH 2";
                ((ListView)Get(dialog, "iconListView")).Items[0].Selected = true;
                Click(dialog, "changeButton_Click");
                // Closing the dialog ends its modal loop, so the menu click below can return to
                // the test.
                dialog.Close();
            });
            Click(window, "customizeIconsToolStripMenuItem_Click");

            // A tab page without an image has ImageIndex -1, so any other value shows that the
            // icon was applied to the second tab, CH 2.
            Assert.NotEqual(-1, ((TabControl)Get(window, "channelsTabControl")).TabPages[1].ImageIndex);
        }

        // The first PDF the printer's stand-in writes after the start, a few seconds after the job
        private static string PrintedPdf(DateTime start)
        {
            // Only PDFs in the PDF folder of the user's profile that were written after start are
            // considered, so files from earlier runs are ignored.
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            FileInfo pdf = null;
            // The folder is polled every half second for up to 60 tries, about 30 seconds. The
            // earliest non-empty PDF written after start is taken.
            for (int i = 0; i < 60 && pdf == null; i++)
            {
                Thread.Sleep(500);
                pdf = !Directory.Exists(folder) ? null : new DirectoryInfo(folder).GetFiles("*.pdf").Where(f => f.LastWriteTime > start && f.Length > 0).OrderBy(f => f.LastWriteTime).FirstOrDefault();
            }
            // The stand-in writes the file while it converts the job; it is whole at its end mark.
            string text = File.ReadAllText(pdf.FullName);
            // The file is read again up to 20 more times, about 10 seconds, until its text ends
            // with %%EOF, the PDF end-of-file marker.
            for (int i = 0; i < 20 && !text.TrimEnd().EndsWith("%%EOF"); i++)
            {
                Thread.Sleep(500);
                text = File.ReadAllText(pdf.FullName);
            }
            return text;
        }

        private static int Pages(string pdf)
        {
            // This counts page objects. The [^s] after /Page keeps the /Type /Pages tree node out
            // of the count.
            return Regex.Matches(pdf, @"/Type\s*/Page[^s]").Count;
        }

        // The menu's and the tool bar's print give the counted pages whole, drawn as page images:
        // the PDF holds no font.
        [Fact]
        public void PrintingGivesTheCountedPagesWhole()
        {
            Dialog_MainDialog window = TwoChannelProgram();
            DateTime start = DateTime.Now;
            // Answer<Form> takes whichever dialog opens first, here the print dialog, and setting
            // OK closes it and lets the job start.
            Answer<Form>(dialog => dialog.DialogResult = DialogResult.OK);
            Click(window, "printToolStripMenuItem_Click");
            string pdf = PrintedPdf(start);

            // _pageCount is the window's own count of pages; the two-channel program must give 3,
            // and the PDF must hold the same three pages.
            Assert.Equal(3, (int)Get(window, "_pageCount"));
            Assert.Equal(3, Pages(pdf));
            // A /Type /Font object would mean that text was printed as text, so none may appear.
            Assert.DoesNotMatch(@"/Type\s*/Font", pdf);

            start = DateTime.Now;
            // No answer is scheduled here, because the tool bar's button prints without a dialog;
            // a dialog would block this click.
            Click(window, "printToolStripButton_Click");
            pdf = PrintedPdf(start);
            Assert.Equal((int)Get(window, "_pageCount"), Pages(pdf));
            Assert.DoesNotMatch(@"/Type\s*/Font", pdf);
        }

        // The preview shows the counted pages in landscape, and its print button prints them.
        [Fact]
        public void PreviewShowsAndPrintsTheCountedPages()
        {
            Dialog_MainDialog window = TwoChannelProgram();
            DateTime start = DateTime.Now;
            List<System.Drawing.Image> pages = null;
            Answer<PrintPreviewDialogExtended>(dialog =>
            {
                // _pageImages holds the rendered preview pages, and it is read while the dialog is
                // still open.
                pages = (PageImageList)Get(dialog, "_pageImages");
                ToolBar toolBar = dialog.Controls.OfType<ToolBar>().First();
                // The tool bar's first button is the one the test's comment calls its print
                // button, and the protected OnButtonClick raises its click as a mouse click would.
                typeof(ToolBar).GetMethod("OnButtonClick", Members).Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(toolBar.Buttons[0]) });
                dialog.Close();
            });
            Click(window, "printPreviewToolStripMenuItem_Click");

            Assert.Equal((int)Get(window, "_pageCount"), pages.Count);
            Assert.Equal(3, pages.Count);
            // On every page image the width is greater than the height, which confirms the
            // landscape layout.
            Assert.All(pages, page => Assert.True(page.Width > page.Height));
            // The print started from the preview must also give three pages in the PDF.
            Assert.Equal(3, Pages(PrintedPdf(start)));
        }

        // The tool bar's print of the selected table, drawn on bitmaps as the print document
        // raises its handlers; it stops after max pages. Returns the pages drawn.
        private static int PrintTable(Dialog_MainDialog window, int max)
        {
            // The grid's print document is driven by hand. BeginPrint is raised first, then
            // PrintPage once per page, until HasMorePages is false or max pages are drawn.
            PrintDocument document = (PrintDocument)Get(window, "printDocumentGrid");
            document.DefaultPageSettings.Landscape = true;
            document.DefaultPageSettings.Margins = new Margins(40, 40, 40, 40);
            Call(window, "printDocumentGrid_BeginPrint", document, new PrintEventArgs());
            int pages = 0;
            bool more = true;
            // pages counts the PrintPage calls, so a max of 1 stops after the first page whatever
            // HasMorePages says.
            for (; more && pages < max; pages++)
            {
                // The bitmap is an A4 sheet in landscape at 100 units per inch; the 40-unit
                // margins leave the 1089 by 747 bounds below (1169 − 80 and 827 − 80).
                using (Bitmap bitmap = new Bitmap(1169, 827))
                using (Graphics graphics = Graphics.FromImage(bitmap))
                {
                    PrintPageEventArgs page = new PrintPageEventArgs(graphics, new Rectangle(40, 40, 1089, 747), new Rectangle(0, 0, 1169, 827), document.DefaultPageSettings);
                    Call(window, "printDocumentGrid_PrintPage", document, page);
                    more = page.HasMorePages;
                }
            }
            return pages;
        }

        // A weekly table whose last row lands past the page's bottom limit ends on that page.
        [Fact]
        public void ATableThatFillsItsPageEndsThere()
        {
            Dialog_MainDialog window = NewProgram("Top 2");
            ((TabControl)Get(window, "programsTabControl")).SelectedTab = (TabPage)Get(window, "weeklyTabPage");
            ((TabControl)Get(window, "channelsTabControl")).SelectedIndex = 0;
            Event_Manager events = (Event_Manager)Get(window, "eventMng");
            int[] monday = { 1, 0, 0, 0, 0, 0, 0, 0 };
            // Forty ten-minute events, two per hour, on channel 1: i = 3 gives 01:30 to 01:40, and
            // the last one runs 19:30 to 19:40, enough rows to run past the first page.
            for (int i = 0; i < 40; i++)
                events.OnOffEventAdd(PROGRAM_TYPE.WEEKLY, PROGRAM_ID.ON_OFF, monday, i / 2, i % 2 * 30, monday, i / 2, i % 2 * 30 + 10, new List<int> { 1 }, null);
            // The rows that fit on the first page
            PrintTable(window, 1);
            // After the first page, _actEvent of the window's printer is the index of the next row
            // to print, which is the number of rows that fit on that page.
            int rows = (int)Get(Get(window, "_printer"), "_actEvent");
            // Removing every later row leaves exactly one page of rows, so a second page could
            // only be empty.
            events.weeklyEvents.RemoveRange(rows, events.weeklyEvents.Count - rows);

            // With up to three pages allowed, the print must stop after one.
            Assert.Equal(1, PrintTable(window, 3));
        }

        // The summer time chosen is saved, also in a language whose names sort in another order.
        [Fact]
        public void TimerSettingsSaveTheChosenSummerTime()
        {
            Dialog_MainDialog window = NewProgram("Astro 4");
            ConfigurationManager.DSTMODE mode = Program.configMng.DSTSet;
            Language_Manager texts = Program.languageMng;
            try
            {
                // The dialog's five summer-time items come from these texts, and these names sort
                // in a different order than the English ones; choosing "Aucune" must still give
                // NONE.
                texts.timerSettings_autoUE = "Automatique (UE)";
                texts.timerSettings_autoUS = "Automatique (USA)";
                texts.timerSettings_calibrate1 = "Dates propres 1";
                texts.timerSettings_calibrate2 = "Dates propres 2";
                texts.timerSettings_none = "Aucune";
                Answer<TimerSettings>(dialog =>
                {
                    ((ComboBox)Get(dialog, "comboBoxDST")).SelectedItem = "Aucune";
                    Click(dialog, "buttonOk_Click");
                });
                Click(window, "setTimerSettingsToolStripMenuItem_Click");

                Assert.Equal(ConfigurationManager.DSTMODE.NONE, Program.configMng.DSTSet);
            }
            finally
            {
                // Reloading English restores the changed texts, and the saved summer-time mode is
                // put back for the tests that follow.
                texts.LanguageLoad("English");
                Program.configMng.DSTSet = mode;
            }
        }

        // A saved country that the cities file no longer lists leaves the country to choose.
        [Fact]
        public void TimerSettingsOpenForACountryNoLongerListed()
        {
            Dialog_MainDialog window = NewProgram("Astro 4");
            string country = Program.configMng.astroCountry;
            string shown = null;
            try
            {
                // A country name that the cities file does not list is saved before the dialog
                // opens.
                Program.configMng.astroCountry = "Atlantis";
                Answer<TimerSettings>(dialog =>
                {
                    // The shown text is read before Cancel, which closes the dialog without saving
                    // anything.
                    shown = ((ComboBox)Get(dialog, "comboBoxCountry")).Text;
                    Click(dialog, "buttonCancel_Click");
                });
                Click(window, "setTimerSettingsToolStripMenuItem_Click");

                // An empty text means that the dialog did not pick some other country in place of
                // the unlisted one.
                Assert.Equal(string.Empty, shown);
            }
            finally
            {
                Program.configMng.astroCountry = country;
            }
        }

        // The chosen city's own line gives the coordinates, also where another city's name
        // begins with it.
        [Fact]
        public void TimerSettingsTakeTheChosenCitysCoordinates()
        {
            Dialog_MainDialog window = NewProgram("Astro 4");
            string cities = window.astroCities;
            decimal[] coordinates = null;
            // The test cities file is written as Unicode and its fields are separated by
            // semicolons. The assert reads the third and fourth fields as longitude and latitude.
            // The second city's name begins with Frankfurt, so a prefix match could take its line.
            File.WriteAllLines(Program.applicationPath + "Cities.Tests.csv", new[] { "Deutschland;Frankfurt;9;50;1", "Deutschland;Frankfurt (Oder);15;52;1", "United Kingdom;London;0;52;0" }, Encoding.Unicode);
            try
            {
                // astroCities names the cities file inside the application folder; the finally
                // block deletes it from the same path.
                window.astroCities = "Cities.Tests.csv";
                Answer<TimerSettings>(dialog =>
                {
                    ((ComboBox)Get(dialog, "comboBoxCountry")).SelectedItem = "Deutschland";
                    ((ComboBox)Get(dialog, "comboBoxCity")).SelectedItem = "Frankfurt";
                    coordinates = new[] { ((NumericUpDown)Get(dialog, "numericUpDownLongitudeDegrees")).Value, ((NumericUpDown)Get(dialog, "numericUpDownLatitudeDegrees")).Value };
                    Click(dialog, "buttonCancel_Click");
                });
                Click(window, "setTimerSettingsToolStripMenuItem_Click");

                // 9 and 50 come from Frankfurt's own line, not from Frankfurt (Oder) with 15 and
                // 52.
                Assert.Equal(new decimal[] { 9, 50 }, coordinates);
            }
            finally
            {
                window.astroCities = cities;
                File.Delete(Program.applicationPath + "Cities.Tests.csv");
            }
        }

        // A country chosen without its city keeps the dialog open.
        [Fact]
        public void TimerSettingsAskForTheCityOfTheChosenCountry()
        {
            Dialog_MainDialog window = NewProgram("Astro 4");
            // Abort is a starting value that neither button of the dialog is expected to set, so
            // the assertion shows what buttonOk_Click left.
            DialogResult result = DialogResult.Abort;
            Answer<TimerSettings>(dialog =>
            {
                ((ComboBox)Get(dialog, "comboBoxCountry")).SelectedItem = "Deutschland";
                Click(dialog, "buttonOk_Click");
                // The result is read straight after OK; None means the dialog stayed open.
                result = dialog.DialogResult;
                // Cancel then closes the dialog, so the menu click can return.
                Click(dialog, "buttonCancel_Click");
            });
            Click(window, "setTimerSettingsToolStripMenuItem_Click");

            Assert.Equal(DialogResult.None, result);
        }
    }
}
