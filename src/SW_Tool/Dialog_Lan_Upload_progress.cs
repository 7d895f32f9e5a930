/*
 * Runs a dialog that uploads one file's contents to each device of a workgroup over the LAN, one
 * device after another, and shows progress and a text log. Loading the form starts a worker thread
 * that opens the file and calls BeginConnect, which connects to the next device and starts
 * WritePrograms. WritePrograms is a state machine that runs on the UI thread: it reads lines,
 * sends one 8-byte block per request and advances only when CheckIncommingData reports an
 * acknowledge. A one-shot timer drives resends when no reply arrives. The state, block address,
 * retry count, reader and current line are shared by the receive callback, the timer callback and
 * the UI thread.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Text ;
using System.Threading ;
using System.Windows.Forms ;
using System.IO;
using System.Data;
using System.Net;
using System.Net.Sockets;
using SW_Tool.Properties;
using Microsoft.VisualBasic;

namespace SW_Tool
{
    public partial class Dialog_Lan_Upload_progress : Form
    {
        
        /// <summary>
        /// Timeout in milliseconds for one reply. Each send re-arms the one-shot timer with it, so
        /// a missing reply leads to a resend ten seconds later.
        /// </summary>
        private const int RESPONSE_TIMEOUT = 10000;
        private const double TIMEFORDATA = 1.5;
        private WorkgroupSettings lanParams;
        private string fileName;
        /// <summary>
        /// Text of the line being sent. It is kept until all blocks of that line are acknowledged,
        /// so a resend after a timeout or a bad reply uses the same line instead of reading a new
        /// one.
        /// </summary>
        private string dataToSendIfNack;
        private LanComm lanComm;
        /// <summary>
        /// Counts timeouts and rejected replies since the last good acknowledge. The user is asked
        /// to retry or cancel only once it is greater than LAN_MAX_RETRY.
        /// </summary>
        private uint retry;
        private StreamReader reader;
        private int indexForDevice;
        /// <summary>
        /// Device address of the current block. It moves up by 8 on every acknowledge and appears
        /// in each request as four hex digits.
        /// </summary>
        private UInt16 address;
        private int[] priorities;
        /// <summary>
        /// One-shot timer. It is null between devices and after the form closes, and
        /// CheckIncommingData ignores replies while it is null.
        /// </summary>
        private System.Threading.Timer responseTimer;
        /// <summary>
        /// Set when the current state has finished, so that the next acknowledge moves state on to
        /// the next member of STATE.
        /// </summary>
        private bool jumpToNextState;
        private bool sendCommand;
        /// <summary>
        /// Index of the 8-byte block within the current line: 0, 1 or 2. It is reset to 0 when a
        /// line or a state finishes.
        /// </summary>
        private uint sendNextData;
        /// <summary>
        /// Set when the last block of the line is out, so that the next acknowledge clears
        /// dataToSendIfNack and the next line is read.
        /// </summary>
        private bool nextBlockToSend;
        /// <summary>
        /// Progress bar maximum. currentLine is capped at this value, so the bar and the percentage
        /// never go past it.
        /// </summary>
        private int numOfLines;
        private int currentLine;
        private STATE state;
        /// <summary>
        /// WritePrograms advances with state += 1, so the order of these members is the order of
        /// the session. Each device starts at SETTING, and NONE is never the start state.
        /// </summary>
        private enum STATE
        {
            NONE,
            SETTING,
            PRIORITY_TABLE,
            TIMERSETTINGS,
            PROGRAMS,
            END_SESSION,
            FINISH
        };

        /// <summary>
        /// Loads the localized texts before writing the workgroup name into its label, because
        /// UpdateControls would otherwise overwrite the name with the generic text. It also sizes
        /// the progress bar from the file's line count.
        /// </summary>
        internal Dialog_Lan_Upload_progress(int[] priorities,WorkgroupSettings lanParameters, string fileName)
        {
            InitializeComponent();
            UpdateControls();
            this.BackgroundImage = Image.FromFile(Program.customizationPath + Program.configMng.backGroundName);
            lanParams = lanParameters;
            this.fileName = fileName;
            this.priorities = priorities;
            labelWorkGroupName.Text = lanParams.workGroupName;
            richTextBoxUploadLog.Clear();
            // The file is read once here only to count its lines. The three last lines are left
            // out of the count, as the existing note says.
            numOfLines = File.ReadAllLines(this.fileName, Encoding.Default).Length -3; //Os tres ultimos dizem respeito a log das operacoes
            // Example: a file of 10 lines gives 7, then 7 * 3 + 2 = 23 progress steps, and 24 when
            // the next line adds one for the top timer.
            numOfLines = numOfLines * 3 + 2;
            numOfLines = TIMER_ID.TOP_TIMER == Program.usedTimer.timerID ? (numOfLines + 1) : numOfLines;
            progressBarUpload.Maximum = numOfLines;
        }

        /// <summary>
        /// Thread entry point that Load starts. Everything up to the first WritePrograms call runs
        /// off the UI thread.
        /// </summary>
        private void startImmediatelly(object o)
        {
            StartUploading();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.Cancel;
        }

        /// <summary>
        /// Wires the receive callback once for the whole session and opens the reader. BeginConnect
        /// then walks the devices from index 0. With no device list nothing is sent and the dialog
        /// stays open.
        /// </summary>
        private void StartUploading()
        {
            if (lanParams.deviceList != null)
            {
                lanComm = new LanComm();
                lanComm.onDataReceived += new LanComm.delegateRead(CheckIncommingData);

                reader = new StreamReader(this.fileName, Encoding.Default);
                indexForDevice = 0;
                BeginConnect();
            }
            else
            {
                MessageBox.Show(Program.languageMng.messages_noDeviceInWorkgroup, Program.languageMng.messages_sendToLan, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

        }

        /// <summary>
        /// Moves on to the device at indexForDevice, or ends the session when every device is done.
        /// It is called once from the worker thread and then from WritePrograms in FINISH on the UI
        /// thread, so it tears down the previous device's timer and connection before it starts
        /// again.
        /// </summary>
        private void BeginConnect()
        {
            bool result = false;
            bool resultlancom = false;
            string uploadmessage = string.Empty;
            try
            {
                DialogResult User_choice;
                // The old timer is removed first so that a late timeout from the previous device
                // cannot call WritePrograms while this device's state is being reset.
                if (responseTimer != null)
                {
                    responseTimer.Dispose();
                }
                responseTimer = null;
                lanComm.Close();
                // Each device gets a fresh timer, starts at SETTING at address 0, and has all
                // flags cleared.
                if (indexForDevice < lanParams.deviceList.Count)
                {
                    //Enable this timer to track if no message received from taxxi.
                    responseTimer = new System.Threading.Timer(OnResponseTimeout, null, System.Threading.Timeout.Infinite, System.Threading.Timeout.Infinite);

                    retry = 0;
                    dataToSendIfNack = string.Empty;
                    sendCommand = false;
                    nextBlockToSend = false;
                    jumpToNextState = false;
                    sendNextData = 0;
                    state = STATE.SETTING;

                    // Each device reads the file from its start; a new reader neither keeps the
                    // text buffered by the last device nor reads the byte order mark as text.
                    reader.Close();
                    reader = new StreamReader(this.fileName, Encoding.Default);
                    address = 0;
                    currentLine = 0;
                    // Repeats the connection attempt for this device for as long as the user picks
                    // Retry.
                    do
                    {
                        // On the local network the stored IP address and port are used directly.
                        // Otherwise the IP is first looked up by serial number and MAC address,
                        // and the result is written to the log.
                        if (this.lanParams.IsInLanNet)
                        {
                            result = true;
                        }
                        else
                        {
                            UpdateProgessBarAndRichTextBox(null, Program.languageMng.messages_ConnectingToDDNS +
                            Environment.NewLine, false);
                            result = lanComm.UdpGetIP(lanParams.deviceList[indexForDevice].serialNumber,
                                lanParams.deviceList[indexForDevice].macAdress, Settings.Default.LAN_MAX_RETRY);
                            uploadmessage = result ? Program.languageMng.messages_ConnectionDone :
                                Program.languageMng.messages_ConnectionFailed;
                            UpdateProgessBarAndRichTextBox(null, uploadmessage + Environment.NewLine,
                                false);
                        }
                        if (result)
                        {

                            UpdateProgessBarAndRichTextBox(null, Program.languageMng.messages_ConnectingToLan +
                            Environment.NewLine, false);
                            // Opens either the stored endpoint or the connection that the earlier
                            // lookup prepared. Both use LAN_MAX_RETRY attempts.
                            resultlancom = this.lanParams.IsInLanNet ? lanComm.Open(new
                                IPEndPoint(IPAddress.Parse(lanParams.deviceList[indexForDevice].IpAddress),
                                Convert.ToInt32(lanParams.deviceList[indexForDevice].tcpPort)),
                                Settings.Default.LAN_MAX_RETRY) : lanComm.Open(Settings.Default.LAN_MAX_RETRY);
                            
                             
                            result = resultlancom;
                            uploadmessage = resultlancom ? Program.languageMng.messages_ConnectionToLanDone :
                                Program.languageMng.messages_ConnectionToLanFailed;
                            UpdateProgessBarAndRichTextBox(null, uploadmessage + Environment.NewLine,
                                false);

                        }
                        // The index is raised before the first block goes out, so the next
                        // BeginConnect call from FINISH picks the following device.
                        if (result && resultlancom != false)
                        {
                            //success
                            User_choice = DialogResult.Cancel;
                            UpdateProgessBarAndRichTextBox(currentLine, Program.languageMng.messages_uploadDataTo
                                + lanParams.deviceList[indexForDevice].serialNumber + "->0%", false);
                            indexForDevice++;
                            WritePrograms(false);
                        }
                        else if (lanComm != null)
                        {//fail
                            // The Retry/Cancel prompt appears only when flagForShowRetries is set.
                            // Otherwise the flag is set and the loop ends without asking.
                            lanComm.Close();
                            if (lanComm.flagForShowRetries == true)
                            {
                                string message = Program.languageMng.messages_LanCommunicationFailed.Split('.')[0];
                                User_choice = MessageBox.Show(message
                                    + Environment.NewLine
                                    + Program.languageMng.messages_LanCommunicationFailed.Split('.')[1],
                                    Program.languageMng.messages_sendToLan,
                                    MessageBoxButtons.RetryCancel,
                                    MessageBoxIcon.Warning);
                                //If cancel, nothing left, so jsut close this window
                                if (DialogResult.Cancel == User_choice)
                                {
                                    this.DialogResult = DialogResult.Cancel;
                                }
                            }
                            else
                            {
                                lanComm.flagForShowRetries = true;
                                User_choice = DialogResult.Cancel;
                            }


                        }
                        else
                        {
                            User_choice = DialogResult.Cancel;
                        }
                    }
                    while (User_choice == DialogResult.Retry);
                }
                else
                {
                    // Reached only when indexForDevice has passed the last device. The OK result
                    // ends the dialog as a success.
                    MessageBox.Show(Program.languageMng.messages_programsTransfered, Program.languageMng.messages_sendToLan, MessageBoxButtons.OK);
                    this.DialogResult = DialogResult.OK;
                }
            }
            catch (Exception ex)
            {
                // Any exception during connecting is logged and the dialog ends with Cancel.
                Program.errorMng.WriteLog(ex.ToString());
                this.DialogResult = DialogResult.Cancel;
            }

        }

        private delegate void WriteProgramDelegate(bool ack);
        /// <summary>
        /// Handles one step of the protocol. With acked true it first records the acknowledge, then
        /// builds and sends the next block for the current state. With acked false it resends the
        /// same block, because dataToSendIfNack and sendNextData are left unchanged.
        /// </summary>
        private void WritePrograms(bool acked)
        {
            // Calls come from the worker thread, the timer thread and the receive callback.
            // BeginInvoke followed by EndInvoke runs the step on the UI thread and blocks the
            // caller until it is done, so steps never overlap.
            if (this.InvokeRequired)
            {
                IAsyncResult result = this.BeginInvoke(new WriteProgramDelegate(WritePrograms), new object[] { acked });
                this.EndInvoke(result);
            }
            else
            {
                bool reopen = false;
                // Blocks start as all 0xFF. That is what goes out when PROGRAMS sends its end
                // block without reading a line.
                byte[] data = new byte[8] { 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF, 0xFF };
                //Process the acknowledge message
                if (acked)
                {
                    // The cap keeps progressBarUpload.Value within Maximum.
                    if (currentLine < numOfLines)
                    {
                        currentLine ++;
                    }
                    sendNextData++;
                    address += 8;
                    sendCommand = false;

                    // A finished state resets the block index, so the next state starts at its
                    // first block.
                    if (jumpToNextState)
                    {
                        jumpToNextState = false;
                        sendNextData = 0;
                        state += 1;
                    }
                    if (nextBlockToSend)
                    {
                        nextBlockToSend = false;
                        dataToSendIfNack = string.Empty;
                        sendNextData = 0;
                    }
              }
                else if (Settings.Default.LAN_MAX_RETRY < retry)
                {
                    // Past the retry limit the link is closed and the user decides. After a
                    // successful reopen the count restarts and reopen forces rechargeCallback
                    // after the resend. The send below runs in either case.
                    lanComm.Close();
                    var message = Program.languageMng.messages_LanCommunicationFailed.Split('.')[0];
                    DialogResult User_choice = MessageBox.Show(message + Environment.NewLine
                        + Program.languageMng.messages_taxxiCommunicationFailed.Split('.')[1],
                        Program.languageMng.messages_sendToLan,
                        MessageBoxButtons.RetryCancel,
                        MessageBoxIcon.Warning);
                    if (DialogResult.Retry == User_choice)
                    {
                        richTextBoxUploadLog.Update();
                        if (lanComm.Open(Settings.Default.LAN_MAX_RETRY))
                        {
                            retry = 0;
                            reopen = true;
                        }
                    }
                    else
                    {
                        this.DialogResult = DialogResult.Cancel;
                    }
                }

                //Commands to send
                try
                {
                    if (null != lanComm)
                    {
                        switch (state)
                        {
                            // Takes the first line of the file as three decimal values. A bad
                            // value throws and the catch below cancels the dialog. Reading the
                            // line here means that later states start at the following line.
                            case STATE.SETTING:
                                if (string.IsNullOrEmpty(dataToSendIfNack))
                                {
                                    dataToSendIfNack = reader.ReadLine();
                                }
                                string[] setting_value = dataToSendIfNack.Split(',');
                                data[0] = Convert.ToByte(setting_value[0]);
                                data[1] = Convert.ToByte(setting_value[1]);
                                data[2] = Convert.ToByte(setting_value[2]);

                                // address is a UInt16 and is 0 on the first pass, so in the
                                // default unchecked context this wraps it to 65528 and the
                                // recursive acknowledge below adds 8 back to 0. No block address
                                // is used up, and the acknowledge moves the state on without
                                // waiting for the device. That call sends the next state's block,
                                // so this one returns instead of sending its own block as well.
                                address -= 8;
                                sendCommand = false;
                                jumpToNextState = true;
                                nextBlockToSend = true;

                                WritePrograms(true);
                                return;
                            // Joins the next two lines into one list of 16 hex values. Block 0
                            // sends values 0–7 and block 1 sends values 8–15; after block 1 the
                            // state ends and its text is cleared.
                            case STATE.PRIORITY_TABLE:
                                if (string.IsNullOrEmpty(dataToSendIfNack))
                                {
                                    // The ", " separator leaves a leading space on the first value
                                    // of the second line, and ArrayCopy strips it.
                                    dataToSendIfNack = reader.ReadLine() + ", " + reader.ReadLine();
                                }
                                string[] priority_table_value = dataToSendIfNack.Split(',');
                                if (0 == sendNextData)
                                {
                                    ArrayCopy(priority_table_value, 0, data, 0, 8);
                                }
                                else
                                {
                                    ArrayCopy(priority_table_value, 8, data, 0, 8);
                                    jumpToNextState = true;
                                    nextBlockToSend = true;
                                }

                                sendCommand = true;

                                break;

                            case STATE.TIMERSETTINGS:
                                // This uses the same wrap-and-restore as SETTING. The address is
                                // unchanged and the recursive acknowledge moves straight on to
                                // PROGRAMS with sendNextData back at 0, and sends its first block.
                                address -= 8;
                                jumpToNextState = true;
                                WritePrograms(true);
                                return;

                            // Each program line holds 24 hex values, sent as three blocks: 0–7,
                            // 8–15 and 16–23. An acknowledge of the third block clears the line so
                            // that the next one is read.
                            case STATE.PROGRAMS:
                                string program_to_write = string.Empty;
                                // Reads a new line only when no line is pending, so that a resend
                                // keeps the same line.
                                if (!string.IsNullOrEmpty(dataToSendIfNack) 
                                    || !string.IsNullOrEmpty(program_to_write = reader.ReadLine()))
                                {
                                    if (!string.IsNullOrEmpty(dataToSendIfNack))
                                    {
                                        program_to_write = dataToSendIfNack;
                                    }
                                    string[] program_value = program_to_write.Split(',');
                                    dataToSendIfNack = program_to_write;

                                    if (0 == sendNextData)
                                    {
                                        ArrayCopy(program_value, 0, data, 0, 8);
                                        sendCommand = true;
                                    }
                                    else if (1 == sendNextData)
                                    {
                                        ArrayCopy(program_value, 8, data, 0, 8);
                                        sendCommand = true;
                                    }
                                    else
                                    {
                                        ArrayCopy(program_value, 16, data, 0, 8);
                                        sendCommand = true;
                                        nextBlockToSend = true;
                                    }
                                }
                                else
                                {
                                    // When the reader returns null or an empty line, an all-0xFF
                                    // block goes to the current address and its acknowledge moves
                                    // on to END_SESSION.
                                    sendCommand = true;
                                    jumpToNextState = true;
                                }
                                break;

                            case STATE.END_SESSION:
                                // As in SETTING, the recursive call has done the sending.
                                jumpToNextState = true;
                                WritePrograms(true);
                                return;
                            case STATE.FINISH:
                                // Keeps the log text up to the first '>' and replaces the rest
                                // with the final percentage and the done message. Example:
                                // currentLine 24 of 24 gives 100%.
                                string[] progressbarBytes = richTextBoxUploadLog.Text.Split('>');
                                UpdateProgessBarAndRichTextBox(currentLine, progressbarBytes[0] + ">" + (currentLine * 100 / numOfLines) + "%"
                                         + Environment.NewLine + Program.languageMng.messages_programsTransfered + Environment.NewLine, true);
                                //Try to connect to the next device in the list.
                                // BeginConnect sends the next device's first block itself.
                                BeginConnect();
                                return;
                        }

                        //Send if necessary
                        if (sendCommand)
                        {
                             // Re-arms the one-shot timer for every block sent. A reply that
                             // arrives in time leads to the next send, which re-arms it again.
                             responseTimer.Change(RESPONSE_TIMEOUT, System.Threading.Timeout.Infinite);
                          
                                // Same rewrite as in FINISH. Example: currentLine 12 of numOfLines
                                // 24 shows 50%, and integer division rounds the value down.
                                string[] progressbarBytes = richTextBoxUploadLog.Text.Split('>');
                                UpdateProgessBarAndRichTextBox(currentLine, progressbarBytes[0] + ">" + (currentLine * 100 / numOfLines) + "%", true);

                        	// Builds an ASCII line: the command byte as two hex digits, the
                        	// address as four, the eight data bytes as sixteen, and then a
                        	// newline. For address 16 the address field is 0010.
                        	byte StartBytes = (byte)LanComm.LANCOMMAND.WRITE_REQUEST;
                            
                                string to_send = StartBytes.ToString("X2") + address.ToString("X4");
                                foreach (byte d in data)
                                {
                                    to_send += d.ToString("X2");
                                }
                                to_send += Environment.NewLine;
                                lanComm.Send(Encoding.ASCII.GetBytes(to_send));
                                // && binds tighter than ||. rechargeCallback runs after the first
                                // send at address 0 without a retry, and after a send that follows
                                // a reopen.
                                if (retry == 0 && address == 0 || reopen)
                                {
                                    reopen = false;
                                    lanComm.rechargeCallback();
                                }
                                
                        }

                    }
                }
                catch (Exception ex)
                {
                    // A parse or send error is logged and shown to the user, and the dialog then
                    // ends with Cancel.
                    Program.errorMng.WriteLog(ex.ToString());
                    if (null != lanComm)
                    {
                        MessageBox.Show(Program.languageMng.messages_noAbleToCom + ex.ToString(), Program.languageMng.messages_sendToLan, MessageBoxButtons.OK, MessageBoxIcon.Error);                        
                    }
                    this.DialogResult = DialogResult.Cancel;
                }
            }
            
        }
        private delegate void UpdateProgessBarAndRichTextBoxDelegate(int? value, string message, bool flag);
        /// <summary>
        /// Marshals to the UI thread in the same way as WritePrograms. A null value leaves the bar
        /// as it is, and an empty message leaves the log as it is. flag false appends the message
        /// and flag true replaces the whole log.
        /// </summary>
        private void UpdateProgessBarAndRichTextBox(int? value, string message,bool flag)
        {
            if (this.InvokeRequired)
            {
                IAsyncResult result = this.BeginInvoke(new UpdateProgessBarAndRichTextBoxDelegate(UpdateProgessBarAndRichTextBox), new object[] { value, message, flag });
                this.EndInvoke(result);
            }
            else
            {
                if (null != value)
                {
                    progressBarUpload.Value = ((int)value);
                }
                if (false == string.IsNullOrEmpty(message))
                {
                    if(flag == false)
                    {
                        richTextBoxUploadLog.Text += message;
                    }
                    else
                    {
                        richTextBoxUploadLog.Text = message;
                    }
                    
                    // Moves the caret to the end and scrolls there, so the newest text stays in
                    // view. Update repaints at once, which is needed while the UI thread is busy
                    // in the long connect loop.
                    richTextBoxUploadLog.Select(richTextBoxUploadLog.Text.Length, 0);
                    richTextBoxUploadLog.ScrollToCaret();
                    richTextBoxUploadLog.Update();
                }
            }
        }
        
        /// <summary>
        /// Converts length hex strings, starting at sourceIndex, into bytes. Spaces are removed
        /// first, so " 1A" gives 26. A missing element or an invalid hex value throws.
        /// </summary>
        private void ArrayCopy(string[] sourceArray, int sourceIndex, byte[] destinationArray, int destinationIndex, int length)
        {
            for (int i = 0; i < length; i++)
            {
                destinationArray[destinationIndex + i] = Convert.ToByte(sourceArray[sourceIndex + i].Replace(" ", ""), 16);
            }
        }

        /// <summary>
        /// Runs on a timer thread when no reply came within RESPONSE_TIMEOUT. It counts the miss
        /// and resends the pending block, or prompts the user once the count is greater than
        /// LAN_MAX_RETRY.
        /// </summary>
        private void OnResponseTimeout(object notUsed)
        {
            Program.errorMng.WriteLog("OnResponseTimeout in retry " + retry);
            retry += 1;
            WritePrograms(false);
        }

        /// <summary>
        /// Expects a reply of at least eight characters: a two-digit control byte, a four-digit
        /// address echo and a two-digit error byte.
        /// </summary>
        private void CheckIncommingData(string inputData)
        {
            lanComm.rechargeCallback();
            bool control_byte_is_ack;
                    string controlByte = inputData.Substring(0, 2);
                    string addressEcho = inputData.Substring(2, 4);
                    string errorByte = inputData.Substring(6, 2);
            
                // Only the control byte decides whether the state machine advances.
                control_byte_is_ack = (((byte)LanComm.LANCOMMAND.WRITE_CONFIRM).ToString("X2") == controlByte);
                {
                    // The retry count goes back to 0 only when the control byte is the write
                    // confirmation, the echo equals the current address and the error byte is 00.
                    // Otherwise it grows by one, even for an acknowledge that still advances.
                    retry = control_byte_is_ack && (address.ToString("X4") == addressEcho) && (errorByte.Equals("00")) ? 0 : (retry + 1);
                    // A null timer means the form is closed or the next device is being set up, so
                    // the reply is dropped.
                    if (responseTimer != null)
                    {
                        WritePrograms(control_byte_is_ack);
                    }
                }
        }

        private void UpdateControls()
        {
            labelUpload.Text = Program.languageMng.lanUploadProg_labelUpload;
            labelWorkGroupName.Text = Program.languageMng.lanUploadProg_labelWorkGroupName;
            buttonCancel.Text = Program.languageMng.lanUploadProg_buttonCancel;
        }

        /// <summary>
        /// Stops the timer first, so no further timeout can start a step. It then detaches the
        /// receive handler, closes the link and closes the reader. Removing a new delegate instance
        /// works because delegates compare equal by target and method. Errors here are only logged.
        /// </summary>
        private void Dialog_Lan_Upload_progress_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                if (null != responseTimer)
                {
                    responseTimer.Dispose();
                    responseTimer = null;
                }
                if (null != lanComm)
                {
                    lanComm.isconnected = true;
                    lanComm.onDataReceived -= new LanComm.delegateRead(CheckIncommingData);
                    lanComm.Close();
                    lanComm.flagForShowRetries = false;
                }
                lanComm = null;

                if (null != reader)
                {
                    reader.Close();
                }
            }
            catch (Exception ex)
            {
                Program.errorMng.WriteLog(ex.ToString());
            }
            
        }

        /// <summary>
        /// Starts the upload on a separate thread so that Load returns and the form can paint
        /// before the connect attempts begin.
        /// </summary>
        private void Dialog_Lan_Upload_progress_Load(object sender, EventArgs e)
        {
            System.Threading.Thread loadImmediatelly = 
                            new Thread(new ParameterizedThreadStart(startImmediatelly));
            loadImmediatelly.Start();
        }

    }
}
