/*
 * Converts between session element names and ELEMENT_IDX values, using the lowercase enum name as
 * the XML element name.
 */
namespace Welnodex
{
    public static class Session
    {
        // hande name conversions correctly

        public static string SessionIndex2Name(ELEMENT_IDX idx)
        {
            // FIRST and SESSION share value 0, so both give the same name.
            return idx.ToString().ToLower();
        }

        public static ELEMENT_IDX SessionName2Index( string name)
        {
            ELEMENT_IDX i;
           
            // The match is case-insensitive and scans from FIRST; a name with no match ends the
            // loop at MAX, which is returned. For example, "Tz" gives TZ and "foo" gives MAX.
            for(i=ELEMENT_IDX.FIRST;i<ELEMENT_IDX.MAX;i++)
                if(name.ToLower().Equals(i.ToString().ToLower()))
                    break;

            return i;
        }

        public enum ELEMENT_IDX
        {
            FIRST = 0,

            SESSION = 0,
            VERSION,
            LANGUAGE,
            ID,
            TF,
            TZ,
            DST,
            FDOW,
            COUNTRYHOLIDAY,
            LONGITUDE,
            LATITUDE,
            PRIORITYTABLE,
            ICONS,
            ICON,
            CHANNEL,
            FILENAME,
            BINARY,

            // 2.2
            EVENTS,
            CHANNELS,
            CITY,
            KEY,

            // 3.0
            PROJECTNAME,
            CREATOR,

            /// <summary>
            /// MAX is the loop bound and the not-found result, so new elements must be added before
            /// it.
            /// </summary>
            MAX
        }
    }
}
