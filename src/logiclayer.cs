/*
 * Runs all user-account SQL for datalayer. Registration and deletion go through stored procedures,
 * profile reads and updates through parameterized text, and country, state and city lookups are
 * filtered by the parent id. Each instance owns one connection from the cn app setting and reuses
 * the cmd, da and ds fields; every method overwrites cmd before use, so calls on one instance must
 * not overlap. Reads let Fill open and close the connection.
 */
using System.Configuration;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Data;
using System.Data.SqlClient;

/// <summary>
/// include logic layer of website
/// </summary>
public class logiclayer
{
    #region connection string

    SqlConnection con = new SqlConnection(ConfigurationManager.AppSettings["cn"]);

    #endregion

    #region SqlObject

    /// <summary>
    /// Shared by every method; ConDetails runs whatever command was assigned last.
    /// </summary>
    SqlCommand cmd;

    SqlDataAdapter da;

    DataSet ds;

    SqlDataReader dr;

    #endregion

    #region sql connection

    /// <summary>
    /// Opens only from Closed or Broken, runs cmd and closes the connection afterwards. An
    /// exception from ExecuteNonQuery still passes up to the caller after the close.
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

    #region insert method
    /// <summary>
    /// Sends fourteen values to Insert_usertbl. cnt_id and stateid are not sent, only the state1
    /// and city text.
    /// </summary>
    public void Insertdata(datalayer l)
    {
        cmd = new SqlCommand("Insert_usertbl", con);

        cmd.CommandType = CommandType.StoredProcedure;

        cmd.Parameters.AddWithValue("@UID", l.Username);

        cmd.Parameters.AddWithValue("@PASS1", l.password);

        cmd.Parameters.AddWithValue("@SQ", l.SecurityQuestion);

        cmd.Parameters.AddWithValue("@SA", l.SecurityAnswer);

        cmd.Parameters.AddWithValue("@FN", l.firstname);

        cmd.Parameters.AddWithValue("@MN", l.middlename);

        cmd.Parameters.AddWithValue("@LN", l.last_name);

        cmd.Parameters.AddWithValue("@BD", l.birth_date);

        cmd.Parameters.AddWithValue("@GD", l.gender);

        cmd.Parameters.AddWithValue("@MB", l.mobileno);

        cmd.Parameters.AddWithValue("@CN", l.country);

        cmd.Parameters.AddWithValue("@state1", l.state1);

        cmd.Parameters.AddWithValue("@city1", l.city);

        cmd.Parameters.AddWithValue("@EI", l.email_id);

        ConDetails();
    }
    #endregion

    #region delete method

    public void deletedata(string id)
    {
        cmd = new SqlCommand("usertble_delete", con);

        cmd.CommandType = CommandType.StoredProcedure;

        cmd.Parameters.AddWithValue("@sid", id);

        ConDetails();        
    }
    #endregion

    #region select the values

    /// <summary>
    /// Command type stays Text, so the procedure name alone forms the batch.
    /// </summary>
    public DataSet sh()
    {
        cmd = new SqlCommand("usertbl_select", con);
        da = new SqlDataAdapter(cmd);
        ds = new DataSet();
        da.Fill(ds);
        return ds;
    }
    #endregion

    #region profile show

    /// <summary>
    /// Returns every column of the Usertbl rows whose Username equals d.Username. An unknown name
    /// yields a table with no rows.
    /// </summary>
    public DataSet showprofile(datalayer d)
    {
        cmd = new SqlCommand("select * from Usertbl where Username=@username", con);
        cmd.Parameters.AddWithValue("@username",d.Username);
        da = new SqlDataAdapter(cmd);
        ds = new DataSet();
        da.Fill(ds);
        return ds;
    }
    #endregion

    #region BIND THE COUNTRY API

    /// <summary>
    /// Returns all of country_tbl regardless of l.
    /// </summary>
    public DataSet country_bind(logiclayer l)
    {
        cmd = new SqlCommand("select * from country_tbl", con);
        da = new SqlDataAdapter(cmd);
        ds = new DataSet();

        da.Fill(ds);

        return ds;
    }
    #endregion

    #region binding state API

    public DataSet state_bind(datalayer l)
    {
        // The parameter is added after the adapter is built, but the adapter holds the same
        // command, so @id is set by the time Fill runs. With cnt_id 3, only states whose
        // country_id is 3 come back.
        cmd = new SqlCommand("select * from state_tbl where country_id=@id", con);
        da = new SqlDataAdapter(cmd);
        cmd.Parameters.AddWithValue("@id", l.cnt_id);
        ds = new DataSet();

        da.Fill(ds);

        return ds;
    }
    #endregion

    #region BINDING CITY API

    public DataSet city_bind(datalayer l)
    {
        // Same pattern keyed on stateid: with stateid 7, only the cities whose state_id is 7 come
        // back.
        cmd = new SqlCommand("select * from city_tbl where state_id=@id", con);
        da = new SqlDataAdapter(cmd);
        cmd.Parameters.AddWithValue("@id", l.stateid);
        ds = new DataSet();

        da.Fill(ds);

        return ds;
    }
    #endregion

    #region update profile

    public void updateprofile(datalayer d)
    {
       
            // Country, state1, city, password and security fields are not in the SET list and stay
            // unchanged. A Username with no row updates nothing.
            cmd = new SqlCommand("update Usertbl set firstname=@fnm, middlename=@mnm,last_name=@lnm,birth_date=@birth,gender=@gn,mobileno=@mobi,email_id=@email where Username=@nm", con);

            cmd.Parameters.AddWithValue("@fnm", d.firstname);

            cmd.Parameters.AddWithValue("@mnm", d.middlename);

            cmd.Parameters.AddWithValue("@lnm", d.last_name);

            cmd.Parameters.AddWithValue("@birth", d.birth_date);

            cmd.Parameters.AddWithValue("@gn", d.gender);

            cmd.Parameters.AddWithValue("@mobi", d.mobileno);

            cmd.Parameters.AddWithValue("@email", d.email_id);

            cmd.Parameters.AddWithValue("@nm", d.Username);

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
