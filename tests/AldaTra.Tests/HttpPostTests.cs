using System.Threading.Tasks;
using Xunit;

namespace AldaTra.Tests
{
    public class HttpPostTests : TerminalTest
    {
        [Fact]
        public async Task PostSendsTheSettingsAndCarriesOutTheAnswer()
        {
            answers.Enqueue("""{"command":"ADDOUTPUTPORT","serialNumber":111,"hubPort":2,"channel":3}""");

            await HttpPost.PostWebRequestAsync("PING");

            var request = requests.Take();
            Assert.Equal("local-test-key", request["apiKey"]);
            Assert.Equal("1", request["terminalId"]);
            Assert.Equal("PING", request["command"]);
            Assert.True(Devices.outputDevices[11123].Attached);
        }

        [Fact]
        public async Task PostWithNothingListeningLogsTheError()
        {
            Settings.primaryServerAddress = "http://localhost:" + FreePort() + "/";

            await HttpPost.PostWebRequestAsync();

            Assert.Contains("Unable to send HTTP POST request due to the following error:", ReadLog());
        }
    }
}
