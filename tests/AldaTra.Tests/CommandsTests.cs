using System.Linq;
using Xunit;

namespace AldaTra.Tests
{
    public class CommandsTests : TerminalTest
    {
        [Fact]
        public void AddNetworkServerConnectsOnceAndReportsAnOfflineServer()
        {
            string localServer = """{"command":"ADDNETWORKSERVER","ipAddress":"127.0.0.1","portNumber":5661,"loginPassword":""}""";

            Commands.ProcessCommand(localServer);
            Assert.Contains("127.0.0.1", NetworkServers.ConnectedNetworkServers);
            Commands.ProcessCommand(localServer);
            Assert.Contains("Already connected to network server with IP 127.0.0.1", ReadLog());

            Commands.ProcessCommand("""{"command":"ADDNETWORKSERVER","ipAddress":"no-such-host.invalid","portNumber":5661,"loginPassword":""}""");
            Assert.Equal("LOGERROR;Unable to connect to network server with IP no-such-host.invalid. Server is offline.", NextCommand());
        }

        [Fact]
        public void OutputPortSwitchesOnReportsAndSwitchesOffAfterCloseAfter()
        {
            Commands.ProcessCommand("""{"command":"ADDOUTPUTPORT","serialNumber":525284,"hubPort":0,"channel":1}""");
            Commands.ProcessCommand("""{"command":"CHANGESTATEONOUTPUTPORT","serialNumber":525284,"hubPort":0,"channel":1,"state":true,"closeAfter":1000}""");

            Assert.True(Devices.outputDevices[52528401].State);
            // Both reports are sent without waiting for each other, so they may reach the server in either order
            string[] reports = { NextCommand(), NextCommand() };
            Assert.Contains("UPDATEOUTPUTVALUE;525284-0-1;True", reports);
            Assert.Contains("UPDATEOUTPUTVALUE;525284-0-1;False", reports);
            Assert.False(Devices.outputDevices[52528401].State);
        }

        [Fact]
        public void PulseOutputPortSwitchesOnAndOffNumPulsesTimes()
        {
            Commands.ProcessCommand("""{"command":"ADDOUTPUTPORT","serialNumber":525284,"hubPort":0,"channel":2}""");
            Commands.ProcessCommand("""{"command":"PULSEOUTPUTPORT","serialNumber":525284,"hubPort":0,"channel":2,"closeAfter":100,"numPulses":3}""");

            var reports = Enumerable.Range(0, 6).Select(i => NextCommand()).ToList();
            Assert.Equal(3, reports.Count(r => r == "UPDATEOUTPUTVALUE;525284-0-2;True"));
            Assert.Equal(3, reports.Count(r => r == "UPDATEOUTPUTVALUE;525284-0-2;False"));
            Assert.False(requests.TryTake(out _, 1000));
        }

        [Fact]
        public void WrongPortsAndCommandsLogAnError()
        {
            Commands.ProcessCommand("""{"command":"CHANGESTATEONOUTPUTPORT","serialNumber":999,"hubPort":0,"channel":0,"state":true,"closeAfter":0}""");
            Assert.Contains("ERROR: Unable to change state for output port with address 99900 due to the following reason:", ReadLog());
            Assert.StartsWith("LOGERROR;", NextCommand());

            Devices.outputDevices[99911] = new Phidget22.DigitalOutput();
            Commands.ProcessCommand("""{"command":"CHANGESTATEONOUTPUTPORT","serialNumber":999,"hubPort":1,"channel":1,"state":true,"closeAfter":0}""");
            Assert.Contains("ERROR: Unable to change state for output port with address 99911. Device not attached.", ReadLog());
            Assert.StartsWith("LOGERROR;", NextCommand());

            Commands.ProcessCommand("""{"command":"REBOOT"}""");
            Assert.Contains("ERROR: Unknown command received: {\"command\":\"REBOOT\"}", ReadLog());
            Assert.StartsWith("LOGERROR;", NextCommand());

            Commands.ProcessCommand("REBOOT");
            Assert.Contains("ERROR: Unable to process command REBOOT due to the following error:", ReadLog());
            Assert.StartsWith("LOGERROR;", NextCommand());
        }
    }
}
