/*
 * Reads and writes bank rows over one SqlConnection built from the cn app setting. Insert goes
 * through a stored procedure and condetail, select fills a new DataSet, and delete runs a
 * parameterized text statement that opens and closes the connection itself. All three methods
 * share the cmd field, so each one sets cmd before running it.
 */
using System.Configuration;
using System.Data;
using System.Data.SqlClient;



public class bankdetail_ll
{
    SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["cn"]);


    #region SqlObject
    SqlCommand cmd;

    SqlDataAdapter da;

    DataSet ds;

    #endregion

    public bankdetail_ll()
    {
        
    }

    #region Connection
    public void condetail()
    {
        // Opens only when Closed or Broken, then closes in finally, so the next call finds the
        // connection closed.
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

    #region Insert data into the Bank table

    public void inserbank_Data(bank_detail_dl bdl)
    {
        cmd = new SqlCommand("Bank_insert_data", con);

        cmd.CommandType = CommandType.StoredProcedure;

        cmd.Parameters.AddWithValue("@loginid", bdl.loginid);

        cmd.Parameters.AddWithValue("@holdername", bdl.holdername);

        cmd.Parameters.AddWithValue("@crno", bdl.crnum);

        cmd.Parameters.AddWithValue("@bbal", bdl.bal);

        cmd.Parameters.AddWithValue("@pmode", bdl.pay_mode);

        condetail();
    }

    #endregion

    #region Select data from bank Table

    public DataSet showdata()
    {
       
            // CommandType stays Text, so the procedure name alone is sent as the batch. Fill opens
            // and closes the connection itself when it starts closed.
            cmd = new SqlCommand("select_bank_detail", con);


            da = new SqlDataAdapter(cmd);

            ds = new DataSet();

            da.Fill(ds);

            return ds;
    }
    #endregion
    #region Delete data from Bank table
    public void deletebank_detail(bank_detail_dl d)
    {
        cmd = new SqlCommand("delete from Bank_Mst where  Bank_id=@id", con);
          cmd.Parameters.AddWithValue("@id", d.BankId);
       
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
    #endregion

    
}
