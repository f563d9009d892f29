// Stand-in for Microsoft SQL Server (stubs/SqlServer): starts the TDS server on 127.0.0.1.
// Usage: SqlServer.exe DATA_FOLDER [PORT]; each database is DATA_FOLDER/NAME.xml, the port is 1433 by default.
using System;
using System.Threading;

namespace SqlServer
{
	public static class Program
	{
		public static void Main(string[] args)
		{
			TdsServer server = new TdsServer(args[0], args.Length > 1 ? int.Parse(args[1]) : 1433);
			server.Start();
			Console.WriteLine("SqlServer: 127.0.0.1," + server.Port + ", databases in " + args[0]);
			Thread.Sleep(Timeout.Infinite);
		}
	}
}
