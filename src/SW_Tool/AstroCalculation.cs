using System;

namespace SW_Tool
{
    /// <summary>
    /// Sunrise and sunset estimate from day of year, latitude, longitude and time zone. Latitude
    /// and longitude are in degrees, the angles inside in radians and the times in hours.
    /// </summary>
    public class AstroCalculation
    {
        public SunriseAndSunset GetSunrise(DateTime Day, double Latitude, double Longitude, double TimeZone)
        {                     
            SunriseAndSunset s = new SunriseAndSunset();

            // Convert the latitude to radius and extrapolate the Zenit Angle
            double PHI = Math.PI * Latitude / 180;                                                                  // 3.141592654 = PI
            double ZA = -0.0145;                                                                                    // Angle for sunset and sunrise

            // Obtain the declination required for the first corrector
            double DEC = GetDeclination(Day);

            // Obtain the time required for the second corrector
            double zw = GetTimecompensation(Day);

            // Obtain the two values of the day time
            double tu = GetTimeDifference(PHI, ZA, DEC);
            // Up and Down lie tu hours either side of 12 - zw. For example, tu = 6 and zw = 0 give
            // 18 and 6.
            double Up = 12 + tu - zw;
            double Down = 12 - tu - zw;

            // Down is the sunrise and Up the sunset in local solar time. Every 15 degrees of
            // longitude (east positive) equal 1 hour; with the time zone (hours east of UTC) they
            // give the zone's standard time on Day. A day without sunrise or sunset (tu is NaN)
            // leaves both fields unset.
            if (!double.IsNaN(tu))
            {
                s.Sunrise = Day.Date.AddHours(Down - Longitude / 15 + TimeZone);
                s.Sunset = Day.Date.AddHours(Up - Longitude / 15 + TimeZone);
            }

            return s;
        }

        public double GetTimecompensation(DateTime Day)
        {
            // The time correction is in hours and depends only on DayOfYear, so the year does not
            // matter.
            double zw1 = -0.171 * Math.Sin(0.0337 * Day.DayOfYear + 0.465);
            double zw2 = 0.1299 * Math.Sin(0.01787 * Day.DayOfYear - 0.168);
            return (zw1 - zw2);
        }
        public double GetDeclination(DateTime Day)
        {
            // The result is in radians, within ±0.4095, and is zero when DayOfYear is about 80.
            return 0.4095 * Math.Sin(0.016906 * (Day.DayOfYear - 80.086));
        }

        public double GetTimeDifference(double latitude, double altitude, double declination)
        {
            // acos in radians times 12/π gives hours, from 0 to 12 (π maps to 12). An argument
            // outside [-1, 1] returns NaN.
            return 12 * Math.Acos((Math.Sin(altitude) - Math.Sin(latitude) * Math.Sin(declination)) / (Math.Cos(latitude) * Math.Cos(declination))) / Math.PI;
        }
    }
}

/// <summary>
/// Class that defines an astronomic time, with hours and minutes
/// </summary>
public class AstronomicalTime
{
    /// <summary>
    /// Hour is not wrapped at 24. For example, 23:50 + 20 gives 24:10, and 0:10 - 20 gives -1:50.
    /// </summary>
    public int Hour;
    public int Minute;

    public AstronomicalTime(int hour, int min)
    {
        Hour = hour;
        Minute = min;
    }

    /// <summary>
    /// Adds the specified number of minutes from the astronomic time
    /// </summary>
    /// <param name="t">The AstronomicalTime object</param>
    /// <param name="min">The minutes to add</param>
    public static AstronomicalTime operator +(AstronomicalTime t, int min)
    {
        AstronomicalTime ret = new AstronomicalTime(t.Hour, t.Minute + min);
        while (ret.Minute >= 60)
        {
            ret.Minute -= 60;
            ret.Hour++;
        }

        return ret;
    }

    /// <summary>
    /// Subtract the specified number of minutes from the astronomic time
    /// </summary>
    /// <param name="t">The AstronomicalTime object</param>
    /// <param name="min">The minutes to subtract</param>
    public static AstronomicalTime operator -(AstronomicalTime t, int min)
    {
        AstronomicalTime ret = new AstronomicalTime(t.Hour, t.Minute - min);
        while (ret.Minute < 0)
        {
            ret.Minute += 60;
            ret.Hour--;
        }

        return ret;
    }

    /// <summary>
    /// Add two AstronomicalTime objects
    /// </summary>
    /// <param name="t">The first AstronomicalTime object</param>
    /// <param name="tAdd">The second AstronomicalTime object</param>
    public static AstronomicalTime operator +(AstronomicalTime t, AstronomicalTime tAdd)
    {
        // The second time is applied as a count of minutes. For example, adding 1:30 adds 90
        // minutes.
        return t + (tAdd.Hour * 60 + tAdd.Minute);
    }

    /// <summary>
    /// Subtracts two AstronomicalTime Objects
    /// </summary>
    /// <param name="t">The first AstronomicalTime object</param>
    /// <param name="tSub">The second AstronomicalTime object</param>
    public static AstronomicalTime operator -(AstronomicalTime t, AstronomicalTime tSub)
    {
        return t - (tSub.Hour * 60 + tSub.Minute);
    }
}
