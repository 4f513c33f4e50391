// Stand-in for SQL Server, for local runs and tests only (not a product part): TDS 7.4 encoding.
// Reads what System.Data.SqlClient sends (packets, RPC parameters) and writes the tokens it reads.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Numerics;
using System.Text;

namespace SqlServerStandIn
{
    /// <summary>Reader over one whole TDS message (all its packets joined).</summary>
    class Rd
    {
        public readonly byte[] B; public int P;
        public Rd(byte[] b, int p = 0) { B = b; P = p; }
        public bool End => P >= B.Length;
        public byte U8() => B[P++];
        public ushort U16() { P += 2; return (ushort)(B[P - 2] | B[P - 1] << 8); }
        public int I32() { P += 4; return BitConverter.ToInt32(B, P - 4); }
        public long I64() { P += 8; return BitConverter.ToInt64(B, P - 8); }
        public byte[] Bytes(int n) { var r = new byte[n]; Buffer.BlockCopy(B, P, r, 0, n); P += n; return r; }
        public string Str(int chars) { var s = Encoding.Unicode.GetString(B, P, chars * 2); P += chars * 2; return s; }
        public string BVarChar() => Str(U8());
        public string UsVarChar() => Str(U16());
        public void SkipAllHeaders() { int n = BitConverter.ToInt32(B, P); if (n >= 4 && n <= B.Length - P) P += n; }

        /// <summary>Reads a PLP value (varchar(max) and such); null for PLP NULL.</summary>
        public byte[] Plp()
        {
            if ((ulong)I64() == ulong.MaxValue) return null;
            var ms = new MemoryStream();
            for (int n; (n = I32()) != 0;) { ms.Write(B, P, n); P += n; }
            return ms.ToArray();
        }
    }

    /// <summary>A result column or parameter type, in the handful of SQL Server types the stand-in answers with.</summary>
    enum K { Int, Bit, Real, Float, Dec, DateTime, Time, NVarChar, VarBinary }

    class Col
    {
        public string Name = ""; public K Kind; public int Size; // Int: bytes; NVarChar: chars, VarBinary: bytes, -1 = max
        public byte Prec = 18, Scale;
        public Col(K k, int size = 0) { Kind = k; Size = size; }
    }

    /// <summary>Type info read from a client parameter.</summary>
    class TypeInfo
    {
        public byte Type; public int Len; public byte Prec, Scale; public bool Plp;

        public Col ToCol()
        {
            switch (Type)
            {
                case 0x26: case 0x30: case 0x34: case 0x38: case 0x7F:
                    return new Col(K.Int, Type == 0x26 ? Len : Type == 0x30 ? 1 : Type == 0x34 ? 2 : Type == 0x38 ? 4 : 8);
                case 0x68: case 0x32: return new Col(K.Bit);
                case 0x6D: return new Col(Len == 4 ? K.Real : K.Float);
                case 0x3B: return new Col(K.Real);
                case 0x3E: return new Col(K.Float);
                case 0x6A: case 0x6C: return new Col(K.Dec) { Prec = Math.Max(Prec, (byte)1), Scale = Scale };
                case 0x6E: case 0x3C: case 0x7A: return new Col(K.Dec) { Prec = 19, Scale = 4 };
                case 0x29: return new Col(K.Time);
                case 0xA5: case 0xAD: case 0x22: return new Col(K.VarBinary, -1);
                case 0x6F: case 0x3D: case 0x3A: case 0x28: case 0x2A: case 0x2B: return new Col(K.DateTime);
                default: return new Col(K.NVarChar, -1); // character types, GUID, XML
            }
        }
    }

    static class TdsTypes
    {
        static readonly DateTime Base1900 = new DateTime(1900, 1, 1);

