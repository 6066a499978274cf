/*
 * Builds a printable ticket from two reads keyed on the same prno. show_ticket returns the train,
 * route, date and ticket count from prn_detail, and showpassdetail returns each passenger's name,
 * age and gender from pass_detail.
 */
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

public class ticketprint
{

     SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["cn"]);

    #region SqlObject

    SqlCommand cmd;

    SqlDataAdapter da;

    DataSet ds;

    #endregion

	public ticketprint()
	{
	}

    public DataSet show_ticket(string prno)
    {
        cmd = new SqlCommand("SELECT train_no, train_name, from_station, end_station, travelling_Date, prno,Total_Ticket FROM prn_detail  WHERE  prno=@prno", con);
       
        // The adapter shares cmd, so the @prno added after it still applies at Fill.
        da = new SqlDataAdapter(cmd);

        cmd.Parameters.AddWithValue("@prno", prno);

        ds = new DataSet();

        da.Fill(ds);

        return ds;
    }

    public DataSet showpassdetail(string prno)
    {
        cmd = new SqlCommand("SELECT passengername, age, gender FROM pass_detail where  prno=@prno ", con);

        // Same ordering as show_ticket: the adapter is created first and the parameter added
        // afterwards.
        da = new SqlDataAdapter(cmd);

        cmd.Parameters.AddWithValue("@prno", prno);

        ds = new DataSet();

        da.Fill(ds);

        return ds;
    }
}
