using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace AldaTra
{
    internal class HttpPost
    {
        public static readonly HttpClient POSTclient = new HttpClient();
        public static bool IsWebRequestRunning = false;

        public static void SendPostRequest(string inputCommand = "")
        {
            _ = PostWebRequestAsync(inputCommand);
        }

        public static async Task PostWebRequestAsync(string inputCommand = "")
        {
            IsWebRequestRunning = true;
            try
            {
                var values = new Dictionary<string, string>
                {
                    { "apiKey", Settings.apiKey },
                    { "terminalId", Convert.ToString(Settings.terminalId) },
                    { "command", inputCommand }
                };

                var content = new FormUrlEncodedContent(values);
                HttpResponseMessage resultRequest = await POSTclient.PostAsync(Settings.primaryServerAddress, content);
                string response = await resultRequest.Content.ReadAsStringAsync();
                if (response != "" && response != " ")
                {
                    Commands.ProcessCommand(response);
                }
            }
            catch (Exception ex)
            {
                Logging.WriteLog(1, "Unable to send HTTP POST request due to the following error:", "error");
                Logging.WriteLog(1, ex.Message, "info");
            }
            IsWebRequestRunning = false;
        }
    }
}
