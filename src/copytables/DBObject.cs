/*
 * Scripts one SQL Server object through SMO and keeps the result as text. The six flags choose
 * which parts the script includes. GenerateScript copies them into the scripting options, has SMO
 * write the script to a scratch file, then reads that file back. Each non-blank line goes into
 * both Definition and DefinationArray. The flags must be set before GenerateScript is called,
 * since later changes only affect the next run.
 */
using System;
using System.Text;
using System.IO;
using System.Collections;
using Microsoft.SqlServer.Management.Smo;


namespace copytables
{
	/// <summary>
	/// Database objects eg table, procedure, view, trigger, function etc.
	/// </summary>
	public class DBObject
	{
		private string _objectDef;
		private NamedSmoObject _smoObject;
		private string _objectType;
		private ArrayList _arrayDef = new ArrayList();

		private Boolean _ClusteredIndexes = true;
		private Boolean _ExtendedProperties = true;
		private Boolean _Indexes = true;
		private Boolean _NonClusteredIndexes = true;
		private Boolean _Permissions = true;
		private Boolean _Triggers = true;


		/// <summary>
		/// The type name comes from the object's runtime class, so an SMO Table gives "Table"; a
		/// null argument throws here.
		/// </summary>
		public DBObject(NamedSmoObject smoObject)
		{
			this._smoObject = smoObject;
			this._objectType = this._smoObject.GetType().Name;
		}

		#region Properties

		/// <summary>
		/// Object name.
		/// </summary>
		public string Name
		{
			get
			{
				return this._smoObject.Name;
			}
		}

		/// <summary>
		/// Type eg Table, Procdure etc
		/// </summary>
		public string Type
		{
			get
			{
				return this._objectType;
			}
		}
		/// <summary>
		/// Source code.
		/// </summary>
		public string Definition
		{
			get
			{
				// Null until GenerateScript runs; afterwards it is the concatenation of every
				// DefinationArray entry.
				return this._objectDef;
			}
		}

		public ArrayList DefinationArray
		{
			get
			{
				// Returns the same list instance each time, which every GenerateScript run clears
				// and refills in place.
				return this._arrayDef;
			}
		}


		/// <summary>
		/// These flags are read only when ScriptObject builds its options.
		/// </summary>
		public Boolean ClusteredIndexes
		{
			get
			{
				return _ClusteredIndexes;
			}
			set
			{
				_ClusteredIndexes = value;
			}
		}



		public Boolean ExtendedProperties
		{
			get
			{
				return _ExtendedProperties;
			}
			set
			{
				_ExtendedProperties = value;
			}

		}



		public Boolean Indexes
		{
			get
			{
				return _Indexes;
			}
			set
			{
				_Indexes = value;
			}
		}



		public Boolean NonClusteredIndexes
		{
			get
			{
				return _NonClusteredIndexes;
			}
			set
			{
				_NonClusteredIndexes = value;
			}
		}



		public Boolean Permissions
		{
			get
			{
				return _Permissions;
			}
			set
			{
				_Permissions = value;
			}
		}



		public Boolean Triggers
		{
			get
			{
				return _Triggers;
			}
			set
			{
				_Triggers = value;
			}
		}

		#endregion Proporties
		/// <summary>
		/// Generate source/script
		/// </summary>
		public void GenerateScript()
		{
			this.ScriptObject();
		}

		private void ScriptObject()
		{
			try
			{
				string strFileName = "out.txt";
				// Reset first so a failed run leaves Definition and DefinationArray empty rather
				// than holding a previous script.
				this._objectDef = string.Empty;
				this._arrayDef.Clear();


				ScriptingOptions scrptOption = new ScriptingOptions();
				scrptOption.Encoding = Encoding.UTF8;
				scrptOption.ScriptDrops = false;
				scrptOption.IncludeDatabaseContext = false;
				scrptOption.IncludeIfNotExists = false;
				scrptOption.FileName = strFileName;
				scrptOption.ClusteredIndexes = _ClusteredIndexes;
				scrptOption.ExtendedProperties = _ExtendedProperties;
				scrptOption.Indexes = _Indexes;
				scrptOption.NonClusteredIndexes = _NonClusteredIndexes;
				scrptOption.Permissions = _Permissions;
				scrptOption.Triggers = _Triggers;
				scrptOption.DriAll = true;


				// Throws InvalidCastException for an object that is not IScriptable; the finally
				// block still runs.
				IScriptable canScript = (IScriptable)_smoObject;
				// Because FileName is set, the script goes to that file, which is read back below.
				canScript.Script(scrptOption);

				using (StreamReader reader = new StreamReader(strFileName))
				{
					String line;
					string lifilter;

					while ((line = reader.ReadLine()) != null)
					{
						// Lines holding only whitespace are dropped along with empty ones.
						if (line.Trim().Length > 0)
						{
							// Each entry is the line plus CRLF.
							lifilter = line + "\r\n";
							this._objectDef += lifilter;
							this._arrayDef.Add(lifilter);
						}
					}
				}
			}
			finally
			{
				// The file is removed whether scripting succeeded or threw.
				if (File.Exists("out.txt"))
				{
					File.Delete("out.txt");
				}
			}
		}


	}


}
