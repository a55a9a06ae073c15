using System;
using System.Collections.Concurrent;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Web;
using Xunit;

// The classes under test share static state and log files: run the tests one at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace AldaTra.Tests
{
    // Each test starts from settings.json and an empty log.txt, with a local listener standing for the central server:
    // it records the values of each request and answers with the queued answers, else " ".
    public abstract class TerminalTest : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        protected readonly BlockingCollection<NameValueCollection> requests = new BlockingCollection<NameValueCollection>();
        protected readonly ConcurrentQueue<string> answers = new ConcurrentQueue<string>();

        protected TerminalTest()
        {
            Settings.LoadSettings();
            File.Delete(LogPath("log.txt"));
            Settings.primaryServerAddress = "http://localhost:" + FreePort() + "/";
            listener.Prefixes.Add(Settings.primaryServerAddress);
            listener.Start();
            _ = Serve();
        }

        private async Task Serve()
        {
            while (true)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception)
                {
                    return;
                }
                requests.Add(HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd()));
                byte[] body = Encoding.UTF8.GetBytes(answers.TryDequeue(out string answer) ? answer : " ");
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }

        protected static int FreePort()
        {
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        // The next command that the terminal sent to the server, or null after five seconds
        protected string NextCommand()
        {
            return requests.TryTake(out NameValueCollection values, 5000) ? values["command"] : null;
        }

        protected static string LogPath(string file)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, file);
        }

        protected static string ReadLog(string file = "log.txt")
        {
            return File.Exists(LogPath(file)) ? File.ReadAllText(LogPath(file)) : "";
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
