/*
 * Keeps named configurations in a DataSet that is loaded from the XML schema file and the XML data
 * file in the working directory. Each configuration is a row of the first table, holding a source
 * and a target server, database, user and password. The constructor must run first. AddConfig and
 * DelConfig change the table, then rewrite the whole data file and reload it, so the rows in
 * memory match the file. Lookups by configName take the first match. After Fermer the DataSet is
 * null, and every other member then throws.
 */
using System.Windows.Forms;
using System.Data;
using Microsoft.SqlServer.Management.Smo;
using System.IO;

public class MainConfig
{
	private DataSet _ds = null;

	public MainConfig()
	{
		_ds = new DataSet();

		FileStream fs1 = new FileStream("dreconfigs.xsd", FileMode.Open, FileAccess.Read, FileShare.Read);

		// The schema is read first, so the table and its columns exist before ReadXml fills the
		// rows. If a file is missing, the FileStream constructor throws.
		_ds.ReadXmlSchema(fs1);
		fs1.Close();
		fs1.Dispose();

		FileStream fs2 = new FileStream("dreconfigs.xml", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);

		_ds.ReadXml(fs2);
		fs2.Close();
		fs2.Dispose();
	}

	public void Fermer()
	{
		_ds.Dispose();
		_ds = null;
	}

	public void AddConfig(string cfgName, string cfgfromServer, string cfgfromDatabase, string cfgfromUser, string cfgfromPassword, string cfgtoServer, string cfgtoDatabase, string cfgtoUser, string cfgtoPassword)
	{
		DataRow rw = _ds.Tables[0].NewRow();

		rw["configName"] = cfgName; 
		rw["fromServer"] = cfgfromServer; 
		rw["fromDatabase"] = cfgfromDatabase;
		rw["fromUser"] = cfgfromUser; 
		rw["fromPassword"] = cfgfromPassword;
		rw["toServer"] = cfgtoServer; 
		rw["toDatabase"] = cfgtoDatabase;
		rw["toUser"] = cfgtoUser; 
		rw["toPassword"] = cfgtoPassword;

		_ds.Tables[0].Rows.Add(rw);

		// FileMode.Create truncates the file, so the whole DataSet is written each time, not only
		// the new row.
		FileStream fs2 = new FileStream("dreconfigs.xml", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
		_ds.WriteXml(fs2);
		fs2.Flush();
		fs2.Close();
		fs2.Dispose();

		// Clear empties the rows, and the reload below reads them back from the file that was just
		// written.
		_ds.Clear();
		FileStream fs3 = new FileStream("dreconfigs.xml", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		_ds.ReadXml(fs3);
		fs3.Close();
		fs3.Dispose();
	}

	public void DelConfig(string cfgName)
	{
		foreach(DataRow rw in _ds.Tables[0].Rows)
		{
			if(rw["configName"].ToString() == cfgName)
			{
				// Only the first row with a matching name is deleted. With no match, the file is
				// still rewritten unchanged.
				rw.Delete();
				break;
			}
		}

		// Delete only marks the row as deleted. AcceptChanges removes it, so WriteXml leaves it
		// out.
		_ds.AcceptChanges();

		FileStream fs2 = new FileStream("dreconfigs.xml", FileMode.Create, FileAccess.Write, FileShare.ReadWrite);
		_ds.WriteXml(fs2);
		fs2.Flush();
		fs2.Close();
		fs2.Dispose();

		_ds.Clear();
		FileStream fs3 = new FileStream("dreconfigs.xml", FileMode.Open, FileAccess.Read, FileShare.ReadWrite);
		_ds.ReadXml(fs3);
		fs3.Close();
		fs3.Dispose();
	}

	public DataTable GetConfigs()
	{
		// This returns the live table, so a caller's edits change _ds but reach the file only when
		// AddConfig or DelConfig rewrites it.
		return _ds.Tables[0];
	}

	public DataRow GetConfig(string cfgName)
	{
		// This stays null when no row's configName matches.
		DataRow r = null;

		foreach(DataRow rw in _ds.Tables[0].Rows)
		{
			if(rw["configName"].ToString() == cfgName)
			{
				r = rw;
				break;
			}
		}

		return r;
	}
}
