// Stand-in for SQL Server, for tests and the example only: a small server on 127.0.0.1 that speaks
// SQL Server's wire protocol (TDS) to the real System.Data.SqlClient and hands the SQL to SQLite.
// It knows only what src/schema.sql and the SQL of src/ use.
using System;

public class Program
{
    static void Main(string[] args)
    {
        SqlServer server = new SqlServer(int.Parse(args[0]), args[1]);
        Console.WriteLine("SQL Server stand-in listening on 127.0.0.1:" + args[0]);
        server.Run();
    }
}
