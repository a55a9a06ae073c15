using System;
using System.IO;

namespace AldaTra
{
    internal class Logging
    {
        public static void WriteLog(int itemLogLevel, string logData, string messageType = "info")
        {
            if (itemLogLevel <= Settings.logLevel)
            {
                // Save the log entry to the log file to keep track of message
                try
                {
                    StreamWriter w = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "log.txt"), true);
                    DateTime now = DateTime.Now;
                    w.WriteLine(now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + logData);
                    w.Dispose();

                    // Print information to the console
                    if (messageType == "info")
                    {
                        Console.ForegroundColor = ConsoleColor.Cyan;
                    }
                    else if (messageType == "success")
                    {
                        Console.ForegroundColor = ConsoleColor.Green;
                    }
                    else if (messageType == "warning")
                    {
                        Console.ForegroundColor = ConsoleColor.Yellow;
                    }
                    else if (messageType == "error")
                    {
                        Console.ForegroundColor = ConsoleColor.Red;
                    }

                    Console.WriteLine(now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + logData);
                }
                catch (Exception)
                {

                }
            }
        }

        public static void WritePrintLog(string logData)
        {
            try
            {
                StreamWriter w = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printLog.txt"), true);
                w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + logData);
                w.Dispose();
            }
            catch (Exception)
            {

            }
        }

        public static void WriteLefseLog(string logData)
        {
            try
            {
                StreamWriter w = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "lefseLog.txt"), true);
                w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + logData);
                w.Dispose();
            }
            catch (Exception)
            {

            }
        }

        public static void WriteLocalLog(string logData)
        {
            try
            {
                StreamWriter w = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "localLog.txt"), true);
                w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + logData);
                w.Dispose();
            }
            catch (Exception)
            {

            }
        }

        public static void WriteDisplayLog(string logData)
        {
            try
            {
                StreamWriter w = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "displayLog.txt"), true);
                w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + logData);
                w.Dispose();
            }
            catch (Exception)
            {

            }
        }

        public static void WriteResponseLog(string logData)
        {
            try
            {
                StreamWriter w = new StreamWriter(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "responseLog.txt"), true);
                w.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " - " + logData);
                w.Dispose();
            }
            catch (Exception)
            {

            }
        }
    }
}
