using System;

namespace DaldaTra.Common
{
    /// <summary>
    /// Settings kept in memory while the program runs; they are not saved between runs.
    /// </summary>
    public static class clsAppSettings
    {
        /// <summary>
        /// The last value accepted in the date/time dialog. It starts at the current time, since a
        /// DateTimePicker rejects default(DateTime).
        /// </summary>
        public static DateTime DateTimePicker_LastValue { get; set; } = DateTime.Now;

        /// <summary>
        /// Whether the date/time dialog last inserted the time as well as the date.
        /// </summary>
        public static bool DateTimePicker_IsIncludeTime { get; set; } = false;
    }
}
