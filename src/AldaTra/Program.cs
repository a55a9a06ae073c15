using System.Threading;

namespace AldaTra
{
    internal class Program
    {
        static void Main(string[] args)
        {
            Settings.LoadSettings();
            Logging.WriteLog(1, "AldaTra terminal " + Settings.terminalId + " started, polling " + Settings.primaryServerAddress + ". Press Ctrl+C to stop.", "success");

            // Poll the server about once a second for a new command
            while (true)
            {
                if (!HttpPost.IsWebRequestRunning)
                {
                    HttpPost.SendPostRequest();
                }
                Thread.Sleep(1000);
            }
        }
    }
}
