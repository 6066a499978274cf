using System;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

// Every test class is in this collection: the SQL Server stand-in is started once for all of them,
// on the port of appSettings "cn", with src/schema.sql, and they run one after another.
[CollectionDefinition("db")]
public class DatabaseCollection : ICollectionFixture<Database>
{
}

public class Database
{
    static int prn = 1000;

    public Database()
    {
        string source = new SqlConnectionStringBuilder(ConfigurationManager.AppSettings["cn"]).DataSource;
        SqlServer server = new SqlServer(int.Parse(source.Split(',')[1]), Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "schema.sql"));
        new Thread(server.Run) { IsBackground = true }.Start();
    }

    public static int NextPrn()
    {
        return ++prn;
    }

    public static string[] Column(DataSet ds, string name)
    {
        return ds.Tables[0].Rows.Cast<DataRow>().Select(r => r[name].ToString()).ToArray();
    }

    public static void Insert(string sql, params object[] values)
    {
        using (SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["cn"]))
        using (SqlCommand cmd = new SqlCommand(sql, con))
        {
            for (int i = 0; i < values.Length; i++)
                cmd.Parameters.AddWithValue("@p" + i, values[i]);
            con.Open();
            cmd.ExecuteNonQuery();
        }
    }
}
