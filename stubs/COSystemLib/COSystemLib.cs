// Stand-ins for COSystemLib's ReturnCode, PublicFuction and SystemOperationLog
// (the maker's framework cannot be had here).
using System;

namespace COSystemLib
{
    public class ReturnCode
    {
        /// <summary>Rows that the batch's Insert, Update and Delete statements changed.</summary>
        public int Code { get; set; }
    }

    public static class PublicFuction
    {
        public static int CNullToInt(object value) => value == null || value is DBNull ? 0 : Convert.ToInt32(value);
    }

    /// <summary>Plain stand-in log: writes the time and the text as one line to standard output.</summary>
    public class SystemOperationLog
    {
        public void add(string text) => Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + text);
    }
}
