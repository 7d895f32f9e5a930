namespace SW_Tool
{
    using System;
    using System.Collections.Generic;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;
    using System.Windows.Forms;

    /// <summary>
    /// Lan Communication
    /// </summary>
    internal class LanComm
    {
        /// <summary>
        /// Buffer size.
        /// </summary>
        private const int BufferSize = 256;

        /// <summary>
        /// The flag response timeout.
        /// </summary>
        private const int UDP_RESPONSE_TIMEOUT = 3000;

        /// <summary>
        /// LAN Command types.
        /// </summary>
        internal enum LANCOMMAND
        {
            READ_REQUEST = 0x3C,
            READ_CONFIRM = 0xC3,
            WRITE_REQUEST = 0x78,
            WRITE_CONFIRM = 0x87,
            ACK = 0x06
        }

        /// <summary>
        /// The input buffer.
        /// </summary>
        private List<byte> lanInputBuffer;

        /// <summary>
        /// The remote ep.
        /// </summary>
        private IPEndPoint remoteEP;

        /// <summary>
        /// The delegate read.
        /// </summary>
        private delegateRead dataReadHandler;

        /// <summary>
        /// Delegate of data.
        /// </summary>
        /// <param name="inputData">
        /// Data read.
        /// </param>
        public delegate void delegateRead(string inputData);

        /// <summary>
        /// Represents the event.
        /// </summary>
        public event delegateRead onDataReceived
        {
            // This is the delegate to be passed back to your controller, and it will be its responsibility to respond to it.
            add
            {
                dataReadHandler += value;
            }

            remove
            {
                dataReadHandler -= value;
            }
        }

        /// <summary>
        /// The client socket.
        /// </summary>
        private Socket client;

        /// <summary>
        /// The buffer.
        /// </summary>
        private byte[] buffer = new byte[BufferSize];

        /// <summary>
        /// Thread signal.
        /// </summary>
         ManualResetEvent connectDone;

        /// <summary>
        /// The is connected.
        /// </summary>
        internal bool isconnected;

        /// <summary>
        /// The flag for show retries.
        /// </summary>
        internal bool flagForShowRetries = true;

        /// <summary>
        /// The response.
        /// </summary>
        private static string response = string.Empty;

        /// <summary>
        /// Initializes a new instance of the <see cref="SW_Tool.LanComm"/> class.
        /// </summary>
        internal LanComm()
        {
        }

        /// <summary>
        /// Open the communication in the ip and port.
        /// </summary>
        /// <param name="retries">
        /// Retries to establish communication.
        /// </param>
        /// <returns>
        /// If was possible connect..
        /// </returns>
        internal bool Open(int retries)
        { 
            int tries = 0;
            this.isconnected = false;

            // A retries value of zero or less makes no attempt and returns false. remoteEP must
            // already be set, by UdpGetIP or by the two-argument overload.
            while (!this.isconnected && retries > tries)
            {
                try
                {
                    Program.errorMng.WriteLog("Connecting to " + this.remoteEP.ToString() + " retry no " + tries);

                    // Create a TCP/IP socket.
                    this.client = new System.Net.Sockets.Socket(System.Net.Sockets.AddressFamily.InterNetwork, System.Net.Sockets.SocketType.Stream, System.Net.Sockets.ProtocolType.Tcp);
                    this.connectDone = new ManualResetEvent(false);
                    this.client.BeginConnect(this.remoteEP, new AsyncCallback(this.ConnectCallback), this.client);
                    // Waits at most 10 s for ConnectCallback, which sets isconnected to true only
                    // after the device greets with ACK.
                    this.connectDone.WaitOne(10000);
                }
                catch (Exception e)
                {
                    Program.errorMng.WriteLog("LAN: Communication failed:" + e.ToString());
               }
               if (!this.isconnected)
               {
                   // Each failed attempt drops the socket and clears the buffers before the next
                   // one.
                   this.Close();
                   tries++;
               }
            }

            return this.isconnected;
        }

        internal bool Open(IPEndPoint ipAddAndPort, int retries) {
            remoteEP = ipAddAndPort;
            return Open(retries);

        }

        /// <summary>
        /// The connect callback.
        /// </summary>
        /// <param name="ar">
        /// State of call back.
        /// </param>
        private void ConnectCallback(IAsyncResult ar)
        {
            string response = string.Empty;
            // the socket of this attempt; Open may have given it up and made the next one
            Socket client = (Socket)ar.AsyncState;

            try
            {
                // Complete the connection.
                client.EndConnect(ar);

                // The communication receive timeout set to 10 segs.
                client.ReceiveTimeout = 10000;

                // Blocks for the device's greeting for up to the 10 s ReceiveTimeout; a timeout
                // throws and is logged.
                client.Receive(buffer);  

                response = Encoding.ASCII.GetString(buffer);

                Program.errorMng.WriteLog(response);

                // The greeting's first two ASCII characters are parsed as a decimal number; "06"
                // gives 6, which equals ACK. Non-numeric text throws and is logged, and
                // connectDone is then never set, so Open waits its full 10 seconds.
                string responseCode = response.Substring(0, 2);

                // The connection is established only if the response is ACK
                if ((int)LANCOMMAND.ACK == Convert.ToInt32(responseCode))
                {
                    this.lanInputBuffer = new List<byte>();
                    this.isconnected = true;
                } 
                else
                {
                    this.isconnected = false;
                }

                this.connectDone.Set();
            }
            catch (Exception e)
            {
                Program.errorMng.WriteLog(e.ToString());
            }      
        }

        /// <summary>
        /// Close this instance.
        /// </summary>
        internal void Close()
        {
            try
            {
                if (this.client != null)
                {
                    if (true == this.client.Connected)
                    {
                       Program.errorMng.WriteLog("Connection closed");
                    }

                    // also a socket whose connect was refused or is still pending
                    this.client.Close();
                }

                this.client = null;
                // Fresh buffers, so a new connection never sees bytes left over from the previous
                // one.
                this.buffer = new byte[BufferSize];
                this.lanInputBuffer = new List<byte>();
            }
            catch (Exception e)
            {
                Program.errorMng.WriteLog(e.ToString());
            }
        }

        /// <summary>
        /// Receivecallback the specified ar.
        /// </summary>
        /// <param name="ar">
        /// State of receive call back.
        /// </param>
        private void ReceiveCallback(IAsyncResult ar)
        {
            // Each call handles one received chunk and never starts another receive;
            // rechargeCallback must be called to arm the next one. This runs on a thread-pool
            // thread, so handlers that touch controls must marshal to the UI thread. A receive of
            // a connection closed since is not ended on the open one.
            try
            {
                if ((null != this.client) && (ar.AsyncState == this.client) && (true == this.client.Connected))
                {
                    // Read data from the remote device.
                    int count = this.client.EndReceive(ar);

                    byte[] data = new byte[count];

                    Array.Copy(this.buffer, data, count);

                    this.lanInputBuffer.AddRange(data);

                    string getres = string.Empty;

                    int length;
                    // Lines end with Environment.NewLine, which is "\r\n" on Windows. Each pass
                    // removes the bytes up to and including the first line end and raises the
                    // event with that line alone; bytes of a line not yet ended stay buffered for
                    // the next receive. ASCII is one byte per character, so the string index equals
                    // the byte index RemoveRange needs.
                    while ((length = this.lanInputBuffer.Count) >= 2 && (getres = Encoding.ASCII.GetString(this.lanInputBuffer.ToArray(), 0, length)).Contains(Environment.NewLine))
                    {
                        int index = getres.IndexOf(Environment.NewLine);

                        this.lanInputBuffer.RemoveRange(0, index + Environment.NewLine.Length);
                        getres = getres.Substring(0, index + Environment.NewLine.Length);

                        // With no subscriber the line is still removed from the buffer, so it is
                        // dropped.
                        if (this.dataReadHandler != null)
                        {
                            Program.errorMng.WriteLog(getres);

                            this.dataReadHandler(getres);
                        }
                    }
                }
            }
            catch (Exception e)
            {
                Program.errorMng.WriteLog(e.ToString());
            }
        }

        /// <summary>
        /// Recharge the callback.
        /// </summary>
        internal void rechargeCallback()
        {
            if ((null != this.client) && (true == this.client.Connected))
            {
                // Read data from the remote device.
                this.buffer = new byte[BufferSize];
                // Arms a single receive into a fresh buffer; ReceiveCallback copies out only the
                // received count.
                client.BeginReceive(this.buffer, 0, this.buffer.Length, 0, new AsyncCallback(this.ReceiveCallback), this.client);
            }
        }

        /// <summary>
        /// Write the specified data.
        /// </summary>
        /// <param name="data">
        /// Data to send.
        /// </param>
        internal void Send(byte[] data)
        {
            // While disconnected nothing is sent and nothing is reported.
            if ((null != this.client) && (true == this.client.Connected))
            {
                Program.errorMng.WriteLog(Encoding.ASCII.GetString(data));

                this.client.Send(data);
            }
        }

        /// <summary>
        /// Queries the server to get IP address and port of the device.
        /// 
        /// </summary>
        /// <param name="deviceSerialNo">
        /// Device serial number.
        /// </param>
        /// <param name="macAddress">
        /// Mac address of the device.
        /// </param>
        /// <param name="retries">
        /// Retries to make.
        /// </param>
        /// <returns>
        /// If the IP address and TCP port of the device were obtained.
        /// </returns>
        internal bool UdpGetIP(string deviceSerialNo, string macAddress, int retries)
        {
            int tries = 0;
            UdpClient udpClient = null;

            

            // if there are text, change the DDNS server
            string ddns = Properties.Settings.Default.LAN_UDP_server;
            if (!string.IsNullOrEmpty(Program.configMng.alternativeDDNS))
            {
                string[] ip = Program.configMng.alternativeDDNS.Split('.');
                string newIP = string.Empty;

                foreach(string strip in ip)
                {
                    try
                    {
                        short num = Convert.ToInt16(strip);
                        newIP += num.ToString() + ".";
                    }
                    catch
                    {
                        newIP = Program.configMng.alternativeDDNS;
                        break;
                    }
                }

                // Removes the dot appended after the last part.
                newIP = newIP.TrimEnd('.');

                ddns = newIP;
            }
            

            while (retries > tries)
            {
                try
                {
                    IPHostEntry HostEntry;

                    HostEntry = Dns.GetHostEntry(ddns);
                    // Only the first resolved IPv4 address is used, as the UdpClient is IPv4.
                    IPEndPoint serverEP = new IPEndPoint(Array.Find(HostEntry.AddressList, a => AddressFamily.InterNetwork == a.AddressFamily), Properties.Settings.Default.LAN_UDP_port);

                    // Example: serial "A1" and MAC "00:11:22:33:44:55" give "
                    // REQUES<A1=00-11-22-33-44-55".
                    string message = " REQUES<" + deviceSerialNo + "=" + macAddress.Replace(':', '-');
                    Program.errorMng.WriteLog(message);

                    Byte[] sendBytes = Encoding.ASCII.GetBytes(message);

                    udpClient = new UdpClient();
                    udpClient.Send(sendBytes, sendBytes.Length, serverEP);

                    IPEndPoint ipAny = new IPEndPoint(IPAddress.Any, 0);
                    // No reply within 3 s throws, which counts as one try.
                    udpClient.Client.ReceiveTimeout = UDP_RESPONSE_TIMEOUT;
                    this.flagForShowRetries = true;

                    Byte[] responseBytes = udpClient.Receive(ref ipAny);

                    udpClient.Close();

                    string resp = Encoding.ASCII.GetString(responseBytes);

                    Program.errorMng.WriteLog(resp);

                    int initPos = resp.IndexOf("IP:");
                    string responseIpAdd = (-1 == initPos) ? string.Empty : resp.Substring(initPos + "IP:".Length).Split(' ')[0];

                    initPos = resp.IndexOf("TCP Port:");
                    string responseTcpPort = (-1 == initPos) ? string.Empty : resp.Substring(initPos + "TCP Port:".Length).Split(' ')[0];

                    // A reply that lacks either value means the server does not know the device.
                    // This returns false at once without further tries and clears
                    // flagForShowRetries.
                    if (string.IsNullOrEmpty(responseIpAdd) || string.IsNullOrEmpty(responseTcpPort))
                    {
                        this.flagForShowRetries = false;
                        MessageBox.Show(Program.languageMng.messages_DeviceNotFound, Program.languageMng.messages_serverConnection);
                        return false;
                    }

                    this.remoteEP = new IPEndPoint(IPAddress.Parse(responseIpAdd), Convert.ToInt32(responseTcpPort));

                    return true;
                }
                catch (Exception e)
                {
                    // Only exceptions count as tries; a usable reply returns on the same pass.
                    tries++;

                    Program.errorMng.WriteLog(ddns + " " + e.ToString());
                }

                if (null != udpClient)
                {
                    udpClient.Close();
                }
            }

            return false;
        }
    }
}