        public static TypeInfo ReadTypeInfo(Rd r)
        {
            var t = new TypeInfo { Type = r.U8() };
            switch (t.Type)
            {
                case 0x1F: case 0x30: case 0x32: case 0x34: case 0x38: case 0x3A: case 0x3B: case 0x3C: case 0x3D:
                case 0x3E: case 0x7A: case 0x7F:
                    t.Len = t.Type == 0x1F ? 0 : t.Type == 0x30 || t.Type == 0x32 ? 1 : t.Type == 0x34 ? 2
                        : t.Type == 0x38 || t.Type == 0x3A || t.Type == 0x3B || t.Type == 0x7A ? 4 : 8;
                    break;
                case 0x24: case 0x26: case 0x68: case 0x6D: case 0x6E: case 0x6F: t.Len = r.U8(); break;
                case 0x6A: case 0x6C: t.Len = r.U8(); t.Prec = r.U8(); t.Scale = r.U8(); break;
                case 0x28: break;
                case 0x29: case 0x2A: case 0x2B: t.Scale = r.U8(); break;
                case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    t.Len = r.U16(); t.Plp = t.Len == 0xFFFF;
                    // Only the collation bytes are skipped here. Non-max varchar, char and text
                    // values are then decoded below with code page 1252 (or Latin-1 if 1252 is
                    // unavailable), whatever collation the client sent, whereas SQL Server decodes
                    // them with that collation's code page.
                    if (t.Type != 0xA5 && t.Type != 0xAD) r.P += 5; // collation
                    break;
                case 0x22: case 0x23: case 0x63:
                    t.Len = r.I32(); if (t.Type != 0x22) r.P += 5; break;
                case 0xF1: // XML
                    t.Plp = true;
                    if (r.U8() != 0) { r.BVarChar(); r.BVarChar(); r.UsVarChar(); }
                    break;
                // Parameter types missing from this switch, such as sql_variant, user-defined
                // types and table-valued parameters, throw here, while SQL Server accepts them as
                // RPC parameters.
                default: throw new NotSupportedException("parameter type 0x" + t.Type.ToString("X2") + " is not supported by the stand-in");
            }
            return t;
        }

