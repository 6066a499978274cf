/*
 * Lists stations by running station_master_select on a connection from the cn app setting. Getdata
 * fills a new DataSet through an adapter, which opens and closes the connection itself.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class stationmaster_ll
{
     #region connectionstring

    SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["cn"]);

    #endregion

    #region SqlObject

    SqlCommand cmd;

    SqlDataAdapter da;

    DataSet ds;

    #endregion

	#region ctor
    public stationmaster_ll()
	{
	}
    #endregion

    #region method connection
    #region method ConDetails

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
    #endregion

    #region method getdata
    public DataSet Getdata()
    {
        // CommandType stays Text, so the procedure name alone is sent as the batch.
        cmd = new SqlCommand("station_master_select", con);

        da = new SqlDataAdapter(cmd);

        ds = new DataSet();

        // Fill opens the closed connection and closes it again, leaving the connection as it found
        // it.
        da.Fill(ds);

        return ds;
    }
    #endregion

  

	
}
