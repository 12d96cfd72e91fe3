// Stand-in for SQL Server (TDS server forwarding to PostgreSQL): the TDS 7.4 wire protocol —
// packets, LOGIN7 / RPC / TM parsing, and the token stream writer (COLMETADATA, ROW, DONE, ERROR ...).
using System.Net.Sockets;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn;

/// <summary>One message (possibly several packets) received from the client.</summary>
record TdsMessage(byte Type, byte Status, byte[] Data);

/// <summary>Reads and writes TDS packets on one client socket.</summary>
class TdsStream(NetworkStream net)
{
    public int PacketSize = 4096;
    byte packetId;

    void ReadExact(byte[] buf, int off, int len)
    {
        while (len > 0)
        {
            int n = net.Read(buf, off, len);
            if (n <= 0) throw new EndOfStreamException();
            off += n; len -= n;
        }
    }

    public TdsMessage Read()
    {
        var body = new MemoryStream();
        byte type = 0, status0 = 0; bool first = true;
        var hdr = new byte[8];
        while (true)
        {
            ReadExact(hdr, 0, 8);
            int len = (hdr[2] << 8) | hdr[3];
            var payload = new byte[len - 8];
            ReadExact(payload, 0, payload.Length);
            body.Write(payload);
            if (first) { type = hdr[0]; status0 = hdr[1]; first = false; }
            if ((hdr[1] & 1) != 0) break;
        }
        return new TdsMessage(type, status0, body.ToArray());
    }

    public void Write(byte type, byte[] data)
    {
        int max = PacketSize - 8, off = 0;
        var packet = new byte[PacketSize];
        do
        {
            int n = Math.Min(max, data.Length - off);
            bool last = off + n >= data.Length;
            packet[0] = type; packet[1] = (byte)(last ? 1 : 0);
            packet[2] = (byte)((n + 8) >> 8); packet[3] = (byte)(n + 8);
            // Every outgoing packet header carries the same fixed SPID of 55, whereas SQL Server
            // puts the session's own process ID there.
            packet[4] = 0; packet[5] = 55; packet[6] = ++packetId; packet[7] = 0;
            Buffer.BlockCopy(data, off, packet, 8, n);
            net.Write(packet, 0, n + 8);
            off += n;
        } while (off < data.Length);
        net.Flush();
    }
}

/// <summary>Little-endian reader over a message body.</summary>
class TdsReader(byte[] d, int pos = 0)
{
    public int Pos = pos;
    public bool Eof => Pos >= d.Length;
    public byte U8() => d[Pos++];
    public ushort U16() { var v = BitConverter.ToUInt16(d, Pos); Pos += 2; return v; }
    public int I32() { var v = BitConverter.ToInt32(d, Pos); Pos += 4; return v; }
    public long I64() { var v = BitConverter.ToInt64(d, Pos); Pos += 8; return v; }
    public byte[] Bytes(int n) { var b = new byte[n]; Buffer.BlockCopy(d, Pos, b, 0, n); Pos += n; return b; }
    public string UStr(int chars) => Encoding.Unicode.GetString(Bytes(chars * 2));
    public string BVarChar() => UStr(U8());
    public string UsVarChar() => UStr(U16());

    /// <summary>Skips ALL_HEADERS at the start of SQLBatch, RPC and TM requests.</summary>
    public void SkipAllHeaders()
    {
        int total = BitConverter.ToInt32(d, Pos);
        if (total >= 4 && total <= d.Length - Pos) Pos += total;
    }

    byte[]? Plp()
    {
        ulong total = (ulong)I64();
        if (total == ulong.MaxValue) return null;
        var ms = new MemoryStream();
        while (true) { int n = I32(); if (n == 0) break; ms.Write(Bytes(n)); }
        return ms.ToArray();
    }

