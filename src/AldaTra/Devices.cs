using System;
using System.Collections.Generic;

namespace AldaTra
{
    internal class Devices
    {
        public static Dictionary<int, Phidget22.DigitalOutput> outputDevices = new Dictionary<int, Phidget22.DigitalOutput>();

        public static void AddOutputPort(int serialNumber, int hubPort, int channel)
        {
            int deviceID = Convert.ToInt32(serialNumber.ToString() + hubPort.ToString() + channel.ToString());

            try
            {
                Phidget22.DigitalOutput outputPort = new Phidget22.DigitalOutput();
                outputPort.DeviceSerialNumber = serialNumber;
                outputPort.HubPort = hubPort;
                outputPort.Channel = channel;
                outputPort.Open();
                outputDevices[deviceID] = outputPort;
                Logging.WriteLog(2, "Successfully opened output port with address " + Convert.ToString(deviceID) + ".", "success");
            }
            catch (Phidget22.PhidgetException ex)
            {
                HttpPost.SendPostRequest("LOGERROR;Unable to open output port with address " + Convert.ToString(deviceID) + " due to the following error: " + ex.Message);
                Logging.WriteLog(1, "ERROR: Unable to open output port with address " + Convert.ToString(deviceID) + " due to the following error:", "error");
                Logging.WriteLog(1, ex.Message, "error");
            }
        }
    }
}
