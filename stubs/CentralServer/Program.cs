// Stand-in for AldaTra's central server (a server that commands terminals), which is not here.
// It prints each request that carries a command and answers each request with the next line typed on its standard input, or " ".
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;
using System.Web;

namespace CentralServer
{
    internal class Program
    {
        static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://localhost:5080/";
            ConcurrentQueue<string> queuedCommands = new ConcurrentQueue<string>();
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            Console.WriteLine("Central server stand-in listening on " + address + ". Type a command and press Enter to queue it.");

            new Thread(() =>
            {
                string line;
                while ((line = Console.ReadLine()) != null)
                {
                    queuedCommands.Enqueue(line);
                }
            }) { IsBackground = true }.Start();

            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                var values = HttpUtility.ParseQueryString(new StreamReader(context.Request.InputStream).ReadToEnd());
                if (!string.IsNullOrEmpty(values["command"]))
                {
                    Console.WriteLine("apiKey=" + values["apiKey"] + " terminalId=" + values["terminalId"] + " command=" + values["command"]);
                }

                string answer = queuedCommands.TryDequeue(out string next) ? next : " ";
                byte[] body = Encoding.UTF8.GetBytes(answer);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            }
        }
    }
}
