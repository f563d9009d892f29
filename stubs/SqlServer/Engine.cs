// Stand-in for Microsoft SQL Server (stubs/SqlServer): runs the statements that dotSqlCopy and stubs/Smo
// send, and no others, against databases kept as one DataSet XML file each (with its schema) in a data
// folder. A column keeps its SQL type in the extended property SqlType, its nullability in AllowDBNull
// and IDENTITY in AutoIncrement; a table keeps its schema in the extended property Schema, dbo where it
// has none. A table's name is one in the database, whatever its schema.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace SqlServer
{
	/// <summary>
	/// An error that reaches the client as an ERROR token, with SQL Server's number and message.
	/// </summary>
	public class SqlError : Exception
	{
		public SqlError(int number, string message) : base(message)
		{
			Number = number;
		}

		public int Number { get; private set; }
	}

	/// <summary>
	/// One result of a statement: a rowset, or its column metadata only where Rows is false.
	/// </summary>
	public class Result
	{
		public DataTable Table;
		public bool Rows = true;
	}

	public class Engine
	{
		private const string Name = @"(?:\[(?:[^\]]|\]\])*\]|[\w#@$]+)(?:\s*\.\s*(?:\[(?:[^\]]|\]\])*\]|[\w#@$]+)?)*";
		private static readonly Regex Blank = new Regex(@"\G[\s;]*");
		private static readonly Regex NamePart = new Regex(@"\[((?:[^\]]|\]\])*)\]|([\w#@$]+)");
		private static readonly Regex Column = new Regex(@"\G\s*(?<name>" + Name + @")\s+\[?(?<type>\w+)\]?(?:\s*\((?<size>[^)]*)\))?(?<identity>\s+IDENTITY\s*\(\s*-?\d+\s*,\s*-?\d+\s*\))?\s+(?<not>NOT\s+)?NULL\s*(?:,|$)", RegexOptions.IgnoreCase);
		private readonly List<KeyValuePair<Regex, Action<Session, Match, List<Result>>>> _statements = new List<KeyValuePair<Regex, Action<Session, Match, List<Result>>>>();
		private readonly string _folder;

		public Engine(string folder)
		{
			_folder = folder;
			Add(@"SET\s+FMTONLY\s+(ON|OFF)", delegate(Session s, Match m, List<Result> results) { s.FmtOnly = m.Groups[1].Value.ToUpperInvariant() == "ON"; });
			Add(@"select\s+@@trancount", delegate(Session s, Match m, List<Result> results) { results.Add(Rowset("int", new object[] { 0 })); });
			Add(@"SELECT\s+name\s+FROM\s+sys\.databases\s+WHERE\s+name\s*=\s*(@\w+)", SelectDatabases);
			Add(@"SELECT\s+name\s*,\s*SCHEMA_NAME\s*\(\s*schema_id\s*\)\s+FROM\s+sys\.tables(?:\s+WHERE\s+name\s*=\s*(@\w+)\s+AND\s+SCHEMA_NAME\s*\(\s*schema_id\s*\)\s*=\s*(@\w+))?(\s+ORDER\s+BY\s+name)?", SelectTables);
			Add(@"SELECT\s+\*\s+FROM\s+(" + Name + ")", SelectAll);
			Add(@"exec\s+\.\.sp_tablecollations_100\s+N'((?:[^']|'')*)'", TableCollations);
			Add(@"IF\s+EXISTS\s*\(\s*SELECT\s+\*\s+FROM\s+sys\.objects\s+WHERE\s+object_id\s*=\s*OBJECT_ID\s*\(\s*(@\w+)\s*\)\s+AND\s+type\s+in\s*\(\s*N'U'\s*\)\s*\)\s*DROP\s+TABLE\s+(" + Name + ")", DropIfExists);
			Add(@"CREATE\s+TABLE\s+(" + Name + @")\s*\(((?:[^()]|\([^()]*\))*)\)(?:\s*ON\s+\[PRIMARY\])?", CreateTable);
			Add(@"insert\s+bulk\s+(" + Name + @")\s*\((?:[^()]|\([^()]*\))*\)(?:\s*with\s*\([^)]*\))?", InsertBulk);
		}

		private void Add(string pattern, Action<Session, Match, List<Result>> run)
		{
			_statements.Add(new KeyValuePair<Regex, Action<Session, Match, List<Result>>>(new Regex(@"\G" + pattern, RegexOptions.IgnoreCase), run));
		}

		public bool Exists(string database)
		{
			return File.Exists(PathOf(database));
		}

		private string PathOf(string database)
		{
			return Path.Combine(_folder, database + ".xml");
		}

		/// <summary>
		/// Runs a batch, statement after statement, and gives the results it made. Each call reads
		/// the session's database from its file and writes it back when a statement changed it.
		/// </summary>
		public List<Result> Run(Session session, string batch)
		{
			List<Result> results = new List<Result>();
			lock (this)
			{
				session.Data = Load(session.Database);
				session.Changed = false;
				int at = Blank.Match(batch).Length;
				while (at < batch.Length)
				{
					Match found = null;
					foreach (KeyValuePair<Regex, Action<Session, Match, List<Result>>> statement in _statements)
					{
						Match m = statement.Key.Match(batch, at);
						if (m.Success)
						{
							statement.Value(session, m, results);
							found = m;
							break;
						}
					}
					if (found == null)
					{
						string near = batch.Substring(at).Split(' ', '\r', '\n', '\t')[0];
						throw new SqlError(102, "Incorrect syntax near '" + near + "'.");
					}
					at = found.Index + found.Length;
					at += Blank.Match(batch, at).Length;
				}
				if (session.Changed)
				{
					Save(session);
				}
			}
			return results;
		}

		/// <summary>
		/// Adds rows that a BULK_LOAD brought to the table named by the last insert bulk.
		/// </summary>
		public int Insert(Session session, List<string> columns, List<object[]> rows)
		{
			lock (this)
			{
				session.Data = Load(session.Database);
				DataTable table = Find(session, session.BulkTable);
				foreach (object[] values in rows)
				{
					DataRow row = table.NewRow();
					for (int i = 0; i < columns.Count; i++)
					{
						row[columns[i]] = values[i];
					}
					table.Rows.Add(row);
				}
				Save(session);
				return rows.Count;
			}
		}

		private DataSet Load(string database)
		{
			DataSet data = new DataSet();
			if (Exists(database))
			{
				data.ReadXml(PathOf(database), XmlReadMode.ReadSchema);
			}
			return data;
		}

		private void Save(Session session)
		{
			session.Data.WriteXml(PathOf(session.Database), XmlWriteMode.WriteSchema);
		}

		/// <summary>
		/// The last part of a name such as [dbo].[t] or t, without its brackets.
		/// </summary>
		private static string LastPart(string name)
		{
			return Parts(name)[1];
		}

		private static string SchemaOf(DataTable table)
		{
			return table.ExtendedProperties.ContainsKey("Schema") ? table.ExtendedProperties["Schema"].ToString() : "dbo";
		}

		/// <summary>
		/// The schema and the name of a name such as [ventes].[t], .[t] or t, without their brackets; the
		/// schema is dbo where the name has none.
		/// </summary>
		private static string[] Parts(string name)
		{
			string[] parts = NamePart.Matches(name).Cast<Match>().Select(part => part.Groups[1].Success ? part.Groups[1].Value.Replace("]]", "]") : part.Groups[2].Value).ToArray();
			return new[] { parts.Length > 1 ? parts[parts.Length - 2] : "dbo", parts[parts.Length - 1] };
		}

		/// <summary>
		/// The table that a name such as [ventes].[t] or t stands for, or null.
		/// </summary>
		private static DataTable Lookup(Session session, string name)
		{
			string[] parts = Parts(name);
			return session.Data.Tables.Cast<DataTable>().FirstOrDefault(t => string.Equals(t.TableName, parts[1], StringComparison.OrdinalIgnoreCase) && string.Equals(SchemaOf(t), parts[0], StringComparison.OrdinalIgnoreCase));
		}

		private static DataTable Find(Session session, string name)
		{
			DataTable table = Lookup(session, name);
			if (table == null)
			{
				throw new SqlError(208, "Invalid object name '" + name + "'.");
			}
			return table;
		}

		private static DataColumn NewColumn(string name, string sqlType)
		{
			DataColumn column = new DataColumn(name, TdsType.ClrTypes[Regex.Match(sqlType, @"^\w+").Value]);
			column.ExtendedProperties["SqlType"] = sqlType;
			if (column.DataType == typeof(DateTime))
			{
				column.DateTimeMode = DataSetDateTime.Unspecified;
			}
			return column;
		}

		/// <summary>
		/// A rowset of one column, named name, with a row a value.
		/// </summary>
		private static Result Rowset(string sqlType, IEnumerable<object> values)
		{
			DataTable table = new DataTable();
			table.Columns.Add(NewColumn("name", sqlType));
			foreach (object value in values)
			{
				table.Rows.Add(value);
			}
			return new Result { Table = table };
		}

		private void SelectDatabases(Session s, Match m, List<Result> results)
		{
			string name = s.Parameter(m.Groups[1].Value);
			results.Add(Rowset("nvarchar(128)", Exists(name) ? new object[] { name } : new object[0]));
		}

		private void SelectTables(Session s, Match m, List<Result> results)
		{
			IEnumerable<DataTable> tables = s.Data.Tables.Cast<DataTable>();
			if (m.Groups[1].Success)
			{
				string name = s.Parameter(m.Groups[1].Value);
				string schema = s.Parameter(m.Groups[2].Value);
				tables = tables.Where(t => string.Equals(t.TableName, name, StringComparison.OrdinalIgnoreCase) && string.Equals(SchemaOf(t), schema, StringComparison.OrdinalIgnoreCase));
			}
			Result names = Rowset("nvarchar(128)", new object[0]);
			names.Table.Columns.Add(NewColumn("schema", "nvarchar(128)"));
			foreach (DataTable t in tables.OrderBy(t => t.TableName, StringComparer.OrdinalIgnoreCase))
			{
				names.Table.Rows.Add(t.TableName, SchemaOf(t));
			}
			results.Add(names);
		}

		private void SelectAll(Session s, Match m, List<Result> results)
		{
			results.Add(new Result { Table = Find(s, m.Groups[1].Value), Rows = !s.FmtOnly });
		}

		/// <summary>
		/// One row a column: its id, name, TDS collation and collation name (NULL but for strings).
		/// </summary>
		private void TableCollations(Session s, Match m, List<Result> results)
		{
			DataTable table = Find(s, m.Groups[1].Value.Replace("''", "'"));
			DataTable collations = new DataTable();
			collations.Columns.Add(NewColumn("colid", "int"));
			collations.Columns.Add(NewColumn("name", "nvarchar(128)"));
			collations.Columns.Add(NewColumn("tds_collation", "binary(5)"));
			collations.Columns.Add(NewColumn("collation_name", "nvarchar(128)"));
			foreach (DataColumn column in table.Columns)
			{
				bool text = column.DataType == typeof(string);
				collations.Rows.Add(column.Ordinal + 1, column.ColumnName, text ? TdsType.Collation : null, text ? "SQL_Latin1_General_CP1_CI_AS" : null);
			}
			results.Add(new Result { Table = collations });
		}

		private void DropIfExists(Session s, Match m, List<Result> results)
		{
			if (Lookup(s, s.Parameter(m.Groups[1].Value)) != null)
			{
				s.Data.Tables.Remove(Find(s, m.Groups[2].Value));
				s.Changed = true;
			}
		}

		private void CreateTable(Session s, Match m, List<Result> results)
		{
			string[] parts = Parts(m.Groups[1].Value);
			string name = parts[1];
			if (s.Data.Tables.Contains(name))
			{
				throw new SqlError(2714, "There is already an object named '" + name + "' in the database.");
			}
			DataTable table = new DataTable(name);
			table.ExtendedProperties["Schema"] = parts[0];
			string body = m.Groups[2].Value.Trim();
			for (Match c = Column.Match(body); c.Success && c.Length > 0; c = Column.Match(body, c.Index + c.Length))
			{
				string type = c.Groups["type"].Value.ToLowerInvariant();
				if (!TdsType.ClrTypes.ContainsKey(type))
				{
					throw new SqlError(2715, "Column, parameter, or variable #" + (table.Columns.Count + 1) + ": Cannot find data type " + type + ".");
				}
				DataColumn column = NewColumn(LastPart(c.Groups["name"].Value), c.Groups["size"].Success ? type + "(" + Regex.Replace(c.Groups["size"].Value, @"\s", "") + ")" : type);
				column.AllowDBNull = !c.Groups["not"].Success;
				column.AutoIncrement = c.Groups["identity"].Success;
				if (type.EndsWith("char") && c.Groups["size"].Success)
				{
					column.MaxLength = int.Parse(c.Groups["size"].Value);
				}
				table.Columns.Add(column);
				if (c.Index + c.Length == body.Length)
				{
					s.Data.Tables.Add(table);
					s.Changed = true;
					return;
				}
			}
			throw new SqlError(102, "Incorrect syntax near '" + name + "'.");
		}

		private void InsertBulk(Session s, Match m, List<Result> results)
		{
			s.BulkTable = m.Groups[1].Value;
			Find(s, s.BulkTable);
		}
	}
}
