// Test harness shared by the tests: the server stand-in in-process on a free loopback port with a fresh copy of the seed, and a phone built against it.
using System;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using E;
using UnityEngine;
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

        /// <summary>The first live view or row of that class.</summary>
        protected static T View<T>() where T : Component
        {
            return UnityEngine.Object.FindObjectsOfType<T>()[0];
        }

        /// <summary>How many live views or rows of that class there are.</summary>
        protected static int Rows<T>() where T : Component
        {
            return UnityEngine.Object.FindObjectsOfType<T>().Length;
        }

        /// <summary>Another phone's request to the server the app talks to.</summary>
        protected static void Post(string action, string form)
        {
            using (HttpClient http = new HttpClient())
                http.PostAsync("http://" + AppManager.Instance.GameIP + action, new StringContent(form, Encoding.UTF8, "application/x-www-form-urlencoded")).Wait();
        }

        /// <summary>Pages the open calendar from today's month to the given one, taps the day, then OK.</summary>
        protected void PickDate(int year, int month, int day)
        {
            DateTime now = DateTime.Now;
            for (int i = year; i != now.Year; i += Math.Sign(now.Year - year))
                Phone.TapObject(year < now.Year ? "YearPageCtrl/Prev" : "YearPageCtrl/Next");
            for (int i = month; i != now.Month; i += Math.Sign(now.Month - month))
                Phone.TapObject(month < now.Month ? "MonthPageCtrl/Prev" : "MonthPageCtrl/Next");
            Phone.TapObject(year + ":" + month + "/" + day + "/Btn");
            Phone.TapObject("BtnOk");
        }

        /// <summary>Opens a pop list by its button, rolls row n to the centre, then ensure.</summary>
        protected void Pick(string button, int n)
        {
            Phone.Tap(button);
            Phone.Roll("UIViewItemPopList", n);
            Phone.Tap("UIViewPopList.OnClickEnsure");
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
