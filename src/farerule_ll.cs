/*
 * Answers fare lookups from faredetail for one train. Three methods list the distinct start
 * stations, end stations and class types for l.train_no, and one returns the rows matching a full
 * train, route and class combination. Every method rebuilds the shared cmd, da and ds fields and
 * returns a new DataSet, which Fill loads while opening and closing the connection itself.
 */
using System.Data;
using System.Configuration;
using System.Data.SqlClient;

public class farerule_ll
{
     #region connection string

    SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["cn"]);

    #endregion

    #region SqlObject

    SqlCommand cmd;

    SqlDataAdapter da;

    DataSet ds;

    #endregion

    public farerule_ll()
	{
	}

    #region enternal method
		 
    public System.Data.DataSet fill_start_station(fareruledl l)
    {
        // distinct keeps one row per station even when several fare rows share it; for example,
        // two classes from the same start give one entry.
        cmd = new SqlCommand("select distinct(Start_Station) from  faredetail where Train_no=@trno", con);
        cmd.Parameters.AddWithValue("@trno", l.train_no);
        da = new SqlDataAdapter(cmd);
        ds = new DataSet();
        da.Fill(ds);
        return ds;
    }


    public System.Data.DataSet fill_end_station(fareruledl l)
    {
        cmd = new SqlCommand("select distinct(end_station) from  faredetail where Train_no=@trno", con);
        cmd.Parameters.AddWithValue("@trno", l.train_no);
        da = new SqlDataAdapter(cmd);
        ds = new DataSet();
        da.Fill(ds);
        return ds;
    }

    public System.Data.DataSet class_method(fareruledl l)
    {
        cmd = new SqlCommand("select distinct(classtype) from  faredetail where Train_no=@trno", con);
        cmd.Parameters.AddWithValue("@trno", l.train_no);
        da = new SqlDataAdapter(cmd);
        ds = new DataSet();
        da.Fill(ds);
        return ds;
    }

    public DataSet showperticularfarerule(int trno, string start_station, string end_station, string classtype)
    {
        cmd = new SqlCommand("SELECT * FROM faredetail WHERE  (Start_Station = @start_station) AND (end_station = @end_station) AND (Train_no = @trno) AND (classtype = @classtype)", con);

        // The adapter is built before the parameters are added. It holds the same command object,
        // so all four parameters still apply when Fill runs.
        da = new SqlDataAdapter(cmd);

        cmd.Parameters.AddWithValue("@start_station",start_station);
        cmd.Parameters.AddWithValue("@end_station", end_station);
        cmd.Parameters.AddWithValue("@trno", trno);
        cmd.Parameters.AddWithValue("@classtype", classtype);


        ds = new DataSet();

        da.Fill(ds);

        return ds;
    }

    #endregion
}
