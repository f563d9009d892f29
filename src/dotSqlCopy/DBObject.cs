/*
 * Wraps one SMO named object and produces its creation script as text. The boolean properties are
 * copied into the SMO ScriptingOptions, so they must be set before GenerateScript. Each call
 * rebuilds Definition and the line list from scratch. The script is written to the temporary file
 * out.txt in the working directory, read back line by line, and then deleted, even when scripting
 * fails.
 */
using System;
using System.Text;
using Microsoft.SqlServer.Management.Smo;
using System.IO;

namespace dotSqlCopy
{
    public class DBObject
    {
        public DBObject(NamedSmoObject smoObject)
        {
            _smoObject = smoObject;
            // Type is the runtime SMO class name; for example, a table gives "Table".
            _objectType = _smoObject.GetType().Name;
        }

        private string _objectDef;
        private NamedSmoObject _smoObject;
        private string _objectType;
        /// <summary>
        /// The lines of the last script, as in Definition.
        /// </summary>
        private System.Collections.ArrayList _arrayDef = new System.Collections.ArrayList();
        /// <summary>
        /// Every scripting flag defaults to true, so an untouched object is scripted with its
        /// indexes, triggers, permissions and extended properties.
        /// </summary>
        private bool _ClusteredIndexes = true;
        private bool _ExtendedProperties = true;
        private bool _Indexes = true;
        private bool _NonClusteredIndexes = true;
        private bool _Permissions = true;
        private bool _Triggers = true;

        public string Name
        {
            get { return _smoObject.Name;  }
        }

        public string Type
        {
            get { return _objectType; }
        }

        public string Definition
        {
            get { return _objectDef; }
        }

        /// <summary>
        /// This returns the same list instance, which each GenerateScript clears and refills, so a
        /// reference held by a caller sees the newest script.
        /// </summary>
        public System.Collections.ArrayList DefinationArray
        {
            get
            {
                return _arrayDef;
            }
        }

        public bool ClusteredIndexes
        {
            get { return _ClusteredIndexes; }
            set { _ClusteredIndexes = value; }
        }

        public bool ExtendedProperties
        {
            get { return _ExtendedProperties; }
            set { _ExtendedProperties = value; }
        }

        public bool Indexes
        {
            get { return _Indexes; }
            set { _Indexes = value; }
        }

        public bool NonClusteredIndexes
        {
            get { return _NonClusteredIndexes; }
            set { _NonClusteredIndexes = value; }
        }

        public bool Permissions
        {
            get { return _Permissions; }
            set { _Permissions = value; }
        }

        public bool Triggers
        {
            get { return _Triggers; }
            set { _Triggers = value; }
        }

        public void GenerateScript()
        {
            ScriptObject();
        }

        private void ScriptObject()
        {
            try
            {
                string outFile = "out.txt";

                // The results are reset before scripting, so if Script throws, Definition is empty
                // rather than holding the previous script.
                _objectDef = string.Empty;
                _arrayDef.Clear();

                ScriptingOptions options = new ScriptingOptions();
                options.Encoding = System.Text.Encoding.UTF8;
                options.ScriptDrops = false;
                options.IncludeDatabaseContext = false;
                options.IncludeIfNotExists = false;
                // Setting FileName makes SMO write the script into this file, and the reading loop
                // below depends on that file.
                options.FileName = outFile;
                options.ClusteredIndexes = _ClusteredIndexes;
                options.ExtendedProperties = _ExtendedProperties;
                options.Indexes = _Indexes;
                options.NonClusteredIndexes = _NonClusteredIndexes;
                options.Permissions = _Permissions;
                options.Triggers = _Triggers;

                // DriAll also scripts the declarative integrity constraints, such as keys, checks
                // and defaults.
                options.DriAll = true;

                // If the object is not IScriptable, the as cast gives null and Script throws, but
                // the finally block still runs.
                IScriptable scriptObject = _smoObject as Microsoft.SqlServer.Management.Smo.IScriptable;
                scriptObject.Script(options);

                string str;

                using (StreamReader sr = new StreamReader(outFile))
                {
                    while ((str = sr.ReadLine()) != null)
                    {
                        // Blank lines are skipped, so the script holds only lines with text.
                        if (str.Trim().Length > 0)
                        {
                            // A line "CREATE TABLE t" becomes "CREATE TABLE t\r\n".
                            string s = str + "\r\n";
                            _objectDef += s;

                            _arrayDef.Add(s);
                        }
                    }
                }
            }
            finally
            {
                // There is no catch, so any exception still reaches the caller after the temporary
                // file is removed.
                if (File.Exists("out.txt"))
                {
                    File.Delete("out.txt");
                }
            }
        }
    }
}
