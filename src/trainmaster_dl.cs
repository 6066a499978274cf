/*
 * Holds a train's number, name, type and per-class seat counts. It forwards list, lookup, insert,
 * update, delete and search requests to a new trainmaster_ll on each call. Insert and update write
 * the nine properties of the argument passed in, not of this instance.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class trainmaster_dl
{
     #region prop

    public int Train_no
    {
        get;
        set;
    }
    
    public string train_name
    {
        get;
        set;
    }    

    public string train_type
    {
        get;
        set;
    }
    
    public int FirstAcSeats
    {
        get;
        set;
    }
    
    public int SecondAcSeats
    {
        get;
        set;
    }
    
    public int ThirdAcSeats
    {
        get;
        set;
    }
    
    public int SleeperSeats
    {
        get;
        set;
    }
    
    public int GeneralSeats
    {
        get;
        set;
    }

    public int AllClassSeats 
    {
        get;
        set;
    }
    #endregion

    public trainmaster_dl()
	{
	}

    public DataSet showdata()
    {

        trainmaster_ll t1 = new trainmaster_ll();
        return t1.showdata();
    }


    public DataSet GetTrainDetail(int id)
    {
        trainmaster_ll t = new trainmaster_ll();
        return t.showperticulartraindetail(id);

    }

    public void Insertdata(trainmaster_dl d)
    {
        trainmaster_ll t = new trainmaster_ll();
        t.Insertdata(d);
    }

    /// <summary>
    /// Same call as showdata; both return the Train_master_select result.
    /// </summary>
    public DataSet showdata1()
    {
        trainmaster_ll t = new trainmaster_ll();
        return t.showdata();
    }

    public void Deletedata(int id)
    {
        trainmaster_ll t = new trainmaster_ll();
        t.Deletedata(id);
    }


    /// <summary>
    /// st and est reach trainmaster_ll in swapped order, but both end up in one IN list there, so
    /// the result is the same either way.
    /// </summary>
    public DataSet findtrain(string est,string st,string date)
    {
        trainmaster_ll t = new trainmaster_ll();
        return t.findtrain(st, est, date);
    }


    public void updata(trainmaster_dl d)
    {
        trainmaster_ll t = new trainmaster_ll();
        t.updatedata(d);
    }



}