    /// <summary>Reads TYPE_INFO plus value of an RPC parameter; returns a .NET value (DBNull for null).</summary>
    public object TypedValue()
    {
        byte t = U8();
        switch (t)
        {
            case 0x30: return U8();                                   // TINYINT
            case 0x32: return U8() != 0;                              // BIT
            case 0x34: return (short)U16();                           // SMALLINT
            case 0x38: return I32();                                  // INT
            case 0x7F: return I64();                                  // BIGINT
            case 0x3B: return (double)BitConverter.ToSingle(Bytes(4)); // REAL
            case 0x3E: return BitConverter.ToDouble(Bytes(8));        // FLOAT
            case 0x3D: return DateTime8(Bytes(8));                    // DATETIME
            case 0x3A: { var b = Bytes(4); return new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2)); }
            case 0x3C: return Money(Bytes(8));
            case 0x7A: return BitConverter.ToInt32(Bytes(4)) / 10000m;
            case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: case 0x24:
            {
                U8(); int len = U8(); if (len == 0) return DBNull.Value;
                var b = Bytes(len);
                return t switch
                {
                    0x26 => len switch { 1 => (object)b[0], 2 => BitConverter.ToInt16(b), 4 => BitConverter.ToInt32(b), _ => BitConverter.ToInt64(b) },
                    0x68 => b[0] != 0,
                    0x6D => len == 4 ? BitConverter.ToSingle(b) : BitConverter.ToDouble(b),
                    0x6E => len == 4 ? BitConverter.ToInt32(b) / 10000m : Money(b),
                    0x6F => len == 4 ? new DateTime(1900, 1, 1).AddDays(BitConverter.ToUInt16(b, 0)).AddMinutes(BitConverter.ToUInt16(b, 2)) : DateTime8(b),
                    _ => new Guid(b),
                };
            }
            case 0x6A: case 0x6C:                                    // DECIMALN / NUMERICN
            {
                U8(); U8(); int scale = U8(); int len = U8(); if (len == 0) return DBNull.Value;
                bool pos = U8() == 1; var mag = new BigInteger(Bytes(len - 1), isUnsigned: true);
                var v = (decimal)mag / (decimal)BigInteger.Pow(10, scale);
                return pos ? v : -v;
            }
            case 0x28: { int len = U8(); if (len == 0) return DBNull.Value; var b = Bytes(3); return new DateTime(1, 1, 1).AddDays(b[0] | b[1] << 8 | b[2] << 16); }
            case 0x29: case 0x2A: case 0x2B:                          // TIME / DATETIME2 / DATETIMEOFFSET
            {
                int scale = U8(); int len = U8(); if (len == 0) return DBNull.Value;
                var b = Bytes(len); int tl = scale <= 2 ? 3 : scale <= 4 ? 4 : 5;
                long time = 0; for (int i = tl - 1; i >= 0; i--) time = time << 8 | b[i];
                var ts = TimeSpan.FromTicks(time * (long)Math.Pow(10, 7 - scale));
                if (t == 0x29) return ts;
                int days = b[tl] | b[tl + 1] << 8 | b[tl + 2] << 16;
                var dt = new DateTime(1, 1, 1).AddDays(days).Add(ts);
                return t == 0x2B ? dt.AddMinutes(BitConverter.ToInt16(b, tl + 3)) : dt;
            }
            case 0xA7: case 0xAF: case 0xE7: case 0xEF: case 0xA5: case 0xAD:
            {
                int max = U16();
                if (t != 0xA5 && t != 0xAD) Bytes(5);                    // collation
                byte[]? b;
                if (max == 0xFFFF) b = Plp();
                else { int len = U16(); b = len == 0xFFFF ? null : Bytes(len); }
                if (b == null) return DBNull.Value;
                if (t == 0xA5 || t == 0xAD) return b;
                return t is 0xE7 or 0xEF ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            }
            case 0x22: case 0x23: case 0x63:                          // IMAGE / TEXT / NTEXT
            {
                I32(); if (t != 0x22) Bytes(5);
                int ptr = U8(); if (ptr == 0) return DBNull.Value;
                Bytes(ptr + 8); int len = I32(); var b = Bytes(len);
                return t == 0x22 ? b : t == 0x63 ? Encoding.Unicode.GetString(b) : Encoding.Latin1.GetString(b);
            }
            case 0xF1:                                                  // XML
            { if (U8() != 0) { BVarChar(); BVarChar(); UsVarChar(); } var b = Plp(); return b == null ? DBNull.Value : Encoding.Unicode.GetString(b); }
            // Any other type code, such as sql_variant or a table-valued parameter, throws
            // NotSupportedException in this stub, while SQL Server accepts those parameter types.
            default: throw new NotSupportedException($"TDS type 0x{t:X2} not supported by the stand-in");
        }
    }

    static DateTime DateTime8(byte[] b) =>
        new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(b, 0)).AddTicks((long)Math.Round(BitConverter.ToUInt32(b, 4) * (10_000_000 / 300.0)));
    static decimal Money(byte[] b) => ((long)BitConverter.ToInt32(b, 0) << 32 | BitConverter.ToUInt32(b, 4)) / 10000m;
}

