/*
 * Represents one weekly DIGI timer program and converts it to and from its coded byte record. The
 * first constructor takes the values entered for a program and derives digiId from the program id
 * and from whether holiday dates were given. The second constructor parses a record of byte values
 * read back from a file. To write a record, SaveToFile sizes codedBytes from Size and fills it in
 * order with SetWeekdays, SetProgramHeader and SetByte, which store each number's two decimal
 * digits with their nibbles swapped. The parser undoes that with SwappedBCD2Integer and
 * SwappedBCD2Array.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace SW_Tool {
  internal class DigiTimerEvent : Event {
    /// <summary>
    /// These ids are stored in the low three bits of the header byte. Ids 4 to 6 all have bit 0x04
    /// set, and the parser reads that bit as the holiday flag.
    /// </summary>
    internal enum DIGI_PROGRAM_ID {
      NONE = 0x00,
      ON_OFF = 0x01,
      PULSE = 0x02,
      CYCLE = 0x03,
      HOLIDAY_ON_OFF = 0x04,
      HOLIDAY_PULSE = 0x05,
      HOLIDAY_CYCLE = 0x06
    };

    internal DIGI_PROGRAM_ID digiId;
    internal int[] codedBytes;

    /// <summary>
    /// Apart from DIGI_UNIT_IN_BYTES, these values count 4-byte units, so Size * DIGI_UNIT_IN_BYTES
    /// gives the length of codedBytes. For example, ON_AND_OFF is 2 units, which is 8 bytes.
    /// </summary>
    internal enum DIGI_PROGRAM_SIZE {
      DIGI_UNIT_IN_BYTES = 4,   // number of bytes per program unit
      ON = 1,           // s.b.
      OFF = 1,          // s.b.
      ON_AND_OFF = 2,       // s.b.
      PULSE = 4,            // s.b.
      CYCLE = 4,            // s.b.
      HOLIDAY_ON = 2,           // s.b.
      HOLIDAY_OFF = 2,      // s.b.
      HOLIDAY_ON_AND_OFF = 4,   // s.b.
      HOLIDAY_PULSE = 4,    // s.b.
      HOLIDAY_CYCLE = 6     // s.b.
    };

    /// <summary>
    /// Calculate the size of event
    /// </summary>
    internal override int Size {
      get {
        int size = 0;
        // NONE and any other unlisted id fall to default and give 0. The loader uses a size of 0
        // to drop records it could not parse.
        switch(digiId) {
        case DIGI_PROGRAM_ID.ON_OFF:
          size = (int)DIGI_PROGRAM_SIZE.ON_AND_OFF;
          break;
        case DIGI_PROGRAM_ID.HOLIDAY_ON_OFF:
          size = (int)DIGI_PROGRAM_SIZE.HOLIDAY_ON_AND_OFF;
          break;
        case DIGI_PROGRAM_ID.PULSE:
        case DIGI_PROGRAM_ID.HOLIDAY_PULSE:
          size = (int)DIGI_PROGRAM_SIZE.PULSE;
          break;
        case DIGI_PROGRAM_ID.CYCLE:
          size = (int)DIGI_PROGRAM_SIZE.CYCLE;
          break;
        case DIGI_PROGRAM_ID.HOLIDAY_CYCLE:
          size = (int)DIGI_PROGRAM_SIZE.HOLIDAY_CYCLE;
          break;
        default:
          break;
        }
        return size;
      }
    }

    /// <summary>
    /// Constructor for weekly timer program. Holiday is optional!
    /// </summary>
    internal DigiTimerEvent(PROGRAM_ID id, PROGRAM_TYPE type, List<int> channel, int startingMinute, int startingHour, int[] startingWeekday, int endingMinute, int endingHour, int[] endingWeekday, 
      int durationSecond, int durationMinute, int durationHour, int durationDay,
      int periodSecond, int periodMinute, int periodHour, int periodDay, int[] holidaySetting) {
      this.id = id;
      this.type = type;
      this.holiday = !(holidaySetting == null);
      this.channel = channel;
      this.startingMinute = startingMinute;
      this.startingHour = startingHour;
      this.endingMinute = endingMinute;
      this.endingHour = endingHour;
      this.pulseSecond = durationSecond;
      this.pulseMinute = durationMinute;
      this.pulseHour = durationHour;
      this.pulseDay = durationDay;
      this.cycleSecond = periodSecond;
      this.cycleMinute = periodMinute;
      this.cycleHour = periodHour;
      this.cycleDay = periodDay;
      this.startingWeekday = startingWeekday;
      this.endingWeekday = endingWeekday;
      // holidaySetting is read as [starting month, starting day, ending month, ending day], so it
      // needs at least four entries.
      if(holidaySetting != null) {
        this.holidayStartingMonth = holidaySetting[0];
        this.holidayStartingDay = holidaySetting[1];
        this.holidayEndingMonth = holidaySetting[2];
        this.holidayEndingDay = holidaySetting[3];
      }
      // Any other PROGRAM_ID leaves digiId at NONE, which gives Size 0.
      switch(this.id) {
      case PROGRAM_ID.ON_OFF:
        this.digiId = (holidaySetting != null) ? DIGI_PROGRAM_ID.HOLIDAY_ON_OFF : DIGI_PROGRAM_ID.ON_OFF;
        break;
      case PROGRAM_ID.PULSE:
        this.digiId = (holidaySetting != null) ? DIGI_PROGRAM_ID.HOLIDAY_PULSE : DIGI_PROGRAM_ID.PULSE;
        break;
      case PROGRAM_ID.CYCLE:
        this.digiId = (holidaySetting != null) ? DIGI_PROGRAM_ID.HOLIDAY_CYCLE : DIGI_PROGRAM_ID.CYCLE;
        break;
      default:
        break;
      }
    }

    /// <summary>
    /// The record layout is: byte 0 holds the starting weekdays, byte 1 the header, then four
    /// optional holiday bytes, then the starting hour and minute, then fields that depend on the
    /// program. For ON_OFF this means the parser reads the ending weekdays and then skips ahead.
    /// </summary>
    internal DigiTimerEvent(int[] bytes) {
      this.type = PROGRAM_TYPE.WEEKLY;
      this.startingWeekday = new int[8];
      this.endingWeekday = new int[8];
      // set week day
      SwappedBCD2Array(bytes[0], this.startingWeekday);
      this.channel = new List<int>();
      // get selected channels
      for(int i = 1; i <= 2; i++) {
        // Channel 1 is tested at bit 4 (0x10) and channel 2 at bit 6 (0x40). These are the low
        // bits that SetProgramHeader sets in mode 1.
        int tmp = 1 << (/*header*/(4) + (2 * (i-1)));
        if(tmp == (bytes[1] & tmp)) {
          channel.Add(i);
        }
      }
      this.holiday = (0x04 == (bytes[1] & 0x04));
      this.digiId = (DIGI_PROGRAM_ID)(bytes[1] & 0x07);
      int x = 2;
      if(this.holiday == true) {
        this.holidayStartingMonth = SwappedBCD2Integer(bytes[x++]);
        this.holidayStartingDay = SwappedBCD2Integer(bytes[x++]);
        this.holidayEndingMonth = SwappedBCD2Integer(bytes[x++]);
        this.holidayEndingDay = SwappedBCD2Integer(bytes[x++]);
      }
      this.startingHour = SwappedBCD2Integer(bytes[x++]);
      this.startingMinute = SwappedBCD2Integer(bytes[x++]);
      switch(this.digiId) {
      case DIGI_PROGRAM_ID.ON_OFF:
      case DIGI_PROGRAM_ID.HOLIDAY_ON_OFF:
        this.id = PROGRAM_ID.ON_OFF;
        SwappedBCD2Array(bytes[x++], this.endingWeekday);
        // This skips the second header and, for holiday programs, the repeated holiday dates.
        // Without holiday: the ending weekdays are at 4, then x becomes 6, so the hour is at 6 and
        // the minute at 7. With holiday: the ending weekdays are at 8, then x becomes 14, so the
        // hour is at 14 and the minute at 15.
        x += (this.holiday) ? 5 : 1;
        this.endingHour = SwappedBCD2Integer(bytes[x++]);
        this.endingMinute = SwappedBCD2Integer(bytes[x]);
        break;
      case DIGI_PROGRAM_ID.PULSE:
      case DIGI_PROGRAM_ID.HOLIDAY_PULSE:
        this.id = PROGRAM_ID.PULSE;
        this.pulseDay = SwappedBCD2Integer(bytes[x++]);
        this.pulseHour = SwappedBCD2Integer(bytes[x++]);
        this.pulseMinute = SwappedBCD2Integer(bytes[x++]);
        this.pulseSecond = SwappedBCD2Integer(bytes[x++]);
        SwappedBCD2Array(bytes[x++], this.endingWeekday);
        this.endingHour = SwappedBCD2Integer(bytes[x++]);
        this.endingMinute = SwappedBCD2Integer(bytes[x]);
        break;
      case DIGI_PROGRAM_ID.CYCLE:
      case DIGI_PROGRAM_ID.HOLIDAY_CYCLE:
        this.id = PROGRAM_ID.CYCLE;
        this.pulseDay = SwappedBCD2Integer(bytes[x++]);
        this.pulseHour = SwappedBCD2Integer(bytes[x++]);
        this.pulseMinute = SwappedBCD2Integer(bytes[x++]);
        this.pulseSecond = SwappedBCD2Integer(bytes[x++]);
        this.cycleDay = SwappedBCD2Integer(bytes[x++]);
        this.cycleHour = SwappedBCD2Integer(bytes[x++]);
        this.cycleMinute = SwappedBCD2Integer(bytes[x++]);
        this.cycleSecond = SwappedBCD2Integer(bytes[x++]);
        SwappedBCD2Array(bytes[x++], this.endingWeekday);
        this.endingHour = SwappedBCD2Integer(bytes[x++]);
        this.endingMinute = SwappedBCD2Integer(bytes[x]);
        break;
      // For an unknown id the record is only logged and the event keeps default times; it has
      // size 0, and LoadFromFile does not add it.
      default:
        string text = string.Empty;
        foreach (int i in bytes) {
          text += ((byte)i).ToString("X2");
        }
        Program.errorMng.WriteLog("DigiTimerEvent: unknown event " + ((byte)this.id).ToString("X2") + "(" + text + ")");
        break;
      }
    }

    /// <summary>
    /// Bit i is set from weekday[i]. If all eight entries are 1, the result 0xFF becomes 0x7F,
    /// dropping the extra eighth flag. The byte's nibbles are then swapped, so a value of 0x01 is
    /// stored as 0x10.
    /// </summary>
    internal void SetWeekdays(int[] weekday, int index) {
      byte stackedWeekDays = 0x00;
      for(int i = 0; i < weekday.Length; i++) {
        stackedWeekDays |= (byte)(weekday[i] << i);
      }
      if(0xFF == stackedWeekDays) {
        stackedWeekDays = 0x7F;
      }
      this.codedBytes[index] = this.BCD2SwappedBCD(stackedWeekDays);
    }

    /// <summary>
    /// This swaps the nibbles back and spreads bits 0 to 6 over the first seven entries. The last
    /// entry is 1 only when all of those seven are 1; for example, 0xF7 gives seven ones and a last
    /// entry of 1.
    /// </summary>
    internal void SwappedBCD2Array(int sbcd, int[] array) {
      int daysOfWeek = this.BCD2SwappedBCD(sbcd);
      for(int i = 0; i < 7; i++) {
        array[i] = (daysOfWeek >> i) & 0x01;
      }
      array[array.Length - 1] = 1;
      for(int i = 0; i < array.Length - 1; i++) {
        if(0 == array[i]) {
          array[array.Length - 1] = 0;
          break;
        }
      }
    }

    internal void SetByte(int value, int index) {
      this.codedBytes[index] = this.Integer2SwappedBCD(value);
    }

    /// <summary>
    /// For each channel c, the pair of bits starting at 4 + 2*(c-1) is used. Mode 1 sets both bits
    /// of the pair; any other mode sets only the upper one. For example, id 1 with channels {1,2}
    /// gives 0xF1 in mode 1 and 0xA1 in mode 0.
    /// </summary>
    internal void SetProgramHeader(int programId, List<int> selectedChannels, int mode, int index) {
      int chnSelected = 0;
      foreach (int channel in selectedChannels) {
        chnSelected |= (mode == 1) ? /*active/inactive*/(3 << (/*header*/(4) + (2 * (channel-1)))) : /*mode only*/(2 << (/*header*/(4) + (2 * (channel-1))));
      }
      this.codedBytes[index] = (chnSelected | programId);
    }

    /// <summary>
    /// The tens digit goes in the low nibble and the units digit in the high nibble: 45 becomes
    /// 0x54.
    /// </summary>
    internal int Integer2SwappedBCD(int value) {
      byte e = (byte)(value / 10);
      byte s = (byte)(value % 10);
      return (s << 4) + e;
    }

    /// <summary>
    /// Swapping the nibbles twice gives back the original value, so this serves for both encoding
    /// and decoding weekday bytes.
    /// </summary>
    internal int BCD2SwappedBCD(int bcd) {
      byte e = (byte)((bcd & 0xF0) >> 4);
      byte s = (byte)(bcd & 0x0F);
      return (s << 4) + e;
    }

    /// <summary>
    /// This is the inverse of Integer2SwappedBCD: 0x54 gives 4 * 10 + 5 = 45.
    /// </summary>
    internal int SwappedBCD2Integer(int sbcd) {
      byte s = (byte)(sbcd & 0x0F);
      byte e = (byte)((sbcd & 0xF0) >> 4);
      return (s * 10) + e;
    }
  }
}
