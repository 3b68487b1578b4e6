/*
 * Appends a timestamped line to a per-day log file, using the converted zone time for both the
 * file name and the line prefix; any error while writing is swallowed.
 */
using System;
using System.Web;
using System.Configuration;
using System.IO;

namespace BigBigData
{
    public class Util
    {
        public static void WriteLog(string str_Message)
        {
            NewTimeZone myNewTimeZone = new NewTimeZone();
            string strCurrentDate = myNewTimeZone.HKtimeZone().ToString("yyyyMMdd");
            string strCurrenttime = myNewTimeZone.HKtimeZone().ToString("HH:mm:ss");
            // This path is built before the try, so a missing LogFolder setting or no current
            // request throws to the caller; the setting is joined without a separator and needs
            // its own trailing one.
            String strLogFile = HttpContext.Current.Server.MapPath("~/") + ConfigurationManager.AppSettings["LogFolder"].ToString() + strCurrentDate + ".txt";

            try
            {
                // The file opens in append mode and is created on the day's first write; failures
                // are ignored, so logging never breaks the caller.
                using (StreamWriter logWriter = new StreamWriter(strLogFile, true))
                {
                    logWriter.WriteLine(strCurrenttime + " " + str_Message);
                }
            }          
            catch { }
        }
    }
}
