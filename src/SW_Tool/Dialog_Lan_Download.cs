/*
 * Downloads a device's stored data block by block over a LanComm connection into a temporary file.
 * buttonDownload_Click resets state and opens the file, BeginConnect resolves and opens the
 * connection for the device chosen in the two combo boxes, and ReadDevice then sends one read
 * request per 8-byte block. Each request arms a one-shot response timer; OnResponseReceived
 * advances the address and calls ReadDevice again, while OnResponseTimeout counts a retry and
 * resends the same address. When the end is reached, ReadDevice closes the dialog with OK, and
 * FormClosed releases the file, timer and connection.
 */
using System;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;

namespace SW_Tool
{
    public class Dialog_Lan_Download : Form
    {
        /// <summary>
        /// Each read request must be answered within this time, or OnResponseTimeout counts a retry
        /// and resends.
        /// </summary>
        private const Int32 RESPONSE_TIMEOUT = 10000; // in msec
        /// <summary>
        /// Last block address that is read: once address passes it the download stops, e.g. after
        /// the block at 0xFD00 the address becomes 0xFD08 and stopSending is set.
        /// </summary>
        private const UInt16 FINAL_READ = 0xFD00;

        private WorkgroupSettings[] lanWorkgroups;
        private string receivedData = string.Empty;

        private LanComm lanComm;
        private StreamWriter programsFileStream;
        /// <summary>
        /// Address of the block currently requested; starts at 0 and grows by 8 for each accepted
        /// response.
        /// </summary>
        private UInt16 address;
        private System.Threading.Timer responseTimer;
        /// <summary>
        /// Timeouts in a row for the current address; reset to 0 whenever a matching response
        /// arrives or the user retries the connection.
        /// </summary>
        private UInt32 retry;
        /// <summary>
        /// Set once the end block or the last address is reached; ReadDevice then stops sending and
        /// finishes the dialog.
        /// </summary>
        private bool stopSending = false;
        
        internal Dialog_Lan_Download(WorkgroupSettings[] lanWorkgroups)
        {
            InitializeComponent();
            this.UpdateControls();

            this.BackgroundImage = System.Drawing.Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);
            this.labelWorkgroupName.Hide();
            this.lanWorkgroups = lanWorkgroups;
            // Workgroups that are null or have no name are left out, so combo indexes need not
            // match array indexes; later code finds workgroups by name instead.
            for (int i = 0; i < this.lanWorkgroups.Length; i++)
            {
                if (this.lanWorkgroups[i] != null && !string.IsNullOrEmpty(this.lanWorkgroups[i].workGroupName))
                    this.comboBoxWorkGroup.Items.Add(this.lanWorkgroups[i].workGroupName);
            }

            // preselect first workroup if existing
            if (0 < comboBoxWorkGroup.Items.Count)
            {
                comboBoxWorkGroup.SelectedIndex = 0; // this should invoke comboBoxWorkGroup_SelectedIndexChanged
            }
        }

        private void buttonDownload_Click(object sender, EventArgs e)
        {
            if (comboBoxDevice.SelectedItem != null && !string.IsNullOrEmpty(comboBoxDevice.SelectedItem.ToString())
                && comboBoxWorkGroup.SelectedItem != null && !string.IsNullOrEmpty(comboBoxWorkGroup.SelectedItem.ToString()))
            {
                // Created disarmed; ReadDevice arms it for one shot before each request.
                this.responseTimer = new System.Threading.Timer(this.OnResponseTimeout, null, Timeout.Infinite, Timeout.Infinite);
                this.labelWorkgroupName.Show();
                this.progressBarDownload.Maximum = 255;
                labelWorkgroupName.Text = Program.languageMng.messages_loadingDataFrom + comboBoxDevice.SelectedItem.ToString(); 
                labelWorkgroupName.Update();
                
                // Controls stay locked for the whole download; BeginConnect unlocks them only when
                // the user gives up connecting.
                comboBoxDevice.Enabled = false;
                comboBoxWorkGroup.Enabled = false;
                buttonDownload.Enabled = false;

                this.richTextBox.Clear();  
                this.lanComm = new LanComm();
                this.lanComm.onDataReceived += new LanComm.delegateRead(this.OnResponseReceived);
                this.address = 0;
                this.retry = 0;
                
                //temp file to store programs
                if (this.programsFileStream != null)
                    this.programsFileStream.Close();
                // Overwrites any earlier temp file; the fixed first line is written before any
                // device data, followed by one line per accepted block.
                this.programsFileStream = new StreamWriter((Program.localApplicationPath) + (@"receivedFromTAXXI.tmp"), false, Encoding.Default);
                this.programsFileStream.WriteLine("0000:00,08,00,02,FF,FF,FF,FF,FF");
                this.BeginConnect();
            }
            else
            {
                MessageBox.Show(Program.languageMng.messages_noDeviceSelected, Program.languageMng.messages_loadFromLan, MessageBoxButtons.OK, MessageBoxIcon.Warning); 
            }
        }

