/*
 * Collects DIGI timer programs as DigiTimerEvent objects and converts them to and from the
 * comma-separated hex text kept in session files. Each add method builds one weekly event and
 * passes it to CheckMemory. The annual overloads reuse the weekly ones, and the astro overload
 * adds nothing. SaveToFile writes a model line followed by one line of coded bytes per program.
 * LoadFromFile can first convert an imported file into a session file and redirect fileName to it;
 * it then reads the events element of that XML file and rebuilds each record through the parsing
 * DigiTimerEvent constructor.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Welnodex;
using System.Xml;
using System.IO;

namespace SW_Tool {
  internal class DigiTimerManager : Event_Manager {

    /// <summary>
    /// When reading back, any line that splits into exactly this many fields is skipped; every
    /// other line is parsed as a program record. The eight-character header kept by the import is
    /// three two-digit bytes in this comma-separated form.
    /// </summary>
    private const int LENGTH_ID = 3;
    /// <summary>
    /// This is the session file, under localApplicationPath, that an imported or migrated file is
    /// written to.
    /// </summary>
    private const string programDataFile = "programData.swp";

    internal DigiTimerManager(int maxEvents) : base(maxEvents) { }

    /// <summary>
    /// Add string version od on off event.
    /// </summary>
    internal override void OnOffEventAdd(PROGRAM_TYPE type, PROGRAM_ID id, int[] startingDayOfWeek, int startingHour, int startingMinute, int[] endingDayOfWeek, int endingHour, int endingMinute, List<int> selectedChannels, int[] holidaySetting) {
      // The type argument is not passed on: the event is built as WEEKLY, with every pulse and
      // cycle value set to 0.
      DigiTimerEvent dEvent = new DigiTimerEvent(id, PROGRAM_TYPE.WEEKLY, selectedChannels, startingMinute, startingHour, startingDayOfWeek, endingMinute, endingHour, endingDayOfWeek, 0, 0, 0, 0, 0, 0, 0, 0, holidaySetting);
      CheckMemory(dEvent);
    }

    /// <summary>
    /// Add string version of pulse event.
    /// </summary>
    internal override void PulseEventAdd(PROGRAM_TYPE type, int[] startingDayOfWeek, int startingHour, int startingMinute, int durationDay, int durationHour, int durationMinute, int durationSecond, List<int> selectedChannels, int[] holidaySetting) {
      // Any nonzero seconds round the end up by one minute. For example, a start at 23:50 with 15
      // minutes and 30 seconds gives tmpMinute 66, so the end is minute 6. The hour becomes 24, so
      // the end is hour 0, and durationToAdd becomes 1.
      int[] endingWeekday = new int[8];
      int tmpMinute = startingMinute + durationMinute + ((0 < durationSecond) ? 1 : 0);
      int endingMinute = (tmpMinute % 60);
      int tmpHour = startingHour + durationHour + (tmpMinute / 60);
      int endingHour = (tmpHour % 24);
      int durationToAdd = durationDay + (tmpHour / 24);
      // Only the first selected day among the seven, excluding the last flag entry, gives an
      // ending day, shifted by durationToAdd modulo 7. If no day is selected, endingWeekday stays
      // all zero.
      for(int i = 0; i < startingDayOfWeek.Length - 1; i++) {
        if(1 == startingDayOfWeek[i]) {
          endingWeekday[(i + durationToAdd) % 7] = 1;
          break;
        }
      }
      DigiTimerEvent dEvent = new DigiTimerEvent(PROGRAM_ID.PULSE, PROGRAM_TYPE.WEEKLY, selectedChannels, startingMinute, startingHour, startingDayOfWeek, endingMinute, endingHour, endingWeekday, durationSecond, durationMinute, durationHour, durationDay, 0, 0, 0, 0, holidaySetting);
      CheckMemory(dEvent);
    }

    /// <summary>
    /// Add string version of cycle event.
    /// </summary>
    internal override void CycleEventAdd(PROGRAM_TYPE type, int[] startingDayOfWeek, int startingHour, int startingMinute, int[] endingDayOfWeek, int endingHour, int endingMinute, int durationDay, int durationHour, int durationMinute, int durationSecond, int periodDay, int periodHour, int periodMinute, int periodSecond, List<int> selectedChannels, int[] holidaySetting) {
      DigiTimerEvent dEvent = new DigiTimerEvent(PROGRAM_ID.CYCLE, PROGRAM_TYPE.WEEKLY, selectedChannels, startingMinute, startingHour, startingDayOfWeek, endingMinute, endingHour, endingDayOfWeek, durationSecond, durationMinute, durationHour, durationDay, periodSecond, periodMinute, periodHour, periodDay, holidaySetting);
      CheckMemory(dEvent);
    }

    /// <summary>
    /// DIGI models have no annual tab: an annual program goes through the weekly overload with its
    /// weekdays, and its date ranges are dropped.
    /// </summary>
    internal override void OnOffEventAdd(PROGRAM_TYPE type, PROGRAM_ID id, int startingHour, int startingMinute, int endingHour, int endingMinute, List<int> selectedChannels, int[] DaysOfWeek, List<DateRange> dtList) {
      OnOffEventAdd(type, id, DaysOfWeek, startingHour, startingMinute, DaysOfWeek, endingHour, endingMinute, selectedChannels, null);
    }

    /// <summary>
    /// Astro programs have no DIGI form: nothing is added.
    /// </summary>
    internal override void OnOffEventAdd(PROGRAM_ID id, int[] DaysOfWeek, int startingHour, int startingMinute, int endingHour, int endingMinute, int pulseHour, int pulseMinute, int pulseSecond, int pulseHour2, int pulseMinute2, int pulseSecond2, List<int> selectedChannels, int longitudeDegrees, int longitudeMinute, int latitudeDegrees, int latitudeMinute, PAINT_ID sunriseType, TimeSpan sunriseOffset, string sunriseSign, PAINT_ID sunsetType, TimeSpan sunsetOffset, string sunsetSign, TimeSpan timeZone, string timeZoneSign, DateTime dateRangeFrom, DateTime dateRangeTo, int daysInterval, TimeSpan nightRedutionOn, TimeSpan nightRedutionOff, bool applyNightRedutionOff, bool applyNightRedutionOn, System.Globalization.DaylightTime dst, string country, string city, string dstConf) { }

    /// <summary>
    /// dtList is not used; the weekdays are passed on with no holiday dates.
    /// </summary>
    internal override void PulseEventAdd(PROGRAM_TYPE type, int startingHour, int startingMinute, int durationDay, int durationHour, int durationMinute, int durationSecond, List<int> selectedChannels, int[] DaysOfWeek, List<DateRange> dtList) {
      PulseEventAdd(type, DaysOfWeek, startingHour, startingMinute, durationDay, durationHour, durationMinute, durationSecond, selectedChannels, null);
    }

    /// <summary>
    /// The same weekday array is passed as both the starting and the ending days, and dtList is not
    /// used.
    /// </summary>
    internal override void CycleEventAdd(PROGRAM_TYPE type, int startingHour, int startingMinute, int endingHour, int endingMinute, int durationDay, int durationHour, int durationMinute, int durationSecond, int periodDay, int periodHour, int periodMinute, int periodSecond, List<int> selectedChannels, int[] DaysOfWeek, List<DateRange> dtList) {
      CycleEventAdd(type, DaysOfWeek, startingHour, startingMinute, DaysOfWeek, endingHour, endingMinute, durationDay, durationHour, durationMinute, durationSecond, periodDay, periodHour, periodMinute, periodSecond, selectedChannels, null);
    }

    /// <summary>
    /// Saves timer programs to file. File is formatted as a string.
    /// </summary>
    internal override string SaveToFile() {
      // The first line is the model id with a space added after each comma.
      string fileContent = Program.usedTimer.modelId.Replace(",", ", ") + Environment.NewLine;
      int x;
      foreach (DigiTimerEvent digiProgram in this.weeklyEvents) {
        x = 0;
        // Bytes past the last field written below stay 0 and are still written out. For example, a
        // PULSE program fills 11 of its 16 bytes.
        digiProgram.codedBytes = new int[digiProgram.Size * (int)DigiTimerEvent.DIGI_PROGRAM_SIZE.DIGI_UNIT_IN_BYTES];
        digiProgram.SetWeekdays(digiProgram.startingWeekday, x++);
        // The opening header uses mode 1, which sets the channel bits that the parser reads.
        digiProgram.SetProgramHeader((int)digiProgram.digiId, digiProgram.channel, 1, x++);
        if(digiProgram.holiday) {
          digiProgram.SetByte(digiProgram.holidayStartingMonth, x++);
          digiProgram.SetByte(digiProgram.holidayStartingDay, x++);
          digiProgram.SetByte(digiProgram.holidayEndingMonth, x++);
          digiProgram.SetByte(digiProgram.holidayEndingDay, x++);
        }
        digiProgram.SetByte(digiProgram.startingHour, x++);
        digiProgram.SetByte(digiProgram.startingMinute, x++);
        switch (digiProgram.id) {
        case PROGRAM_ID.ON_OFF:
          digiProgram.SetWeekdays(digiProgram.endingWeekday, x++);
          // ON_OFF records carry a second header in mode 0, then repeat the holiday dates. This is
          // the span the parser skips with x += 5.
          digiProgram.SetProgramHeader((int)digiProgram.digiId, digiProgram.channel, 0, x++);
          if(digiProgram.holiday) {
            digiProgram.SetByte(digiProgram.holidayStartingMonth, x++);
            digiProgram.SetByte(digiProgram.holidayStartingDay, x++);
            digiProgram.SetByte(digiProgram.holidayEndingMonth, x++);
            digiProgram.SetByte(digiProgram.holidayEndingDay, x++);
          }
          break;
        case PROGRAM_ID.PULSE:
          digiProgram.SetByte(digiProgram.pulseDay, x++);
          digiProgram.SetByte(digiProgram.pulseHour, x++);
          digiProgram.SetByte(digiProgram.pulseMinute, x++);
          digiProgram.SetByte(digiProgram.pulseSecond, x++);
          digiProgram.SetWeekdays(digiProgram.endingWeekday, x++);
          break;
        case PROGRAM_ID.CYCLE:
          digiProgram.SetByte(digiProgram.pulseDay, x++);
          digiProgram.SetByte(digiProgram.pulseHour, x++);
          digiProgram.SetByte(digiProgram.pulseMinute, x++);
          digiProgram.SetByte(digiProgram.pulseSecond, x++);
          digiProgram.SetByte(digiProgram.cycleDay, x++);
          digiProgram.SetByte(digiProgram.cycleHour, x++);
          digiProgram.SetByte(digiProgram.cycleMinute, x++);
          digiProgram.SetByte(digiProgram.cycleSecond, x++);
          digiProgram.SetWeekdays(digiProgram.endingWeekday, x++);
          break;
        default:
          break;
        }
        digiProgram.SetByte(digiProgram.endingHour, x++);
        digiProgram.SetByte(digiProgram.endingMinute, x++);
        string sc = string.Empty;
        // Each byte is written as two upper-case hex digits, with ", " between bytes and no
        // separator after the last one.
        for(int i = 0; i < digiProgram.codedBytes.Length; i++) {
          sc +=  digiProgram.codedBytes[i].ToString("X2") + ((i < digiProgram.codedBytes.Length - 1) ? ", " : "");
        }
        fileContent += sc + Environment.NewLine;
      }
      return fileContent;
    }

    /// <summary>
    /// Read timer programs from file. File is formatted as e.g. [SA.lst]
    /// </summary>
    internal override void LoadFromFile(ref string fileName, bool taxxiFile, bool migrating) {
      StreamReader file = null;
      SessionWriter sessionWriter = null;
      try {
        if(taxxiFile || migrating) {
          // Imported files carry eight leading characters on each line, which are skipped once the
          // spaces are removed.
          int remove = (taxxiFile) ? 8 : 0;
          // Twenty-three characters are eight two-digit bytes joined by seven commas, which is one
          // 8-byte row.
          int length = 23;
          string eventsHeader = string.Empty;
          string line = string.Empty;
          file = new StreamReader(fileName);
          // fileName is passed by ref, so the caller also sees the path of the newly written
          // session file.
          fileName = Program.localApplicationPath + programDataFile;
          sessionWriter = new SessionWriter(fileName, Properties.Settings.Default.XMLVERSION);
          // This assumes the first line exists and, once its spaces are removed, has at least
          // remove + 8 characters; otherwise the call throws and the general catch reports it.
          eventsHeader = file.ReadLine().Replace(" ", "").Substring(remove, 8);
          string eventsContent = string.Empty;
          // Reading stops at the end of the file or at the first empty line.
          while (!string.IsNullOrEmpty(line = file.ReadLine())) {
            if (taxxiFile) {
              eventsContent += line.Replace(" ", "").Substring(remove, length);
              // Characters 3 and 4 of the row are its second byte, the header, whose low three
              // bits give the program id.
              string programId = line.Replace(" ", "").Substring(remove, length).Substring(3, 2);
              // The program's size decides how many extra 8-byte rows belong to it: none for
              // ON_OFF, one for HOLIDAY_ON_OFF, PULSE, HOLIDAY_PULSE and CYCLE, and two for
              // HOLIDAY_CYCLE. The extra rows are appended with commas so that each program ends
              // up on a single line.
              switch ((DigiTimerEvent.DIGI_PROGRAM_ID)(Convert.ToByte(programId, 16) & 0x07)) {
              case DigiTimerEvent.DIGI_PROGRAM_ID.HOLIDAY_ON_OFF:
                line = file.ReadLine().Replace(" ", "");
                eventsContent += "," + line.Substring(remove, length);
                break;
              case DigiTimerEvent.DIGI_PROGRAM_ID.PULSE:
                line = file.ReadLine().Replace(" ", "");
                eventsContent += "," + line.Substring(remove, length);
                break;
              case DigiTimerEvent.DIGI_PROGRAM_ID.HOLIDAY_PULSE:
                line = file.ReadLine().Replace(" ", "");
                eventsContent += "," + line.Substring(remove, length);
                break;
              case DigiTimerEvent.DIGI_PROGRAM_ID.CYCLE:
                line = file.ReadLine().Replace(" ", "");
                eventsContent += "," + line.Substring(remove, length);
                break;
              case DigiTimerEvent.DIGI_PROGRAM_ID.HOLIDAY_CYCLE:
                line = file.ReadLine().Replace(" ", "");
                eventsContent += "," + line.Substring(remove, length);
                line = file.ReadLine().Replace(" ", "");
                eventsContent += "," + line.Substring(remove, length);
                break;
              case DigiTimerEvent.DIGI_PROGRAM_ID.ON_OFF:
              default:
                break;
              }
              eventsContent += Environment.NewLine;
            }
            else {
              // Migrated lines are copied as they are, with spaces removed.
              eventsContent += line.Replace(" ", "") + Environment.NewLine;
            }
          }
          sessionWriter.WriteEntry(Session.ELEMENT_IDX.EVENTS, eventsHeader + Environment.NewLine + eventsContent);
          sessionWriter.Close();
          file.Close();
        }
        XmlDocument savedEvents = new XmlDocument();
        // With no resolver, external resources such as DTDs or entities referenced by the file are
        // not fetched while loading.
        savedEvents.XmlResolver = null;
        savedEvents.Load(fileName);
        // This takes the text of the first element whose name is the EVENTS session name; if there
        // is no such element, indexing throws and the general catch reports it.
        string events = savedEvents.GetElementsByTagName(Session.SessionIndex2Name(Session.ELEMENT_IDX.EVENTS))[0].InnerText;
        foreach (string line in events.Split(new string[] { System.Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries)) {
          string[] fields = line.Split(',');
          // Each field is parsed as hexadecimal, so a field that is not valid hex throws and ends
          // the loading of the remaining lines.
          if (LENGTH_ID != fields.Length) {
            int[] bytes = new int[fields.Length];
            for (int i = 0; i < fields.Length; i++) {
              bytes[i] = Convert.ToInt32(fields[i].Replace(" ", ""), 16);
            }
            DigiTimerEvent current = new DigiTimerEvent(bytes);
            // A record of an unknown program id has no size; it is only logged, not added.
            if (0 < current.Size) {
              CheckMemory(current);
            }
          }
        }
      }
      catch(OutOfMemoryException) {
        // The localized message is split at its comma, and the timer name and maxPrograms are
        // inserted after its two parts.
        MessageBox.Show(Program.languageMng.messages_noMemoryAvailable.Split(',')[0] + " " + Program.usedTimer.name + ": " + Program.languageMng.messages_noMemoryAvailable.Split(',')[1] + " " + Program.usedTimer.maxPrograms, Program.languageMng.messages_memoryFull, MessageBoxButtons.OK, MessageBoxIcon.Error);
      }
      catch(Exception ex) {
        MessageBox.Show(ex.ToString(), Program.languageMng.messages_InsertingNewEvent);
        Program.errorMng.WriteLog(ex.ToString());
      }
      // This also runs after an exception, so the reader opened for import is closed on failure
      // too. The session writer's file is then released without ending its document, so the
      // caller still finds it unreadable.
      if (file != null) {
        file.Close();
      }
      if (sessionWriter != null && WriteState.Closed != sessionWriter.WriteState) {
        sessionWriter.BaseStream.Close();
      }
    }
  }
}
