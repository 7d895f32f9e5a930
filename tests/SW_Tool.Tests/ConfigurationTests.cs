/*
 * Checks that a saved configuration is read back by the next ConfigurationManager, and that timer
 * models can be found by name. The first test rewrites the shipped config file and restores the
 * shipped text in finally, so later tests see it unchanged.
 */
using System;
using System.IO;
using Xunit;

namespace SW_Tool.Tests
{
    // The configuration the program reads at start and writes at shutdown, and its timer models
    public class ConfigurationTests
    {
        [Fact]
        public void SavedConfigurationIsReadAtNextStart()
        {
            TestEnvironment.Configure();
            string file = Program.customizationPath + "config" + Program.fileEnding;
            string shipped = File.ReadAllText(file);
            try
            {
                ConfigurationManager config = new ConfigurationManager();
                config.language = "Deutsch";
                config.location = "Deutschland Baden-Württemberg";
                // Only index 2 changes, so the expected {1, 2, 9, 4, 5} also shows that the
                // shipped values are 1 to 5.
                config.priorityValues[2] = 9;
                config.SaveConfiguration();

                ConfigurationManager next = new ConfigurationManager();
                Assert.Equal("Deutsch", next.language);
                Assert.Equal("Deutschland Baden-Württemberg", next.location);
                Assert.Equal(new[] { 1, 2, 9, 4, 5 }, next.priorityValues);
                // The LAN device's port is read back too, so saving keeps the workgroup and device
                // lines.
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
            TestEnvironment.Configure();
            foreach (TIMER_ID family in new[] { TIMER_ID.DIGI, TIMER_ID.TOP_TIMER, TIMER_ID.V10_TIMER })
            {
                WelnodexTimer model = Program.configMng.availableTimers.Find(t => t.timerID == family);
                // Spaces are removed, as the file loader passes the name; the WelnodexTimer
                // constructor must still match it to the model.
                WelnodexTimer timer = new WelnodexTimer(model.name.Replace(" ", ""));

                Assert.Equal(model.name, timer.ToString());
                Assert.Equal(model.modelId, timer.modelId);
            }
            // The TRICKUNIT setting must name a model of the TOP_TIMER family.
            Assert.Contains(Program.configMng.availableTimers, t => t.modelId == Properties.Settings.Default.TRICKUNIT && t.timerID == TIMER_ID.TOP_TIMER);
            // The LAN menus only for the model that a download from the module writes
            Assert.Equal(new[] { "08,00,02" }, Program.configMng.availableTimers.FindAll(t => t.lanMenus).ConvertAll(t => t.modelId));
        }
    }
}
