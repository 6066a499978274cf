/*
 * Holds a schedule entry's stations, times and train number, and forwards full and per-train
 * schedule reads to a new trainschedule_ll.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class trainschedule_dl
{
	     #region properties

    public int Schedule_id 
    {
        get;
        set;
    }
    
    public string Start_station
    {
        get;
        set;
    }
    
    public string End_station
    {
        get;
        set;
    }

    public string Arrival_time
    {
        get;
        set;
    }
    
    public string Departure_time
    {
        get;
        set;
    }
    
    public string Train_no 
    {
        get;
        set;
    }
    #endregion
    
    public trainschedule_dl()
	{
	}

    public DataSet showdata1()
    {
        trainschedule_ll t1 = new trainschedule_ll();
        return t1.showdata();
    }

    /// <summary>
    /// id is the train number, not Schedule_id, so every schedule row of that train is returned.
    /// </summary>
    public System.Data.DataSet showperticulartrain_schedule(int id)
    {
        trainschedule_ll t = new trainschedule_ll();
        return t.showperticulartrain_schedule(id);
    }

}
