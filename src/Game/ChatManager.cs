using System;
using System.Collections.Generic;
using E;
using UnityNetwork;

namespace Game
{
    /// <summary>
    /// Chat connection: connects to AppManager.ChatIP, sends packets, and hands each received packet
    /// to the handler registered under its name, on the main thread in Update.
    /// </summary>
    public class ChatManager
    {
        private NetClient _client = new NetClient();
        private Dictionary<string, Action<NetPacket>> _handlers = new Dictionary<string, Action<NetPacket>>();

        public void AddHandler(string name, Action<NetPacket> handler)
        {
            _handlers[name] = handler;
        }

        public void Start()
        {
            string[] address = AppManager.Instance.ChatIP.Split(':');
            _client.Connect(address[0], int.Parse(address[1]));
        }

        /// <summary>
        /// Called each frame by the owner.
        /// </summary>
        public void Update()
        {
            NetPacket packet;
            Action<NetPacket> handler;
            while (_client.TryReceive(out packet))
            {
                if (_handlers.TryGetValue(packet.Name, out handler))
                    handler(packet);
            }
        }

        /// <summary>
        /// Closes the connection; packets not yet handed on are dropped.
        /// </summary>
        public void Stop()
        {
            _client.Close();
        }

        public void Send(NetPacket packet)
        {
            _client.Send(packet);
        }
    }
}
