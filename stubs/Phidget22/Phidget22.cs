// Stand-in for the Phidgets .NET library (namespace Phidget22), which NuGet does not serve here and whose devices are hardware.
// It holds only the members that AldaTra calls: network servers are remembered, output ports switch a flag, no device is driven.
using System;
using System.Collections.Generic;

namespace Phidget22
{
    public class PhidgetException : Exception
    {
        public PhidgetException(string message) : base(message)
        {
        }
    }

    public static class Net
    {
        private static readonly HashSet<string> servers = new HashSet<string>();

        public static void AddServer(string serverName, string address, int port, string password, int flags)
        {
            lock (servers)
            {
                if (!servers.Add(serverName))
                {
                    throw new PhidgetException("A server named " + serverName + " has already been added.");
                }
            }
        }
    }

    public class DigitalOutput
    {
        public int DeviceSerialNumber { get; set; }
        public int HubPort { get; set; }
        public int Channel { get; set; }
        public bool Attached { get; private set; }
        public bool State { get; set; }

        public void Open()
        {
            Attached = true;
        }
    }
}
