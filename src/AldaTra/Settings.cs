using System;
using System.IO;
using Newtonsoft.Json;

namespace AldaTra
{
    internal class Settings
    {
        public static string apiKey = "";
        public static int terminalId = 0;
        public static string primaryServerAddress = "";
        public static int logLevel = 2;

        public static void LoadSettings()
        {
            // Read the settings from settings.json beside the program
            dynamic settings = JsonConvert.DeserializeObject(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "settings.json")));
            apiKey = settings.apiKey;
            terminalId = settings.terminalId;
            primaryServerAddress = settings.primaryServerAddress;
            logLevel = settings.logLevel;
        }
    }
}
