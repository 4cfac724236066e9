// Stand-in for the app's server process: starts the HTTP API and the chat relay on 127.0.0.1.
using System;
using System.IO;
using System.Threading;

namespace Server
{
    public static class Program
    {
        /// <summary>
        /// Settings: --port (HTTP, default 8080), --data (seed file, default seed.json beside the binary),
        /// --chat-port (chat relay, default 8081).
        /// </summary>
        public static void Main(string[] args)
        {
            int port = 8080, chatPort = 8081;
            string data = Path.Combine(AppContext.BaseDirectory, "seed.json");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[i + 1]); break;
                    case "--data": data = args[i + 1]; break;
                    case "--chat-port": chatPort = int.Parse(args[i + 1]); break;
                }
            }
            ApiServer api = new ApiServer(port, data, chatPort);
            ChatRelay chat = new ChatRelay(chatPort);
            api.Start();
            chat.Start();
            Console.WriteLine("server: http://127.0.0.1:" + port + "/S/  chat 127.0.0.1:" + chatPort + "  data " + data);
            ManualResetEvent quit = new ManualResetEvent(false);
            Console.CancelKeyPress += (s, e) => { e.Cancel = true; quit.Set(); };
            quit.WaitOne();
            chat.Stop();
            api.Stop();
        }
    }
}
