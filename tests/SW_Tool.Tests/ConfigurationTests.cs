using System;
using System.IO;
using Xunit;

namespace SW_Tool.Tests
{
    // The configuration the program reads at start and writes at shutdown, and its timer models
    public class ConfigurationTests
    {
        // The first steps of OnCreateMainForm (paths, language and configuration managers), unless
        // the program was started already. The paths lie beside the test assembly, because under
        // the test host Application.StartupPath is the host's folder.
        private static void Start()
        {
            if (Program.configMng == null)
            {
                Program.applicationPath = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "conf") + Path.DirectorySeparatorChar;
                Program.fileEnding = ".txt";
                Program.customizationPath = Program.applicationPath + File.ReadAllLines(Program.applicationPath + "custom.txt")[0];
                Program.languageMng = new Language_Manager();
                Program.configMng = new ConfigurationManager();
            }
        }

        [Fact]
        public void SavedConfigurationIsReadAtNextStart()
        {
            Start();
            string file = Program.customizationPath + "config" + Program.fileEnding;
            string shipped = File.ReadAllText(file);
            try
            {
                ConfigurationManager config = new ConfigurationManager();
                config.language = "Deutsch";
                config.location = "Deutschland Baden-Württemberg";
                config.priorityValues[2] = 9;
                config.SaveConfiguration();

                ConfigurationManager next = new ConfigurationManager();
                Assert.Equal("Deutsch", next.language);
                Assert.Equal("Deutschland Baden-Württemberg", next.location);
                Assert.Equal(new[] { 1, 2, 9, 4, 5 }, next.priorityValues);
                Assert.Equal("9752", next.lanWorkgroupArray[0].deviceList[0].tcpPort);
            }
            finally
            {
                File.WriteAllText(file, shipped);
            }
        }

        [Fact]
        public void TimerModelOfEachFamilyIsFoundByTheNameTheLoaderPasses()
        {
            Start();
            foreach (TIMER_ID family in new[] { TIMER_ID.DIGI, TIMER_ID.TOP_TIMER, TIMER_ID.V10_TIMER })
            {
                WelnodexTimer model = Program.configMng.availableTimers.Find(t => t.timerID == family);
                WelnodexTimer timer = new WelnodexTimer(model.name.Replace(" ", ""));

                Assert.Equal(model.name, timer.ToString());
                Assert.Equal(model.timerID2, timer.timerID2);
            }
            Assert.Contains(Program.configMng.availableTimers, t => t.timerID2 == Properties.Settings.Default.TRICKUNIT && t.timerID == TIMER_ID.TOP_TIMER);
        }
    }
}
