// Stand-in for SQL Server: just enough TDS for System.Data.SqlClient, tables kept in memory.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading;

namespace Stubs.SqlServer
{
    public class TdsServer
    {
        private static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
        private readonly Dictionary<string, Table> tables = new Dictionary<string, Table>(StringComparer.OrdinalIgnoreCase);
        private TcpListener listener;

        public TdsServer(int port)
        {
            Port = port;
        }

        public int Port { get; private set; }

        public void Start()
        {
            listener = new TcpListener(IPAddress.Loopback, Port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    while (true)
                    {
                        // A message may span packets; the reset-connection status bit (0x08) is ignored.
                        var message = new MemoryStream();
                        var header = new byte[8];
                        do
                        {
                            stream.ReadExactly(header);
                            var body = new byte[(header[2] << 8 | header[3]) - 8];
                            stream.ReadExactly(body);
                            message.Write(body);
                        } while ((header[1] & 0x01) == 0);
                        message.Position = 0;
                        var reply = new BinaryWriter(new MemoryStream());
                        Handle(header[0], new BinaryReader(message), reply);
                        Send(stream, ((MemoryStream)reply.BaseStream).ToArray());
                    }
                }
                catch (Exception)
                {
                    // Client gone or unsupported request: drop the connection.
                }
            }
        }

        private void Handle(byte type, BinaryReader request, BinaryWriter reply)
        {
            if (type == 0x12) // PRELOGIN: VERSION, ENCRYPTION = not supported
            {
                reply.Write(new byte[] { 0, 0, 11, 0, 6, 1, 0, 17, 0, 1, 0xFF, 16, 0, 0, 0, 0, 0, 2 });
                return;
            }
            // Any login succeeds without checking user or password, unlike SQL Server, which
            // rejects bad credentials.
            if (type == 0x10) // LOGIN7: ENVCHANGE collation, LOGINACK, DONE
            {
                reply.Write(new byte[] { 0xE3, 8, 0, 7, 5 });
                reply.Write(Collation);
                reply.Write(new byte[] { 0, 0xAD, 14, 0, 1, 0x74, 0, 0, 4, 2, (byte)'S', 0, (byte)'Q', 0, 16, 0, 0, 0 });
                WriteDone(reply, 0xFD, 0, 0);
                return;
            }
            request.ReadBytes(request.ReadInt32() - 4); // ALL_HEADERS
            if (type == 0x03)
                Rpc(request, reply);
            else
                Select(Encoding.Unicode.GetString(request.ReadBytes((int)request.BaseStream.Length)), reply);
        }

        /// <summary>
        /// Every RPC call becomes one inserted row of its parameters; SQL Server would instead run
        /// the named stored procedure, and fail if none exists.
        /// </summary>
        private void Rpc(BinaryReader request, BinaryWriter reply)
        {
            string procedure = ReadString(request, request.ReadUInt16());
            request.ReadUInt16(); // option flags
            var values = new List<KeyValuePair<string, string>>();
            while (request.BaseStream.Position < request.BaseStream.Length)
            {
                string name = ReadString(request, request.ReadByte()).TrimStart('@');
                request.ReadByte(); // status; a C# null Value comes flagged "default" with a NULL value
                values.Add(new KeyValuePair<string, string>(name, ReadValue(request)));
            }
            lock (tables)
            {
                string table = "torlador" + procedure.Substring(4); // Prsd<Name> inserts into torlador<Name>
                if (!tables.ContainsKey(table)) tables[table] = new Table();
                tables[table].Insert(values);
            }
            WriteDone(reply, 0xFF, 0x10, 1); // DONEINPROC, 1 row
            reply.Write((byte)0x79); // RETURNSTATUS 0
            reply.Write(0);
            WriteDone(reply, 0xFE, 0, 0); // DONEPROC
        }

        private void Select(string sql, BinaryWriter reply)
        {
            // Only select * from a table is understood and the rest, such as a WHERE clause, is
            // ignored, so all rows come back where SQL Server would filter them.
            Match match = Regex.Match(sql, @"^\s*select\s+\*\s+from\s+\[?(\w+)", RegexOptions.IgnoreCase);
            Table table = null;
            lock (tables)
            {
                // Any other SQL, or a table never inserted into, gets an empty result and no
                // error; SQL Server would run the statement or report an invalid object name.
                if (match.Success && tables.TryGetValue(match.Groups[1].Value, out table))
                {
                    reply.Write((byte)0x81); // COLMETADATA
                    reply.Write((ushort)table.Columns.Count);
                    foreach (string column in table.Columns)
                    {
                        // Every column is reported as text whatever was inserted, so integer
                        // parameters come back as strings, unlike SQL Server's declared column
                        // types.
                        reply.Write(new byte[] { 0, 0, 0, 0, 1, 0, 0xE7, 0x40, 0x1F }); // user type, nullable, NVARCHAR(4000)
                        reply.Write(Collation);
                        reply.Write((byte)column.Length);
                        reply.Write(Encoding.Unicode.GetBytes(column));
                    }
                    foreach (Dictionary<string, string> row in table.Rows)
                    {
                        reply.Write((byte)0xD1); // ROW
                        foreach (string column in table.Columns)
                        {
                            string value = row.GetValueOrDefault(column);
                            reply.Write(value == null ? (ushort)0xFFFF : (ushort)(value.Length * 2));
                            if (value != null) reply.Write(Encoding.Unicode.GetBytes(value));
                        }
                    }
                }
            }
            WriteDone(reply, 0xFD, 0x10, table == null ? 0 : table.Rows.Count);
        }

        private static string ReadValue(BinaryReader request)
        {
            byte type = request.ReadByte();
            if (type == 0xE7) // NVARCHAR: max length, collation, byte count (0xFFFF = NULL)
            {
                request.ReadBytes(7);
                ushort length = request.ReadUInt16();
                return length == 0xFFFF ? null : Encoding.Unicode.GetString(request.ReadBytes(length));
            }
            if (type != 0x26) throw new NotSupportedException("TDS type " + type);
            request.ReadByte(); // INTN: max size, then length and value
            switch (request.ReadByte())
            {
                case 1: return request.ReadByte().ToString();
                case 2: return request.ReadInt16().ToString();
                case 4: return request.ReadInt32().ToString();
                case 8: return request.ReadInt64().ToString();
                default: return null;
            }
        }

        private static string ReadString(BinaryReader request, int chars)
        {
            return Encoding.Unicode.GetString(request.ReadBytes(chars * 2));
        }

        private static void WriteDone(BinaryWriter reply, byte token, ushort status, long count)
        {
            reply.Write(token);
            reply.Write(status);
            reply.Write((ushort)0);
            reply.Write(count);
        }

        private static void Send(Stream stream, byte[] data)
        {
            // Packets of at most 4096 bytes, well below SqlClient's packet size, sent in one write.
            var packets = new MemoryStream();
            for (int offset = 0, id = 1; offset < data.Length; offset += 4088, id++)
            {
                int length = Math.Min(4088, data.Length - offset);
                bool last = offset + length == data.Length;
                packets.Write(new byte[] { 4, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, (byte)id, 0 });
                packets.Write(data, offset, length);
            }
            stream.Write(packets.ToArray());
        }
    }
}
