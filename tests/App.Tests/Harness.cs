// Test harness shared by the job tests: the server stand-in in-process on a free loopback port with a fresh copy of the seed, and a phone built against it.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Player;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

namespace App.Tests
{
    public class Harness : IDisposable
    {
        public readonly Phone Phone = new Phone();
        readonly Server.ApiServer _server;
        readonly Server.ChatRelay _chat;
        readonly string _dir = Path.Combine(Path.GetTempPath(), "app-tests-" + Guid.NewGuid().ToString("N"));

        public Harness()
        {
            Directory.CreateDirectory(_dir);
            string seed = Path.Combine(_dir, "seed.json");
            File.Copy(Path.Combine(AppContext.BaseDirectory, "seed.json"), seed);
            int port = FreePort(), chatPort = FreePort();
            _server = new Server.ApiServer(port, seed, chatPort);
            _server.Start();
            _chat = new Server.ChatRelay(chatPort);
            _chat.Start();
            Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(_dir, "data"));
            Phone.Build("127.0.0.1:" + port, "127.0.0.1:" + chatPort);
        }

        /// <summary>Fills the login form and taps login.</summary>
        public void Login(string team = "5888", string user = "demo", string password = "123456")
        {
            Phone.Type("UIViewLogin.teamAccount", team);
            Phone.Type("UIViewLogin.userInput", user);
            Phone.Type("UIViewLogin.passwordInput", password);
            Phone.Tap("UIViewLogin.OnLogin");
        }

        public void Dispose()
        {
            _chat.Stop();
            _server.Stop();
            Directory.Delete(_dir, true);
        }

        static int FreePort()
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }
    }
}
