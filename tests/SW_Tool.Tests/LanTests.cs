using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

namespace SW_Tool.Tests
{
    // Upload to and download from a LAN module, against the stand-ins of the module and the lookup server
    public class LanTests
    {
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void ProgramSentToAModuleLoadsBackWithTheSameEvents()
        {
            Dialog_MainDialog main = TestEnvironment.Start();
            WorkgroupSettings workgroup = Program.configMng.lanWorkgroupArray[0];
            LanDevice device = workgroup.deviceList[0];
            using (new StandIn("stubs/lan_module.py"))
            using (new StandIn("stubs/lan_lookup.py " + device.serialNumber + "=" + device.macAdress))
            {
                // A program of the module's timer model (the download names it "08,00,02") with one weekly event
                Program.usedTimer = Program.configMng.availableTimers.Find(t => t.timerID2 == "08,00,02");
                typeof(Dialog_MainDialog).GetMethod("CreateManagerForTimer", Private).Invoke(main, null);
                FieldInfo eventMng = typeof(Dialog_MainDialog).GetField("eventMng", Private);
                ((Event_Manager)eventMng.GetValue(main)).OnOffEventAdd(PROGRAM_TYPE.WEEKLY, PROGRAM_ID.ON_OFF, new[] { 1, 1, 1, 1, 1, 0, 0 }, 7, 30, new[] { 1, 1, 1, 1, 1, 0, 0 }, 18, 0, new List<int> { 1 }, null);
                string program = ((Event_Manager)eventMng.GetValue(main)).SaveToFile();

                // Sent from the Send menu through the lookup server, read back directly
                using (new DialogAnswerer(DialogResult.OK, form => { DialogAnswerer.Click(form, "buttonUpload"); DialogAnswerer.Click(form, "buttonDownload"); }))
                {
                    workgroup.IsInLanNet = false;
                    typeof(Dialog_MainDialog).GetMethod("toTalentoLANPlusToolStripMenuItem_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty });
                    workgroup.IsInLanNet = true;
                    Assert.Equal(DialogResult.OK, new Dialog_Lan_Download(Program.configMng.lanWorkgroupArray).ShowDialog());
                    Assert.True((bool)typeof(Dialog_MainDialog).GetMethod("LoadFromFile", Private).Invoke(main, new object[] { Program.localApplicationPath + "receivedFromTAXXI.tmp", true }));
                }
                Assert.Equal(program, ((Event_Manager)eventMng.GetValue(main)).SaveToFile());
            }
        }

        [Fact]
        public void PreviewListsTheDevicesOfTheWorkgroup()
        {
            Dialog_MainDialog main = TestEnvironment.Start();
            LanDevice device = Program.configMng.lanWorkgroupArray[0].deviceList[0];
            object[] row = null;
            using (new DialogAnswerer(DialogResult.OK, form =>
            {
                row = ((DataGridView)form.Controls["dataGridViewDevices"]).Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                DialogAnswerer.Click(form, "okButton");
            }))
            {
                typeof(Dialog_MainDialog).GetMethod("talentoLANPlusToolStripMenuItem_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty });
            }
            Assert.Equal(new object[] { device.installationName, device.serialNumber, device.macAdress, device.IpAddress, device.tcpPort }, row);
        }

        [Fact]
        public void DeviceUnknownToTheLookupServerIsNotFound()
        {
            TestEnvironment.Start();
            using (new StandIn("stubs/lan_lookup.py SN000001=00:1A:2B:3C:4D:5E"))
            using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.OK))
            {
                LanComm lan = new LanComm();
                Assert.False(lan.UdpGetIP("SN999999", "00:1A:2B:3C:4D:99", Properties.Settings.Default.LAN_MAX_RETRY));
                Assert.False(lan.flagForShowRetries);
                Assert.Equal(new[] { Program.languageMng.messages_serverConnection }, answerer.captions);
            }
        }
    }
}
