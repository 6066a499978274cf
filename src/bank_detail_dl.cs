/*
 * Bank record holder whose methods each build a new bankdetail_ll and delegate to it. Insert and
 * delete take a bank_detail_dl argument, while showdata returns the DataSet from
 * select_bank_detail.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Data.SqlClient;

public class bank_detail_dl
{

    public int BankId
    {
        get;
        set;
    }

    public string holdername
    {
        get;
        set;
    }

    public string loginid
    {
        get;
        set;
    }

    public string AccountNumber
    {
        get;
        set;
    }

    public string bal
    {
        get;
        set;
    }

    public string crnum
    {
        get;
        set;
    }

    public string pay_mode
    {
        get;
        set;
    }
	public bank_detail_dl()
	{

       
	}

    /// <summary>
    /// Inserts d, not this instance. BankId and AccountNumber are not among the values sent.
    /// </summary>
    public void InsertBankDetail(bank_detail_dl d)
    {

        bankdetail_ll bank = new bankdetail_ll();

        bank.inserbank_Data(d);
    }

    public DataSet showdata()
    {
        bankdetail_ll bank1 = new bankdetail_ll();
        return bank1.showdata();
    }

    /// <summary>
    /// Only d.BankId is read by the delete; the other properties play no part.
    /// </summary>
    public void deletdata(bank_detail_dl d)
    {
         bankdetail_ll bank = new bankdetail_ll();

         bank.deletebank_detail(d);
    }


  
}
