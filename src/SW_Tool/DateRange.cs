/*
 * Holds a from/to date pair with an optional country, holiday name and two flags. The constructors
 * chain to the two-date one, and any field a constructor does not take keeps its default: null for
 * the strings, false for the flags.
 */
using System;
using System.Linq;

namespace SW_Tool {
  class DateRange {

    internal DateTime from;
    internal DateTime to;
    internal string country;
    internal string holidayName;
    internal bool calculateInTimer;
    internal bool fixedDay;

    internal DateRange(DateTime from, DateTime to) {
      this.from = from;
      this.to = to;
    }

    internal DateRange(DateTime from, DateTime to, bool fixedDay, string country, string holidayName, bool calculateInTimer)
    : this(from, to) {
      this.fixedDay = fixedDay;
      this.country = country;
      this.holidayName = holidayName;
      this.calculateInTimer = calculateInTimer;
    }

    internal DateRange(DateTime from, DateTime to, string country, string holidayName)
      : this(from, to) {
      this.country = country;
      this.holidayName = holidayName;
    }

    /// <summary>
    /// Chains through the four-argument constructor, so fixedDay stays false here.
    /// </summary>
    internal DateRange(DateTime from, DateTime to, string country, string holidayName, bool calculateInTimer)
      : this(from, to, country, holidayName) {
      this.calculateInTimer = calculateInTimer;
    }
  }
}
