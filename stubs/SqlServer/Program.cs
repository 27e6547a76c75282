// スタンドイン: Microsoft SQL Server の代わりです。DBAccessor (System.Data.SqlClient) の Open・Fill・Close が使う分だけの
// TDS 7.4 を 127.0.0.1 で話し、届いた SQL バッチをそのまま SQLite (Microsoft.Data.Sqlite) のデータベースファイルで実行して、
// その行を返します。RPC・トランザクション・TLS はありません。
// 使い方: dotnet SqlServer.dll <ポート> <SQLite のデータベースファイル>
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Microsoft.Data.Sqlite;

namespace SqlServerStub
{
    static class Program
    {
        private const byte PRELOGIN = 0x12, LOGIN7 = 0x10, SQLBATCH = 0x01, ATTENTION = 0x06, REPLY = 0x04;
        private const ushort DONE_MORE = 0x01, DONE_ERROR = 0x02, DONE_COUNT = 0x10, DONE_ATTN = 0x20;
        private const int PACKET_SIZE = 4096;
        private static readonly byte[] COLLATION = { 0x09, 0x04, 0xD0, 0x00, 0x34 };

        static void Main(string[] args)
        {
            int port = int.Parse(args[0]);
            string connectionString = new SqliteConnectionStringBuilder { DataSource = args[1] }.ToString();
            TcpListener listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in on 127.0.0.1," + port + " -> " + args[1]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => serve(client, connectionString)) { IsBackground = true }.Start();
            }
        }

