using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;

namespace AldaTra
{
    internal class NetworkServers
    {
        public static List<string> ConnectedNetworkServers = new List<string>();

        public static void AddNetworkServer(dynamic networkServer)
        {
            string ipAddress = networkServer.ipAddress;
            string password = networkServer.loginPassword;
            int port = networkServer.portNumber;

            // Check if server has already been connected, if not connect to new server
            if (!(ConnectedNetworkServers.Contains(ipAddress)))
            {
                try
                {
                    if (NetworkServers.PingHost(ipAddress))
                    {
                        Phidget22.Net.AddServer(ipAddress, ipAddress, port, password, 0);
                        ConnectedNetworkServers.Add(ipAddress);
                        Logging.WriteLog(2, "Successfully connected to network server with IP " + ipAddress + ".", "success");
                    }
                    else
                    {
                        HttpPost.SendPostRequest("LOGERROR;Unable to connect to network server with IP " + ipAddress + ". Server is offline.");
                        Logging.WriteLog(1, "ERROR: Unable to connect to network server with IP " + ipAddress + ". Server is offline.", "error");
                    }
                }
                catch (Phidget22.PhidgetException ex)
                {
                    HttpPost.SendPostRequest("LOGERROR;Unable to connect to network server with IP " + ipAddress + " due to the following error: " + ex.Message);
                    Logging.WriteLog(1, "ERROR: Unable to connect to network server with IP " + ipAddress + " due to the following error:", "error");
                    Logging.WriteLog(1, ex.Message, "error");
                }
            }
            else
            {
                Logging.WriteLog(2, "Already connected to network server with IP " + ipAddress + " - Proceeding.", "info");
            }
        }

        public static bool PingHost(string nameOrAddress)
        {
            // Check that a Phidget or Ethernet network device is online before connecting
            bool pingable = false;
            Ping pinger = null;
            try
            {
                pinger = new Ping();
                PingReply reply = pinger.Send(nameOrAddress);
                pingable = reply.Status == IPStatus.Success;
            }
            catch (PingException)
            {
                // Discard PingExceptions and return false;
            }
            finally
            {
                if (pinger != null)
                {
                    pinger.Dispose();
                }
            }

            return pingable;
        }
    }
}
