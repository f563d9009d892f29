// Stand-in for Microsoft SQL Server (stubs/SqlServer): a small TDS 7.4 server on 127.0.0.1, one thread
// a connection, for Mono's System.Data.SqlClient. It answers PRELOGIN (no encryption), LOGIN7 (any
// login; a database without a file is refused with 4060), SQL batches, sp_executesql RPCs, BULK_LOAD
// and ATTENTION; the statements themselves are run by Engine.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace SqlServer
{
	/// <summary>
	/// What one connection holds: its database, the values of its RPC's parameters, SET FMTONLY, and
	/// the table that the next BULK_LOAD fills.
	/// </summary>
	public class Session
	{
		public string Database;
		public bool FmtOnly;
		public string BulkTable;
		public DataSet Data;
		public bool Changed;
		public Dictionary<string, string> Parameters = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);

		public string Parameter(string name)
		{
			if (!Parameters.ContainsKey(name))
			{
				throw new SqlError(137, "Must declare the scalar variable \"" + name + "\".");
			}
			return Parameters[name];
		}
	}

	public class TdsServer
	{
		private const byte Batch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, BulkLoad = 0x07, Login = 0x10, PreLogin = 0x12;
		private const byte DoneToken = 0xFD, DoneProcToken = 0xFE;
		private readonly TcpListener _listener;
		private readonly Engine _engine;

		public TdsServer(string dataFolder, int port)
		{
			_engine = new Engine(dataFolder);
			_listener = new TcpListener(IPAddress.Loopback, port);
		}

		public int Port
		{
			get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
		}

		public void Start()
		{
			_listener.Start();
			new Thread(Accept) { IsBackground = true }.Start();
		}

		public void Stop()
		{
			_listener.Stop();
		}

		private void Accept()
		{
			try
			{
				while (true)
				{
					TcpClient client = _listener.AcceptTcpClient();
					new Thread(delegate() { Serve(client); }) { IsBackground = true }.Start();
				}
			}
			catch (SocketException)
			{
			}
			catch (ObjectDisposedException)
			{
			}
		}

		private void Serve(TcpClient client)
		{
			using (client)
			using (NetworkStream stream = client.GetStream())
			{
				Session session = new Session();
				int packetSize = 4096;
				try
				{
					while (true)
					{
						byte type;
						byte[] message = Receive(stream, out type);
						MemoryStream reply = new MemoryStream();
						BinaryWriter w = new BinaryWriter(reply, Encoding.Unicode);
						bool close = false;
						switch (type)
						{
							// The client's own PRELOGIN options are not read; every client gets
							// this same reply, where SQL Server answers according to what the
							// client asks.
							case PreLogin:
								// VERSION, ENCRYPTION (not supported), INSTOPT, THREADID (empty) and MARS.
								w.Write(new byte[] { 0, 0, 26, 0, 6, 1, 0, 32, 0, 1, 2, 0, 33, 0, 1, 3, 0, 34, 0, 0, 4, 0, 34, 0, 1, 0xFF });
								w.Write(new byte[] { 11, 0, 0x0C, 0x38, 0, 0, 2, 0, 0 });
								break;
							case Login:
								// No user name or password is checked, so any login succeeds if
								// its database exists; SQL Server refuses a wrong login with error
								// 18456.
								packetSize = BitConverter.ToInt32(message, 8);
								session.Database = Encoding.Unicode.GetString(message, BitConverter.ToUInt16(message, 68), 2 * BitConverter.ToUInt16(message, 70));
								close = !LogIn(w, session, packetSize);
								break;
							case Batch:
								session.Parameters.Clear();
								Execute(w, session, Encoding.Unicode.GetString(message, BitConverter.ToInt32(message, 0), message.Length - BitConverter.ToInt32(message, 0)), DoneToken);
								break;
							case Rpc:
								ExecuteRpc(w, session, message);
								break;
							case BulkLoad:
								Load(w, session, message);
								break;
							case Attention:
								Done(w, DoneToken, 0x20, 0);
								break;
							// A packet type not listed, such as a transaction manager request
							// (0x0E) that SQL Server answers, gets an empty reply and ends the
							// connection.
							default:
								close = true;
								break;
						}
						Send(stream, reply.ToArray(), packetSize);
						if (close)
						{
							return;
						}
					}
				}
				catch (Exception)
				{
					// A closed or broken connection ends its session.
				}
			}
		}

		private static byte[] Receive(Stream stream, out byte type)
		{
			MemoryStream message = new MemoryStream();
			byte[] header = new byte[8];
			do
			{
				ReadExactly(stream, header);
				byte[] data = new byte[(header[2] << 8 | header[3]) - 8];
				ReadExactly(stream, data);
				message.Write(data, 0, data.Length);
			}
			while ((header[1] & 1) == 0);
			type = header[0];
			return message.ToArray();
		}

		private static void ReadExactly(Stream stream, byte[] buffer)
		{
			for (int at = 0; at < buffer.Length;)
			{
				int read = stream.Read(buffer, at, buffer.Length - at);
				if (read == 0)
				{
					throw new IOException("The client closed the connection.");
				}
				at += read;
			}
		}

		/// <summary>
		/// Sends a reply cut into packets of the negotiated size, the last one marked end of message.
		/// </summary>
		private static void Send(Stream stream, byte[] reply, int packetSize)
		{
			int at = 0;
			byte id = 1;
			do
			{
				int length = Math.Min(packetSize - 8, reply.Length - at);
				bool last = at + length == reply.Length;
				stream.Write(new byte[] { Reply, (byte)(last ? 1 : 0), (byte)((length + 8) >> 8), (byte)(length + 8), 0, 0, id++, 0 }, 0, 8);
				stream.Write(reply, at, length);
				at += length;
			}
			while (at < reply.Length);
		}

		private bool LogIn(BinaryWriter w, Session session, int packetSize)
		{
			if (session.Database.Length == 0)
			{
				session.Database = "master";
			}
			else if (!_engine.Exists(session.Database))
			{
				Error(w, new SqlError(4060, "Cannot open database \"" + session.Database + "\" requested by the login. The login failed."), DoneToken);
				return false;
			}
			byte[] program = Encoding.Unicode.GetBytes("SqlServer");
			w.Write((byte)0xAD);
			w.Write((ushort)(10 + program.Length));
			w.Write(new byte[] { 1, 0x74, 0, 0, 4, (byte)(program.Length / 2) });
			w.Write(program);
			w.Write(new byte[] { 11, 0, 0x0C, 0x38 });
			EnvChange(w, 1, session.Database);
			w.Write(new byte[] { 0xE3, 8, 0, 7, 5 });
			w.Write(TdsType.Collation);
			w.Write((byte)0);
			EnvChange(w, 4, packetSize.ToString());
			Done(w, DoneToken, 0, 0);
			return true;
		}

		private static void EnvChange(BinaryWriter w, byte type, string value)
		{
			w.Write((byte)0xE3);
			w.Write((ushort)(3 + 4 * value.Length));
			w.Write(type);
			BVarChar(w, value);
			BVarChar(w, value);
		}

		private static void BVarChar(BinaryWriter w, string value)
		{
			w.Write((byte)value.Length);
			w.Write(Encoding.Unicode.GetBytes(value));
		}

		private static void Done(BinaryWriter w, byte token, ushort status, long count)
		{
			w.Write(token);
			w.Write(status);
			w.Write((ushort)0);
			w.Write(count);
		}

		/// <summary>
		/// An ERROR token, then the DONE (or DONEPROC) that ends the reply with its error bit.
		/// </summary>
		private static void Error(BinaryWriter w, SqlError error, byte doneToken)
		{
			byte[] message = Encoding.Unicode.GetBytes(error.Message);
			byte[] server = Encoding.Unicode.GetBytes("SqlServer");
			w.Write((byte)0xAA);
			w.Write((ushort)(4 + 1 + 1 + 2 + message.Length + 1 + server.Length + 1 + 4));
			w.Write(error.Number);
			w.Write((byte)1);
			// Only 4060 gets severity 11 and every other number gets 16, while SQL Server gives
			// each error its own severity.
			w.Write((byte)(error.Number == 4060 ? 11 : 16));
			w.Write((ushort)error.Message.Length);
			w.Write(message);
			w.Write((byte)(server.Length / 2));
			w.Write(server);
			w.Write((byte)0);
			// The line number is always 1, unlike SQL Server, which reports the line of the batch
			// that failed.
			w.Write(1);
			Done(w, doneToken, 0x02, 0);
		}

		/// <summary>
		/// Runs a batch and writes each result (COLMETADATA, ROW tokens, DONE), then the final DONE;
		/// an error ends the batch with an ERROR token.
		/// </summary>
		private void Execute(BinaryWriter w, Session session, string text, byte doneToken)
		{
			try
			{
				foreach (Result result in _engine.Run(session, text))
				{
					WriteRows(w, result.Table, result.Rows);
					Done(w, doneToken, (ushort)(result.Rows ? 0x11 : 0x01), result.Rows ? result.Table.Rows.Count : 0);
				}
				Done(w, doneToken, 0, 0);
			}
			catch (SqlError error)
			{
				Error(w, error, doneToken);
			}
		}

		private static void WriteRows(BinaryWriter w, DataTable table, bool rows)
		{
			List<TdsType> types = new List<TdsType>();
			w.Write((byte)0x81);
			w.Write((ushort)table.Columns.Count);
			foreach (DataColumn column in table.Columns)
			{
				TdsType type = TdsType.FromSql((string)column.ExtendedProperties["SqlType"], column.AllowDBNull);
				types.Add(type);
				w.Write(0);
				w.Write((ushort)((column.AllowDBNull ? 0x01 : 0) | 0x04 | (column.AutoIncrement ? 0x10 : 0)));
				type.WriteInfo(w);
				BVarChar(w, column.ColumnName);
			}
			if (rows)
			{
				foreach (DataRow row in table.Rows)
				{
					w.Write((byte)0xD1);
					for (int i = 0; i < types.Count; i++)
					{
						types[i].WriteValue(w, row[i]);
					}
				}
			}
		}

		/// <summary>
		/// An sp_executesql RPC: @stmt, @params, then the values, each an NVARCHAR.
		/// </summary>
		private void ExecuteRpc(BinaryWriter w, Session session, byte[] message)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
			r.ReadBytes(r.ReadInt32() - 4);
			// Only sp_executesql, sent by its procedure ID 10, is run; any other procedure, by
			// name or ID, gets error 2812 here, though SQL Server would run it.
			if (r.ReadUInt16() != 0xFFFF || r.ReadUInt16() != 10)
			{
				Error(w, new SqlError(2812, "Could not find stored procedure."), DoneProcToken);
				return;
			}
			r.ReadUInt16();
			List<string> names = new List<string>();
			List<string> values = new List<string>();
			while (r.BaseStream.Position < message.Length)
			{
				names.Add(new string(r.ReadChars(r.ReadByte())));
				r.ReadByte();
				TdsType type = TdsType.ReadInfo(r);
				// Each value is kept only as a string, so a parameter of another type, such as an
				// int, becomes null here, where SQL Server keeps the typed value.
				values.Add(type.ReadValue(r) as string);
			}
			session.Parameters.Clear();
			for (int i = 2; i < names.Count; i++)
			{
				session.Parameters[names[i]] = values[i];
			}
			Execute(w, session, values[0], DoneProcToken);
		}

		/// <summary>
		/// A BULK_LOAD message: COLMETADATA, ROW tokens, DONE; the rows go to the table named by the
		/// last insert bulk.
		/// </summary>
		private void Load(BinaryWriter w, Session session, byte[] message)
		{
			BinaryReader r = new BinaryReader(new MemoryStream(message), Encoding.Unicode);
			List<string> columns = new List<string>();
			List<TdsType> types = new List<TdsType>();
			List<object[]> rows = new List<object[]>();
			for (byte token = r.ReadByte(); token != DoneToken; token = r.ReadByte())
			{
				if (token == 0x81)
				{
					for (int count = r.ReadUInt16(); count > 0; count--)
					{
						r.ReadBytes(6);
						types.Add(TdsType.ReadInfo(r));
						columns.Add(new string(r.ReadChars(r.ReadByte())));
					}
				}
				else
				{
					object[] row = new object[types.Count];
					for (int i = 0; i < row.Length; i++)
					{
						row[i] = types[i].ReadValue(r);
					}
					rows.Add(row);
				}
			}
			try
			{
				Done(w, DoneToken, 0x10, _engine.Insert(session, columns, rows));
			}
			catch (SqlError error)
			{
				Error(w, error, DoneToken);
			}
		}
	}
}
