// Stand-in for the UnityNetwork socket library's NetPacket: one frame, [int32 length of the rest][name, length-prefixed UTF-8][protobuf-net body].
using System;
using System.IO;
using ProtoBuf;

namespace UnityNetwork
{
    public class NetPacket
    {
        MemoryStream _stream = new MemoryStream();
        long _bodyStart;

        public string Name { get; private set; }

        public void BeginWrite(string name)
        {
            Name = name;
            _stream.SetLength(0);
            BinaryWriter writer = new BinaryWriter(_stream);
            writer.Write(0);
            writer.Write(name);
            _bodyStart = _stream.Position;
        }

        public void WriteObject<T>(T obj)
        {
            Serializer.Serialize(_stream, obj);
        }

        public void EncodeHeader()
        {
            _stream.Position = 0;
            new BinaryWriter(_stream).Write((int)_stream.Length - 4);
        }

        public T ReadObject<T>()
        {
            _stream.Position = _bodyStart;
            return Serializer.Deserialize<T>(_stream);
        }

        public byte[] ToArray()
        {
            return _stream.ToArray();
        }

        /// <summary>Reads one whole frame from the stream.</summary>
        public static NetPacket Read(Stream stream)
        {
            byte[] header = new byte[4];
            stream.ReadExactly(header);
            byte[] rest = new byte[BitConverter.ToInt32(header)];
            stream.ReadExactly(rest);
            NetPacket packet = new NetPacket();
            packet._stream.Write(header);
            packet._stream.Write(rest);
            packet._stream.Position = 4;
            packet.Name = new BinaryReader(packet._stream).ReadString();
            packet._bodyStart = packet._stream.Position;
            return packet;
        }
    }
}
