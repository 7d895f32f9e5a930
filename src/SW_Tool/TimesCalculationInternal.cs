using System;

namespace SW_Tool
{
    /// <summary>
    /// Sunrise or sunset of a location on a day, through AstroCalculation.
    /// </summary>
    internal class TimesCalculationInternal
    {
        /// <summary>
        /// The time in the location's standard time (TimeZone hours east of UTC, no daylight
        /// saving), or null on a day without sunrise or sunset.
        /// </summary>
        internal AstronomicalTime GetSunsetOrSunrise(DateTime date, Occurrence occ, Location loc)
        {
            double latitude = (loc.LatitudeDegrees + loc.LatitudeMinutes / 60.0) * (loc.LatitudeType == LatitudeTypeEnum.North ? 1 : -1);
            double longitude = (loc.LongitudeDegrees + loc.LongitudeMinutes / 60.0) * (loc.LongitudeType == LongitudeTypeEnum.East ? 1 : -1);
            SunriseAndSunset s = new AstroCalculation().GetSunrise(date, latitude, longitude, loc.TimeZone);
            DateTime time = (occ == Occurrence.Sunrise) ? s.Sunrise : s.Sunset;
            if (time == DateTime.MinValue)
                return null;
            return new AstronomicalTime(time.Hour, time.Minute);
        }
    }
}