        /// <summary>Reads a parameter value as a plain .NET value (DBNull for NULL).</summary>
        public static object ReadValue(Rd r, TypeInfo t)
        {
            switch (t.Type)
            {
                case 0x1F: return DBNull.Value;
                case 0x30: return r.U8();
                case 0x32: return r.U8() != 0;
                case 0x34: return (short)r.U16();
                case 0x38: return r.I32();
                case 0x7F: return r.I64();
                case 0x3B: { var v = BitConverter.ToSingle(r.B, r.P); r.P += 4; return v; }
                case 0x3E: { var v = BitConverter.ToDouble(r.B, r.P); r.P += 8; return v; }
                case 0x3D: return ReadDateTime(r);
                case 0x3A: { int days = r.U16(), min = r.U16(); return Base1900.AddDays(days).AddMinutes(min); }
                case 0x3C: return ReadMoney(r, 8);
                case 0x7A: return ReadMoney(r, 4);
            }
            if (t.Plp || t.Type == 0xF1)
            {
                var b = r.Plp();
                if (b == null) return DBNull.Value;
                return t.Type == 0xA5 ? (object)b : Encoding.Unicode.GetString(b).TrimStart('\uFEFF');
            }
            switch (t.Type)
            {
                case 0xA5: case 0xAD: case 0xA7: case 0xAF: case 0xE7: case 0xEF:
                    {
                        int n = r.U16();
                        if (n == 0xFFFF) return DBNull.Value;
                        if (t.Type == 0xE7 || t.Type == 0xEF) return r.Str(n / 2);
                        var b = r.Bytes(n);
                        return t.Type == 0xA7 || t.Type == 0xAF ? (object)Ansi.GetString(b) : b;
                    }
                case 0x22: case 0x23: case 0x63:
                    {
                        int n = r.I32();
                        if (n == -1) return DBNull.Value;
                        var b = r.Bytes(n);
                        return t.Type == 0x63 ? Encoding.Unicode.GetString(b) : t.Type == 0x23 ? (object)Ansi.GetString(b) : b;
                    }
            }
            int len = r.U8();
            if (len == 0) return DBNull.Value;
            int start = r.P; r.P += len;
            var by = r.B;
            switch (t.Type)
            {
                case 0x26: return len == 1 ? by[start] : len == 2 ? BitConverter.ToInt16(by, start) : len == 4 ? BitConverter.ToInt32(by, start) : (object)BitConverter.ToInt64(by, start);
                case 0x68: return by[start] != 0;
                case 0x6D: return len == 4 ? BitConverter.ToSingle(by, start) : (object)BitConverter.ToDouble(by, start);
                case 0x6E: return ReadMoney(new Rd(by, start), len);
                case 0x6F: return len == 4 ? Base1900.AddDays(BitConverter.ToUInt16(by, start)).AddMinutes(BitConverter.ToUInt16(by, start + 2)) : ReadDateTime(new Rd(by, start));
                case 0x24: { var g = new byte[16]; Buffer.BlockCopy(by, start, g, 0, 16); return new Guid(g).ToString(); }
                case 0x6A: case 0x6C:
                    {
                        // Only the low 12 of the magnitude bytes are copied. A decimal or numeric
                        // parameter beyond the 96-bit range of System.Decimal therefore loses its
                        // high bytes here, while SQL Server keeps values of up to 38 digits.
                        var mag = new byte[13]; Buffer.BlockCopy(by, start + 1, mag, 0, Math.Min(12, len - 1));
                        return new decimal(BitConverter.ToInt32(mag, 0), BitConverter.ToInt32(mag, 4), BitConverter.ToInt32(mag, 8), by[start] == 0, t.Scale);
                    }
                case 0x28: return new DateTime(1, 1, 1).AddDays(by[start] | by[start + 1] << 8 | by[start + 2] << 16);
                case 0x29: case 0x2A: case 0x2B:
                    {
                        int tl = t.Scale <= 2 ? 3 : t.Scale <= 4 ? 4 : 5;
                        long units = 0;
                        for (int i = tl - 1; i >= 0; i--) units = units << 8 | by[start + i];
                        for (int i = t.Scale; i < 7; i++) units *= 10;
                        if (t.Type == 0x29) return new TimeSpan(units);
                        int days = by[start + tl] | by[start + tl + 1] << 8 | by[start + tl + 2] << 16;
                        var dt = new DateTime(1, 1, 1).AddDays(days).AddTicks(units);
                        // The result is a plain DateTime with the offset added and then dropped,
                        // so a datetimeoffset parameter loses its offset, which SQL Server keeps.
                        if (t.Type == 0x2B) dt = dt.AddMinutes(BitConverter.ToInt16(by, start + tl + 3)); // UTC → local offset
                        return dt;
                    }
            }
            throw new NotSupportedException("parameter type 0x" + t.Type.ToString("X2"));
        }

        static Encoding ansi;
        static Encoding Ansi { get { if (ansi == null) try { ansi = Encoding.GetEncoding(1252); } catch { ansi = Encoding.GetEncoding(28591); } return ansi; } }

        static DateTime ReadDateTime(Rd r) { int days = r.I32(); uint t = (uint)r.I32(); return Base1900.AddDays(days).AddTicks(t * 100000L / 3); }
        static decimal ReadMoney(Rd r, int len) => (len == 4 ? r.I32() : ((long)r.I32() << 32 | (uint)r.I32())) / 10000m;

        // ---------- writing ----------

        public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS

        public static void WriteTypeInfo(Wr w, Col c)
        {
            switch (c.Kind)
            {
                case K.Int: w.U8(0x26); w.U8((byte)c.Size); break;
                case K.Bit: w.U8(0x68); w.U8(1); break;
                case K.Real: w.U8(0x6D); w.U8(4); break;
                case K.Float: w.U8(0x6D); w.U8(8); break;
                case K.Dec: w.U8(0x6A); w.U8(17); w.U8(c.Prec); w.U8(c.Scale); break;
                case K.DateTime: w.U8(0x6F); w.U8(8); break;
                case K.Time: w.U8(0x29); w.U8(7); break;
                case K.NVarChar: w.U8(0xE7); w.U16(c.Size < 0 ? 0xFFFF : c.Size * 2); w.Bytes(Collation); break;
                case K.VarBinary: w.U8(0xA5); w.U16(c.Size < 0 ? 0xFFFF : c.Size); break;
            }
        }

