// Stand-in for Microsoft SQL Server (stubs/SqlServer): the TDS form of the column types it keeps, each
// written and read as TYPE_INFO and as a value, in results and in BULK_LOAD rows alike.
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;

namespace SqlServer
{
	public class TdsType
	{
		private const byte IntN = 0x26, BitN = 0x68, DecimalN = 0x6A, NumericN = 0x6C, FloatN = 0x6D, DateTimeN = 0x6F;
		private const byte NVarChar = 0xE7, VarChar = 0xA7, Binary = 0xAD;
		/// <summary>
		/// The collation of every string: LCID 0x0409, SQL_Latin1_General_CP1_CI_AS (code page 1252).
		/// </summary>
		public static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 };
		private static readonly Encoding Latin1 = Encoding.GetEncoding(1252);
		private static readonly DateTime Epoch = new DateTime(1900, 1, 1);

		/// <summary>
		/// The CLR type that keeps each SQL type's values.
		/// </summary>
		public static readonly Dictionary<string, Type> ClrTypes = new Dictionary<string, Type>(StringComparer.OrdinalIgnoreCase)
		{
			{ "int", typeof(int) }, { "bigint", typeof(long) }, { "bit", typeof(bool) }, { "decimal", typeof(decimal) },
			{ "numeric", typeof(decimal) }, { "float", typeof(double) }, { "datetime", typeof(DateTime) },
			{ "nvarchar", typeof(string) }, { "varchar", typeof(string) }, { "binary", typeof(byte[]) },
		};

		/// <summary>
		/// The fixed-length tokens (INT4, INT8, BIT, FLT8, DATETIME) that NOT NULL columns use: each
		/// with its nullable token and length, and its values without a length prefix.
		/// </summary>
		private static readonly byte[][] Fixed = { new byte[] { 0x38, IntN, 4 }, new byte[] { 0x7F, IntN, 8 }, new byte[] { 0x32, BitN, 1 }, new byte[] { 0x3E, FloatN, 8 }, new byte[] { 0x3D, DateTimeN, 8 } };

		private static readonly Regex Declared = new Regex(@"^(\w+)(?:\((\d+)(?:,\s*(\d+))?\))?$");

		private byte _token;
		private byte[] _fixed;
		private int _length;
		private byte _precision;
		private byte _scale;

		/// <summary>
		/// The type of a column declared as e.g. "int", "nvarchar(50)" or "decimal(10,2)".
		/// </summary>
		public static TdsType FromSql(string declared, bool nullable)
		{
			Match m = Declared.Match(declared);
			string name = m.Groups[1].Value.ToLowerInvariant();
			int size = m.Groups[2].Success ? int.Parse(m.Groups[2].Value) : 0;
			TdsType t = new TdsType();
			switch (name)
			{
				case "int": t._token = IntN; t._length = 4; break;
				case "bigint": t._token = IntN; t._length = 8; break;
				case "bit": t._token = BitN; t._length = 1; break;
				case "float": t._token = FloatN; t._length = 8; break;
				case "datetime": t._token = DateTimeN; t._length = 8; break;
				case "nvarchar": t._token = NVarChar; t._length = 2 * size; break;
				case "varchar": t._token = VarChar; t._length = size; break;
				case "binary": t._token = Binary; t._length = size; break;
				// Any type not matched above, such as date or uniqueidentifier, is treated as
				// decimal with precision 18 and scale 0 unless given; SQL Server keeps each such
				// type as its own.
				default:
					t._token = DecimalN;
					// The length is always 17, where SQL Server sizes a decimal by its precision:
					// 5 bytes up to precision 9, then 9, 13 and 17.
					t._length = 17;
					t._precision = (byte)(m.Groups[2].Success ? size : 18);
					t._scale = (byte)(m.Groups[3].Success ? int.Parse(m.Groups[3].Value) : 0);
					break;
			}
			if (!nullable)
			{
				t._fixed = Array.Find(Fixed, f => f[1] == t._token && f[2] == t._length);
			}
			return t;
		}

		public static TdsType ReadInfo(BinaryReader r)
		{
			TdsType t = new TdsType();
			t._token = r.ReadByte();
			t._fixed = Array.Find(Fixed, f => f[0] == t._token);
			if (t._fixed != null)
			{
				t._token = t._fixed[1];
				t._length = t._fixed[2];
			}
			else if (t.LongLength)
			{
				t._length = r.ReadUInt16();
				if (t._token != Binary)
				{
					r.ReadBytes(Collation.Length);
				}
			}
			else
			{
				t._length = r.ReadByte();
				if (t._token == NumericN)
				{
					// SqlBulkCopy sends decimal columns as NUMERICN.
					t._token = DecimalN;
				}
				if (t._token == DecimalN)
				{
					t._precision = r.ReadByte();
					t._scale = r.ReadByte();
				}
			}
			return t;
		}