        /// <summary>
        /// Runs on the UI thread and loops until a connection is made or the user cancels the retry
        /// prompt. On success it starts ReadDevice and returns with the controls still locked.
        /// </summary>
        private void BeginConnect()
        {
            bool connStat = false;
            DialogResult nextStep;
            LanDevice selectedDevice = null;

            int workgroupNumber = 0;  // workgrup to which the selected device belongs
            do
            {
                for (int i = 0; i < lanWorkgroups.Length; i++)
                {
                    if ((lanWorkgroups[i] != null) && (lanWorkgroups[i].workGroupName != null) && (lanWorkgroups[i].workGroupName.Equals(comboBoxWorkGroup.SelectedItem)))
                    {
                        // The device combo lists deviceList in order (see
                        // comboBoxWorkGroup_SelectedIndexChanged), so its selected index picks the
                        // device in the workgroup with the selected name.
                        selectedDevice = lanWorkgroups[i].deviceList[comboBoxDevice.SelectedIndex];
                        workgroupNumber = i;
                        break;
                    }
                }

                //DDNS-Connection
                if (lanWorkgroups[workgroupNumber].IsInLanNet) connStat = true; // fake DDNS-Connect if PC is in target LAN
                else
                {
                    this.UpdateProgessBarAndRichTextBox(null, Program.languageMng.messages_ConnectingToDDNS + Environment.NewLine);
                    // Outside the target LAN the device is looked up by serial number and MAC
                    // address with a UDP query; inside it this step is skipped and counted as
                    // success.
                    connStat = this.lanComm.UdpGetIP(selectedDevice.serialNumber, selectedDevice.macAdress, Properties.Settings.Default.LAN_MAX_RETRY);
                    string messageOutput = connStat ? Program.languageMng.messages_ConnectionDone : Program.languageMng.messages_ConnectionFailed;
                    this.UpdateProgessBarAndRichTextBox(null, messageOutput + Environment.NewLine);
                }

                if (connStat) // no else!!
                {
                    this.UpdateProgessBarAndRichTextBox(null, Program.languageMng.messages_ConnectingToLan + Environment.NewLine);

                    bool lanConnEstablished;
                    // Without an endpoint, Open uses the address learned from the lookup above;
                    // inside the LAN the stored IP and port of the device entry are used instead.
                    if (!lanWorkgroups[workgroupNumber].IsInLanNet)
                    {// IP known from DDNS server
                        lanConnEstablished = this.lanComm.Open(Properties.Settings.Default.LAN_MAX_RETRY);
                    }
                    else
                    { //ip of device is known from dropdown
                        lanConnEstablished = this.lanComm.Open(new System.Net.IPEndPoint(System.Net.IPAddress.Parse(selectedDevice.IpAddress), System.Convert.ToInt32(selectedDevice.tcpPort)), Properties.Settings.Default.LAN_MAX_RETRY);
                    }

                    connStat = lanConnEstablished;
                    string stattext = lanConnEstablished ? Program.languageMng.messages_ConnectionToLanDone : Program.languageMng.messages_ConnectionToLanFailed;
                    this.UpdateProgessBarAndRichTextBox(null, stattext + Environment.NewLine);

                }

                if (selectedDevice != null && connStat)
                {
                    // Progress starts at 1 + (0 & 0xFF) % 255 = 1, since address is still 0 here.
                    this.UpdateProgessBarAndRichTextBox(1 + ((this.address & 0xFF) % this.progressBarDownload.Maximum), Program.languageMng.messages_loadingDataFrom + selectedDevice.serialNumber);
                    this.ReadDevice();
                    return;
                }

                this.lanComm.Close();
                string partStr = Program.languageMng.messages_LanCommunicationFailed.Split('.')[0];
                // The failure text is split at '.', and its first two parts are shown on separate
                // lines; Retry repeats the whole lookup and connect.
                nextStep = MessageBox.Show(partStr + Environment.NewLine + Program.languageMng.messages_LanCommunicationFailed.Split('.')[1], Program.languageMng.messages_loadFromLan, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);
            } while (nextStep == DialogResult.Retry);

            // unlock controls after the connection was given up
                this.buttonDownload.Enabled = true;
                this.comboBoxDevice.Enabled = true;
                this.comboBoxWorkGroup.Enabled = true;
                this.labelWorkgroupName.Hide();
        }

