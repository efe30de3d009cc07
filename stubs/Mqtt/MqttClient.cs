// Stand-in: a small MQTT 3.1.1 client (connect, subscribe, publish at QoS 0, not retained,
// message-received event) for the program's MainWindow; no registry serves an MQTT client
// for .NET Framework 4.8.

using System;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Mqtt
{
    /// <summary>
    /// A message received on a subscribed topic.
    /// </summary>
    public class MqttMessageEventArgs : EventArgs
    {
        /// <summary>Creates the arguments for one received message.</summary>
        public MqttMessageEventArgs(string topic, string payload)
        {
            Topic = topic;
            Payload = payload;
        }

        /// <summary>The topic the message was published on.</summary>
        public string Topic { get; }

        /// <summary>The payload, decoded as UTF-8.</summary>
        public string Payload { get; }
    }

    /// <summary>
    /// A minimal MQTT 3.1.1 client over plain TCP.
    /// </summary>
    public class MqttClient
    {
        #region Constants

        private const int KeepAliveSeconds = 60;
        private const int ConnAckTimeoutMs = 10000;

        private const byte PacketConnect = 0x10;
        private const byte PacketConnAck = 0x20;
        private const byte PacketPublish = 0x30;
        private const byte PacketPubAck = 0x40;
        private const byte PacketPubRec = 0x50;
        private const byte PacketPubRel = 0x60;
        private const byte PacketPubComp = 0x70;
        private const byte PacketSubscribe = 0x82;   // reserved flags 0010
        private const byte PacketUnsubscribe = 0xA2; // reserved flags 0010
        private const byte PacketPingReq = 0xC0;
        private const byte PacketDisconnect = 0xE0;

        #endregion

        #region Fields

        private readonly string m_strHost;
        private readonly int m_nPort;
        private readonly object m_objWriteLock = new object();
        private TcpClient m_tcpClient;
        private NetworkStream m_stream;
        private Thread m_threadReader;
        private Timer m_timerKeepAlive;
        private int m_nLastPacketId;
        private volatile bool m_bConnected;

        #endregion

        #region Construction and public API

        /// <summary>Creates a client for the broker at <paramref name="host"/>:<paramref name="port"/>.</summary>
        public MqttClient(string host, int port)
        {
            if (string.IsNullOrEmpty(host)) throw new ArgumentNullException(nameof(host));
            m_strHost = host;
            m_nPort = port;
        }

        /// <summary>Raised on the reader thread for each PUBLISH received from the broker.</summary>
        public event EventHandler<MqttMessageEventArgs> MessageReceived;

        /// <summary>True while the session with the broker is open.</summary>
        public bool IsConnected => m_bConnected;

        /// <summary>
        /// Opens the TCP connection, sends CONNECT (clean session, keep-alive 60 s) and waits for CONNACK.
        /// </summary>
        /// <exception cref="IOException">The broker refused the connection or answered wrongly.</exception>
        public void Connect(string clientId)
        {
            if (m_bConnected) throw new InvalidOperationException("Already connected.");
            m_tcpClient = new TcpClient();
            m_tcpClient.Connect(m_strHost, m_nPort);
            m_tcpClient.NoDelay = true;
            m_stream = m_tcpClient.GetStream();
            try
            {
                var body = new MemoryStream();
                WriteString(body, "MQTT");
                body.WriteByte(4);                       // protocol level 3.1.1
                body.WriteByte(0x02);                    // connect flags: clean session
                body.WriteByte(KeepAliveSeconds >> 8);
                body.WriteByte(KeepAliveSeconds & 0xFF);
                WriteString(body, clientId ?? "");
                Send(PacketConnect, body.ToArray());

                m_tcpClient.ReceiveTimeout = ConnAckTimeoutMs;
                byte[] ack;
                byte header = ReadPacket(out ack);
                if ((header & 0xF0) != PacketConnAck || ack.Length != 2)
                    throw new IOException("Expected CONNACK from the MQTT broker.");
                if (ack[1] != 0)
                    throw new IOException("MQTT broker refused the connection, return code " + ack[1] + ".");
                m_tcpClient.ReceiveTimeout = 0;
            }
            catch
            {
                Close();
                throw;
            }

            m_bConnected = true;
            m_threadReader = new Thread(ReadLoop) { IsBackground = true, Name = "MQTT reader" };
            m_threadReader.Start();
            int nPeriodMs = KeepAliveSeconds * 1000 / 2;
            m_timerKeepAlive = new Timer(OnKeepAlive, null, nPeriodMs, nPeriodMs);
        }

        /// <summary>Subscribes to <paramref name="topic"/> at QoS 0.</summary>
        public void Subscribe(string topic)
        {
            EnsureConnected();
            var body = new MemoryStream();
            WritePacketId(body);
            WriteString(body, topic);
            body.WriteByte(0);                           // requested QoS 0
            Send(PacketSubscribe, body.ToArray());
        }

        /// <summary>Unsubscribes from <paramref name="topic"/>.</summary>
        public void Unsubscribe(string topic)
        {
            EnsureConnected();
            var body = new MemoryStream();
            WritePacketId(body);
            WriteString(body, topic);
            Send(PacketUnsubscribe, body.ToArray());
        }

        /// <summary>Publishes <paramref name="payload"/> (UTF-8) on <paramref name="topic"/> at QoS 0, not retained.</summary>
        public void Publish(string topic, string payload)
        {
            EnsureConnected();
            var body = new MemoryStream();
            WriteString(body, topic);
            byte[] data = Encoding.UTF8.GetBytes(payload ?? "");
            body.Write(data, 0, data.Length);
            Send(PacketPublish, body.ToArray());
        }

        /// <summary>Sends DISCONNECT and closes the connection.</summary>
        public void Disconnect()
        {
            if (m_bConnected)
            {
                try { Send(PacketDisconnect, new byte[0]); }
                catch (IOException) { }
                catch (ObjectDisposedException) { }
            }
            Close();
        }

        #endregion

        #region Reader thread and keep-alive

        private void ReadLoop()
        {
            NetworkStream stream = m_stream;
            try
            {
                while (m_bConnected)
                {
                    byte[] body;
                    byte header = ReadPacket(out body);
                    switch (header & 0xF0)
                    {
                        case PacketPublish:
                            HandlePublish(header, body);
                            break;
                        case PacketPubRel:               // QoS 2, second half
                            Send(PacketPubComp, new[] { body[0], body[1] });
                            break;
                        default:                         // SUBACK, UNSUBACK, PINGRESP: nothing to do
                            break;
                    }
                }
            }
            catch (Exception)
            {
                // The socket was closed or the stream broke: the session is over.
            }
            if (stream == m_stream) Close();             // not a newer session's connection
        }

        private void HandlePublish(byte header, byte[] body)
        {
            int nQos = (header >> 1) & 0x03;
            int nTopicLength = (body[0] << 8) | body[1];
            string strTopic = Encoding.UTF8.GetString(body, 2, nTopicLength);
            int nPos = 2 + nTopicLength;
            if (nQos > 0)
            {
                byte[] packetId = { body[nPos], body[nPos + 1] };
                nPos += 2;
                Send(nQos == 1 ? PacketPubAck : PacketPubRec, packetId);
            }
            string strPayload = Encoding.UTF8.GetString(body, nPos, body.Length - nPos);
            try
            {
                MessageReceived?.Invoke(this, new MqttMessageEventArgs(strTopic, strPayload));
            }
            catch (Exception ex)
            {
                // A failing handler must not end the session.
                System.Diagnostics.Trace.WriteLine("MQTT MessageReceived handler threw: " + ex);
            }
        }

        private void OnKeepAlive(object state)
        {
            try { if (m_bConnected) Send(PacketPingReq, new byte[0]); }
            catch (Exception) { Close(); }
        }

        private void EnsureConnected()
        {
            if (!m_bConnected) throw new InvalidOperationException("MQTT client is not connected.");
        }

        private void Close()
        {
            m_bConnected = false;
            m_timerKeepAlive?.Dispose();
            m_stream?.Close();
            m_tcpClient?.Close();
        }

        #endregion

        #region Encoding

        private void Send(byte header, byte[] body)
        {
            var packet = new MemoryStream(body.Length + 5);
            packet.WriteByte(header);
            int nLength = body.Length;                   // remaining length, 7 bits a byte
            do
            {
                byte digit = (byte)(nLength % 128);
                nLength /= 128;
                if (nLength > 0) digit |= 0x80;
                packet.WriteByte(digit);
            } while (nLength > 0);
            packet.Write(body, 0, body.Length);
            lock (m_objWriteLock)
            {
                if (m_stream == null) throw new InvalidOperationException("Not connected.");
                m_stream.Write(packet.GetBuffer(), 0, (int)packet.Length);
                m_stream.Flush();
            }
        }

        private byte ReadPacket(out byte[] body)
        {
            byte header = ReadBytes(1)[0];
            int nLength = 0, nMultiplier = 1;
            for (int i = 0; ; i++)
            {
                if (i == 4) throw new IOException("Malformed MQTT remaining length.");
                byte digit = ReadBytes(1)[0];
                nLength += (digit & 0x7F) * nMultiplier;
                nMultiplier *= 128;
                if ((digit & 0x80) == 0) break;
            }
            body = ReadBytes(nLength);
            return header;
        }

        private byte[] ReadBytes(int count)
        {
            var buffer = new byte[count];
            for (int nRead = 0; nRead < count;)
            {
                int n = m_stream.Read(buffer, nRead, count - nRead);
                if (n <= 0) throw new EndOfStreamException("MQTT broker closed the connection.");
                nRead += n;
            }
            return buffer;
        }

        private void WritePacketId(Stream stream)
        {
            int nId = (int)((uint)Interlocked.Increment(ref m_nLastPacketId) % 65535) + 1;   // 1..65535, never 0
            stream.WriteByte((byte)(nId >> 8));
            stream.WriteByte((byte)(nId & 0xFF));
        }

        private static void WriteString(Stream stream, string value)
        {
            byte[] data = Encoding.UTF8.GetBytes(value ?? "");
            if (data.Length > 65535) throw new ArgumentException("MQTT string longer than 65535 bytes.");
            stream.WriteByte((byte)(data.Length >> 8));
            stream.WriteByte((byte)(data.Length & 0xFF));
            stream.Write(data, 0, data.Length);
        }

        #endregion
    }
}
