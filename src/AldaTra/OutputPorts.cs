using System;
using System.Timers;

namespace AldaTra
{
    internal class OutputPorts
    {
        public static void ChangeStateOnOutputPort(int serialNumber, int hubPort, int channel, bool state, int closeAfter)
        {
            int deviceID = Convert.ToInt32(serialNumber.ToString() + hubPort.ToString() + channel.ToString());
            string itemAddress = serialNumber.ToString() + "-" + hubPort.ToString() + "-" + channel.ToString();

            // Get the output port from the Devices 
            try
            {
                if (Devices.outputDevices[deviceID].Attached)
                {
                    Devices.outputDevices[deviceID].State = state;

                    // Close the output port after the specified number of milliseconds (if not 0)
                    if (state && closeAfter != 0)
                    {
                        Timer outputTimer = new Timer();
                        outputTimer.Interval = closeAfter;
                        outputTimer.Elapsed += new ElapsedEventHandler((sender, e) => CloseOutputPortTimer(sender, e, serialNumber, hubPort, channel));
                        outputTimer.AutoReset = false;
                        outputTimer.Start();
                    }

                    // Update the state of the output port on the server
                    HttpPost.SendPostRequest("UPDATEOUTPUTVALUE;" + itemAddress + ";" + Convert.ToString(state));
                    Logging.WriteLog(2, "Successfully changed state to " + Convert.ToString(state) + " for output port with address " + Convert.ToString(deviceID) + ".", "success");
                }
                else
                {
                    HttpPost.SendPostRequest("LOGERROR;Unable to change state for output port with addres " + Convert.ToString(deviceID) + ". Device not attached.");
                    Logging.WriteLog(1, "ERROR: Unable to change state for output port with address " + Convert.ToString(deviceID) + ". Device not attached.", "error");
                }
            }
            catch (Exception ex)
            {
                HttpPost.SendPostRequest("LOGERROR;Unable to change state for output port with address " + Convert.ToString(deviceID) + " due to the following reason: " + ex.Message);
                Logging.WriteLog(1, "ERROR: Unable to change state for output port with address " + Convert.ToString(deviceID) + " due to the following reason:", "error");
                Logging.WriteLog(1, ex.Message, "error");
            }
        }

        public static void CloseOutputPortTimer(object sender, ElapsedEventArgs e, int serialNumber, int hubPort, int channel)
        {
            ChangeStateOnOutputPort(serialNumber, hubPort, channel, false, 0);
        }

        public static void PulseOutputPort(int serialNumber, int hubPort, int channel, int closeAfter, int numPulses)
        {
            int pulseExecuteDelay = 0;
            for (int i = 0; i < numPulses; i++)
            {
                // Open port
                pulseExecuteDelay = pulseExecuteDelay + (closeAfter * 2);
                try
                {
                    Timer pulseTimer = new Timer();
                    pulseTimer.Interval = pulseExecuteDelay;
                    pulseTimer.Elapsed += new ElapsedEventHandler((sender, e) => PulseOutputPortTimer(sender, e, serialNumber, hubPort, channel, closeAfter));
                    pulseTimer.AutoReset = false;
                    pulseTimer.Start();
                }
                catch (Exception ex)
                {
                    Logging.WriteLog(1, "ERROR: Unable to send pulses due to the following error:", "error");
                    Logging.WriteLog(1, ex.Message, "error");
                }
            }
        }

        public static void PulseOutputPortTimer(object sender, ElapsedEventArgs e, int serialNumber, int hubPort, int channel, int closeAfter)
        {
            ChangeStateOnOutputPort(serialNumber, hubPort, channel, true, closeAfter);
        }
    }
}