        private delegate void ReadDeviceDelegate();

        /// <summary>
        /// Sends the read request for the current address, or finishes when stopSending is set.
        /// Calls from other threads are marshalled to the UI thread and waited for with EndInvoke,
        /// so controls and download state are only touched on the UI thread here.
        /// </summary>
        private void ReadDevice()
        {
            if (this.InvokeRequired)
            {
                var ar = this.BeginInvoke(new ReadDeviceDelegate(this.ReadDevice), null);
                this.EndInvoke(ar);
                return;
            }
            bool reading = false; // erhöhe retry, nur wenn nichts läuft, da sonst multible laufende Timer den retry-count für nur einen Versuch hochzählen.  

            // After more than LAN_MAX_RETRY timeouts on one address the connection is closed and
            // the user chooses: Retry reopens it and resends the same address, Cancel closes the
            // dialog.
            if (Properties.Settings.Default.LAN_MAX_RETRY < this.retry)
            {
                this.lanComm.Close();
                string temp = Program.languageMng.messages_LanCommunicationFailed.Split('.')[0];
                DialogResult result = MessageBox.Show(temp + Environment.NewLine + Program.languageMng.messages_LanCommunicationFailed.Split('.')[1], Program.languageMng.messages_loadFromLan, MessageBoxButtons.RetryCancel, MessageBoxIcon.Warning);

                if (DialogResult.Retry == result)
                {
                    this.richTextBox.Update();
                    this.lanComm.Open(Properties.Settings.Default.LAN_MAX_RETRY);
                    this.retry = 0;

                    reading = true;
                }
                else
                {
                    this.DialogResult = DialogResult.Cancel;
                    return;
                }
            }

            if (!this.stopSending)
            {
                //send read request
                string readCmd = ((byte)CmdType.ReadDevice).ToString("X2") + this.address.ToString("X4") + Environment.NewLine;
                byte[] cmd = Encoding.ASCII.GetBytes(readCmd);
                // The bar shows the low address byte modulo 255, e.g. address 0x0108 gives 8, so
                // it wraps every 256 address bytes.
                this.UpdateProgessBarAndRichTextBox(((this.address & 0xFF)) % this.progressBarDownload.Maximum, " .");
                // Re-arming here restarts the 10 s window for every request, so a response that
                // arrives in time leaves no pending timeout for the next address.
                this.responseTimer.Change(RESPONSE_TIMEOUT, Timeout.Infinite);
                
                lanComm.Send(cmd);

                // rechargeCallback is called after the very first request and after a reconnect;
                // OnResponseReceived calls it for every frame.
                if (retry == 0 && address == 0 || reading)
                {
                  lanComm.rechargeCallback();
                  reading = false;
                }

            }
            else
            {
                // Unsubscribing first keeps late frames from reaching this handler; setting the
                // timer to null afterwards lets the finishing block run only once.
                this.lanComm.onDataReceived -= this.OnResponseReceived;
                if (this.responseTimer != null)
                {
                    this.UpdateProgessBarAndRichTextBox(this.progressBarDownload.Maximum, Environment.NewLine + Program.languageMng.messages_programsTransfered + Environment.NewLine);
                    this.responseTimer.Dispose();
                    this.DialogResult = DialogResult.OK;
                }
                this.responseTimer = null;

            }
        }

