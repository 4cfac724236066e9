// Stand-in for the app's chat server: relays each "chat" frame to every connected client, the sender included.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading;

namespace Server
{
    /// <summary>
    /// Frames as the app's UnityNetwork NetPacket writes them: [int32 length of the rest][name, length-prefixed UTF-8][protobuf-net body].
    /// Frames are relayed raw; only the header and the name are read.
    /// </summary>
    public class ChatRelay
    {
        TcpListener _listener;
        List<TcpClient> _clients = new List<TcpClient>();

        public ChatRelay(int port)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
        }

        public void Start()
        {
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            _listener.Stop();
            lock (_clients)
            {
                foreach (TcpClient client in _clients)
                    client.Close();
                _clients.Clear();
            }
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    lock (_clients)
                        _clients.Add(client);
                    new Thread(() => ReadLoop(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception e) when (e is SocketException || e is ObjectDisposedException)
            {
            }
        }

        void ReadLoop(TcpClient client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                while (true)
                {
                    byte[] header = new byte[4];
                    stream.ReadExactly(header);
                    byte[] frame = new byte[4 + BitConverter.ToInt32(header)];
                    header.CopyTo(frame, 0);
                    stream.ReadExactly(frame, 4, frame.Length - 4);
                    string name = new BinaryReader(new MemoryStream(frame, 4, frame.Length - 4)).ReadString();
                    if (name == "chat")
                        Relay(frame);
                }
            }
            catch (Exception e) when (e is IOException || e is ObjectDisposedException)
            {
            }
            lock (_clients)
                _clients.Remove(client);
            client.Close();
        }

        void Relay(byte[] frame)
        {
            lock (_clients)
            {
                foreach (TcpClient client in _clients)
                {
                    try
                    {
                        client.GetStream().Write(frame);
                    }
                    catch (Exception e) when (e is IOException || e is ObjectDisposedException)
                    {
                    }
                }
            }
        }
    }
}
