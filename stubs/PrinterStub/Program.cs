// PrinterStub: a stand-in for the card printer, serving the named pipe PORT_Named_Pipe (under Mono the
// Unix socket $TMPDIR/CoreFxPipe_PORT_Named_Pipe) and TCP on 127.0.0.1:<port> at once, for running and
// testing the utility without the device. It answers frames from a held state (Printer.cs), prints a
// line for each thing it takes, and sends any other bytes straight back.
// Usage: mono PrinterStub.exe <tcpPort, 0 = any> [--refuse-packet N] [--refuse-item N] [--state N]
using System;
using System.IO;
using System.IO.Pipes;
using System.Net;
using System.Net.Sockets;
using System.Threading;

internal static class Program
{
    public static void Log(string line) { Console.Out.WriteLine(line); }

    // CRC-32, reflected polynomial 0xEDB88320: Crc("123456789") = 0xCBF43926.
    public static uint Crc(byte[] d, int offset, int length)
    {
        uint c = 0xFFFFFFFFu;
        for (int i = offset; i < offset + length; i++)
        {
            c ^= d[i];
            for (int k = 0; k < 8; k++) c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
        }
        return ~c;
    }

    static void Main(string[] args)
    {
        Console.SetOut(TextWriter.Synchronized(new StreamWriter(Console.OpenStandardOutput()) { AutoFlush = true }));
        var printer = new Printer();
        int port = int.Parse(args[0]);
        for (int i = 1; i + 1 < args.Length; i += 2)
            switch (args[i])
            {
                case "--refuse-packet": printer.RefusePacket = int.Parse(args[i + 1]); break;
                case "--refuse-item": printer.RefuseItem = int.Parse(args[i + 1]); break;
                case "--state": printer.StateCode = byte.Parse(args[i + 1]); break;
                default: throw new ArgumentException("unknown option " + args[i]);
            }
        var tcp = new TcpListener(IPAddress.Loopback, port);
        tcp.Start();
        var pipe = NewPipe();
        // The next pipe instance is made before a client is served, so the pipe keeps listening.
        Func<Stream> acceptPipe = () =>
        {
            var cur = pipe ?? NewPipe();
            pipe = null;
            try { cur.WaitForConnection(); } catch { cur.Dispose(); throw; } finally { pipe = NewPipe(); }
            return cur;
        };
        Func<Stream> acceptTcp = () => { var cl = tcp.AcceptTcpClient(); cl.NoDelay = true; return cl.GetStream(); };
        new Thread(() => Loop(printer, "pipe", acceptPipe)) { IsBackground = true }.Start();
        new Thread(() => Loop(printer, "tcp", acceptTcp)) { IsBackground = true }.Start();
        Log("ready pipe=PORT_Named_Pipe tcp=127.0.0.1:" + ((IPEndPoint)tcp.LocalEndpoint).Port);
        Thread.Sleep(Timeout.Infinite);
    }

    static NamedPipeServerStream NewPipe()
    {
        return new NamedPipeServerStream("PORT_Named_Pipe", PipeDirection.InOut,
            NamedPipeServerStream.MaxAllowedServerInstances, PipeTransmissionMode.Byte, PipeOptions.None);
    }

    // Each client on its own thread, so one left connected doesn't hold up the next; nothing that
    // goes wrong with one stops the loop.
    static void Loop(Printer printer, string kind, Func<Stream> accept)
    {
        while (true)
        {
            try
            {
                var stream = accept();
                new Thread(() => Serve(printer, kind, stream)) { IsBackground = true }.Start();
            }
            catch (Exception ex) { Log(kind + " error: " + ex.Message); Thread.Sleep(50); }
        }
    }

    static void Serve(Printer printer, string kind, Stream stream)
    {
        using (stream)
        {
            Log(kind + " client connected");
            var conn = new Conn(stream);
            try { while (conn.Need(1, -1)) printer.HandleNext(conn); }
            catch (Exception ex) { Log(kind + " error: " + ex.Message); }
            finally { Log(kind + " client disconnected"); }
        }
    }
}

// What a client sent (a reader thread fills it), so frames can be read in steps.
internal sealed class Conn
{
    readonly Stream stream;
    byte[] data = new byte[65536];
    int count, lastTick = Environment.TickCount;
    bool closed;

    public Conn(Stream s)
    {
        stream = s;
        new Thread(Pump) { IsBackground = true }.Start();
    }

    void Pump()
    {
        var b = new byte[65536];
        int n;
        try
        {
            while ((n = stream.Read(b, 0, b.Length)) > 0)
                lock (this)
                {
                    if (count + n > data.Length) Array.Resize(ref data, Math.Max(data.Length * 2, count + n));
                    Buffer.BlockCopy(b, 0, data, count, n);
                    count += n;
                    lastTick = Environment.TickCount;
                    Monitor.PulseAll(this);
                }
        }
        catch { }
        lock (this) { closed = true; Monitor.PulseAll(this); }
    }

    // Waits for n bytes; false if the client left or (idleMs >= 0) nothing came for idleMs.
    public bool Need(int n, int idleMs)
    {
        lock (this)
        {
            while (count < n && !closed)
            {
                int left = idleMs - (Environment.TickCount - lastTick);
                if (idleMs >= 0 && left <= 0) return false;
                Monitor.Wait(this, idleMs < 0 ? Timeout.Infinite : left);
            }
            return count >= n;
        }
    }

    public int Count { get { lock (this) return count; } }
    public byte this[int i] { get { lock (this) return data[i]; } }
    public bool Closed { get { lock (this) return closed; } }

    public byte[] Take(int n)
    {
        lock (this)
        {
            var r = new byte[Math.Min(n, count)];
            Buffer.BlockCopy(data, 0, r, 0, r.Length);
            Buffer.BlockCopy(data, r.Length, data, 0, count - r.Length);
            count -= r.Length;
            return r;
        }
    }

    public void Write(byte[] d) { stream.Write(d, 0, d.Length); stream.Flush(); }
}
