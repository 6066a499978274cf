/*
 * Writes a passenger reservation through the insert_reservation_detail stored procedure.
 * inserreser_Data fills the cmd field, then condetail opens the connection from the cn app
 * setting, runs cmd and closes the connection, so cmd must be set before condetail is called.
 */
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Data.SqlClient;

public class ReservationDataAccess
{
    #region connection string

    SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["cn"]);

    #endregion

    #region SqlObject

    SqlCommand cmd;

    #endregion

    public ReservationDataAccess()
    {
    }

     public void condetail()
     {
         // The connection opens only from Closed or Broken, before the try, so a failed open never
         // reaches the finally.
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

     public void inserreser_Data(PassengerReservation d)
     {
         cmd = new SqlCommand("insert_reservation_detail", con);
         cmd.CommandType = CommandType.StoredProcedure;
         // All five values go in as given; total_memeber is sent as an int and total_amount as a
         // string.
         cmd.Parameters.AddWithValue("@passenger", d.pass_name1);
         cmd.Parameters.AddWithValue("@ag1", d.PassengerAge);
         cmd.Parameters.AddWithValue("@gr1", d.grender1);
         cmd.Parameters.AddWithValue("@trmem", d.total_memeber);
         cmd.Parameters.AddWithValue("@totam", d.total_amount);
         condetail();
     }
}