        private static void serve(TcpClient client, string connectionString)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] payload;
                    while (readMessage(stream, out type, out payload))
                    {
                        // Message types other than these four get no reply at all, whereas SQL
                        // Server answers every request, so a client that sends RPC would wait.
                        switch (type)
                        {
                            case PRELOGIN: send(stream, preloginReply()); break;
                            // Credentials in LOGIN7 are never checked and any login succeeds,
                            // unlike SQL Server, which rejects a bad login with an error.
                            case LOGIN7: send(stream, loginReply()); break;
                            case SQLBATCH: send(stream, runBatch(payload, connectionString)); break;
                            case ATTENTION: send(stream, done(DONE_ATTN, 0)); break;
                        }
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        // 1 メッセージ = 状態ビット 0x01 (EOM) のパケットまで。ヘッダーは 8 バイト、長さはビッグエンディアン。
        private static bool readMessage(Stream stream, out byte type, out byte[] payload)
        {
            MemoryStream message = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            do
            {
                if (!readFully(stream, header, 8)) { payload = null; return false; }
                type = header[0];
                byte[] body = new byte[((header[2] << 8) | header[3]) - 8];
                if (!readFully(stream, body, body.Length)) { payload = null; return false; }
                message.Write(body, 0, body.Length);
            } while ((header[1] & 0x01) == 0);
            payload = message.ToArray();
            return true;
        }

        private static bool readFully(Stream stream, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        private static void send(Stream stream, byte[] message)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int length = Math.Min(PACKET_SIZE - 8, message.Length - offset);
                bool last = offset + length == message.Length;
                byte[] packet = new byte[length + 8];
                packet[0] = REPLY;
                packet[1] = (byte)(last ? 0x01 : 0x00);
                packet[2] = (byte)((length + 8) >> 8);
                packet[3] = (byte)(length + 8);
                packet[6] = packetId++;
                Buffer.BlockCopy(message, offset, packet, 8, length);
                stream.Write(packet, 0, packet.Length);
                offset += length;
            } while (offset < message.Length);
        }

        private static byte[] preloginReply()
        {
            // VERSION, ENCRYPTION (0x02: 暗号化なし), INSTOPT, THREADID, MARS の見出し 5 つと終端 0xFF、そのあとに値。
            byte[][] values = { new byte[] { 16, 0, 0, 0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            MemoryStream reply = new MemoryStream();
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                reply.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)values[i].Length }, 0, 5);
                offset += values[i].Length;
            }
            reply.WriteByte(0xFF);
            foreach (byte[] value in values) reply.Write(value, 0, value.Length);
            return reply.ToArray();
        }

        /// <summary>
        /// The reply holds only LOGINACK and DONE, without the ENVCHANGE tokens SQL Server sends at
        /// login, such as the database and packet size.
        /// </summary>
        private static byte[] loginReply()
        {
            MemoryStream ack = new MemoryStream();
            ack.WriteByte(1);
            ack.Write(new byte[] { 0x74, 0x00, 0x00, 0x04 }, 0, 4);
            writeBVarChar(ack, "SqlServerStub");
            ack.Write(new byte[] { 16, 0, 0, 0 }, 0, 4);
            MemoryStream reply = new MemoryStream();
            reply.WriteByte(0xAD);
            writeUShort(reply, (int)ack.Length);
            ack.WriteTo(reply);
            done(reply, 0, 0);
            return reply.ToArray();
        }

        private static byte[] runBatch(byte[] payload, string connectionString)
        {
            // ALL_HEADERS を飛ばすと、残りが UTF-16LE の SQL です。
            int headers = BitConverter.ToInt32(payload, 0);
            string sql = Encoding.Unicode.GetString(payload, headers, payload.Length - headers);
            List<List<string[]>> results = new List<List<string[]>>();
            try
            {
                using (SqliteConnection conn = new SqliteConnection(connectionString))
                {
                    conn.Open();
                    using (SqliteCommand cmd = new SqliteCommand(sql, conn))
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        do
                        {
                            // Statements that return no columns, such as INSERT or UPDATE, get no
                            // DONE token with an affected-row count here, while SQL Server reports
                            // one.
                            if (reader.FieldCount == 0) continue;
                            // 1 行目は列名、2 行目からが値です。
                            List<string[]> rows = new List<string[]>();
                            string[] names = new string[reader.FieldCount];
                            for (int i = 0; i < names.Length; i++) names[i] = reader.GetName(i);
                            rows.Add(names);
                            while (reader.Read())
                            {
                                string[] row = new string[reader.FieldCount];
                                for (int i = 0; i < row.Length; i++)
                                    row[i] = reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i), CultureInfo.InvariantCulture);
                                rows.Add(row);
                            }
                            results.Add(rows);
                        } while (reader.NextResult());
                    }
                }
            }
            catch (SqliteException e)
            {
                // The error number is SQLite's error code, not a SQL Server error number, and the
                // severity is always 16.
                return error(e.SqliteErrorCode, e.Message);
            }
            MemoryStream reply = new MemoryStream();
            foreach (List<string[]> rows in results)
            {
                reply.WriteByte(0x81);
                writeUShort(reply, rows[0].Length);
                foreach (string name in rows[0])
                {
                    // Every column is described as NVARCHAR whatever its SQLite type, and values
                    // travel as invariant-culture strings, so numbers and dates reach the client
                    // as text rather than typed as SQL Server would send them.
                    reply.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00, 0xE7 }, 0, 7);
                    writeUShort(reply, 8000);
                    reply.Write(COLLATION, 0, COLLATION.Length);
                    writeBVarChar(reply, name);
                }
                for (int r = 1; r < rows.Count; r++)
                {
                    reply.WriteByte(0xD1);
                    foreach (string value in rows[r])
                    {
                        if (value == null) { writeUShort(reply, 0xFFFF); continue; }
                        byte[] text = Encoding.Unicode.GetBytes(value);
                        writeUShort(reply, text.Length);
                        reply.Write(text, 0, text.Length);
                    }
                }
                done(reply, (ushort)(DONE_COUNT | DONE_MORE), rows.Count - 1);
            }
            done(reply, 0, 0);
            return reply.ToArray();
        }

        private static byte[] error(int number, string message)
        {
            MemoryStream body = new MemoryStream();
            body.Write(BitConverter.GetBytes(number), 0, 4);
            body.WriteByte(1);
            body.WriteByte(16);
            writeUShort(body, message.Length);
            byte[] text = Encoding.Unicode.GetBytes(message);
            body.Write(text, 0, text.Length);
            writeBVarChar(body, "SqlServerStub");
            writeBVarChar(body, string.Empty);
            body.Write(new byte[4], 0, 4);
            MemoryStream reply = new MemoryStream();
            reply.WriteByte(0xAA);
            writeUShort(reply, (int)body.Length);
            body.WriteTo(reply);
            done(reply, DONE_ERROR, 0);
            return reply.ToArray();
        }

        private static byte[] done(ushort status, long count)
        {
            MemoryStream reply = new MemoryStream();
            done(reply, status, count);
            return reply.ToArray();
        }

        private static void done(Stream stream, ushort status, long count)
        {
            stream.WriteByte(0xFD);
            writeUShort(stream, status);
            writeUShort(stream, 0);
            stream.Write(BitConverter.GetBytes(count), 0, 8);
        }

        private static void writeUShort(Stream stream, int value)
        {
            stream.WriteByte((byte)value);
            stream.WriteByte((byte)(value >> 8));
        }

        private static void writeBVarChar(Stream stream, string value)
        {
            stream.WriteByte((byte)value.Length);
            byte[] text = Encoding.Unicode.GetBytes(value);
            stream.Write(text, 0, text.Length);
        }
    }
}
