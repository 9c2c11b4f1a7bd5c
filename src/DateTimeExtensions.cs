using System;

namespace RadioReportMaker
{
    public static class DateTimeExtensions
    {
        /// <summary>
        /// The date as year, month and day joined by separator, for example 2020-10-09.
        /// </summary>
        public static string DateTimeToYMD(this DateTime dateTime, string separator)
        {
            return dateTime.ToString("yyyy" + separator + "MM" + separator + "dd");
        }
    }
}
