/*
 * Holds one printer connection, over TCP or a named pipe, and a byte queue shared by two threads.
 * OpenPort starts a background reader that fills the queue, and WriteData works only after
 * OpenPort. ReadData and ReadExisting take bytes from the queue under its lock. ReadData sleeps on
 * the queue's monitor until the reader pulses it. ClosePort may run on either thread, and the
 * reader calls it itself when its stream ends.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Pipes;
using System.Net.Sockets;
using System.Threading;

namespace CardPrint.Core
{
    /// <summary>
    /// The connection to the printer. A name holding a comma is "ip,port" and means TCP; any
    /// other name is a named pipe of that name on this machine. Creating one does not connect.
    /// A reader thread keeps the bytes that arrive, so a reply can follow its request.
    /// </summary>
    public class IOPort
    {
        private readonly string name;
        private Stream stream;
        private TcpClient client;
        /// <summary>
        /// Both the byte store and the lock and monitor object that the reader thread and the
        /// callers share.
        /// </summary>
        private readonly Queue<byte> received = new Queue<byte>();

        public Timeout m_Timeout;

        public IOPort(string name)
        {
            this.name = name;
            // All values are milliseconds: the first byte may take 1000, a later gap of 100 ends
            // the reply, a send may take 5000 and a connect 1000.
            m_Timeout.read_interval_Timeout = 100;
            m_Timeout.read_total_timeout_constant = 1000;
            m_Timeout.write_total_timeout_constant = 5000;
            m_Timeout.open_timeout_constant = 1000;
        }

        public bool IsOpen
        {
            get { return stream != null; }
        }

        public void OpenPort()
        {
            if (IsOpen) return;
            // For example, "printer,9100" gives host "printer" and port 9100; a port that is not a
            // number makes int.Parse throw to the caller.
            int comma = name.IndexOf(',');
            if (comma >= 0)
            {
                TcpClient tcp = new TcpClient();
                // Wait returns false on timeout, and Close drops the attempt; a refused connect
                // throws out of Wait instead.
                if (!tcp.ConnectAsync(name.Substring(0, comma).Trim(), int.Parse(name.Substring(comma + 1).Trim())).Wait(m_Timeout.open_timeout_constant))
                {
                    tcp.Close();
                    throw new IOException("Connect timed out: " + name);
                }
                tcp.SendTimeout = m_Timeout.write_total_timeout_constant;
                client = tcp;
                stream = tcp.GetStream();
            }
            else
            {
                NamedPipeClientStream pipe = new NamedPipeClientStream(".", name, PipeDirection.InOut);
                pipe.Connect(m_Timeout.open_timeout_constant);
                stream = pipe;
            }
            // Bytes from an earlier connection are dropped, so old bytes can't be read as a reply
            // to a new request.
            lock (received) received.Clear();
            // The reader keeps its own reference, so it can later tell whether the port has been
            // reopened with another stream.
            Stream reading = stream;
            Thread reader = new Thread(() => Receive(reading));
            reader.IsBackground = true;
            reader.Start();
        }

        private void Receive(Stream reading)
        {
            byte[] buffer = new byte[65536];
            try
            {
                int n;
                // Read returns 0 when the other side closes; an exception, such as the one from
                // ClosePort disposing the stream, also ends the loop.
                while ((n = reading.Read(buffer, 0, buffer.Length)) > 0)
                {
                    lock (received)
                    {
                        for (int i = 0; i < n; i++) received.Enqueue(buffer[i]);
                        Monitor.PulseAll(received);
                    }
                }
            }
            catch (Exception)
            {
            }
            // An old reader that finishes after a reopen must not close the new connection, so it
            // closes only its own stream.
            if (stream == reading) ClosePort();
        }

        public void ClosePort()
        {
            Stream s = stream;
            // The field is cleared before Dispose, so IsOpen is false at once and the ending
            // reader's check finds no match.
            stream = null;
            if (s != null) s.Dispose();
            if (client != null) client.Close();
            client = null;
            // Waiting readers wake up; with nothing queued, they wait again until their own time
            // runs out.
            lock (received) Monitor.PulseAll(received);
        }

        public void WriteData(byte[] data, int offset, int count)
        {
            if (!IsOpen) throw new IOException("Port is not open: " + name);
            stream.Write(data, offset, count);
            stream.Flush();
        }

        /// <summary>Bytes already waiting, returned at once; 0 when nothing.</summary>
        public int ReadExisting(byte[] data, int offset, int count)
        {
            lock (received)
            {
                int n = 0;
                while (n < count && received.Count > 0) data[offset + n++] = received.Dequeue();
                return n;
            }
        }

        /// <summary>
        /// Waits up to the read timeout for the first byte, then takes bytes until count is
        /// reached or none came for the read interval. 0 when nothing came.
        /// </summary>
        public int ReadData(byte[] data, int offset, int count)
        {
            DateTime end = DateTime.Now.AddMilliseconds(m_Timeout.read_total_timeout_constant);
            lock (received)
            {
                int n = 0;
                while (n < count)
                {
                    if (received.Count > 0)
                    {
                        data[offset + n++] = received.Dequeue();
                        continue;
                    }
                    // For example, a 12-byte reply that arrives in two bursts 50 ms apart is read
                    // whole, but after a 150 ms gap only the first burst is returned.
                    int wait = n == 0 ? (int)(end - DateTime.Now).TotalMilliseconds : m_Timeout.read_interval_Timeout;
                    // False from Wait means the time ran out; the loop stops then only if nothing
                    // is queued.
                    if (wait <= 0 || !Monitor.Wait(received, wait) && received.Count == 0) break;
                }
                return n;
            }
        }

        public void ClearBuffer()
        {
            lock (received) received.Clear();
        }
    }
}
