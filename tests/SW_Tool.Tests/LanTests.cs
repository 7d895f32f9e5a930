/*
 * Drives the LAN upload and download paths through Dialog_MainDialog, the LAN dialogs and LanComm.
 * Private members of the main dialog are reached by reflection. DialogAnswerer answers the dialogs
 * that appear and records their captions, and StandIn scopes keep the module and lookup server
 * running only inside each using block.
 */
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
        /// <summary>
        /// Flags for the private instance methods and fields of Dialog_MainDialog reached below.
        /// </summary>
        private const BindingFlags Private = BindingFlags.NonPublic | BindingFlags.Instance;

        [Fact]
        public void ProgramSentToAModuleLoadsBackWithTheSameEvents()
        {
            Dialog_MainDialog main = TestEnvironment.Start();
            WorkgroupSettings workgroup = Program.configMng.lanWorkgroupArray[0];
            LanDevice device = workgroup.deviceList[0];
            // The lookup server gets the device's serial number and MAC address, so the lookup by
            // the Send menu finds this device.
            using (new StandIn("stubs/lan_module.py"))
            using (new StandIn("stubs/lan_lookup.py " + device.serialNumber + "=" + device.macAdress))
            {
                // A program of the module's timer model (the download names it "08,00,02") with one weekly event
                Program.usedTimer = Program.configMng.availableTimers.Find(t => t.modelId == "08,00,02");
                // Called after usedTimer is set, so the new event manager is built for the
                // module's model.
                typeof(Dialog_MainDialog).GetMethod("CreateManagerForTimer", Private).Invoke(main, null);
                FieldInfo eventMng = typeof(Dialog_MainDialog).GetField("eventMng", Private);
                ((Event_Manager)eventMng.GetValue(main)).OnOffEventAdd(PROGRAM_TYPE.WEEKLY, PROGRAM_ID.ON_OFF, new[] { 1, 1, 1, 1, 1, 0, 0 }, 7, 30, new[] { 1, 1, 1, 1, 1, 0, 0 }, 18, 0, new List<int> { 1 }, null);
                // This saved text is compared at the end with the program loaded back from the
                // module.
                string program = ((Event_Manager)eventMng.GetValue(main)).SaveToFile();

                // Sent from the Send menu through the lookup server, read back directly
                using (new DialogAnswerer(DialogResult.OK, form => { DialogAnswerer.Click(form, "buttonUpload"); DialogAnswerer.Click(form, "buttonDownload"); }))
                {
                    // The send goes through the lookup server. The download then reaches the
                    // module directly at its address and port, so both ways of reaching a device
                    // are exercised.
                    workgroup.IsInLanNet = false;
                    typeof(Dialog_MainDialog).GetMethod("toTalentoLANPlusToolStripMenuItem_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty });
                    workgroup.IsInLanNet = true;
                    Assert.Equal(DialogResult.OK, new Dialog_Lan_Download(Program.configMng.lanWorkgroupArray).ShowDialog());
                    // the module's second block holds the priority table's second line
                    Assert.Contains("0008:00," + program.Split(new[] { Environment.NewLine }, StringSplitOptions.None)[2].Replace(" ", "") + ",", System.IO.File.ReadAllLines(Program.localApplicationPath + "receivedFromTAXXI.tmp"));
                    // The file received from the module is loaded into the main dialog; true means
                    // it loaded.
                    Assert.True((bool)typeof(Dialog_MainDialog).GetMethod("LoadFromFile", Private).Invoke(main, new object[] { Program.localApplicationPath + "receivedFromTAXXI.tmp", true }));
                }
                // The round trip must give back exactly the text saved before sending.
                Assert.Equal(program, ((Event_Manager)eventMng.GetValue(main)).SaveToFile());
            }
        }

        [Fact]
        public void ProgramSentToTwoModulesReachesTheSecondToo()
        {
            Dialog_MainDialog main = TestEnvironment.Start();
            WorkgroupSettings workgroup = Program.configMng.lanWorkgroupArray[0];
            // both modules are the stand-in
            WorkgroupSettings twoModules = new WorkgroupSettings { workGroupName = workgroup.workGroupName, IsInLanNet = true, deviceList = new List<LanDevice> { workgroup.deviceList[0], workgroup.deviceList[0] } };
            Program.usedTimer = Program.configMng.availableTimers.Find(t => t.modelId == "08,00,02");
            typeof(Dialog_MainDialog).GetMethod("CreateManagerForTimer", Private).Invoke(main, null);
            Event_Manager eventMng = (Event_Manager)typeof(Dialog_MainDialog).GetField("eventMng", Private).GetValue(main);
            eventMng.OnOffEventAdd(PROGRAM_TYPE.WEEKLY, PROGRAM_ID.ON_OFF, new[] { 1, 1, 1, 1, 1, 0, 0 }, 7, 30, new[] { 1, 1, 1, 1, 1, 0, 0 }, 18, 0, new List<int> { 1 }, null);
            using (new StandIn("stubs/lan_module.py"))
            using (DialogAnswerer answerer = new DialogAnswerer(DialogResult.OK))
            {
                // the file as the Send menu writes it
                string fileName = Program.localApplicationPath + "twoModules.tmp";
                // Written with Encoding.Default and a final newline, as the Send menu writes it.
                System.IO.File.WriteAllText(fileName, eventMng.SaveToFile() + Environment.NewLine, System.Text.Encoding.Default);
                Assert.Equal(DialogResult.OK, new Dialog_Lan_Upload_progress(Program.configMng.priorityValues, twoModules, fileName).ShowDialog());
                // Only the one sendToLan message appears, so no other message box came up between
                // the two devices.
                Assert.Equal(new[] { Program.languageMng.messages_sendToLan }, answerer.captions);
            }
        }

        [Fact]
        public void DownloadSkipsAWorkgroupWithoutName()
        {
            TestEnvironment.Start();
            using (new StandIn("stubs/lan_module.py"))
            using (new DialogAnswerer(DialogResult.OK, form =>
            {
                // a failing click ends the dialog instead of leaving it open
                try { DialogAnswerer.Click(form, "buttonDownload"); }
                catch (Exception) { form.DialogResult = DialogResult.Abort; }
            }))
            {
                // The workgroup without a name comes first, so the download must pass over it and
                // still end with OK.
                WorkgroupSettings[] workgroups = { new WorkgroupSettings { IsInLanNet = true }, Program.configMng.lanWorkgroupArray[0] };
                Assert.Equal(DialogResult.OK, new Dialog_Lan_Download(workgroups).ShowDialog());
            }
        }

        [Fact]
        public void LinesReceivedTogetherAreHandedOnOneByOne()
        {
            TestEnvironment.Configure();
            LanDevice device = Program.configMng.lanWorkgroupArray[0].deviceList[0];
            using (new StandIn("stubs/lan_module.py"))
            {
                LanComm lan = new LanComm();
                List<string> lines = new List<string>();
                // The list is locked because the handler may run on another thread while the test
                // polls its Count.
                lan.onDataReceived += line => { lock (lines) lines.Add(line.Trim()); };
                Assert.True(lan.Open(new System.Net.IPEndPoint(System.Net.IPAddress.Parse(device.IpAddress), Convert.ToInt32(device.tcpPort)), 1));
                // two read requests; both answers wait in the socket before the receive is armed
                lan.Send(System.Text.Encoding.ASCII.GetBytes("3C0000" + Environment.NewLine + "3C0008" + Environment.NewLine));
                System.Threading.Thread.Sleep(500);
                lan.rechargeCallback();
                // Polls for up to 50 × 100 ms = 5 s, and stops as soon as both lines have arrived.
                for (int i = 0; i < 50 && lines.Count < 2; i++)
                    System.Threading.Thread.Sleep(100);
                lan.Close();
                // Two answers that reached the socket together must come out as two separate
                // lines, in request order.
                Assert.Equal(new[] { "C3000000FFFFFFFFFFFFFFFF", "C3000800FFFFFFFFFFFFFFFF" }, lines);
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
                // Takes the cell values of the grid's first row before OK closes the preview.
                row = ((DataGridView)form.Controls["dataGridViewDevices"]).Rows[0].Cells.Cast<DataGridViewCell>().Select(c => c.Value).ToArray();
                DialogAnswerer.Click(form, "okButton");
            }))
            {
                typeof(Dialog_MainDialog).GetMethod("talentoLANPlusToolStripMenuItem_Click", Private).Invoke(main, new object[] { null, EventArgs.Empty });
            }
            // The grid's columns are installation name, serial number, MAC address, IP address and
            // TCP port, in that order.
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
                // Neither the serial number nor the MAC address is in the lookup server's table,
                // so no address comes back.
                Assert.False(lan.UdpGetIP("SN999999", "00:1A:2B:3C:4D:99", Properties.Settings.Default.LAN_MAX_RETRY));
                // flagForShowRetries stays false on this failure.
                Assert.False(lan.flagForShowRetries);
                // The failure shows exactly one message, with the serverConnection caption.
                Assert.Equal(new[] { Program.languageMng.messages_serverConnection }, answerer.captions);
            }
        }
    }
}
