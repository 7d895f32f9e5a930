/*
 * Carries a timer controller's pool reads and writes over a serial port and models one timer
 * program and how much pool space it takes. TaxxiComm opens the port with retries, builds frames
 * with Frame, and sends them with Write. Its DataReceived handler collects incoming bytes as hex
 * text, cuts complete frames by their length byte and raises onDataReceived for each. A caller
 * then passes that text with the request frame to AnswerData to get the answered block. Pool sizes
 * are read from a text file when the type initializes, and TopTimerEvent.Size counts the entries
 * one program needs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Linq;


using System.Threading;
using System.IO.Ports;
using System.IO;
using System.Globalization;
using System.Windows.Forms;
using System.Drawing;

namespace SW_Tool
{
    /// <summary>
    /// Commands inside the frames. A frame is [length][command][pool][address high][address low]
    /// [data][checksum], the length counting the whole frame. The key answers a request with the
    /// same frame, the command plus Answer, carrying the block read (none for a write).
    /// </summary>
    internal enum TaxxiCmd : byte
    {
        WritePool = 0x01,   // data: one block of the pool
        ReadPool = 0x02,    // no data
        /// <summary>
        /// ORed onto the request's command in the reply, so a ReadPool request is answered with
        /// 0x82 and a WritePool request with 0x81; AnswerData checks for exactly this value.
        /// </summary>
        Answer = 0x80
    }

    // Class for all serial communication with Taxxi controller
    public class TaxxiComm
    {
        // bytes of pool data in one frame; PoolSizes count these blocks, as getCalculatedSize
        // shows: a program takes 3 of them (24 bytes), and 24 are kept for header and settings
        internal const int BLOCK = 8;

        // delegate for event OnDataReceived
        public delegate void delegateRead(string array);
        /// <summary>
        /// Raised once per complete frame, on the thread the serial port uses for DataReceived, so
        /// handlers that touch WinForms controls must marshal to the UI thread. The string is the
        /// whole frame, length byte included, as uppercase two-digit hex pairs.
        /// </summary>
        public event delegateRead onDataReceived;

        /// <summary>
        /// Appended directly to Program.applicationPath with no separator added, so that path has
        /// to end with one.
        /// </summary>
        const string poolSizeFile = "PoolSize.txt";

        // dimensions of the pools (in bytes)
        public static int[] sizes = LoadPoolSizes();

        SerialPort sPort;
        /// <summary>
        /// Copied into ReceivedBytesThreshold after the port opens, so DataReceived fires once at
        /// least this many bytes are waiting.
        /// </summary>
        int minBytes2Read;

        /// <summary>
        /// Hex digits received but not yet handed on, kept across DataReceived calls so that a
        /// frame arriving in pieces is joined. It starts as null, which string concatenation treats
        /// as empty, and neither Close nor Open resets it.
        /// </summary>
        string serialInputBuffer;

        /* dimensions of the pools (in bytes) */
        public static int[] PoolSizes
        {
            get
            {
                return sizes;
            }

        }
        public Boolean TransferRunning { get; set; }

        /// <summary>
        /// Opens the port with 8 data bits, no parity, one stop bit, a threshold of one byte and
        /// the retry count from the application settings.
        /// </summary>
        public Boolean Open(String portName, short baudRate)
        {
            // use the 1st byte as return; 8 data; parity none; 1 stop bit
            return this.Open(1, portName, baudRate, Parity.None, 8, StopBits.One, Properties.Settings.Default.TAXXI_MAX_RETRY);
        }

        /// <summary>
        /// The Int16 baud rate widens to int for the full overload; only the framing settings are
        /// fixed here.
        /// </summary>
        public Boolean Open(int minBytes2Read, string portName, Int16 baudRate, Int32 retries)
        {
            return Open(minBytes2Read, portName, baudRate, Parity.None, 8, StopBits.One, retries);
        }

        /// <summary>
        /// Tries to open the port up to retries times and returns false if none succeeds; with
        /// retries of 0 or less no attempt is made. Each attempt builds a new SerialPort and
        /// subscribes the handler before opening it.
        /// </summary>
        public bool Open(int minBytes2Read, String portName, int baudRate, 
            Parity parity, int dataBits, StopBits stopBits, int retries)
        {
            // Counts failed attempts; with retries = 3 the loop runs for x = 0, 1 and 2 unless an
            // attempt succeeds first.
            int x = 0;

            while (retries > x)
            {      
                try
                {
                    this.minBytes2Read = minBytes2Read;

                    // create port to be manipulated
                    sPort = new SerialPort(portName, baudRate, parity, dataBits, stopBits);
                    // Subscribed before Open so no bytes that arrive right after opening go
                    // unreported.
                    sPort.DataReceived += new SerialDataReceivedEventHandler(sPort_DataReceived);

                    // change the DTR and RTS lines to enable flow control; communication events
                    sPort.RtsEnable = false;
                    sPort.DtrEnable = true;

                    // 1 sec timeout for a write command
                    sPort.WriteTimeout = 1000;     

                    /* 
                     * 3 sec, because of the flash erase, that takes about 2.5 secs 
                     * after taxxi sends "wait command"
                     */
                    sPort.ReadTimeout = 3000;      

                    sPort.Open();

                    // Set only after Open succeeds; the value comes from the field assigned at the
                    // start of this attempt.
                    sPort.ReceivedBytesThreshold = this.minBytes2Read;
                    return true;
                }
                catch (Exception)
                {
                    // Any exception, whether a busy port, a bad name or invalid settings, only
                    // counts as a failed attempt and the loop tries again.
                    x++;
                    continue;
                }

            }

            // Reached only after every attempt threw.
            return false;


        }

        /// <summary>
        /// Runs while the type initializes, through the static field initializer, so any failure
        /// here, such as a missing file, a first line without '=', or a value that int.Parse
        /// rejects, prevents TaxxiComm from being used at all.
        /// </summary>
        private static int[] LoadPoolSizes()
        {
            StreamReader sr = new StreamReader(Program.applicationPath + poolSizeFile, Encoding.Default);
            // Only the first line of the file is read; the text before the first '=' is ignored
            // and the text between the first and any second '=' is kept.
            String[] buffer = sr.ReadLine().Split('=');
            sr.Close();

            // A line such as name=120,240 gives the array {120, 240}; each entry is one pool,
            // indexed from 0.
            String[] buffersp = buffer[1].Split(',');
            int[] result = new int[buffersp.Length];

            for (int i = 0; i < buffersp.Length; i++)
            {
                result[i] = int.Parse(buffersp[i]);
            }

            return result;

        }

        /// <summary>
        /// Adds every byte except the last, wrapping modulo 256 in the default unchecked context,
        /// so it can run on a frame whose last byte is the checksum slot. For 06 02 01 00 10 plus
        /// that slot the result is 0x19, and an empty array yields 0.
        /// </summary>
        public Byte GetChecksum(Byte[] bytes)
        {
            Byte result = 0x00;

            for (int i = 0; i < bytes.Length - 1; i++)
            {
                result += bytes[i];
            }

            return result;
        }

        internal Byte[] Frame(TaxxiCmd cmd, int pool, int address, Byte[] data)
        {
            // Five header bytes plus one checksum byte around the data: a read request with no
            // data is 6 bytes, and a write of one BLOCK is 14.
            Byte[] frame = new Byte[6 + data.Length];

            // The length is stored in one byte, so frames longer than 255 bytes do not fit; pool
            // is likewise cut to its low byte.
            frame[0] = (Byte)frame.Length;
            frame[1] = (Byte)cmd;
            frame[2] = (Byte)pool;
            // Address goes out high byte first: 0x0110 becomes 01 then 10.
            frame[3] = (Byte)(address >> 8);
            frame[4] = (Byte)address;
            data.CopyTo(frame, 5);
            // Must come last, because GetChecksum sums every byte already placed in the frame.
            frame[frame.Length - 1] = GetChecksum(frame);

            return frame;
        }

        /// <summary>
        /// The data of the key's answer to request, from a message as onDataReceived hands it
        /// (hex digits); null when the message is not that answer or its checksum is wrong.
        /// </summary>
        internal Byte[] AnswerData(String received, Byte[] request)
        {
            // Two hex digits per byte; with an odd-length string the final digit is dropped by the
            // integer division, and a non-hex digit makes Byte.Parse throw.
            Byte[] frame = new Byte[received.Length / 2];

            for (int i = 0; i < frame.Length; i++)
                frame[i] = Byte.Parse(received.Substring(2 * i, 2), NumberStyles.HexNumber);

            // The reply must be at least a bare header and checksum, agree with its own length
            // byte and checksum, carry the request's command with the Answer bit, and repeat the
            // request's pool and both address bytes.
            if ((6 > frame.Length) || (frame[0] != frame.Length) || (GetChecksum(frame) != frame[frame.Length - 1]) ||
                (frame[1] != (request[1] | (Byte)TaxxiCmd.Answer)) || (frame[2] != request[2]) ||
                (frame[3] != request[3]) || (frame[4] != request[4]))
                return null;

            // Drops the five header bytes and the checksum: a 14-byte read answer gives its 8 data
            // bytes, and a 6-byte write answer gives an empty array rather than null.
            return frame.Skip(5).Take(frame.Length - 6).ToArray();
        }

        // clean the serial port read and write buffers
        public void Flush()
        {
            // Clears only the port's driver buffers; hex digits already moved into
            // serialInputBuffer stay there. Requires an open port.
            sPort.DiscardInBuffer();
            sPort.DiscardOutBuffer();
        }
        public void Close()
        {

            // After the handler is removed, bytes that arrive are no longer added to
            // serialInputBuffer or reported.
            if (sPort != null)
            {

                // first disable the DataReceived event, do this first in case it´s fired during ClosePort
                sPort.DataReceived -= new SerialDataReceivedEventHandler(sPort_DataReceived);

                // and then change the DTR line, to do a power off  and power on  to taxxi
                sPort.DtrEnable = false;
                // Sets DTR false, true, then false in succession, so the line ends low.
                sPort.DtrEnable = true;
                sPort.DtrEnable = false;

                // These discards need the port to be open.
                sPort.DiscardInBuffer();
                sPort.DiscardOutBuffer();

                try
                {
                    // on some PCs the close does not return and therfor locks the application
                    Thread th = new Thread(sPort.Close);
                    // The close runs on its own thread and this method waits only 200 ms, so it
                    // returns even if SerialPort.Close blocks.
                    th.Start();
                    // give this thread a chance, to close the port...
                    Thread.Sleep(200);

                }
                catch (Exception ex)
                {
                    Program.errorMng.WriteLog("impossible to disconnect: " + ex.ToString());
                }
            }

            // Cleared whether or not the close finished, so a second call skips the port entirely.
            sPort = null;
        }

        public void Write(Byte[] data)
        {

            //flush the output buffer
            sPort.DiscardOutBuffer();

            // Sends as many bytes as the first byte states, the length byte that Frame writes. A
            // 14-byte frame sends 14, and an array shorter than its own length byte makes Write
            // throw.
            sPort.Write(data, 0, data[0]);

            // wait until the package was send
            Thread.Sleep(100);
        }


        /// <summary>
        /// Turns incoming bytes into frames. Every waiting byte is appended as two hex digits, then
        /// whole frames are cut off the front as long as the first byte's value in bytes is
        /// present.
        /// </summary>
        void sPort_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {

            var port = (SerialPort)sender;
            String buffer = string.Empty;

            // Stops if the port closes while reading, so a partly read burst stays in the port's
            // buffer.
            while (port.IsOpen && 0 < port.BytesToRead)
                buffer += ((Byte)port.ReadByte()).ToString("X2");

            // With 10 bytes of a 14-byte frame present the buffer holds 20 digits, fewer than 28,
            // and the loop below waits for the next event.
            serialInputBuffer += buffer;

            /* Now move something else to the next step, after a reargenement in bytes, like a new byte-message */
            /* First let´s see if we have not contradictions in length indication */

            int length = 0;

            /* check if buffer contains legal length (count) number and if buffer size is suffcient */
            while ((2 <= serialInputBuffer.Length) && 
                   // check for valid number format
                   (int.TryParse(serialInputBuffer.Substring(0, 2), NumberStyles.HexNumber, null, out length)) &&
                   // this is to check for sufficient buffer
                   (serialInputBuffer.Length >= 2 * length))
            {

                // take the complete message out of the buffer and hand it on; a length of 0 is
                // no message, only its byte is taken out
                buffer = serialInputBuffer.Substring(0, 2 * length);
                // Removes at least one byte even for a length of 0, so a zero length byte is
                // dropped rather than stopping the loop forever. A length of 1 hands on just the
                // length byte, which AnswerData then rejects as too short.
                serialInputBuffer = serialInputBuffer.Substring(Math.Max(2, 2 * length));

                // The loop's TryParse always succeeds here, since the buffer only ever holds X2
                // output; only the buffer's size decides when it stops.
                if ((0 < length) && (onDataReceived != null))
                    onDataReceived(buffer);
            }



        }

        /// <summary>
        /// Logs the bytes as spaced hex pairs; nothing is logged for an empty array.
        /// </summary>
        public void PrintData(Byte[] data)
        {
            String buffer = string.Empty;

            foreach (Byte b in data)
                buffer += b.ToString("X2") + " ";

            if (!String.IsNullOrEmpty(buffer))
                Program.errorMng.WriteLog(buffer);
        }

        public static int getCalculatedSize(int poolNumber)
        {
            // Number of programs a pool holds, truncated: a pool of 240 gives (240 - 24) / 3 = 72.
            // An index beyond the loaded sizes throws.
            return (PoolSizes[poolNumber] - 24) / 3;
        }
    }

    /// <summary>
    /// One timer program: its schedule, channels and, for astro programs, location and sun
    /// settings, with Size giving the entries it needs.
    /// </summary>
    class TopTimerEvent : Event
    {

        /// <summary>
        /// Stores channel and both weekday arrays by reference, so later changes by the caller show
        /// through. holidaySetting, when present, is read as start month, start day, end month, end
        /// day.
        /// </summary>
        internal TopTimerEvent(SW_Tool.PROGRAM_ID id, SW_Tool.PROGRAM_TYPE type, bool holiday,
                       List<Int32> channel, Int32 startingMinute, Int32 startingHour,
                       int[] startingWeekday, Int32 endingMinute, Int32 endingHour,
                       int[] endingWeekday, int[] holidaySetting)
        {
            this.id = id;
            this.type = type;
            this.holiday = holiday;
            this.channel = channel;
            this.startingMinute = startingMinute;
            this.startingHour = startingHour;
            this.startingWeekday = startingWeekday;
            this.endingMinute = endingMinute;
            this.endingHour = endingHour;
            this.endingWeekday = endingWeekday;

            // With null the four holiday fields are not assigned here.
            if (holidaySetting != null)
            {
                holidayStartingMonth = holidaySetting[0];
                holidayStartingDay = holidaySetting[1];
                holidayEndingMonth = holidaySetting[2];
                holidayEndingDay = holidaySetting[3];
            }

        }

        /// <summary>
        /// A pulse program ends when it starts, so the starting time and weekdays are passed as the
        /// ending ones too.
        /// </summary>
        internal TopTimerEvent(SW_Tool.PROGRAM_ID id, SW_Tool.PROGRAM_TYPE type, bool holiday,
                       List<Int32> channel, Int32 startingMinute, Int32 startingHour,
                       int[] startingWeekday, Int32 durationSecond, Int32 durationMinute,
                       Int32 durationHour, Int32 durationDay, int[] holidaySetting)
            :

            this(id, type, holiday, channel, startingMinute, startingHour,
            startingWeekday, startingMinute, startingHour, startingWeekday, holidaySetting)
        {

            pulseSecond = durationSecond;
            pulseMinute = durationMinute;
            // durationHour and durationDay are accepted but not stored; the pulse lasts only the
            // given minutes and seconds.
            pulseHour = 0;
            pulseDay = 0;

        }

        /// <summary>
        /// Adds the pulse length and the repeat period to the full schedule.
        /// </summary>
        internal TopTimerEvent(SW_Tool.PROGRAM_ID id, SW_Tool.PROGRAM_TYPE type, bool holiday,
                       List<Int32> channel, Int32 startingMinute, Int32 startingHour,
                       int[] startingWeekday, Int32 endingMinute, Int32 endingHour,
                       int[] endingWeekday, Int32 durationSecond, Int32 durationMinute,
                       Int32 durationHour, Int32 durationDay, Int32 periodSecond,
                       Int32 periodMinute, Int32 periodHour, Int32 periodDay, int[] holidaySetting)
            :
            this(id, type, holiday, channel, startingMinute, startingHour,
            startingWeekday, endingMinute, endingHour, endingWeekday, holidaySetting)
        {
            pulseSecond = durationSecond;
            pulseMinute = durationMinute;
            pulseHour = durationHour;
            pulseDay = durationDay;

            cycleSecond = periodSecond;
            cycleMinute = periodMinute;
            cycleHour = periodHour;
            cycleDay = periodDay;

        }

        /// <summary>
        /// Schedule without weekdays or holiday; fields not assigned here keep their default
        /// values.
        /// </summary>
        internal TopTimerEvent(SW_Tool.PROGRAM_ID id, SW_Tool.PROGRAM_TYPE type,
                       List<Int32> channel, Int32 startingMinute, Int32 startingHour,
                       Int32 endingMinute, Int32 endingHour)
        {

            this.id = id;
            this.type = type;
            this.channel = channel;
            this.startingMinute = startingMinute;
            this.startingHour = startingHour;
            this.endingMinute = endingMinute;
            this.endingHour = endingHour;


        }

        /// <summary>
        /// Pulse without weekdays: ends at its start time.
        /// </summary>
        internal TopTimerEvent(SW_Tool.PROGRAM_ID id, SW_Tool.PROGRAM_TYPE type,
                       List<Int32> channel, Int32 startingMinute, Int32 startingHour,
                       Int32 durationSecond, Int32 durationMinute, Int32 durationHour, Int32 durationDay)
            :
            this(id, type, channel, startingMinute, startingHour, startingMinute, startingHour)
        {

            pulseSecond = durationSecond;
            pulseMinute = durationMinute;
            // As in the weekday pulse constructor, durationHour and durationDay are not stored.
            pulseHour = 0;
            pulseDay = 0;
        }

        /// <summary>
        /// Pulse length and repeat period on top of the short schedule.
        /// </summary>
        internal TopTimerEvent(SW_Tool.PROGRAM_ID id, SW_Tool.PROGRAM_TYPE type,
                       List<Int32> channel, Int32 startingMinute, Int32 startingHour,
                       Int32 endingMinute, Int32 endingHour, Int32 durationSecond, Int32 durationMinute,
                       Int32 durationHour, Int32 durationDay, Int32 periodSecond,
                       Int32 periodMinute, Int32 periodHour, Int32 periodDay)
            :
            this(id, type, channel, startingMinute, startingHour,
            endingMinute, endingHour)
        {
            pulseSecond = durationSecond;
            pulseMinute = durationMinute;
            pulseHour = durationHour;
            pulseDay = durationDay;

            cycleSecond = periodSecond;
            cycleMinute = periodMinute;
            cycleHour = periodHour;
            cycleDay = periodDay;

        }

        /// <summary>
        /// Astro program. Unlike the other constructors, hour parameters come before minute ones
        /// here, and holiday is not set.
        /// </summary>
        internal TopTimerEvent(SW_Tool.PROGRAM_ID id, SW_Tool.PROGRAM_TYPE type,
                        int[] DaysOfWeek, Int32 startingHour, Int32 startingMinute, 
                        Int32 endingHour, Int32 endingMinute, Int32 pulseHour, Int32 pulseMinute,
                        Int32 pulseSecond, Int32 pulseHour2, Int32 pulseMinute2, Int32 pulseSecond2,
                       List<int> selectedChannels, int longitudeDegrees, int longitudeMinute,
                       int latitudeDegrees, int latitudeMinute, PAINT_ID sunriseType,
                       TimeSpan sunriseOffset, String sunriseSign, PAINT_ID sunsetType,
                       TimeSpan sunsetOffset, String sunsetSign, TimeSpan timeZone,
                       String timeZoneSign, DateTime dateRangeFrom, DateTime dateRangeTo, int daysInterval,
                       TimeSpan nightRedutionOn, TimeSpan nightRedutionOff, bool applyNightRedutionOff,
                       bool applyNightRedutionOn, DaylightTime dst, String country, String city, String dstConf)
        {

            this.id = id;
            this.type = type;
            // Both weekday fields point at one shared array, so the second copy rewrites the same
            // values and a change through either field shows in both.
            this.startingWeekday = this.endingWeekday = new int[DaysOfWeek.Length];
            DaysOfWeek.CopyTo(this.startingWeekday, 0);
            DaysOfWeek.CopyTo(this.endingWeekday, 0);
            this.channel = selectedChannels;
            this.startingMinute = startingMinute;
            this.startingHour = startingHour;
            this.endingMinute = endingMinute;
            this.endingHour = endingHour;
            // Appends one range to the list; ASTRO's Size uses only the first entry of dateRange.
            this.dateRange.Add(new DateRange(dateRangeFrom, dateRangeTo));
            this.dst = dst;
            this.applyNightRedutionOn = applyNightRedutionOn;
            this.nightRedutionOn = nightRedutionOn;
            this.nightRedutionOff = nightRedutionOff;
            this.applyNightRedutionOff = applyNightRedutionOff;
            this.longitudeDegrees = longitudeDegrees;
            this.longitudeMinute = longitudeMinute;
            this.latitudeDegrees = latitudeDegrees;
            this.latitudeMinute = latitudeMinute;
            this.timeZoneSign = timeZoneSign;
            this.timeZone = timeZone;
            this.daysInterval = daysInterval;
            this.sunriseType = sunriseType;
            this.sunriseOffset = sunriseOffset;
            this.sunriseSign = sunriseSign;
            this.sunsetType = sunsetType;
            this.sunsetOffset = sunsetOffset;
            this.sunsetSign = sunsetSign;
            this.pulseHour = pulseHour;
            this.pulseMinute = pulseMinute;
            this.pulseSecond = pulseSecond;
            this.pulseHour2 = pulseHour2;
            this.pulseMinute2 = pulseMinute2;
            this.pulseSecond2 = pulseSecond2;
            this.dstConf = dstConf;
            this.country = country;
            this.city = city;


        }

        /// <summary>
        /// Entries the program takes in the pool: WEEKLY takes 1, and any type not listed takes 0.
        /// </summary>
        internal override int Size
        {
            get
            {
                int result = 0;

                switch (type)
                {
                    case PROGRAM_TYPE.WEEKLY:
                            result = 1;
                        break;
                    case PROGRAM_TYPE.ANNUALLY:
                        // One entry per date range, for ANNUALLY and SINGLEDAY_ANNUAL alike.
                        result += (dateRange.Count);
                        break;
                    case (PROGRAM_TYPE.SINGLEDAY_ANNUAL):
                        result += (dateRange.Count);
                        break;
                    case PROGRAM_TYPE.ASTRO:
                        // One entry per daysInterval days, rounded up, with both ends counted: 1
                        // to 10 January is 10 days, and with an interval of 3 that is 3 full steps
                        // plus 1 for the remainder, giving 4. An interval of 0 throws
                        // DivideByZeroException.
                        result += (((dateRange[0].to - dateRange[0].from).Days + 1) / daysInterval) +
                            ((((dateRange[0].to - dateRange[0].from).Days + 1) % daysInterval)>0?1:0);
                        // Doubled, 4 becoming 8, when both sunrise and sunset are pulses or both
                        // night reductions apply.
                        if (((sunriseType == PAINT_ID.PULSE) && (sunsetType == PAINT_ID.PULSE)) ||
                            (applyNightRedutionOff && applyNightRedutionOn)) result *= 2;
                        // One more entry for an ON_OFF program with sunrise set to OFF, only when
                        // the connected timer's model is the one stored as TRICKUNIT.
                        if ((Properties.Settings.Default.TRICKUNIT == Program.usedTimer.modelId) && 
                            (PROGRAM_ID.ON_OFF == this.id) &&
                            (sunriseType == PAINT_ID.OFF))
                            result++;
                        break;
                }
                return result;
            }
        }
    }
}