        public static void WriteValue(Wr w, Col c, object v)
        {
            bool isNull = v == null || v is DBNull;
            switch (c.Kind)
            {
                case K.NVarChar:
                case K.VarBinary:
                    byte[] b = isNull ? null : c.Kind == K.VarBinary ? v as byte[] ?? Encoding.UTF8.GetBytes(Convert.ToString(v, CultureInfo.InvariantCulture))
                        : Encoding.Unicode.GetBytes(v as string ?? (v is byte[] bv ? Encoding.UTF8.GetString(bv) : Convert.ToString(v, CultureInfo.InvariantCulture)));
                    if (c.Size >= 0)
                    {
                        w.U16(b == null ? 0xFFFF : b.Length); if (b != null) w.Bytes(b);
                    }
                    else if (b == null) w.U64(ulong.MaxValue);
                    else { w.U64((ulong)b.Length); if (b.Length > 0) { w.I32(b.Length); w.Bytes(b); } w.I32(0); }
                    return;
            }
            if (isNull) { w.U8(0); return; }
            switch (c.Kind)
            {
                case K.Int:
                    w.U8((byte)c.Size);
                    if (c.Size == 1) w.U8(Convert.ToByte(v));
                    else if (c.Size == 2) w.U16((ushort)Convert.ToInt16(v));
                    else if (c.Size == 4) w.I32(Convert.ToInt32(v));
                    else w.U64((ulong)Convert.ToInt64(v));
                    return;
                case K.Bit: w.U8(1); w.U8((byte)(Convert.ToBoolean(v is string s ? (object)(s != "0" && s != "") : v) ? 1 : 0)); return;
                case K.Real: w.U8(4); w.Bytes(BitConverter.GetBytes(Convert.ToSingle(v))); return;
                case K.Float: w.U8(8); w.Bytes(BitConverter.GetBytes(Convert.ToDouble(v))); return;
                case K.Dec:
                    {
                        decimal d = Convert.ToDecimal(v);
                        int[] bits = decimal.GetBits(d);
                        int sc = (bits[3] >> 16) & 0xFF;
                        var m = (BigInteger)(uint)bits[2] << 64 | (BigInteger)(uint)bits[1] << 32 | (uint)bits[0];
                        if (sc < c.Scale) m *= BigInteger.Pow(10, c.Scale - sc);
                        else if (sc > c.Scale) m = (m + BigInteger.Pow(10, sc - c.Scale) / 2) / BigInteger.Pow(10, sc - c.Scale);
                        var mb = new byte[16]; var raw = m.ToByteArray();
                        Buffer.BlockCopy(raw, 0, mb, 0, Math.Min(16, raw.Length));
                        w.U8(17); w.U8((byte)(bits[3] < 0 && !m.IsZero ? 0 : 1)); w.Bytes(mb);
                        return;
                    }
                case K.DateTime:
                    {
                        var dt = v is DateTimeOffset dto ? dto.DateTime : v is TimeSpan ts ? Base1900.Add(ts) : Convert.ToDateTime(v, CultureInfo.InvariantCulture);
                        int days = (dt.Date - Base1900).Days;
                        long t = (dt.TimeOfDay.Ticks * 3 + 50000) / 100000;
                        if (t >= 25920000) { days++; t = 0; }
                        w.U8(8); w.I32(days); w.I32((int)t);
                        return;
                    }
                case K.Time:
                    {
                        long ticks = (v is TimeSpan ts ? ts : Convert.ToDateTime(v).TimeOfDay).Ticks;
                        w.U8(5); for (int i = 0; i < 5; i++) w.U8((byte)(ticks >> (8 * i)));
                        return;
                    }
            }
        }
    }

