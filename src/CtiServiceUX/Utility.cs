/*
 * Converts loosely typed values to int or bool, returning 0 or false for missing or malformed
 * input instead of throwing. It also appends tagged lines to a log file and ignores any error
 * while doing so.
 */
using System;
using System.IO;
using System.Text;
using System.Data.SqlClient;


namespace com.welvivex.CtiService
{
    internal static class Utility
    {
        public static int toInt(object value)
        {
            if (value == null)
                return 0;

            string s = value.ToString();

            if (s.Equals(string.Empty))
                return 0;

            int n = 0;

            // TryParse also fails on overflow, so both "3000000000" and "12a" return 0.
            if (!int.TryParse(s, out n))
                return 0;

            return n;
        }

        public static bool toBool(object value)
        {
            if (value == null)
                return false;

            string s = value.ToString();

            if (s.Equals(string.Empty))
                return false;

            bool bolRet = false;
            // Only "true" or "false", in any letter case, parse, so "1" and "yes" return false.
            if (!bool.TryParse(s, out bolRet))
                return false;

            return bolRet;
        }

        public static void writeLog(string tag, string message)
        {
            try
            {
                // Each call opens, appends to and closes the log file in the current directory. A
                // line holds the local time, the tag and the message, separated by tabs. Any
                // failure is discarded, so the caller never sees an exception.
                using (StreamWriter sw = new StreamWriter("CtiService.log", true, System.Text.Encoding.GetEncoding("UTF-8")))
                {
                    sw.WriteLine(string.Format("{0}\t{1}\t{2}", DateTime.Now.ToString(), tag, message));
                }
            }
            catch (Exception)
            {
            }
        }


    }

}
