using System;
using Newtonsoft.Json;

namespace AldaTra
{
    internal class Commands
    {
        public static void ProcessCommand(string response)
        {
            Logging.WriteResponseLog(response);
            try
            {
                // The server answers with one command as a JSON object, its fields named after the parameters they reach
                dynamic command = JsonConvert.DeserializeObject(response);
                switch ((string)command.command)
                {
                    case "ADDNETWORKSERVER":
                        NetworkServers.AddNetworkServer(command);
                        break;
                    case "ADDOUTPUTPORT":
                        Devices.AddOutputPort((int)command.serialNumber, (int)command.hubPort, (int)command.channel);
                        break;
                    case "CHANGESTATEONOUTPUTPORT":
                        OutputPorts.ChangeStateOnOutputPort((int)command.serialNumber, (int)command.hubPort, (int)command.channel, (bool)command.state, (int)command.closeAfter);
                        break;
                    case "PULSEOUTPUTPORT":
                        OutputPorts.PulseOutputPort((int)command.serialNumber, (int)command.hubPort, (int)command.channel, (int)command.closeAfter, (int)command.numPulses);
                        break;
                    default:
                        HttpPost.SendPostRequest("LOGERROR;Unknown command received: " + response);
                        Logging.WriteLog(1, "ERROR: Unknown command received: " + response, "error");
                        break;
                }
            }
            catch (Exception ex)
            {
                HttpPost.SendPostRequest("LOGERROR;Unable to process command " + response + " due to the following error: " + ex.Message);
                Logging.WriteLog(1, "ERROR: Unable to process command " + response + " due to the following error:", "error");
                Logging.WriteLog(1, ex.Message, "error");
            }
        }
    }
}
