/*
 * Time helpers: one gives the current time converted into a zone found by its id, the other a
 * week-of-year number from the current culture's calendar.
 */
using System;
using System.Linq;
using System.Web;

namespace BigBigData
{
    public class NewTimeZone
    {
        public NewTimeZone() {

        }
        public DateTime HKtimeZone()
        {
            // Either id is accepted, so the lookup works whether the host lists Windows or IANA
            // zone names; First throws InvalidOperationException if neither is present.
            TimeZoneInfo HKZone = TimeZoneInfo.GetSystemTimeZones().Where(t => t.Id == "China Standard Time" || t.Id == "Asia/Hong_Kong").First();

            DateTime hkTime = System.TimeZoneInfo.ConvertTime(System.DateTime.Now, HKZone);

            return hkTime;
        }
        public static int GetWeekNumber(DateTime dtPassed)
        {
            System.Globalization.CultureInfo ciCurr = System.Globalization.CultureInfo.CurrentCulture;
            // Week 1 is the first week with at least four days in the new year, and weeks start on
            // Monday.
            int weekNum = ciCurr.Calendar.GetWeekOfYear(dtPassed, System.Globalization.CalendarWeekRule.FirstFourDayWeek, DayOfWeek.Monday);
            return weekNum;
        }

    }
}