    /// <summary>Token writer: collects a response, then sends it in packets.</summary>
    class Wr
    {
        readonly MemoryStream o = new MemoryStream();
        public long Length => o.Length;
        public void Truncate(long n) => o.SetLength(n);
        public void U8(byte b) => o.WriteByte(b);
        public void U16(int v) { o.WriteByte((byte)v); o.WriteByte((byte)(v >> 8)); }
        public void I32(int v) { for (int i = 0; i < 4; i++) o.WriteByte((byte)(v >> (8 * i))); }
        public void U64(ulong v) { for (int i = 0; i < 8; i++) o.WriteByte((byte)(v >> (8 * i))); }
        public void Bytes(byte[] b) => o.Write(b, 0, b.Length);
        public void Chars(string s) => Bytes(Encoding.Unicode.GetBytes(s));
        public void BVarChar(string s) { if (s.Length > 255) s = s.Substring(0, 255); U8((byte)s.Length); Chars(s); }
        public void UsVarChar(string s) { if (s.Length > 65535) s = s.Substring(0, 65535); U16(s.Length); Chars(s); }

        /// <summary>Writes a token with a 2-byte length prefix computed from what body writes.</summary>
        public void Sized(byte token, Action body)
        {
            U8(token); long at = o.Length; U16(0); body();
            long end = o.Length; int len = (int)(end - at - 2);
            o.Position = at; U16(len); o.Position = end;
        }

        public void Done(byte token, int status, int curCmd, long count) { U8(token); U16(status); U16(curCmd); U64((ulong)count); }

        public void EnvChange(byte type, string nv, string ov) => Sized(0xE3, () => { U8(type); BVarChar(nv); BVarChar(ov); });
        public void EnvChangeBin(byte type, byte[] nv, byte[] ov) => Sized(0xE3, () => { U8(type); U8((byte)nv.Length); Bytes(nv); U8((byte)ov.Length); Bytes(ov); });

        public void Error(int number, byte cls, string msg, string proc = "") => Sized(0xAA, () =>
        {
            // The error token always names the server STANDIN and reports state 1 and line number
            // 1. SQL Server instead sends its own server name, the error's state and the line that
            // raised the error.
            I32(number); U8(1); U8(cls); UsVarChar(msg); BVarChar("STANDIN"); BVarChar(proc); I32(1);
        });

        public void ColMetadata(IList<Col> cols)
        {
            U8(0x81); U16(cols.Count);
            foreach (var c in cols) { I32(0); U16(0x0001 | 0x0008); TdsTypes.WriteTypeInfo(this, c); BVarChar(c.Name); }
        }

        public void Row(IList<Col> cols, object[] vals)
        {
            long mark = o.Length;
            try { U8(0xD1); for (int i = 0; i < cols.Count; i++) TdsTypes.WriteValue(this, cols[i], vals[i]); }
            catch { o.SetLength(mark); throw; }
        }

        public void ReturnValue(int ordinal, string name, Col c, object v)
        {
            U8(0xAC); U16(ordinal); BVarChar(name); U8(0x01); I32(0); U16(0x0001 | 0x0008);
            TdsTypes.WriteTypeInfo(this, c); TdsTypes.WriteValue(this, c, v);
        }

        public void Send(Stream s, byte type, int packetSize, ref byte packetId)
        {
            if (o.Length == 0) return;
            var data = o.ToArray(); int max = packetSize - 8, pos = 0;
            do
            {
                int n = Math.Min(max, data.Length - pos);
                var pk = new byte[n + 8];
                pk[0] = type; pk[1] = (byte)(pos + n >= data.Length ? 1 : 0);
                // The SPID bytes in the header are fixed at 51 for every packet, whereas SQL
                // Server writes the session's own process ID there.
                pk[2] = (byte)((n + 8) >> 8); pk[3] = (byte)(n + 8); pk[4] = 0; pk[5] = 51; pk[6] = packetId++; pk[7] = 0;
                Buffer.BlockCopy(data, pos, pk, 8, n);
                s.Write(pk, 0, pk.Length);
                pos += n;
            } while (pos < data.Length);
            s.Flush();
            o.SetLength(0);
        }
    }
}
