// The printer state the stand-in holds, and how it takes each frame (layouts: shared/PROJECT.md).
using System;
using System.IO;
using System.Linq;
using System.Text;

internal sealed class Printer
{
    const int IdleMs = 500; // the rest of a frame must come within this, else it is echoed
    static readonly byte[] Magic = { 0x48, 0x50, 0x52, 0x54, 0x54, 0x52, 0x50, 0x48 };
    static readonly byte[] OK = { 0x4F, 0x4B }, NG = { 0x4E, 0x47 };
    static readonly string[] ItemNames = { "", "X offset", "Y offset", "lines", "pressure", "head resistance",
                                           "DHCP", "IP", "subnet mask", "gateway", "MAC" };
    static readonly int[] ItemSizes = { 0, 2, 2, 2, 2, 2, 1, 4, 4, 4, 6 };
    static readonly byte[] RequestCmds = { 0x0B, 0x11, 0x2D, 0x03, 0x15, 0x65 };

    public int RefusePacket = -1, RefuseItem = -1;
    public byte StateCode = 1;
    public short Temperature = 30, Resistance = 300;
    public byte[] SoftwareVersion = { 5, 6, 7, 2, 1, 4, 3, 0xFF, 0xFF, 0xFF, 0, 0, 0, 0, 0, 0 }; // 7.6.5, FPGA 0102.0304, no overturn
    public byte[] FirmwareVersion = { 5, 6, 7 };           // shown 7.6.5
    public byte[] ICCardVersion = { 0x4F, 0x4B, 1, 2, 3 }; // "OK", shown 1.2.3
    public string Name = "Card Printer";
    public byte[][] Items = ItemSizes.Select(n => new byte[n]).ToArray(); // settings 1..10, as last set (zeros at start)

    MemoryStream file; // firmware file being received
    int fileCmd, fileCount, nextPacket = 1;

    public void HandleNext(Conn c)
    {
        if (c[0] != 0x02 || !c.Need(2, IdleMs)) { Echo(c); return; }
        byte cmd = c[1];
        bool req = Array.IndexOf(RequestCmds, cmd) >= 0, set = cmd == 0x1F || cmd == 0x2B, fw = cmd == 0x31 || cmd == 0x62;
        int need = req ? 19 : set ? 12 : 8;
        if (!(req || set || fw) || !c.Need(need, IdleMs) || set && !c.Need(need = 17 + (c[10] | c[11] << 8), IdleMs)) { Echo(c); return; }
        lock (this)
        {
            if (req) Request(c, c.Take(19));
            else if (set) Setting(c, c.Take(need));
            else if (cmd == 0x31 && c[2] == 'C' && c[3] == 'M' && c[4] == 'Y') Picture(c);
            else Packet(c, cmd);
        }
    }

    static void Echo(Conn c)
    {
        c.Need(int.MaxValue, 30); // let the rest of a burst arrive
        var d = c.Take(int.MaxValue);
        if (c.Closed) { Program.Log("dropped " + d.Length + " bytes, client gone"); return; }
        c.Write(d);
        Program.Log("echo " + d.Length + " bytes");
    }

    static byte[] Reply(byte cmd, byte[] content)
    {
        int n = content.Length;
        var r = new byte[n + 10];
        r[0] = 0x02; r[1] = cmd; r[3] = (byte)n; r[4] = (byte)(n >> 8);
        content.CopyTo(r, 5);
        BitConverter.GetBytes(Program.Crc(content, 0, n)).CopyTo(r, 5 + n);
        r[n + 9] = 0x45;
        return r;
    }

    // drop: refused part-way, so the rest of the burst is dropped first.
    static void Answer(Conn c, byte cmd, bool ok, string line, bool drop = false)
    {
        if (drop) { c.Need(int.MaxValue, 100); c.Take(int.MaxValue); }
        c.Write(Reply(cmd, ok ? OK : NG));
        Program.Log(ok ? line : line + " (NG)");
    }

    static bool HasMagic(byte[] f) { return f.Skip(2).Take(8).SequenceEqual(Magic); }

    void Request(Conn c, byte[] f)
    {
        string why = !HasMagic(f) ? "bad magic" : BitConverter.ToUInt32(f, 10) != 0x100 ? "bad bytes 10..13"
            : BitConverter.ToUInt32(f, 14) != Program.Crc(new byte[1], 0, 1) ? "bad CRC" : f[18] != 0x45 ? "bad end byte" : null;
        if (why != null) { Program.Log(string.Format("refused request 0x{0:X2}: {1} (no reply)", f[1], why)); return; }
        byte[] content; string what;
        switch (f[1])
        {
            case 0x0B: content = new byte[] { StateCode, 0, 0, 0 }; what = "state = " + StateCode; break;
            case 0x11: content = BitConverter.GetBytes(Temperature); what = "head temperature = " + Temperature; break;
            case 0x2D: content = BitConverter.GetBytes(Resistance); what = "head resistance = " + Resistance; break;
            case 0x03: content = SoftwareVersion; what = "software version"; break;
            case 0x15: content = FirmwareVersion; what = "firmware version"; break;
            default: content = ICCardVersion; what = "IC-card version"; break;
        }
        c.Write(Reply(f[1], content));
        Program.Log(string.Format("request 0x{0:X2} {1}", f[1], what));
    }