/// <summary>Column of a result set, already mapped to a SQL Server type.</summary>
class TdsColumn
{
    public string Name = "";
    public char Kind;      // b bit, i int, d decimal, f float, t datetime, s nvarchar, x varbinary
    public int Size;       // int size 1/2/4/8; float 8; nvarchar: 0 = max
    public byte Precision = 38, Scale;
}

/// <summary>Builds a token stream (server to client).</summary>
class TdsWriter
{
    public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    readonly MemoryStream ms = new();
    public int Length => (int)ms.Length;
    public byte[] ToArray() => ms.ToArray();
    public void U8(int v) => ms.WriteByte((byte)v);
    public void U16(int v) { U8(v); U8(v >> 8); }
    public void I32(int v) => ms.Write(BitConverter.GetBytes(v));
    public void I64(long v) => ms.Write(BitConverter.GetBytes(v));
    public void Raw(byte[] b) => ms.Write(b);
    public void BVarChar(string s) { if (s.Length > 255) s = s[..255]; U8(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }
    public void UsVarChar(string s) { U16(s.Length); Raw(Encoding.Unicode.GetBytes(s)); }

    public void EnvChange(byte type, string newV, string oldV)
    {
        var b = new TdsWriter(); b.U8(type); b.BVarChar(newV); b.BVarChar(oldV);
        Token(0xE3, b);
    }

    public void EnvChangeBytes(byte type, byte[] newV, byte[] oldV)
    {
        var b = new TdsWriter(); b.U8(type); b.U8(newV.Length); b.Raw(newV); b.U8(oldV.Length); b.Raw(oldV);
        Token(0xE3, b);
    }

    void Token(byte token, TdsWriter body) { U8(token); U16(body.Length); Raw(body.ToArray()); }

    public void LoginAck()
    {
        var b = new TdsWriter();
        // The acknowledgement always carries the same fixed TDS version, server name and server
        // version bytes, whatever the client asked for in LOGIN7, whereas SQL Server negotiates
        // the version to match the client's request.
        b.U8(1); b.Raw(new byte[] { 0x74, 0x00, 0x00, 0x04 }); b.BVarChar("Microsoft SQL Server"); b.Raw(new byte[] { 15, 0, 0x07, 0xD0 });
        Token(0xAD, b);
    }

    public void Message(bool error, int number, string text, byte severity = 16, byte state = 1)
    {
        var b = new TdsWriter();
        // The server name is always SQLEXPRESS, the procedure name is always empty and the line
        // number is always 1, while SQL Server reports its real instance name and the procedure
        // and line where the message arose.
        b.I32(number); b.U8(state); b.U8(error ? severity : 0); b.UsVarChar(text); b.BVarChar("SQLEXPRESS"); b.BVarChar(""); b.I32(1);
        Token(error ? (byte)0xAA : (byte)0xAB, b);
    }

    public const int DoneMore = 0x1, DoneError = 0x2, DoneCount = 0x10, DoneAttn = 0x20;
    int lastDone = -1;
    public void Done(byte token, int status, long rows, int curCmd = 0xC1) { lastDone = Length; U8(token); U16(status); U16(curCmd); I64(rows); }

    /// <summary>Ends a SQL batch: the last DONE loses its MORE bit (or a final DONE is added).</summary>
    public void FinishBatch()
    {
        if (lastDone < 0) { Done(0xFD, 0, 0); return; }
        var buf = ms.GetBuffer();
        buf[lastDone + 1] &= unchecked((byte)~DoneMore);
    }
    public void ReturnStatus(int v) { U8(0x79); I32(v); }

    public void ColMetadata(IList<TdsColumn> cols)
    {
        U8(0x81); U16(cols.Count);
        foreach (var c in cols)
        {
            // Every column is declared with user type 0 and nullable flags, whatever its real
            // nullability, while SQL Server reports the actual nullability and other column flags.
            I32(0); U16(0x0009);  // user type, flags: nullable | updatable-unknown
            switch (c.Kind)
            {
                case 'b': U8(0x68); U8(1); break;
                case 'i': U8(0x26); U8(c.Size); break;
                case 'f': U8(0x6D); U8(8); break;
                case 't': U8(0x6F); U8(8); break;
                case 'd': U8(0x6A); U8(17); U8(c.Precision); U8(c.Scale); break;
                case 'x': U8(0xA5); U16(0xFFFF); break;
                // A non-max string column is always declared as nvarchar with an 8000-byte maximum
                // and the one fixed collation, rather than the column's own length and collation
                // as SQL Server sends them.
                default: U8(0xE7); U16(c.Size == 0 ? 0xFFFF : 8000); Raw(Collation); break;
            }
            BVarChar(c.Name);
        }
    }

    public void Row(IList<TdsColumn> cols, object?[] values)
    {
        U8(0xD1);
        for (int i = 0; i < cols.Count; i++)
        {
            var c = cols[i]; var v = values[i];
            bool nul = v == null || v is DBNull;
            switch (c.Kind)
            {
                case 'b': if (nul) U8(0); else { U8(1); U8((bool)v! ? 1 : 0); } break;
                case 'i':
                    if (nul) { U8(0); break; }
                    long l = Convert.ToInt64(v); U8(c.Size);
                    if (c.Size == 1) U8((int)l); else if (c.Size == 2) U16((int)l); else if (c.Size == 4) I32((int)l); else I64(l);
                    break;
                case 'f': if (nul) U8(0); else { U8(8); Raw(BitConverter.GetBytes(Convert.ToDouble(v))); } break;
                case 't':
                    if (nul) { U8(0); break; }
                    var dt = (DateTime)v!;
                    // Dates before 1753-01-01 are clamped silently in this stub, whereas SQL
                    // Server's datetime type cannot hold such values and raises an out-of-range
                    // error.
                    if (dt < new DateTime(1753, 1, 1)) dt = new DateTime(1753, 1, 1);
                    U8(8); I32((dt.Date - new DateTime(1900, 1, 1)).Days);
                    I32((int)Math.Min(25919999, Math.Round(dt.TimeOfDay.Ticks * 300.0 / 10_000_000)));
                    break;
                case 'd':
                    if (nul) { U8(0); break; }
                    U8(17); var dec = (decimal)v!; U8(dec < 0 ? 0 : 1);
                    var mag = BigInteger.Abs(ScaledInteger(dec, c.Scale));
                    var bytes = new byte[16]; mag.TryWriteBytes(bytes, out _, isUnsigned: true); Raw(bytes);
                    break;
                case 'x': Plp(nul ? null : (byte[])v!); break;
                default:
                    var s = nul ? null : Encoding.Unicode.GetBytes((string)v!);
                    if (c.Size == 0) Plp(s);
                    else if (s == null) U16(0xFFFF);
                    else { U16(s.Length); Raw(s); }
                    break;
            }
        }
    }

    public static int ScaleOf(decimal d) => (decimal.GetBits(d)[3] >> 16) & 0xFF;
    static BigInteger ScaledInteger(decimal d, int scale)
    {
        var bits = decimal.GetBits(d);
        var m = (new BigInteger((uint)bits[2]) << 64) | (new BigInteger((uint)bits[1]) << 32) | (uint)bits[0];
        int s = ScaleOf(d);
        return s <= scale ? m * BigInteger.Pow(10, scale - s) : m / BigInteger.Pow(10, s - scale);
    }

    void Plp(byte[]? b)
    {
        if (b == null) { I64(-1); return; }
        I64(b.Length);
        if (b.Length > 0) { I32(b.Length); Raw(b); }
        I32(0);
    }
}
