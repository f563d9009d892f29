// Stand-in for SQL Server Management Objects (Microsoft.SqlServer.Management.Common and .Smo): the
// package served runs on Microsoft.Data.SqlClient, whose net48 build needs a Windows-native library,
// and reads a real SQL Server's catalog. This one has only the members that the program calls, and asks
// the server through System.Data.SqlClient with plain T-SQL, values as parameters.
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Text;
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Common
{
	public class ServerConnection
	{
		private readonly string _serverInstance;
		private readonly string _userName;
		private readonly string _password;

		public ServerConnection(string serverInstance, string userName, string password)
		{
			_serverInstance = serverInstance;
			_userName = userName;
			_password = password;
		}

		/// <summary>
		/// Opens a connection to the server, in the given database where it is not null.
		/// </summary>
		internal SqlConnection Open(string database)
		{
			SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
			builder.DataSource = _serverInstance;
			builder.UserID = _userName;
			builder.Password = _password;
			if (database != null)
			{
				builder.InitialCatalog = database;
			}
			SqlConnection connection = new SqlConnection(builder.ConnectionString);
			connection.Open();
			return connection;
		}

		/// <summary>
		/// Runs a query and gives its rows, a string a column; @name and @schema take the values name
		/// and schema where they are not null.
		/// </summary>
		internal List<string[]> ReadRows(string database, string query, string name, string schema)
		{
			List<string[]> rows = new List<string[]>();
			using (SqlConnection connection = Open(database))
			using (SqlCommand command = new SqlCommand(query, connection))
			{
				if (name != null)
				{
					command.Parameters.AddWithValue("@name", name);
				}
				if (schema != null)
				{
					command.Parameters.AddWithValue("@schema", schema);
				}
				using (SqlDataReader reader = command.ExecuteReader())
				{
					while (reader.Read())
					{
						string[] row = new string[reader.FieldCount];
						for (int i = 0; i < row.Length; i++)
						{
							row[i] = reader.GetString(i);
						}
						rows.Add(row);
					}
				}
			}
			return rows;
		}
	}
}

namespace Microsoft.SqlServer.Management.Smo
{
	public interface IScriptable
	{
		void Script(ScriptingOptions scriptingOptions);
	}

	public abstract class NamedSmoObject
	{
		public string Name { get; protected set; }
	}

	public class Server
	{
		public Server(ServerConnection serverConnection)
		{
			Databases = new DatabaseCollection(serverConnection);
		}

		public DatabaseCollection Databases { get; private set; }
	}

	public class DatabaseCollection
	{
		private readonly ServerConnection _connection;

		internal DatabaseCollection(ServerConnection connection)
		{
			_connection = connection;
		}

		/// <summary>
		/// The database of that name, or null where the server has none.
		/// </summary>
		public Database this[string name]
		{
			get
			{
				List<string[]> found = _connection.ReadRows(null, "SELECT name FROM sys.databases WHERE name = @name", name, null);
				return found.Count == 0 ? null : new Database(_connection, found[0][0]);
			}
		}
	}

	public class Database : NamedSmoObject
	{
		private readonly ServerConnection _connection;

		internal Database(ServerConnection connection, string name)
		{
			_connection = connection;
			Name = name;
			Tables = new TableCollection(this);
		}

		public TableCollection Tables { get; private set; }

		internal ServerConnection Connection
		{
			get { return _connection; }
		}

		public void ExecuteNonQuery(string sqlCommand)
		{
			using (SqlConnection connection = _connection.Open(Name))
			using (SqlCommand command = new SqlCommand(sqlCommand, connection))
			{
				command.ExecuteNonQuery();
			}
		}
	}

	/// <summary>
	/// The user tables of a database, in name order; a table is looked up by its name and schema, dbo
	/// where none is given.
	/// </summary>
	public class TableCollection : IEnumerable
	{
		private readonly Database _database;

		internal TableCollection(Database database)
		{
			_database = database;
		}

		public Table this[string name]
		{
			get { return this[name, "dbo"]; }
		}

		public Table this[string name, string schema]
		{
			get
			{
				List<string[]> found = _database.Connection.ReadRows(_database.Name, "SELECT name, SCHEMA_NAME(schema_id) FROM sys.tables WHERE name = @name AND SCHEMA_NAME(schema_id) = @schema", name, schema);
				return found.Count == 0 ? null : new Table(_database, found[0][0], found[0][1]);
			}
		}

		public IEnumerator GetEnumerator()
		{
			List<Table> tables = new List<Table>();
			foreach (string[] row in _database.Connection.ReadRows(_database.Name, "SELECT name, SCHEMA_NAME(schema_id) FROM sys.tables ORDER BY name", null, null))
			{
				tables.Add(new Table(_database, row[0], row[1]));
			}
			return tables.GetEnumerator();
		}
	}

	public class Table : NamedSmoObject, IScriptable
	{
		private readonly Database _database;

		internal Table(Database database, string name, string schema)
		{
			_database = database;
			Name = name;
			Schema = schema;
		}

		public string Schema { get; private set; }

		/// <summary>
		/// The schema and the name, each in brackets: [dbo].[t].
		/// </summary>
		public override string ToString()
		{
			return "[" + Schema.Replace("]", "]]") + "].[" + Name.Replace("]", "]]") + "]";
		}

		/// <summary>
		/// Writes the table's CREATE TABLE statement to the options' file, from the column metadata
		/// of a query that returns no rows.
		/// </summary>
		public void Script(ScriptingOptions scriptingOptions)
		{
			DataTable columns;
			using (SqlConnection connection = _database.Connection.Open(_database.Name))
			using (SqlCommand command = new SqlCommand("SELECT * FROM " + this, connection))
			using (SqlDataReader reader = command.ExecuteReader(CommandBehavior.SchemaOnly))
			{
				columns = reader.GetSchemaTable();
			}

			List<string> lines = new List<string>();
			foreach (DataRow column in columns.Rows)
			{
				string type = column["DataTypeName"].ToString();
				string line = "\t[" + column["ColumnName"].ToString().Replace("]", "]]") + "] [" + type + "]";
				if (type == "decimal" || type == "numeric")
				{
					line += "(" + column["NumericPrecision"] + ", " + column["NumericScale"] + ")";
				}
				else if (type.EndsWith("char") || type.EndsWith("binary"))
				{
					line += "(" + column["ColumnSize"] + ")";
				}
				if ((bool)column["IsIdentity"])
				{
					line += " IDENTITY(1,1)";
				}
				lines.Add(line + ((bool)column["AllowDBNull"] ? " NULL" : " NOT NULL"));
			}

			StringBuilder script = new StringBuilder();
			script.Append("CREATE TABLE " + this + "(\r\n");
			script.Append(string.Join(",\r\n", lines));
			script.Append("\r\n) ON [PRIMARY]\r\n\r\n");
			File.WriteAllText(scriptingOptions.FileName, script.ToString(), scriptingOptions.Encoding);
		}
	}

	public class ScriptingOptions
	{
		public Encoding Encoding { get; set; }

		public string FileName { get; set; }

		public bool ScriptDrops { get; set; }

		public bool IncludeDatabaseContext { get; set; }

		public bool IncludeIfNotExists { get; set; }

		public bool ClusteredIndexes { get; set; }

		public bool ExtendedProperties { get; set; }

		public bool Indexes { get; set; }

		public bool NonClusteredIndexes { get; set; }

		public bool Permissions { get; set; }

		public bool Triggers { get; set; }

		public bool DriAll { get; set; }
	}
}