		/// <summary>
		/// Whether the length is a USHORT (strings and binary) rather than a byte.
		/// </summary>
		private bool LongLength
		{
			get { return _token == NVarChar || _token == VarChar || _token == Binary; }
		}

		public void WriteInfo(BinaryWriter w)
		{
			if (_fixed != null)
			{
				w.Write(_fixed[0]);
				return;
			}
			w.Write(_token);
			if (LongLength)
			{
				w.Write((ushort)_length);
				if (_token != Binary)
				{
					// Every string column is described with this one collation, while SQL Server
					// sends each column's own collation.
					w.Write(Collation);
				}
			}
			else
			{
				w.Write((byte)_length);
				if (_token == DecimalN)
				{
					w.Write(_precision);
					w.Write(_scale);
				}
			}
		}

		public void WriteValue(BinaryWriter w, object value)
		{
			if (value == null || value is DBNull)
			{
				if (LongLength)
				{
					w.Write(ushort.MaxValue);
				}
				else
				{
					w.Write((byte)0);
				}
				return;
			}
			byte[] data;
			switch (_token)
			{
				case IntN: data = _length == 8 ? BitConverter.GetBytes(Convert.ToInt64(value)) : BitConverter.GetBytes(Convert.ToInt32(value)); break;
				case BitN: data = new byte[] { (byte)(Convert.ToBoolean(value) ? 1 : 0) }; break;
				case FloatN: data = BitConverter.GetBytes(Convert.ToDouble(value)); break;
				case DateTimeN:
					DateTime d = Convert.ToDateTime(value);
					data = new byte[8];
					BitConverter.GetBytes((d.Date - Epoch).Days).CopyTo(data, 0);
					BitConverter.GetBytes((uint)Math.Round(d.TimeOfDay.TotalMilliseconds * 0.3)).CopyTo(data, 4);
					break;
				case NVarChar: data = Encoding.Unicode.GetBytes((string)value); break;
				case VarChar: data = Latin1.GetBytes((string)value); break;
				case Binary: data = (byte[])value; break;
				default:
					SqlDecimal number = SqlDecimal.ConvertToPrecScale(new SqlDecimal(Convert.ToDecimal(value)), _precision, _scale);
					data = new byte[17];
					data[0] = (byte)(number.IsPositive ? 1 : 0);
					for (int i = 0; i < 4; i++)
					{
						BitConverter.GetBytes(number.Data[i]).CopyTo(data, 1 + 4 * i);
					}
					break;
			}
			if (LongLength)
			{
				w.Write((ushort)data.Length);
			}
			else if (_fixed == null)
			{
				w.Write((byte)data.Length);
			}
			w.Write(data);
		}

		/// <summary>
		/// Reads a value; one of maximum length 0xFFFF comes in PLP chunks.
		/// </summary>
		public object ReadValue(BinaryReader r)
		{
			byte[] data;
			if (_fixed != null)
			{
				data = r.ReadBytes(_length);
			}
			else if (LongLength && _length == ushort.MaxValue)
			{
				if (r.ReadUInt64() == ulong.MaxValue)
				{
					return DBNull.Value;
				}
				MemoryStream chunks = new MemoryStream();
				for (int chunk = r.ReadInt32(); chunk > 0; chunk = r.ReadInt32())
				{
					chunks.Write(r.ReadBytes(chunk), 0, chunk);
				}
				data = chunks.ToArray();
			}
			else
			{
				int prefix = LongLength ? r.ReadUInt16() : r.ReadByte();
				if (prefix == (LongLength ? ushort.MaxValue : 0))
				{
					return DBNull.Value;
				}
				data = r.ReadBytes(prefix);
			}
			switch (_token)
			{
				case IntN: return data.Length == 8 ? BitConverter.ToInt64(data, 0) : (object)BitConverter.ToInt32(data, 0);
				case BitN: return data[0] != 0;
				case FloatN: return BitConverter.ToDouble(data, 0);
				case DateTimeN:
					return Epoch.AddDays(BitConverter.ToInt32(data, 0)).AddMilliseconds(Math.Round(BitConverter.ToUInt32(data, 4) / 0.3));
				case NVarChar: return Encoding.Unicode.GetString(data);
				case VarChar: return Latin1.GetString(data);
				case DecimalN:
					int[] parts = new int[4];
					for (int i = 0; i < (data.Length - 1) / 4; i++)
					{
						parts[i] = BitConverter.ToInt32(data, 1 + 4 * i);
					}
					return new SqlDecimal(_precision, _scale, data[0] == 1, parts).Value;
				default: return data;
			}
		}
	}
}
