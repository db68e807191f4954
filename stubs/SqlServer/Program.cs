// Stand-in for Microsoft SQL Server: on 127.0.0.1 (port 1433 unless given) it speaks the TDS that System.Data.SqlClient
// uses for a login, a query and a parameterised command, and runs the SQL in SQLite over the file args[0].
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Microsoft.Data.Sqlite;

var listener = new TcpListener(IPAddress.Loopback, args.Length > 1 ? int.Parse(args[1]) : 1433);
listener.Start();
while (true)
{
    var client = listener.AcceptTcpClient();
    _ = Task.Run(() => Serve(client));
}

void Serve(TcpClient client)
{
    using var stream = client.GetStream();
    // SQLite runs all SQL text against the file args[0], so T-SQL that SQLite lacks fails here,
    // unlike on SQL Server.
    using var db = new SqliteConnection("Data Source=" + args[0]);
    db.Open();
    var header = new byte[8];
    while (true)
    {
        stream.ReadExactly(header);
        // Each packet is treated as a whole message, whereas SQL Server also joins messages that
        // are split across several packets.
        var data = new byte[(header[2] << 8 | header[3]) - 8];
        stream.ReadExactly(data);
        var reply = new MemoryStream();
        var writer = new BinaryWriter(reply, Encoding.Unicode);
        writer.Write(new byte[] { 4, 1, 0, 0, 0, 0, 0, 0 });
        if (header[0] == 0x12)
        {
            // PRELOGIN: encryption not supported.
            writer.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 });
        }
        else if (header[0] == 0x10)
        {
            // LOGIN7: the database it names, a collation, LOGINACK for TDS 7.4 and DONE.
            var database = Encoding.Unicode.GetString(data, BitConverter.ToUInt16(data, 68), BitConverter.ToUInt16(data, 70) * 2);
            // The login is accepted without checking the user or password, whereas SQL Server
            // rejects wrong credentials.
            writer.Write((byte)0xE3);
            writer.Write((ushort)(3 + database.Length * 4));
            writer.Write((byte)1);
            WriteName(writer, database);
            WriteName(writer, database);
            writer.Write(new byte[] { 0xE3, 8, 0, 7, 5, 9, 4, 0xD0, 0, 0x34, 0, 0xAD, 10, 0, 1, 0x74, 0, 0, 4, 0, 16, 0, 0, 0, 0xFD });
            writer.Write(new byte[12]);
        }
        else
        {
            Execute(db, header[0] == 3, data, writer);
        }
        var packet = reply.ToArray();
        packet[2] = (byte)(packet.Length >> 8);
        packet[3] = (byte)packet.Length;
        stream.Write(packet);
    }
}

// Runs a SQL batch, or an RPC of sp_executesql, and writes its rows and DONE.
static void Execute(SqliteConnection db, bool rpc, byte[] data, BinaryWriter writer)
{
    var request = data[BitConverter.ToInt32(data, 0)..];
    var command = db.CreateCommand();
    if (rpc)
    {
        var parameters = new BinaryReader(new MemoryStream(request[6..]), Encoding.Unicode);
        command.CommandText = (string)ReadParameter(parameters).Value;
        ReadParameter(parameters);
        while (parameters.BaseStream.Position < parameters.BaseStream.Length)
        {
            command.Parameters.Add(ReadParameter(parameters));
        }
    }
    else
    {
        command.CommandText = Encoding.Unicode.GetString(request);
    }
    using var reader = command.ExecuteReader();
    var types = new string[reader.FieldCount];
    if (types.Length > 0)
    {
        writer.Write((byte)0x81);
        writer.Write((ushort)types.Length);
    }
    for (var i = 0; i < types.Length; i++)
    {
        types[i] = reader.GetDataTypeName(i);
        writer.Write(new byte[6]);
        // Only INT and BIT keep their type here and every other column goes out as NVARCHAR, while
        // SQL Server sends each column's own type.
        writer.Write(types[i] == "INT" ? new byte[] { 0x38 } : types[i] == "BIT" ? new byte[] { 0x32 } : new byte[] { 0xE7, 0x40, 0x1F, 9, 4, 0xD0, 0, 0x34 });
        WriteName(writer, reader.GetName(i));
    }
    var rows = 0;
    for (; reader.Read(); rows++)
    {
        writer.Write((byte)0xD1);
        for (var i = 0; i < types.Length; i++)
        {
            if (types[i] == "INT")
            {
                writer.Write(reader.GetInt32(i));
            }
            else if (types[i] == "BIT")
            {
                writer.Write(reader.GetBoolean(i));
            }
            else
            {
                var text = reader.GetString(i);
                writer.Write((ushort)(text.Length * 2));
                writer.Write(text.ToCharArray());
            }
        }
    }
    writer.Write(rpc ? (byte)0xFE : (byte)0xFD);
    writer.Write(0x10);
    writer.Write((long)(types.Length > 0 ? rows : reader.RecordsAffected));
}

// An RPC parameter: INTN, BITN or NVARCHAR.
static SqliteParameter ReadParameter(BinaryReader request)
{
    var name = new string(request.ReadChars(request.ReadByte()));
    request.ReadByte();
    if (request.ReadByte() == 0xE7)
    {
        request.ReadBytes(7);
        return new SqliteParameter(name, new string(request.ReadChars(request.ReadUInt16() / 2)));
    }
    return new SqliteParameter(name, request.ReadBytes(2)[0] == 1 ? request.ReadBoolean() : (object)request.ReadInt32());
}

static void WriteName(BinaryWriter writer, string name)
{
    writer.Write((byte)name.Length);
    writer.Write(name.ToCharArray());
}
