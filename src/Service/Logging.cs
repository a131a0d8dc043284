/*
 * Appends timestamped entries to a text file in the log folder from Helper.GetMonthDayFolder, one
 * file per day of the month such as log_7.txt. Errors while writing are swallowed.
 */
using System;
using System.IO;

namespace rensanor.Service
{
    class Logging
    {
        public static void LogWrite(string logMessage)
        {
            string check2 = Helper.GetMonthDayFolder((int)Klasif.folderVariant.Log);
            try
            {
                // File.AppendText creates the file or appends to it, and disposing the writer
                // flushes each entry.
                using (StreamWriter txtWriter = File.AppendText(check2 + "\\log_" + DateTime.Now.Day.ToString() + ".txt"))
                {
                    Log(logMessage, txtWriter);
                }
            }
            catch (Exception ex)
            {
                return;
            }
        }

        public static void Log(string logMessage, TextWriter txtWriter)
        {
            try
            {
                // Each entry is a header line with the time and date, followed by the message and
                // a dashed separator.
                txtWriter.Write("\r\nLog Entry : ");
                txtWriter.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(), DateTime.Now.ToLongDateString());
                txtWriter.WriteLine("  :");
                txtWriter.WriteLine("  :{0}", logMessage);
                txtWriter.WriteLine("-------------------------------");
            }
            catch (Exception ex)
            {
                return;
            }
        }
    }
}
