// Stand-in for the UnityNetwork socket library's TCP client: connect, a background receive loop queuing NetPackets for the main thread, send, close.
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace UnityNetwork
{
    public class NetClient
    {
        TcpClient _tcp = new TcpClient();
        NetworkStream _stream;
        ConcurrentQueue<NetPacket> _received = new ConcurrentQueue<NetPacket>();

        public void Connect(string host, int port)
        {
            _tcp.Connect(host, port);
            _stream = _tcp.GetStream();
            new Thread(ReceiveLoop) { IsBackground = true }.Start();
        }

        public void Send(NetPacket packet)
        {
            _stream.Write(packet.ToArray());
        }

        public void Close()
        {
            _tcp.Close();
        }

        /// <summary>Takes the next received packet, if any; called from the main thread.</summary>
        public bool TryReceive(out NetPacket packet)
        {
            return _received.TryDequeue(out packet);
        }

        void ReceiveLoop()
        {
            try
            {
                while (true)
                    _received.Enqueue(NetPacket.Read(_stream));
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
            }
        }
    }
}
