/*
 * Reads Train_schedule rows, either all of them through Train_schedule_select or those of one
 * train, on a connection from the cn app setting. Both methods rebuild the shared cmd, da and ds
 * fields and let Fill open and close the connection.
 */
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public class trainschedule_ll
{
	#region connection string

    SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["cn"]);    

    #endregion

    #region SqlObject

    SqlCommand cmd;

    DataSet ds;

    SqlDataAdapter da;

    #endregion

    #region sql connection

    public void ConDetails()
    {
        if (con.State == ConnectionState.Closed || con.State == ConnectionState.Broken)
        {
            con.Open();
        }

        try
        {
            cmd.ExecuteNonQuery();
        }
        finally
        {
            con.Close();
        }
    }
    #endregion
     
    
    public trainschedule_ll()
	{
        
       
		
	}
    

    public DataSet showdata()
    {
        // Command type stays Text, so only the procedure name is sent as the batch.
        cmd = new SqlCommand("Train_schedule_select", con);

        da = new SqlDataAdapter(cmd);

        ds = new DataSet();

        da.Fill(ds);

        return ds;
    }


    #region method for showperticular train route
    public System.Data.DataSet showperticulartrain_schedule(int id)
    {
        cmd = new SqlCommand("Select * from Train_schedule where Train_no=@id", con);
        // The number goes in as a string parameter; for example, 12019 is sent as "12019".
        cmd.Parameters.AddWithValue("@id", id.ToString());

        da = new SqlDataAdapter(cmd);

        ds = new DataSet();

        da.Fill(ds);

        return ds;

    }
    #endregion

}
