/*
 * Stores, lists and removes feedback through procedures on one connection from the cn app setting.
 * insertdata opens and closes the connection itself, deletedata goes through ConDetails, and show
 * lets Fill handle the connection. All three share the cmd field, which each method sets first.
 */
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public class feedback_ll
{

    #region connection string

    SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["cn"]);

    #endregion

    #region SqlObject

    SqlCommand cmd;

    SqlDataAdapter da;

    DataSet ds;

    #endregion

    #region sql connection

    public void ConDetails()
    {
        // The state check lets ConDetails run whether or not the connection is already open; the
        // connection is closed again in finally either way.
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

    public feedback_ll()
	{
	}

    public void insertdata(feedback_dl fd)
    {
        cmd = new SqlCommand("insert_feedback", con);
        cmd.CommandType = CommandType.StoredProcedure;

        cmd.Parameters.AddWithValue("@un", fd.uname);

        cmd.Parameters.AddWithValue("@emi", fd.email_id);

        cmd.Parameters.AddWithValue("@cmm", fd.comment);

        cmd.Parameters.AddWithValue("@sg", fd.suggestion);

        con.Open();

        try
        {
            cmd.ExecuteNonQuery();
        }
        finally
        {
            con.Close();
        }
    }

    public DataSet show()
    {
        // CommandType is left as Text, so the bare name is sent as the batch, unlike the other two
        // methods here.
        cmd = new SqlCommand("Select_feedback", con);

        da = new SqlDataAdapter(cmd);
        ds = new DataSet();

        da.Fill(ds);

        return ds;
    }

    public void deletedata(string unn)
    {
        cmd = new SqlCommand("Delete_feedback", con);

        cmd.CommandType = CommandType.StoredProcedure;

        cmd.Parameters.AddWithValue("@un", unn);

        ConDetails();
    }
}