    void Setting(Conn c, byte[] f)
    {
        int len = f.Length - 17;
        string why = !HasMagic(f) ? "bad magic" : BitConverter.ToUInt32(f, 12 + len) != Program.Crc(f, 12, len) ? "bad CRC"
            : f[f.Length - 1] != 0x45 ? "bad end byte" : null;
        if (why != null) { Program.Log(string.Format("refused setting frame 0x{0:X2}: {1} (no reply)", f[1], why)); return; }
        var raw = f.Skip(12).Take(len).ToArray();
        if (f[1] == 0x2B)
        {
            if (len == 0) { Answer(c, f[1], false, "refused name: empty"); return; }
            try { Name = new UTF8Encoding(false, true).GetString(raw); }
            catch (ArgumentException) { Name = BitConverter.ToString(raw); }
            Answer(c, f[1], true, "name = " + Name);
            return;
        }
        int item = len > 0 ? raw[0] : -1;
        var v = raw.Skip(1).ToArray();
        why = item < 1 || item > 10 ? "unknown item" : v.Length != ItemSizes[item]
            ? string.Format("value length {0}, expected {1}", v.Length, ItemSizes[item])
            : item == RefuseItem ? "--refuse-item" : null;
        if (why != null) { Answer(c, f[1], false, "refused setting " + item + ": " + why); return; }
        Items[item] = v;
        string text = item <= 2 ? BitConverter.ToInt16(v, 0).ToString() : item <= 5 ? BitConverter.ToUInt16(v, 0).ToString()
            : item == 10 ? BitConverter.ToString(v).Replace('-', ':') : string.Join(".", v);
        if (item == 5) Resistance = (short)BitConverter.ToUInt16(v, 0);
        Answer(c, f[1], true, string.Format("setting {0} {1} = {2}", item, ItemNames[item], text));
    }

    void Picture(Conn c)
    {
        if (!c.Need(9, IdleMs)) { Echo(c); return; }
        int w = c[5] | c[6] << 8, h = c[7] | c[8] << 8, size = w * h, pos = 9;
        string head = string.Format("picture {0}x{1}", w, h);
        if (size == 0 || size > 1 << 24) { Answer(c, 0x31, false, "refused " + head + ": bad size", true); return; }
        for (int b = 0; b < 3; b++, pos += 11 + size)
        {
            if (!c.Need(pos + 10, IdleMs)) { Echo(c); return; }
            string why = c[pos] != "YMC"[b] ? "letter" : c[pos + 1] + c[pos + 2] + c[pos + 3] + c[pos + 4] + c[pos + 5] != 0 ? "header"
                : (c[pos + 6] | c[pos + 7] << 8 | c[pos + 8] << 16 | c[pos + 9] << 24) != size ? "length" : null;
            if (why == null && !c.Need(pos + 11 + size, IdleMs)) { Echo(c); return; }
            if (why == null && c[pos + 10 + size] != 0x45) why = "end byte";
            if (why != null) { Answer(c, 0x31, false, string.Format("refused {0}: block {1} ({2}) bad {3}", head, b + 1, "YMC"[b], why), true); return; }
        }
        var p = c.Take(pos);
        var sums = new long[3];
        for (int b = 0; b < 3; b++)
            for (int i = 19 + b * (11 + size), e = i + size; i < e; i++) sums[b] += p[i];
        Answer(c, 0x31, true, string.Format("{0} Y={1} M={2} C={3}", head, sums[0], sums[1], sums[2]));
    }

    void Packet(Conn c, byte cmd)
    {
        int num = c[2] | c[3] << 8, count = c[4] | c[5] << 8, len = c[6] | c[7] << 8;
        string type = cmd == 0x31 ? "firmware" : "FPGA firmware";
        string head = string.Format("packet {0}/{1} {2}", num, count, type);
        if (len < 1 || len > 1024) { Answer(c, cmd, false, "refused " + head + ": data length " + len, true); return; }
        if (!c.Need(13 + len, IdleMs)) { Echo(c); return; }
        var f = c.Take(13 + len);
        if (num == 1) { file = new MemoryStream(); fileCmd = cmd; fileCount = count; nextPacket = 1; }
        string why = f[12 + len] != 0x45 ? "bad end byte" : BitConverter.ToUInt32(f, 8 + len) != Program.Crc(f, 8, len) ? "bad CRC"
            : file == null || num != nextPacket ? "expected packet " + nextPacket
            : cmd != fileCmd ? "type changed within a file"
            : count != fileCount || count < num ? "packet count " + count + ", file has " + fileCount
            : num == RefusePacket ? "--refuse-packet" : null;
        if (why != null) { Answer(c, cmd, false, "refused " + head + ": " + why); return; }
        file.Write(f, 8, len);
        nextPacket++;
        Answer(c, cmd, true, head + " length=" + len);
        if (num < count) return;
        var all = file.ToArray();
        Program.Log(string.Format("firmware {0} length={1} crc32={2:X8}", type, all.Length, Program.Crc(all, 0, all.Length)));
        file = null;
        nextPacket = 1;
    }
}
