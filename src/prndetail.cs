/*
 * Reads a booking and its passengers for show_prndetail, joining prn_detail to pass_detail on prno
 * and filtering by d.PrnNumber.
 */
using System.Data;
using System.Data.SqlClient;
using System.Configuration;

public class prndetail
{

    #region connection string

    SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["cn"]);

    #endregion

    #region SqlObject

    SqlCommand cmd;

    DataSet ds;

    SqlDataAdapter da;

    #endregion

    public prndetail()
    {
    }

    public DataSet show_prndetail(PrnQuery d)
    {
        // The inner join repeats the prn_detail columns on each passenger row. For example, three
        // passengers give three rows, and a prno with no passengers gives none.
        cmd = new SqlCommand("SELECT * FROM prn_detail INNER JOIN pass_detail ON prn_detail.prno = pass_detail.Prno WHERE (pass_detail.Prno=@prno) ", con);
        cmd.Parameters.AddWithValue("@prno", d.PrnNumber);
   
        da = new SqlDataAdapter(cmd);

         ds = new DataSet();

        da.Fill(ds);

        return ds;
    
    }
}
