// Stand-in for the video agent: the console program that runs AgentServer.
using System;
using System.Diagnostics;
using System.Threading;

namespace Brarovo.AgentStub
{
    /// <summary>
    /// VideoAgentStub.exe [port] [--encoder NAME] [--data DIR]: serves until stdin closes, Ctrl+C or kill.
    /// </summary>
    public static class Program
    {
        public static int Main(string[] args)
        {
            var port = AgentServer.DefaultPort;
            string encoder = null;
            string dataDir = null;
            for (var i = 0; i < args.Length; i++)
            {
                if (args[i] == "--encoder" && i + 1 < args.Length)
                {
                    encoder = args[++i];
                }
                else if (args[i] == "--data" && i + 1 < args.Length)
                {
                    dataDir = args[++i];
                }
                else if (!int.TryParse(args[i], out port))
                {
                    Console.Error.WriteLine("usage: VideoAgentStub.exe [port] [--encoder NAME] [--data DIR]");
                    return 2;
                }
            }
            var server = new AgentServer();
            server.Start(port, dataDir, encoder);
            Console.WriteLine("listening on {0}/ data={1} encoder={2}", server.Url, server.Data.Dir, server.Encoder);
            Console.Out.Flush();

            var stop = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) =>
            {
                e.Cancel = true;
                stop.Set();
            };
            new Thread(() =>
            {
                // Stdin already at its end at start (e.g. /dev/null for a background job) does not stop the agent;
                // a stdin that closes later does.
                var watch = Stopwatch.StartNew();
                while (Console.In.ReadLine() != null)
                {
                }
                if (watch.ElapsedMilliseconds > 500)
                {
                    stop.Set();
                }
            }) { IsBackground = true }.Start();
            stop.WaitOne();
            server.Stop();
            return 0;
        }
    }
}
