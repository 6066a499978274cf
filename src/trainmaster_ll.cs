/*
 * Runs all Train_master SQL for trainmaster_dl on a connection from the cn app setting. Inserts
 * and deletes go through stored procedures and updates through a parameterized statement, all
 * three executed by ConDetails on the shared cmd. Listing, single-train lookup and the station and
 * day search fill a fresh DataSet through an adapter that opens and closes the connection itself.
 */
using System.Data;
using System.Configuration;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public class trainmaster_ll
{
     #region connection string

    SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["cn"]);    

    #endregion

    #region SqlObject

    SqlCommand cmd;

    SqlDataAdapter da;

    DataSet ds;
    #endregion

    public trainmaster_ll()
    {
        
    }


    #region method ConDetails

    /// <summary>
    /// cmd must be assigned first. The connection is opened only from Closed or Broken and is
    /// closed in finally even when the statement throws.
    /// </summary>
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

    #region method showdata
    public DataSet showdata()
    {
        cmd = new SqlCommand("Train_master_select", con);
        // Unlike the other list readers, this one marks the command as a stored procedure.
        cmd.CommandType = CommandType.StoredProcedure;
        da = new SqlDataAdapter(cmd);

        ds = new DataSet();

        da.Fill(ds);

        return ds;

    }

    #endregion

    #region method for showperticular transaction
    public System.Data.DataSet showperticulartraindetail(int id)
    {
        // Returns a table with no rows when no train has that number.
        cmd = new SqlCommand("Select * from Train_master where Train_no=@id", con);
        cmd.Parameters.AddWithValue("@id", id);

        da = new SqlDataAdapter(cmd);

        ds = new DataSet();

        da.Fill(ds);

        return ds;

    }
    #endregion

    #region method updatedata


    public void updatedata(trainmaster_dl d)
    {
        // Every column except Train_no is overwritten from d. A Train_no with no row changes
        // nothing and raises no error.
        cmd = new SqlCommand("update Train_master set Train_name=@trname,train_type=@trtyp,a1=@a1,a2=@a2,a3=@a3,sl=@sl,gn=@gn,all1=@all where Train_no=@trno", con);
        cmd.Parameters.AddWithValue("@trno", d.Train_no);
        cmd.Parameters.AddWithValue("@trname", d.train_name);
        cmd.Parameters.AddWithValue("@trtyp", d.train_type);
        cmd.Parameters.AddWithValue("@a1", d.FirstAcSeats);
        cmd.Parameters.AddWithValue("@a2", d.SecondAcSeats);
        cmd.Parameters.AddWithValue("@a3", d.ThirdAcSeats);
        cmd.Parameters.AddWithValue("@sl", d.SleeperSeats);
        cmd.Parameters.AddWithValue("@gn", d.GeneralSeats);
        cmd.Parameters.AddWithValue("@all", d.AllClassSeats);
        ConDetails();
    }
    #endregion

    #region insert method
    public void Insertdata(trainmaster_dl d)
    {
        cmd = new SqlCommand("insert_train_detail", con);


        cmd.CommandType = CommandType.StoredProcedure;

        // These parameter names differ from updatedata's (@c1 versus @a1), so each must match the
        // insert_train_detail procedure's own names.
        cmd.Parameters.AddWithValue("@trno", d.Train_no);

        cmd.Parameters.AddWithValue("@trname", d.train_name);

        cmd.Parameters.AddWithValue("@train_type", d.train_type);

        cmd.Parameters.AddWithValue("@c1", d.FirstAcSeats);

        cmd.Parameters.AddWithValue("@c2", d.SecondAcSeats);

        cmd.Parameters.AddWithValue("@c3", d.ThirdAcSeats);

        cmd.Parameters.AddWithValue("@s1", d.SleeperSeats);

        cmd.Parameters.AddWithValue("@g1", d.GeneralSeats);

        cmd.Parameters.AddWithValue("@al", d.AllClassSeats);

        ConDetails();
    }
    #endregion

    #region method delete
    public void Deletedata(int id)
    {
        cmd= new SqlCommand("train_delete", con);

        cmd.CommandType = CommandType.StoredProcedure;

        cmd.Parameters.AddWithValue("@trno", id);

        ConDetails();
    }
    #endregion

    #region serach datatrain
    public System.Data.DataSet findtrain(string endstation, string sstation, string date)
    {
        // A train qualifies when any of its schedule rows starts at either given station and a
        // tab1 row for it has day1 equal to date. distinct collapses exact repeats, so a train
        // still appears once per differing arrival or departure time.
        cmd = new SqlCommand("SELECT distinct t.Train_no,t.Train_name,t.train_type,ts.Arrival_time,ts.Departure_time FROM Train_master T INNER JOIN  Train_schedule TS ON T.Train_no = TS.Train_no INNER JOIN tab1 T1 ON T.Train_no = T1.Train_no where TS.Start_station in(@sstation,@endstation) AND T1.day1=@date ", con);
        // Null inputs become empty strings, so each parameter carries a value when the query runs.
        cmd.Parameters.AddWithValue("@sstation", sstation ?? string.Empty);
        cmd.Parameters.AddWithValue("@endstation", endstation ?? string.Empty);
        cmd.Parameters.AddWithValue("@date", date ?? string.Empty);

        da = new SqlDataAdapter(cmd);

        ds = new DataSet();

        da.Fill(ds);

        return ds;
    }
    #endregion 
}
