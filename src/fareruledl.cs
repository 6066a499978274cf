/*
 * Describes a fare rule's train, stage, coach and distance range, and forwards a specific fare
 * lookup to a new farerule_ll.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class fareruledl
{
    #region properties

    public int train_no
    {
        get;
        set;
    }
    
    public int stageid
    {
        get;
        set;
    }
    
    public string coachtype
    {
        get;
        set;
    }
    
    public int Distancefrom
    {
        get;
        set;
    }
    
    public int distanceto
    {
        get;
        set;
    }
    
    public int fareamount
    {
        get;
        set;
    }
    #endregion
    
    public fareruledl()
	{
	}

    /// <summary>
    /// All four filters must match exactly. A station or class that differs in spelling gives a
    /// DataSet with no rows rather than an error.
    /// </summary>
    public DataSet showperticularfarerule(int trno , string start_station , string end_station , string classtype)
    {
        farerule_ll F = new farerule_ll();

        return F.showperticularfarerule(trno ,start_station,end_station,classtype);
    }
	
}
