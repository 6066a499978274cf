// Stand-in for SQL Server: listens on 127.0.0.1, answers SqlClient over TDS (see ../shared/tds-notes.md)
// and runs the SQL in an in-memory SQLite database through Mono.Data.Sqlite.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;
using Mono.Data.Sqlite;

public class SqlServer
{
    #region fields

    static readonly byte[] collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

    TcpListener listener;

    SqliteConnection db = new SqliteConnection("Data Source=:memory:");

    Dictionary<string, Procedure> procedures = new Dictionary<string, Procedure>(StringComparer.OrdinalIgnoreCase);

    class Procedure
    {
        public List<string> Parameters = new List<string>();
        public string Body;
    }

    #endregion

    public SqlServer(int port, string script)
    {
        db.Open();
        foreach (string batch in Regex.Split(File.ReadAllText(script), @"^\s*GO\s*$", RegexOptions.Multiline | RegexOptions.IgnoreCase))
        {
            if (batch.Trim().Length > 0)
                Execute(batch, new Dictionary<string, object>(), null);
        }
        listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
    }

    public void Run()
    {
        while (true)
        {
            TcpClient client = listener.AcceptTcpClient();
            new Thread(() => Serve(client)) { IsBackground = true }.Start();
        }
    }

    #region packets

    void Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            try
            {
                byte type;
                byte[] body;
                while (ReadMessage(stream, out type, out body))
                {
                    MemoryStream reply = new MemoryStream();
                    BinaryWriter w = new BinaryWriter(reply, Encoding.Unicode);
                    // Requests from every connection take turns on one shared in-memory database,
                    // and a request of any type other than the four matched here gets only an
                    // empty done reply and is not carried out, unlike SQL Server.
                    if (type == 0x12) PreloginReply(w);
                    else if (type == 0x10) LoginReply(w);
                    else if (type == 0x01) lock (db) Batch(body, w);
                    else if (type == 0x03) lock (db) Rpc(body, w);
                    else Done(w, 0, 0);
                    WriteMessage(stream, reply.ToArray());
                }
            }
            catch (IOException)
            {
            }
        }
    }

    static bool ReadMessage(Stream stream, out byte type, out byte[] body)
    {
        MemoryStream message = new MemoryStream();
        byte[] header = new byte[8];
        type = 0;
        do
        {
            if (!ReadFull(stream, header, 8)) { body = null; return false; }
            type = header[0];
            byte[] part = new byte[((header[2] << 8) | header[3]) - 8];
            if (!ReadFull(stream, part, part.Length)) { body = null; return false; }
            message.Write(part, 0, part.Length);
        } while ((header[1] & 0x01) == 0);
        body = message.ToArray();
        return true;
    }

    static bool ReadFull(Stream stream, byte[] buffer, int count)
    {
        for (int read = 0, n; read < count; read += n)
        {
            n = stream.Read(buffer, read, count - read);
            if (n == 0) return false;
        }
        return true;
    }

    static void WriteMessage(Stream stream, byte[] body)
    {
        int offset = 0;
        byte id = 1;
        do
        {
            int size = Math.Min(4088, body.Length - offset);
            bool last = offset + size == body.Length;
            byte[] packet = new byte[size + 8];
            packet[0] = 0x04;
            packet[1] = (byte)(last ? 0x01 : 0x00);
            packet[2] = (byte)((size + 8) >> 8);
            packet[3] = (byte)(size + 8);
            packet[6] = id++;
            Buffer.BlockCopy(body, offset, packet, 8, size);
            stream.Write(packet, 0, packet.Length);
            offset += size;
        } while (offset < body.Length);
    }

    #endregion

    #region login

    static void PreloginReply(BinaryWriter w)
    {
        byte[][] options = { new byte[] { 14, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[0], new byte[] { 0 } };
        int offset = options.Length * 5 + 1;
        for (int i = 0; i < options.Length; i++)
        {
            w.Write((byte)i);
            w.Write((byte)(offset >> 8));
            w.Write((byte)offset);
            w.Write((byte)0);
            w.Write((byte)options[i].Length);
            offset += options[i].Length;
        }
        w.Write((byte)0xFF);
        foreach (byte[] option in options)
            w.Write(option);
    }

    /// <summary>
    /// Login succeeds whatever user name and password the client sent, whereas SQL Server checks
    /// them and refuses a bad login.
    /// </summary>
    static void LoginReply(BinaryWriter w)
    {
        EnvChange(w, 1, BVarchar("master"), BVarchar("master"));
        EnvChange(w, 7, new byte[] { 5, 0x09, 0x04, 0xD0, 0x00, 0x34 }, new byte[] { 0 });
        EnvChange(w, 4, BVarchar("4096"), BVarchar("4096"));
        byte[] program = BVarchar("SqlServer stand-in");
        w.Write((byte)0xAD);
        w.Write((ushort)(1 + 4 + program.Length + 4));
        w.Write((byte)1);
        w.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 });
        w.Write(program);
        w.Write(new byte[] { 1, 0, 0, 0 });
        Done(w, 0, 0);
    }

    static void EnvChange(BinaryWriter w, byte type, byte[] newValue, byte[] oldValue)
    {
        w.Write((byte)0xE3);
        w.Write((ushort)(1 + newValue.Length + oldValue.Length));
        w.Write(type);
        w.Write(newValue);
        w.Write(oldValue);
    }

    static byte[] BVarchar(string s)
    {
        byte[] text = Encoding.Unicode.GetBytes(s);
        byte[] result = new byte[text.Length + 1];
        result[0] = (byte)s.Length;
        Buffer.BlockCopy(text, 0, result, 1, text.Length);
        return result;
    }

    #endregion

    #region requests

    void Batch(byte[] body, BinaryWriter w)
    {
        int headers = BitConverter.ToInt32(body, 0);
        string sql = Encoding.Unicode.GetString(body, headers, body.Length - headers);
        Execute(sql, new Dictionary<string, object>(), w);
    }

    void Rpc(byte[] body, BinaryWriter w)
    {
        BinaryReader r = new BinaryReader(new MemoryStream(body), Encoding.Unicode);
        r.BaseStream.Position = BitConverter.ToInt32(body, 0);
        string name;
        ushort length = r.ReadUInt16();
        if (length == 0xFFFF)
            name = r.ReadUInt16() == 10 ? "sp_executesql" : "";
        else
            name = Encoding.Unicode.GetString(r.ReadBytes(length * 2));
        r.ReadUInt16();
        List<object> unnamed = new List<object>();
        Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
        while (r.BaseStream.Position < body.Length)
        {
            string parameter = Encoding.Unicode.GetString(r.ReadBytes(r.ReadByte() * 2));
            r.ReadByte();
            object value = ReadValue(r);
            if (parameter.Length == 0) unnamed.Add(value);
            else values[parameter] = value;
        }
        if (name == "sp_executesql")
            Run((string)unnamed[0], values, w);
        else
            Call(name, values, w);
    }

    static object ReadValue(BinaryReader r)
    {
        byte type = r.ReadByte();
        if (type == 0x26)
        {
            r.ReadByte();
            int size = r.ReadByte();
            if (size == 0) return DBNull.Value;
            return size == 4 ? (object)r.ReadInt32() : r.ReadInt64();
        }
        if (type == 0xE7)
        {
            r.ReadUInt16();
            r.ReadBytes(5);
            ushort size = r.ReadUInt16();
            if (size == 0xFFFF) return DBNull.Value;
            return Encoding.Unicode.GetString(r.ReadBytes(size));
        }
        // Only integer and Unicode string parameters are read; any other type, such as a date or
        // decimal, throws here, where SQL Server would accept it.
        throw new NotSupportedException("parameter type 0x" + type.ToString("X2"));
    }

    #endregion

    #region SQL

    /// <summary>
    /// An identity(seed, step) column becomes a SQLite INTEGER PRIMARY KEY, so the seed and step
    /// are dropped and new ids follow SQLite's numbering, not the declared seed.
    /// </summary>
    void Execute(string batch, Dictionary<string, object> values, BinaryWriter w)
    {
        Match create = Regex.Match(batch, @"^\s*create\s+proc(edure)?\s+(\w+)(.*?)\bas\b(.*)$", RegexOptions.Singleline | RegexOptions.IgnoreCase);
        if (create.Success)
        {
            Procedure procedure = new Procedure { Body = create.Groups[4].Value };
            foreach (Match parameter in Regex.Matches(create.Groups[3].Value, @"@\w+"))
                procedure.Parameters.Add(parameter.Value);
            procedures[create.Groups[2].Value] = procedure;
            if (w != null) Done(w, 0, 0);
        }
        else if (procedures.ContainsKey(batch.Trim()))
            Call(batch.Trim(), values, w);
        else
            Run(Regex.Replace(batch, @"\bint\s+identity\s*\(\s*\d+\s*,\s*\d+\s*\)(\s+primary\s+key)?", "INTEGER PRIMARY KEY", RegexOptions.IgnoreCase), values, w);
    }

    void Call(string name, Dictionary<string, object> values, BinaryWriter w)
    {
        Procedure procedure;
        procedures.TryGetValue(name, out procedure);
        if (procedure == null)
        {
            Error(w, "Could not find stored procedure '" + name + "'.");
            return;
        }
        Dictionary<string, object> bound = new Dictionary<string, object>();
        foreach (string parameter in procedure.Parameters)
        {
            object value;
            // A parameter the call leaves out is bound as NULL here, whereas SQL Server fails the
            // call when a parameter with no default is missing.
            bound[parameter] = values.TryGetValue(parameter, out value) ? value : DBNull.Value;
        }
        Run(procedure.Body, bound, w);
    }

    void Run(string sql, Dictionary<string, object> values, BinaryWriter w)
    {
        List<object[]> rows = new List<object[]>();
        string[] names;
        string[] declared;
        int affected;
        try
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, db))
            {
                foreach (KeyValuePair<string, object> value in values)
                    cmd.Parameters.AddWithValue(value.Key, value.Value);
                using (SqliteDataReader reader = cmd.ExecuteReader())
                {
                    names = new string[reader.FieldCount];
                    declared = new string[reader.FieldCount];
                    for (int i = 0; i < names.Length; i++)
                    {
                        names[i] = reader.GetName(i);
                        declared[i] = reader.GetDataTypeName(i) ?? "";
                    }
                    while (reader.Read())
                    {
                        object[] row = new object[names.Length];
                        reader.GetValues(row);
                        rows.Add(row);
                    }
                    affected = reader.RecordsAffected;
                }
            }
        }
        catch (Exception e)
        {
            if (w == null) throw;
            Error(w, e.Message);
            return;
        }
        if (w == null) return;
        if (names.Length == 0)
        {
            Done(w, 0x0010, Math.Max(affected, 0));
            return;
        }
        WriteRows(w, names, declared, rows);
        Done(w, 0x0010, rows.Count);
    }

    #endregion

    #region replies

    static void WriteRows(BinaryWriter w, string[] names, string[] declared, List<object[]> rows)
    {
        bool[] isInt = new bool[names.Length];
        for (int i = 0; i < names.Length; i++)
        {
            // Every column goes back either as a 4-byte int or as nvarchar text, so values SQL
            // Server would send typed, such as dates, decimals or bigints, arrive as strings or
            // ints.
            isInt[i] = declared[i].ToUpperInvariant().Contains("INT");
            foreach (object[] row in rows)
            {
                if (row[i] is DBNull) continue;
                isInt[i] = row[i] is long || row[i] is int;
                if (!isInt[i]) break;
            }
        }
        w.Write((byte)0x81);
        w.Write((ushort)names.Length);
        for (int i = 0; i < names.Length; i++)
        {
            w.Write(0);
            w.Write((ushort)0x0009);
            if (isInt[i])
                w.Write(new byte[] { 0x26, 4 });
            else
            {
                w.Write((byte)0xE7);
                w.Write((ushort)8000);
                w.Write(collation);
            }
            w.Write(BVarchar(names[i]));
        }
        foreach (object[] row in rows)
        {
            w.Write((byte)0xD1);
            for (int i = 0; i < names.Length; i++)
            {
                if (isInt[i])
                {
                    if (row[i] is DBNull) w.Write((byte)0);
                    else { w.Write((byte)4); w.Write(Convert.ToInt32(row[i])); }
                }
                else if (row[i] is DBNull)
                    w.Write((ushort)0xFFFF);
                else
                {
                    byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(row[i]));
                    w.Write((ushort)text.Length);
                    w.Write(text);
                }
            }
        }
    }

    static void Error(BinaryWriter w, string message)
    {
        byte[] server = BVarchar("127.0.0.1");
        w.Write((byte)0xAA);
        w.Write((ushort)(4 + 1 + 1 + 2 + message.Length * 2 + server.Length + 1 + 4));
        // Every error has the same number 50000 and severity 16, whatever failed, whereas SQL
        // Server sends a number for each kind of error, so SqlException.Number differs.
        w.Write(50000);
        w.Write((byte)1);
        w.Write((byte)16);
        w.Write((ushort)message.Length);
        w.Write(Encoding.Unicode.GetBytes(message));
        w.Write(server);
        w.Write((byte)0);
        w.Write(1);
        Done(w, 0x0002, 0);
    }

    static void Done(BinaryWriter w, ushort status, long count)
    {
        w.Write((byte)0xFD);
        w.Write(status);
        w.Write((ushort)0);
        w.Write(count);
    }

    #endregion
}
