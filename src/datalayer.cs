/*
 * Carries a user's account, profile and location fields and forwards each request to a new
 * logiclayer, which runs the SQL. Methods that take a datalayer argument pass it on unchanged, so
 * callers fill the needed properties first: cnt_id for state_bind, stateid for city_bind, and
 * Username for showprofile1 and updatepro.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class datalayer
{
    #region properties

    public string Username
    {
        get;
        set;
    }

    public string password
    {
        get;
        set;
    }

    public string SecurityQuestion
    {
        get;
        set;
    }

    public string SecurityAnswer
    {
        get;
        set;
    }

    public string firstname
    {
        get;
        set;
    }

    public string middlename
    {
        get;
        set;
    }

    public string last_name
    {
        get;
        set;
    }

    public string birth_date
    {
        get;
        set;
    }

    public string gender
    {
        get;
        set;
    }

    public string mobileno
    {
        get;
        set;
    }

    public string country
    {
        get;
        set;
    }

    public string email_id
    {
        get;
        set;
    }

    public int cnt_id
    {
        get;
        set;
    }
  
    public string state1
    {
        get;
        set;
    }

    public string city
    {
        get;
        set;
    }

    public int stateid
    {
        get;
        set;
    }

    #endregion
    public datalayer()
    {
        
    }

    public void Insertdata(datalayer d)
    {
        logiclayer l1 = new logiclayer();

        l1.Insertdata(d);
    }


    #region delete
    public void deletedata(string id)
    {
        logiclayer l1 = new logiclayer();

        l1.deletedata(id);
        l1 = null;
    }
    #endregion

    #region selecting

    /// <summary>
    /// Returns whatever usertbl_select yields, with no filter applied.
    /// </summary>
    public DataSet sh()
    {
        logiclayer l1 = new logiclayer();

        return l1.sh();

    }
    #endregion

    #region selecting state

    /// <summary>
    /// Reads only l.cnt_id. If it is unset, the int default of zero is sent as is.
    /// </summary>
    public DataSet state_bind(datalayer l)
    {
        logiclayer l1 = new logiclayer();

        return l1.state_bind(l);
    }
    #endregion

    #region SELECTing city

    /// <summary>
    /// Reads only l.stateid, which is matched against state_id in city_tbl.
    /// </summary>
    public DataSet city_bind(datalayer l)
    {
        logiclayer l1 = new logiclayer();

        return l1.city_bind(l);
    }
    #endregion


    #region show profile
    public DataSet showprofile1(datalayer d)
    {
        logiclayer l1 = new logiclayer();

        return l1.showprofile(d);
    }
    #endregion


    #region update profile

    /// <summary>
    /// Updates the name, birth date, gender, mobile and email of the row whose Username matches
    /// d.Username. Country, state, city and password are left as they are.
    /// </summary>
    public void updatepro(datalayer d)
    {
        logiclayer l1 = new logiclayer();
        l1.updateprofile(d);
    }


    #endregion

   
}
