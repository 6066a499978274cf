/*
 * Holds a station's id, code, name and rdn. Allrecord returns the station_master_select result
 * through a new stationmaster_ll.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class stationmaster_dl
{
    public int station_id
    {
        get;
        set;
    }

    public int station_code
    {
        get;
        set;
    }

    public string station_name
    {
        get;
        set;
    }

    public string rdn
    {
        get;
        set;
    }


    public stationmaster_dl()
    {

    }

    /// <summary>
    /// Reads none of this instance's properties.
    /// </summary>
    public DataSet Allrecord()
    {
        stationmaster_ll rd = new stationmaster_ll();
        return rd.Getdata();
    }
  
}
