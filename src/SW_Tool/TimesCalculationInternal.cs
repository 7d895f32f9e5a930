using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SW_Tool
{
    // SCAFFOLD
    internal class TimesCalculationInternal
    {
        internal AstronomicalTime GetSunsetOrSunrise(DateTime date, Occurrence occ, Location loc) { return null; }
    }
}
