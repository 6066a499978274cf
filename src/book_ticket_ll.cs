/*
 * Inserts booking rows into prn_detail and reads one train's rows from Train_master. Each method
 * uses a local command on the instance's connection from the cn app setting.
 */
using System.Data;
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public class book_ticket_ll
{
     SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["cn"]);
   	

    public book_ticket_ll()
	{
	   	
    }


    public void insert_data_prndetail(book_ticket_dl d)
    {
        // The insert names no columns, so the ten values must match the table's column order
        // exactly; adding or reordering columns in prn_detail breaks this statement.
        SqlCommand cmd = new SqlCommand("insert into prn_detail values(@trainno,@trainname,@fromstation,@endstation,@travelingdate,@prno,@loginid,@totalmemer,@eperperson_ticket,@totalamount)", con);

        cmd.Parameters.AddWithValue("@trainno", d.trno);
        cmd.Parameters.AddWithValue("@trainname", d.trainname);
        cmd.Parameters.AddWithValue("@fromstation", d.fromstation);
        cmd.Parameters.AddWithValue("@endstation", d.endstation);
        cmd.Parameters.AddWithValue("@travelingdate", d.date1);
        cmd.Parameters.AddWithValue("@prno", d.prno);
        cmd.Parameters.AddWithValue("@loginid", d.loginid);
        cmd.Parameters.AddWithValue("@totalmemer", d.totalmember);
        cmd.Parameters.AddWithValue("@eperperson_ticket", d.ticket_amount_person);
        // The tenth placeholder, @totalamount, takes total_ticket; ticket_amount_person goes to
        // the ninth.
        cmd.Parameters.AddWithValue("@totalamount", d.total_ticket);

        // Opened directly without a state check, since every call ends by closing the connection
        // in finally.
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

    public DataSet BindControlvalues(int trno)
    {
        SqlCommand cmd = new SqlCommand("select * from Train_master where Train_no=@trno", con);
        cmd.Parameters.AddWithValue("@trno", trno);
        SqlDataAdapter da = new SqlDataAdapter(cmd);
        DataSet ds = new DataSet();
        da.Fill(ds);
        return ds;

    }



    
}
