/*
 * Writes timestamped text lines to daily log files under the user's roaming application data
 * folder and removes old ones. Every public method ends up in Write. Write appends each line to
 * the full log for the current day and, for errors, also to a separate error log. DeletOldLogs
 * removes files older than ten days and records its own progress through the same methods, so its
 * messages land in the folder it is cleaning.
 */
using System;
using System.IO;
using System.Text;

namespace LormeDor.Plugin.Back.Report
{
    public class Logger
    {
        /// <summary>
        /// Ends with a backslash. Write and DeletOldLogs add the Logs folder name to it.
        /// </summary>
        private static string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\iiko\LormeDor Report\";

        public static void Info(string LogText)
        {
            Write("[INFO]" + DateTime.Now.ToString(" HH:mm:ss - ") + LogText, "Info");
        }

        /// <summary>
        /// Puts ten copies of the symbol on each side of the text, so Info("Start", '-') logs
        /// "---------- Start ----------" after the usual INFO prefix and time.
        /// </summary>
        public static void Info(string LogText, char charSymbol)
        {
            Info(new string(charSymbol, 10) + $" {LogText} " + new string(charSymbol, 10));
        }

        public static void Error(string LogText)
        {
            Write("[Error]" + DateTime.Now.ToString(" HH:mm:ss - ") + LogText, "Error");
        }

        /// <summary>
        /// Fifty symbols with no prefix or timestamp, written only to the full log as a visual
        /// separator.
        /// </summary>
        public static void NewLineFromSymbol(char charSymbol)
        {
            Write(new string(charSymbol, 50) , "NewLine");
        }

        private static void Write(string LogText, string logType)
        {
            // The file name carries the day as dd-MM-yyyy, so a new file starts each calendar day.
            var fullLogPath = path + @"/Logs/Full-Log_" + DateTime.Today.ToString("dd-MM-yyyy") + @".log";
            // This check sits outside the try below, so a failure to create the folder reaches the
            // caller instead of being swallowed.
            if (!Directory.Exists(path + @"/Logs"))
            {
                 Directory.CreateDirectory(path + @"/Logs");
            }
            try
            {
                // An error line goes to the error log first and then also to the full log below.
                if (logType == "Error")
                {
                    var LogPathError = path + @"/Logs/Error-Log_" + DateTime.Today.ToString("dd-MM-yyyy") + @".log";
                    using (StreamWriter sw = new StreamWriter(LogPathError, true, Encoding.UTF8))
                    {
                        sw.WriteLineAsync(LogText).Wait();
                    }
                }
                using (StreamWriter sw = new StreamWriter(fullLogPath, true, Encoding.UTF8))
                {
                    sw.WriteLineAsync(LogText).Wait();
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Deletes only files whose name contains ".log" and whose creation time is more than ten
        /// days before now. Any exception stops the loop silently, but the closing separator is
        /// still written.
        /// </summary>
        public static void DeletOldLogs()
        {
            NewLineFromSymbol('=');
            try
            {
                Logger.Info($"Open path {path + "Logs"}");
                var deleteBefore = DateTime.Now.AddDays(-10);
                Logger.Info($"Deleting old logs {deleteBefore.ToString("dd-MM-yy")}");
                var files = Directory.GetFiles(path + "Logs");
                bool deleteStatus = false;
                foreach (var file in files)
                {
                    FileInfo info = new FileInfo(file);
                    if (info.CreationTime < deleteBefore && info.Name.Contains(".log"))
                    {
                        Logger.Info("Deleting file: " + info.Name + " created " + info.CreationTime.ToString());
                        info.Delete();
                        deleteStatus = true;
                    }
                }
                // This message appears only when not a single file matched.
                if (!deleteStatus)
                {
                    Logger.Info("No files to delete!");
                }
            }
            catch (Exception)
            {
            }
            NewLineFromSymbol('=');

        }
    }
}
