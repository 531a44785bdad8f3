using System;
using System.IO;

namespace LOGS
{
    /// <summary>
    /// The application log. Each entry is one timestamped line in a dated file, in a folder named by
    /// the caller under the application's base directory.
    /// </summary>
    public class ClsMaintainLog
    {
        /// <summary>
        /// Appends one line to LogFolder\Log_yyyyMMdd.txt. It is called from catch blocks, so it never
        /// throws into its caller.
        /// </summary>
        /// <param name="LogFolder">Log folder, for example "DB" or "ResponsePayLogs"</param>
        /// <param name="ClassName">Where the entry comes from</param>
        /// <param name="MethodName">What was being done</param>
        /// <param name="Message">The text to log</param>
        public void WriteApplicationLog(string LogFolder, string ClassName, string MethodName, string Message)
        {
            try
            {
                DateTime now = DateTime.Now;
                string folder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, LogFolder);
                Directory.CreateDirectory(folder);
                File.AppendAllText(Path.Combine(folder, $"Log_{now:yyyyMMdd}.txt"),
                                   $"{now:yyyy-MM-dd HH:mm:ss} | {ClassName} | {MethodName} | {Message}{Environment.NewLine}");
            }
            catch (Exception)
            {
            }
        }
    }
}
