// Stands in for the Unity player and the phone: starts the server stand-in, builds the scene, and reads typed commands from standard input.
using System;
using System.IO;

namespace Player
{
    public static class Program
    {
        /// <summary>
        /// Settings: --port (HTTP, default 8080), --chat-port (default 8081), --no-server (use a server already running).
        /// Commands: type View.field text, tap View.Method [n], tapobj name, key Escape, swipe left|right,
        /// pull View down|up, roll Row n (a pop list's row to its centre), wait ms, push id, show, quit.
        /// </summary>
        public static void Main(string[] args)
        {
            int port = 8080, chatPort = 8081;
            bool server = true;
            for (int i = 0; i < args.Length; i++)
            {
                switch (args[i])
                {
                    case "--port": port = int.Parse(args[++i]); break;
                    case "--chat-port": chatPort = int.Parse(args[++i]); break;
                    case "--no-server": server = false; break;
                }
            }
            if (server)
            {
                new Server.ApiServer(port, Path.Combine(AppContext.BaseDirectory, "seed.json"), chatPort).Start();
                new Server.ChatRelay(chatPort).Start();
            }
            Phone phone = new Phone();
            phone.Build("127.0.0.1:" + port, "127.0.0.1:" + chatPort);
            Console.Write(phone.Show());
            string line;
            while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
            {
                string[] word = line.Trim().Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
                if (word.Length == 0)
                    continue;
                Console.WriteLine("> " + line.Trim());
                try
                {
                    switch (word[0])
                    {
                        case "type": phone.Type(word[1], word.Length > 2 ? word[2] : ""); break;
                        case "tap": phone.Tap(word[1], word.Length > 2 ? int.Parse(word[2]) : 0); break;
                        case "tapobj": phone.TapObject(word[1]); break;
                        case "key": phone.Key(word[1]); break;
                        case "swipe": phone.Swipe(word[1]); break;
                        case "push": phone.Push(word[1]); break;
                        case "pull": phone.Pull(word[1], word[2]); break;
                        case "roll": phone.Roll(word[1], int.Parse(word[2])); break;
                        case "wait": phone.Wait(int.Parse(word[1])); break;
                        case "show": break;
                        default: Console.WriteLine("unknown command: " + word[0]); continue;
                    }
                }
                catch (Exception e)
                {
                    Console.WriteLine("error: " + e.Message);
                }
                Console.Write(phone.Show());
            }
        }
    }
}
