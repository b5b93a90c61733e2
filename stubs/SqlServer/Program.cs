// Stand-in for SQL Server, which can't be had on these machines: a TDS 7.4 listener on this
// machine that speaks the part of the protocol System.Data.SqlClient uses (pre-login without
// TLS, SQL login, SQL batches and sp_executesql) and hands each statement to SQLite.
// Arguments: [port (1433)] [SQLite file (EMED.db)] [schema run on a new file
// (src/Appointments/Database/EMED.sql)]. It is not SQL Server: only the T-SQL that the
// program's own SQL uses is adapted.
using System.Data;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

// Listens on a TCP port (1433 by default) and accepts only loopback clients. When the SQLite file
// does not exist yet, it creates it by running the schema script, split on GO lines. Each
// connection then runs as a TdsSession on its own background thread, and all sessions share the
// one SQLite connection. A session reads one TDS message, chooses what to do by its type, and
// sends the buffered reply tokens back as packets.
int port = args.Length > 0 ? int.Parse(args[0]) : 1433;
string file = args.Length > 1 ? args[1] : "EMED.db";
string schema = args.Length > 2 ? args[2] : Path.Combine("src", "Appointments", "Database", "EMED.sql");
bool created = !File.Exists(file);
var db = new SqliteConnection("Data Source=" + file);
db.Open();
if (created)
{
    foreach (string batch in Regex.Split(File.ReadAllText(schema), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
    {
        using var cmd = new SqliteCommand(TdsSession.ToSqlite(batch), db);
        cmd.ExecuteNonQuery();
    }
}
var listener = new TcpListener(IPAddress.IPv6Any, port);
listener.Server.DualMode = true;
listener.Start();
Console.WriteLine("SQL Server stand-in listening on port " + port + ", database " + file);
while (true)
{
    var client = listener.AcceptTcpClient();
    // Connections from other machines are closed at once, unlike SQL Server, which can be set to
    // accept remote clients.
    if (!IPAddress.IsLoopback(((IPEndPoint)client.Client.RemoteEndPoint).Address.MapToIPv4()))
    {
        client.Close();
        continue;
    }
    new Thread(() => new TdsSession(client.GetStream(), db).Run()) { IsBackground = true }.Start();
}

/// <summary>One client connection: reads TDS messages and answers them from SQLite.</summary>
class TdsSession
{
    const int PacketSize = 4096;
    static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS
    readonly Stream stream;
    readonly SqliteConnection db;
    MemoryStream output;

    public TdsSession(Stream stream, SqliteConnection db)
    {
        this.stream = stream;
        this.db = db;
    }

    /// <summary>The T-SQL that the project's own SQL uses, in SQLite's words.</summary>
    public static string ToSqlite(string sql)
    {
        sql = Regex.Replace(sql, @"\bdbo\.", "", RegexOptions.IgnoreCase);
        sql = Regex.Replace(sql, @"\bint\s+IDENTITY\s*\(\s*1\s*,\s*1\s*\)\s+PRIMARY\s+KEY", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
        return Regex.Replace(sql, @"\bSCOPE_IDENTITY\s*\(\s*\)", "last_insert_rowid()", RegexOptions.IgnoreCase);
    }

    public void Run()
    {
        try
        {
            while (true)
            {
                var (type, data) = ReadMessage();
                if (data == null)
                {
                    return;
                }
                output = new MemoryStream();
                // A message type with no case here, such as a transaction manager request, gets
                // back only one empty packet, where SQL Server would act on it.
                switch (type)
                {
                    case 0x12: PreLogin(); break;
                    case 0x10: Login(); break;
                    case 0x01: Execute(Encoding.Unicode.GetString(data, SkipHeaders(data), data.Length - SkipHeaders(data)), null, false); break;
                    case 0x03: Rpc(data); break;
                    case 0x06: Done(0xFD, 0x20, 0, 0); break; // attention acknowledged
                }
                Send();
            }
        }
        catch (Exception ex) when (!(ex is IOException))
        {
            Console.Error.WriteLine("Connection closed: " + ex.Message);
        }
        catch (IOException)
        {
        }
        finally
        {
            stream.Dispose();
        }
    }

    (int, byte[]) ReadMessage()
    {
        var message = new MemoryStream();
        byte[] header = new byte[8];
        while (true)
        {
            if (!ReadFully(header))
            {
                return (0, null);
            }
            byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadFully(body))
            {
                return (0, null);
            }
            message.Write(body);
            if ((header[1] & 0x01) != 0)
            {
                return (header[0], message.ToArray());
            }
        }
    }

    bool ReadFully(byte[] buffer)
    {
        for (int read = 0, n; read < buffer.Length; read += n)
        {
            if ((n = stream.Read(buffer, read, buffer.Length - read)) == 0)
            {
                return false;
            }
        }
        return true;
    }

    void Send()
    {
        byte[] data = output.ToArray();
        byte packetId = 1;
        for (int offset = 0; offset < data.Length || offset == 0; offset += PacketSize - 8)
        {
            int length = Math.Min(PacketSize - 8, data.Length - offset);
            bool last = offset + length >= data.Length;
            stream.Write(new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, packetId++, 0 });
            stream.Write(data, offset, length);
            if (last)
            {
                break;
            }
        }
        stream.Flush();
    }

    static int SkipHeaders(byte[] data) => BitConverter.ToInt32(data, 0);

    void PreLogin()
    {
        // VERSION at 11 (6 bytes), ENCRYPTION at 17 (1 byte: ENCRYPT_NOT_SUP), terminator
        output.Write(new byte[] { 0x00, 0, 11, 0, 6, 0x01, 0, 17, 0, 1, 0xFF, 12, 0, 0, 0, 0, 0, 0x02 });
    }

    /// <summary>
    /// The login message is never read, so every user name and password is accepted, unlike SQL
    /// Server, which checks them.
    /// </summary>
    void Login()
    {
        EnvChange(1, Chars("EMED"), Chars("master"));
        EnvChange(7, new byte[] { 5 }.Concat(Collation).ToArray(), new byte[] { 0 });
        byte[] program = Chars("iTooth SQL Server stand-in");
        output.WriteByte(0xAD);
        WriteUInt16(10 + program.Length);
        output.Write(new byte[] { 1, 0x74, 0x00, 0x00, 0x04 });
        output.Write(program);
        output.Write(new byte[] { 12, 0, 0, 0 });
        EnvChange(4, Chars(PacketSize.ToString()), Chars(PacketSize.ToString()));
        Done(0xFD, 0, 0, 0);
    }

    static byte[] Chars(string text) => new[] { (byte)text.Length }.Concat(Encoding.Unicode.GetBytes(text)).ToArray();

    void EnvChange(byte type, byte[] newValue, byte[] oldValue)
    {
        output.WriteByte(0xE3);
        WriteUInt16(1 + newValue.Length + oldValue.Length);
        output.WriteByte(type);
        output.Write(newValue);
        output.Write(oldValue);
    }

    void Done(byte token, int status, int command, long rows)
    {
        output.WriteByte(token);
        WriteUInt16(status);
        WriteUInt16(command);
        output.Write(BitConverter.GetBytes(rows));
    }

    void WriteUInt16(int value) => output.Write(BitConverter.GetBytes((ushort)value));

    /// <summary>
    /// The procedure name is skipped and every RPC is run as sp_executesql, taking its first value
    /// as the statement, unlike SQL Server, which runs the procedure that is named.
    /// </summary>
    void Rpc(byte[] data)
    {
        int p = SkipHeaders(data);
        int nameLength = BitConverter.ToUInt16(data, p);
        p += nameLength == 0xFFFF ? 4 : 2 + nameLength * 2;
        p += 2; // option flags
        var values = new List<KeyValuePair<string, object>>();
        while (p < data.Length && data[p] != 0x80 && data[p] != 0xFF)
        {
            string name = Encoding.Unicode.GetString(data, p + 1, data[p] * 2);
            p += 2 + data[p] * 2; // name and status flags
            values.Add(new KeyValuePair<string, object>(name, ReadValue(data, ref p)));
        }
        // sp_executesql: the statement, the parameter declarations, then the parameters
        Execute((string)values[0].Value, values.Skip(2), true);
    }

    static object ReadValue(byte[] d, ref int p)
    {
        byte type = d[p++];
        if (type == 0xE7) // NVARCHAR
        {
            int maxLength = BitConverter.ToUInt16(d, p);
            p += 7;
            if (maxLength != 0xFFFF)
            {
                int length = BitConverter.ToUInt16(d, p);
                p += 2;
                if (length == 0xFFFF)
                {
                    return null;
                }
                p += length;
                return Encoding.Unicode.GetString(d, p - length, length);
            }
            ulong total = BitConverter.ToUInt64(d, p);
            p += 8;
            if (total == ulong.MaxValue)
            {
                return null;
            }
            var text = new MemoryStream();
            for (int chunk; (chunk = BitConverter.ToInt32(d, p)) != 0; p += chunk)
            {
                p += 4;
                text.Write(d, p, chunk);
            }
            p += 4;
            return Encoding.Unicode.GetString(text.ToArray());
        }
        byte scale = 0;
        p++; // maximum length
        if (type == 0x6A || type == 0x6C)
        {
            scale = d[p + 1];
            p += 2; // precision and scale
        }
        int size = d[p++];
        int at = p;
        p += size;
        if (size == 0)
        {
            return null;
        }
        switch (type)
        {
            case 0x26: // INTN
                return size == 8 ? BitConverter.ToInt64(d, at) : size == 4 ? BitConverter.ToInt32(d, at) : size == 2 ? BitConverter.ToInt16(d, at) : d[at];
            case 0x68: // BITN
                return d[at] != 0;
            case 0x6A: // DECIMALN
            case 0x6C: // NUMERICN
                return new decimal(BitConverter.ToInt32(d, at + 1), size > 5 ? BitConverter.ToInt32(d, at + 5) : 0, size > 9 ? BitConverter.ToInt32(d, at + 9) : 0, d[at] == 0, scale);
            case 0x6E: // MONEYN
                return (size == 4 ? BitConverter.ToInt32(d, at) : ((long)BitConverter.ToInt32(d, at) << 32) | BitConverter.ToUInt32(d, at + 4)) / 10000m;
            case 0x6D: // FLTN
                return BitConverter.ToDouble(d, at);
            case 0x6F: // DATETIMN
                return new DateTime(1900, 1, 1).AddDays(BitConverter.ToInt32(d, at)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(d, at + 4) * 10 / 3.0));
        }
        throw new NotSupportedException("TDS type 0x" + type.ToString("X2"));
    }

    void Execute(string sql, IEnumerable<KeyValuePair<string, object>> parameters, bool rpc)
    {
        byte done = rpc ? (byte)0xFF : (byte)0xFD;
        try
        {
            // All clients share one SQLite connection, and statements run one at a time under this
            // lock, unlike SQL Server's separate sessions.
            lock (db)
            {
                using var cmd = new SqliteCommand(ToSqlite(sql), db);
                foreach (var parameter in parameters ?? Enumerable.Empty<KeyValuePair<string, object>>())
                {
                    cmd.Parameters.AddWithValue(parameter.Key, parameter.Value is DateTime date ? date.ToString("yyyy-MM-dd HH:mm:ss.fff") : parameter.Value ?? DBNull.Value);
                }
                using var reader = cmd.ExecuteReader();
                do
                {
                    if (reader.FieldCount > 0)
                    {
                        Done(done, 0x11, 0xC1, Results(reader));
                    }
                }
                while (reader.NextResult());
                Done(done, rpc ? 0x11 : 0x10, 0, Math.Max(0, reader.RecordsAffected));
                if (!rpc)
                {
                    return;
                }
            }
        }
        catch (SqliteException ex)
        {
            // Every SQLite error is sent as error 50000 with severity 16, unlike SQL Server, which
            // sends the number and severity of the actual error.
            byte[] message = Encoding.Unicode.GetBytes(ex.Message);
            output.WriteByte(0xAA);
            WriteUInt16(4 + 1 + 1 + 2 + message.Length + 1 + 1 + 4);
            output.Write(BitConverter.GetBytes(50000));
            output.Write(new byte[] { 1, 16 });
            WriteUInt16(ex.Message.Length);
            output.Write(message);
            output.Write(new byte[] { 0, 0, 1, 0, 0, 0 });
            if (!rpc)
            {
                Done(0xFD, 0x02, 0, 0);
                return;
            }
        }
        output.WriteByte(0x79); // RETURNSTATUS 0
        output.Write(new byte[4]);
        Done(0xFE, 0x00, 0, 0);
    }

    /// <summary>COLMETADATA and one ROW a row, typed from the declared column types.</summary>
    int Results(SqliteDataReader reader)
    {
        var rows = new List<object[]>();
        while (reader.Read())
        {
            var row = new object[reader.FieldCount];
            reader.GetValues(row);
            rows.Add(row);
        }
        var schema = reader.GetSchemaTable();
        var kinds = new char[reader.FieldCount];
        var scales = new int[kinds.Length];
        // Columns are described from SQLite's declared types. Money is sent as decimal(19,4), any
        // type starting with date as datetime, and unmatched types as nvarchar, so clients see
        // other types than SQL Server reports.
        output.WriteByte(0x81);
        WriteUInt16(kinds.Length);
        for (int i = 0; i < kinds.Length; i++)
        {
            string type = DeclaredType(schema.Rows[i], rows.Select(r => r[i]).FirstOrDefault(v => v != DBNull.Value));
            var number = Regex.Match(type, @"^(?:decimal|numeric)\s*\(\s*(\d+)\s*(?:,\s*(\d+))?");
            output.Write(new byte[] { 0, 0, 0, 0, 0x09, 0x00 }); // user type, nullable
            if (number.Success || type.StartsWith("money"))
            {
                kinds[i] = 'd';
                scales[i] = number.Success ? int.Parse("0" + number.Groups[2].Value) : 4;
                output.Write(new byte[] { 0x6A, 17, (byte)(number.Success ? int.Parse(number.Groups[1].Value) : 19), (byte)scales[i] });
            }
            else if (type.StartsWith("date"))
            {
                kinds[i] = 't';
                output.Write(new byte[] { 0x6F, 8 });
            }
            else if (type == "bit")
            {
                kinds[i] = 'b';
                output.Write(new byte[] { 0x68, 1 });
            }
            else if (type.Contains("int"))
            {
                kinds[i] = type == "int" ? 'i' : 'l';
                output.Write(new byte[] { 0x26, (byte)(type == "int" ? 4 : 8) });
            }
            else if (type == "real" || type.StartsWith("float"))
            {
                kinds[i] = 'f';
                output.Write(new byte[] { 0x6D, 8 });
            }
            else
            {
                kinds[i] = 's';
                output.Write(new byte[] { 0xE7, 0x40, 0x1F });
                output.Write(Collation);
            }
            output.Write(Chars(reader.GetName(i)));
        }
        foreach (var row in rows)
        {
            output.WriteByte(0xD1);
            for (int i = 0; i < row.Length; i++)
            {
                WriteValue(kinds[i], scales[i], row[i]);
            }
        }
        return rows.Count;
    }

    /// <summary>The column's type as the schema declares it, else the type of its first value.</summary>
    string DeclaredType(DataRow column, object value)
    {
        if (column["BaseTableName"] is string table && column["BaseColumnName"] is string name)
        {
            using var cmd = new SqliteCommand("SELECT type FROM pragma_table_info(@table) WHERE name = @name COLLATE NOCASE", db);
            cmd.Parameters.AddWithValue("@table", table);
            cmd.Parameters.AddWithValue("@name", name);
            if (cmd.ExecuteScalar() is string declared && declared != "")
            {
                return declared.ToLowerInvariant();
            }
        }
        return value switch { long => "bigint", double => "float", _ => "nvarchar" };
    }

    void WriteValue(char kind, int scale, object value)
    {
        if (value == DBNull.Value)
        {
            output.Write(kind == 's' ? new byte[] { 0xFF, 0xFF } : new byte[] { 0 });
            return;
        }
        switch (kind)
        {
            case 'd':
                decimal unscaled = Math.Round(Convert.ToDecimal(value, System.Globalization.CultureInfo.InvariantCulture), scale) * (decimal)Math.Pow(10, scale);
                int[] bits = decimal.GetBits(decimal.Truncate(Math.Abs(unscaled)));
                output.Write(new byte[] { 17, (byte)(unscaled < 0 ? 0 : 1) });
                output.Write(BitConverter.GetBytes(bits[0]));
                output.Write(BitConverter.GetBytes(bits[1]));
                output.Write(BitConverter.GetBytes(bits[2]));
                output.Write(new byte[4]);
                break;
            case 't':
                var date = DateTime.Parse(value.ToString(), System.Globalization.CultureInfo.InvariantCulture);
                output.WriteByte(8);
                output.Write(BitConverter.GetBytes((date.Date - new DateTime(1900, 1, 1)).Days));
                output.Write(BitConverter.GetBytes((uint)Math.Round(date.TimeOfDay.TotalMilliseconds * 3 / 10)));
                break;
            case 'b':
                output.Write(new byte[] { 1, (byte)(Convert.ToInt64(value) != 0 ? 1 : 0) });
                break;
            case 'i':
                output.WriteByte(4);
                output.Write(BitConverter.GetBytes(Convert.ToInt32(value)));
                break;
            case 'l':
                output.WriteByte(8);
                output.Write(BitConverter.GetBytes(Convert.ToInt64(value)));
                break;
            case 'f':
                output.WriteByte(8);
                output.Write(BitConverter.GetBytes(Convert.ToDouble(value)));
                break;
            default:
                byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(value, System.Globalization.CultureInfo.InvariantCulture));
                WriteUInt16(text.Length);
                output.Write(text);
                break;
        }
    }
}