        /// <summary>
        /// Accepts only reply frames whose type is the DataSet code plus 0x80 in hex; a frame holds
        /// two type characters, four address characters, two length characters and sixteen data
        /// characters (eight bytes). Frames for another address or with a length other than "00"
        /// are dropped without re-arming, so the pending timeout resends the request.
        /// </summary>
        private void OnResponseReceived(string inputData)
        {
            this.lanComm.rechargeCallback();

            string frameType = inputData.Substring(0, 2);
            if (((byte)(CmdType.DataSet) + 0x80).ToString("X2") == frameType)
            {
                string addr = inputData.Substring(2, 4);
                string frameLeng = inputData.Substring(6, 2);
                string data = inputData.Substring(8, 16);
                
                if (addr.Equals(this.address.ToString("X4")) && frameLeng.Equals("00"))
                {
                    // add address and datalength to delivered date
                    string tempdata = addr + ":" + frameLeng + ",";
                    // Builds a line such as "0008:00,01,02,03,04,05,06,07,08," with a comma after
                    // each byte pair.
                    for (int i = 0; i < data.Length; i = i + 2)
                        tempdata = tempdata + data.Substring(i, 2) + ",";


                    // The all-FF block marks the end. It is not written, and the address does not
                    // advance. The block at FINAL_READ is the last one read.
                    this.stopSending = data.Contains("FFFFFFFFFFFFFFFF");
                    if (!this.stopSending)
                    {
                        if (this.programsFileStream != null)
                            this.programsFileStream.WriteLine(tempdata);
                        this.address = (UInt16)(this.address + 8);
                        this.stopSending = FINAL_READ < this.address;
                    }
                    this.retry = 0; // angekommener Empfang belässt nächste Adr-Leftktuer auf Nulll
                    this.ReadDevice();
                }
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread once a request goes unanswered for RESPONSE_TIMEOUT;
        /// ReadDevice then resends the same address, since address only moves on an accepted frame.
        /// </summary>
        private void OnResponseTimeout(object notUsed)
        {
            Program.errorMng.WriteLog("OnResponseTimeout in retry " + retry);
            this.retry++;            
            this.ReadDevice();
        }

        /// <summary>
        /// A null value leaves the bar unchanged. Update repaints at once, so messages appear while
        /// the caller keeps the UI thread busy.
        /// </summary>
        private void UpdateProgessBarAndRichTextBox(int? value, string message)
        {
            if (value.HasValue) this.progressBarDownload.Value = (int)value;
            if (!string.IsNullOrEmpty(message))
            {
                this.richTextBox.Text += message;
                this.richTextBox.Select(this.richTextBox.Text.Length, 0);
                richTextBox.ScrollToCaret();
                richTextBox.Update();
            }
        }

        /// <summary>
        /// While idle (download button enabled) this closes with Cancel; during a transfer it
        /// closes with Retry instead, leaving the caller to tell the two apart.
        /// </summary>
        private void buttonCancel_Click(object sender, EventArgs e)
        {
            if (this.buttonDownload.Enabled)
            {
                this.DialogResult = DialogResult.Cancel;
            }
            else
            {
                this.DialogResult = DialogResult.Retry;
            }
        }


        /// <summary>
        /// Rebuilds the device list from each workgroup whose name equals the selected one, in
        /// deviceList order, and preselects the first device or clears the text when there are
        /// none.
        /// </summary>
        private void comboBoxWorkGroup_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.comboBoxDevice.Items.Clear();

            for (int i = 0; i < this.lanWorkgroups.Length; i++)
            {
                if (lanWorkgroups[i] != null)
                {
                    if (lanWorkgroups[i].workGroupName != null && lanWorkgroups[i].workGroupName.Equals(this.comboBoxWorkGroup.SelectedItem))
                    {
                        for (int j = 0; j < lanWorkgroups[i].deviceList.Count; j++)
                        {
                            this.comboBoxDevice.Items.Add(lanWorkgroups[i].deviceList[j].installationName);
                        }
                    }
                }
            }
            if (0 < comboBoxDevice.Items.Count)
            {
                comboBoxDevice.SelectedIndex = 0;
            }
            else
            {
                comboBoxDevice.Text = "";
            }
        }

        /// <summary>
        /// Sets every caption from the current language in Program.languageMng; called once from
        /// the constructor.
        /// </summary>
        private void UpdateControls()
        {
            //fill language specific labels and string with values. 
            labelDownload.Text = Program.languageMng.lanDownload_labelDownload; 
            labelWorkgroup.Text = Program.languageMng.lanDownload_labelWorkgroup; 
            labelDevice.Text = Program.languageMng.lanDownload_labelDevice; 
            labelWorkgroupName.Text = Program.languageMng.lanDownload_labelWorkgroupName; 
            buttonDownload.Text = Program.languageMng.lanDownload_buttonDownload;
            buttonCancel.Text = Program.languageMng.lanDownload_buttonCancel;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Closing the writer flushes the received lines to the temp file; the timer and connection
        /// are released afterwards, and any exception is only logged.
        /// </summary>
        private void Dialog_Lan_Download_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (this.programsFileStream != null)
                {
                    this.programsFileStream.Close();
                    this.programsFileStream.Dispose();
                    this.programsFileStream = null;
                }
                if (this.responseTimer != null)
                {
                    this.responseTimer.Dispose();
                    this.responseTimer = null;
                }
                if (this.lanComm != null)
                {
                    this.lanComm.Close(); //Close the connection
                    lanComm = null;
                }
            }
            catch (Exception ex)
            {
                Program.errorMng.WriteLog(ex.ToString());
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.labelDownload = new System.Windows.Forms.Label();
            this.labelWorkgroupName = new System.Windows.Forms.Label();
            this.progressBarDownload = new System.Windows.Forms.ProgressBar();
            this.buttonDownload = new System.Windows.Forms.Button();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.richTextBox = new System.Windows.Forms.RichTextBox();
            this.labelWorkgroup = new System.Windows.Forms.Label();
            this.comboBoxWorkGroup = new System.Windows.Forms.ComboBox();
            this.labelDevice = new System.Windows.Forms.Label();
            this.comboBoxDevice = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // labelDownload
            // 
            this.labelDownload.AutoSize = true;
            this.labelDownload.BackColor = System.Drawing.Color.Transparent;
            this.labelDownload.Font = new System.Drawing.Font("Arial", 20F);
            this.labelDownload.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelDownload.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDownload.Location = new System.Drawing.Point(56, 164);
            this.labelDownload.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDownload.Name = "labelDownload";
            this.labelDownload.Size = new System.Drawing.Size(135, 32);
            this.labelDownload.TabIndex = 0;
            this.labelDownload.Text = "Download";
            // 
            // labelWorkgroupName
            // 
            this.labelWorkgroupName.AutoSize = true;
            this.labelWorkgroupName.BackColor = System.Drawing.Color.Transparent;
            this.labelWorkgroupName.Font = new System.Drawing.Font("Arial", 12F);
            this.labelWorkgroupName.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelWorkgroupName.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelWorkgroupName.Location = new System.Drawing.Point(59, 304);
            this.labelWorkgroupName.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWorkgroupName.Name = "labelWorkgroupName";
            this.labelWorkgroupName.Size = new System.Drawing.Size(85, 18);
            this.labelWorkgroupName.TabIndex = 0;
            this.labelWorkgroupName.Text = "Workgroup";
            // 
            // progressBarDownload
            // 
            this.progressBarDownload.Location = new System.Drawing.Point(62, 326);
            this.progressBarDownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.progressBarDownload.Name = "progressBarDownload";
            this.progressBarDownload.Size = new System.Drawing.Size(236, 24);
            this.progressBarDownload.TabIndex = 0;
            // 
            // buttonDownload
            // 
            this.buttonDownload.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonDownload.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonDownload.Location = new System.Drawing.Point(680, 284);
            this.buttonDownload.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonDownload.Name = "buttonDownload";
            this.buttonDownload.Size = new System.Drawing.Size(100, 30);
            this.buttonDownload.TabIndex = 3;
            this.buttonDownload.Text = "Download";
            this.buttonDownload.UseVisualStyleBackColor = false;
            this.buttonDownload.Click += new System.EventHandler(this.buttonDownload_Click);
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackColor = System.Drawing.Color.Gainsboro;
            this.buttonCancel.Font = new System.Drawing.Font("Arial", 12F);
            this.buttonCancel.Location = new System.Drawing.Point(786, 284);
            this.buttonCancel.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(100, 30);
            this.buttonCancel.TabIndex = 4;
            this.buttonCancel.Text = "Cancel";
            this.buttonCancel.UseVisualStyleBackColor = false;
            this.buttonCancel.Click += new System.EventHandler(this.buttonCancel_Click);
            // 
            // richTextBox
            // 
            this.richTextBox.Font = new System.Drawing.Font("Arial", 10F);
            this.richTextBox.Location = new System.Drawing.Point(62, 357);
            this.richTextBox.Name = "richTextBox";
            this.richTextBox.Size = new System.Drawing.Size(474, 148);
            this.richTextBox.TabIndex = 12;
            this.richTextBox.Text = "";
            // 
            // labelWorkgroup
            // 
            this.labelWorkgroup.AutoSize = true;
            this.labelWorkgroup.BackColor = System.Drawing.Color.Transparent;
            this.labelWorkgroup.Font = new System.Drawing.Font("Arial", 12F);
            this.labelWorkgroup.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelWorkgroup.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelWorkgroup.Location = new System.Drawing.Point(59, 218);
            this.labelWorkgroup.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelWorkgroup.Name = "labelWorkgroup";
            this.labelWorkgroup.Size = new System.Drawing.Size(85, 18);
            this.labelWorkgroup.TabIndex = 0;
            this.labelWorkgroup.Text = "Workgroup";
            // 
            // comboBoxWorkGroup
            // 
            this.comboBoxWorkGroup.BackColor = System.Drawing.Color.White;
            this.comboBoxWorkGroup.Font = new System.Drawing.Font("Arial", 10F);
            this.comboBoxWorkGroup.Location = new System.Drawing.Point(173, 217);
            this.comboBoxWorkGroup.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxWorkGroup.Name = "comboBoxWorkGroup";
            this.comboBoxWorkGroup.Size = new System.Drawing.Size(164, 24);
            this.comboBoxWorkGroup.TabIndex = 1;
            this.comboBoxWorkGroup.SelectedIndexChanged += new System.EventHandler(this.comboBoxWorkGroup_SelectedIndexChanged);
            // 
            // labelDevice
            // 
            this.labelDevice.AutoSize = true;
            this.labelDevice.BackColor = System.Drawing.Color.Transparent;
            this.labelDevice.Font = new System.Drawing.Font("Arial", 12F);
            this.labelDevice.ForeColor = System.Drawing.SystemColors.ControlDarkDark;
            this.labelDevice.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.labelDevice.Location = new System.Drawing.Point(59, 264);
            this.labelDevice.Margin = new System.Windows.Forms.Padding(4, 0, 4, 0);
            this.labelDevice.Name = "labelDevice";
            this.labelDevice.Size = new System.Drawing.Size(80, 18);
            this.labelDevice.TabIndex = 0;
            this.labelDevice.Text = "Installation";
            // 
            // comboBoxDevice
            // 
            this.comboBoxDevice.BackColor = System.Drawing.Color.White;
            this.comboBoxDevice.Font = new System.Drawing.Font("Arial", 10F);
            this.comboBoxDevice.Location = new System.Drawing.Point(173, 263);
            this.comboBoxDevice.Margin = new System.Windows.Forms.Padding(3, 4, 3, 4);
            this.comboBoxDevice.Name = "comboBoxDevice";
            this.comboBoxDevice.Size = new System.Drawing.Size(164, 24);
            this.comboBoxDevice.TabIndex = 2;
            // 
            // Dialog_Lan_Download
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(951, 585);
            this.Controls.Add(this.comboBoxDevice);
            this.Controls.Add(this.comboBoxWorkGroup);
            this.Controls.Add(this.richTextBox);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonDownload);
            this.Controls.Add(this.progressBarDownload);
            this.Controls.Add(this.labelDevice);
            this.Controls.Add(this.labelWorkgroup);
            this.Controls.Add(this.labelWorkgroupName);
            this.Controls.Add(this.labelDownload);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Dialog_Lan_Download";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Dialog_Lan_Download";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Dialog_Lan_Download_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label labelDownload;
        private System.Windows.Forms.Label labelWorkgroupName;
        private System.Windows.Forms.ProgressBar progressBarDownload;
        private System.Windows.Forms.Button buttonDownload;
        private System.Windows.Forms.Button buttonCancel;
        private System.Windows.Forms.RichTextBox richTextBox;
        private System.Windows.Forms.Label labelWorkgroup;
        private System.Windows.Forms.ComboBox comboBoxWorkGroup;
        private System.Windows.Forms.Label labelDevice;
        private System.Windows.Forms.ComboBox comboBoxDevice;
    }
}
