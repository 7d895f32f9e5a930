using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace SW_Tool.Tests
{
    // The Options and Help menus' dialogs and the printing, through the main window's handlers
    public class OptionsTests
    {
        private const BindingFlags Members = BindingFlags.NonPublic | BindingFlags.Instance;

        private static object Get(object target, string field)
        {
            return target.GetType().GetField(field, Members).GetValue(target);
        }

        private static void Call(object target, string method, params object[] args)
        {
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
            Call(window, "CreateManagerForTimer");
            typeof(Dialog_MainDialog).GetMethod("InitializeComponents", Members).Invoke(window, new object[] { Program.usedTimer, null });
            Call(window, "ChannelsTabCreatePages", Program.usedTimer.TotalChannels);
            return window;
        }

        // Answers the next dialog of the type that opens over the main window.
        private static void Answer<T>(Action<T> answer) where T : Form
        {
            System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
            timer.Tick += (s, e) =>
            {
                T dialog = Application.OpenForms.OfType<T>().FirstOrDefault(f => f != Program.mainDialog && f.Visible);
                if (dialog != null)
                {
                    timer.Dispose();
                    answer(dialog);
                }
            };
            timer.Start();
        }

        // An on/off on Monday on each of the two channels: a cover page and a page for each channel
        private static Dialog_MainDialog TwoChannelProgram()
        {
            Dialog_MainDialog window = NewProgram("Top 2");
            Event_Manager events = (Event_Manager)Get(window, "eventMng");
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
                Click(window, "changeLanguageToolStripMenuItem_Click");

                Assert.Equal("&Datei", fileMenu.Text);
                Assert.Equal("Deutsch", Program.configMng.language);
            }
            finally
            {
                Program.languageMng.LanguageLoad("English");
                Call(window, "UpdateControls");
            }
        }

        [Fact]
        public void PriorityTableChangeIsSavedWithTheProgram()
        {
            Dialog_MainDialog window = TwoChannelProgram();
            Answer<Dialog_Priority_Table>(dialog =>
            {
                ((DataGridView)Get(dialog, "priorityDataGridView")).Rows[3].Cells[1].Value = 9;
                Click(dialog, "buttonOkPriority_Click");
            });
            Click(window, "priorityTableToolStripMenuItem_Click");

            Assert.Equal(new[] { 1, 2, 3, 9, 5 }, Program.configMng.priorityValues);
            string file = Path.Combine(Program.localApplicationPath, "priorities.swp");
            typeof(Dialog_MainDialog).GetField("savedFileName", Members).SetValue(window, file);
            window.SaveToFile(false, string.Empty, false);
            Assert.Contains("<prioritytable>01,02,03,09,05</prioritytable>", File.ReadAllText(file));
        }

        [Fact]
        public void ChosenIconShowsOnTheChannelsTab()
        {
            Dialog_MainDialog window = NewProgram("Top 2");
            string file = Program.imagesPath + "on-16x16.ico";
            Program.configMng.imagesForChannelTab.Add(new AssignedIconToChannel(file, new List<int> { 0 }));
            Answer<Dialog_CustomizeIcons>(dialog =>
            {
                ((ComboBox)Get(dialog, "channelComboBox")).SelectedItem = "CH 2";
                ((ListView)Get(dialog, "iconListView")).Items[0].Selected = true;
                Click(dialog, "changeButton_Click");
                dialog.Close();
            });
            Click(window, "customizeIconsToolStripMenuItem_Click");

            Assert.NotEqual(-1, ((TabControl)Get(window, "channelsTabControl")).TabPages[1].ImageIndex);
        }

        // The first PDF the printer's stand-in writes after the start, a few seconds after the job
        private static string PrintedPdf(DateTime start)
        {
            string folder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), "PDF");
            FileInfo pdf = null;
            for (int i = 0; i < 60 && pdf == null; i++)
            {
                Thread.Sleep(500);
                pdf = !Directory.Exists(folder) ? null : new DirectoryInfo(folder).GetFiles("*.pdf").Where(f => f.LastWriteTime > start && f.Length > 0).OrderBy(f => f.LastWriteTime).FirstOrDefault();
            }
            // The stand-in writes the file while it converts the job; it is whole at its end mark.
            string text = File.ReadAllText(pdf.FullName);
            for (int i = 0; i < 20 && !text.TrimEnd().EndsWith("%%EOF"); i++)
            {
                Thread.Sleep(500);
                text = File.ReadAllText(pdf.FullName);
            }
            return text;
        }

        private static int Pages(string pdf)
        {
            return Regex.Matches(pdf, @"/Type\s*/Page[^s]").Count;
        }

        // The menu's and the tool bar's print give the counted pages whole, drawn as page images:
        // the PDF holds no font.
        [Fact]
        public void PrintingGivesTheCountedPagesWhole()
        {
            Dialog_MainDialog window = TwoChannelProgram();
            DateTime start = DateTime.Now;
            Answer<Form>(dialog => dialog.DialogResult = DialogResult.OK);
            Click(window, "printToolStripMenuItem_Click");
            string pdf = PrintedPdf(start);

            Assert.Equal(3, (int)Get(window, "_pageCount"));
            Assert.Equal(3, Pages(pdf));
            Assert.DoesNotMatch(@"/Type\s*/Font", pdf);

            start = DateTime.Now;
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
                pages = (PageImageList)Get(dialog, "_pageImages");
                ToolBar toolBar = dialog.Controls.OfType<ToolBar>().First();
                typeof(ToolBar).GetMethod("OnButtonClick", Members).Invoke(toolBar, new object[] { new ToolBarButtonClickEventArgs(toolBar.Buttons[0]) });
                dialog.Close();
            });
            Click(window, "printPreviewToolStripMenuItem_Click");

            Assert.Equal((int)Get(window, "_pageCount"), pages.Count);
            Assert.Equal(3, pages.Count);
            Assert.All(pages, page => Assert.True(page.Width > page.Height));
            Assert.Equal(3, Pages(PrintedPdf(start)));
        }
    }
}
