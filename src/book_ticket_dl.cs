/*
 * Holds one booking's train, route, date, prno, login and ticket counts. intdata hands a given
 * object to book_ticket_ll, which writes all ten properties as one prn_detail row.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class book_ticket_dl
{
	public book_ticket_dl()
	{
		
	}

    public int trno
     {
         get;
         set;
     }

     public string trainname
     {
         get;
         set;
     }

     public string fromstation
     {
         get;
         set;
     }

     public string endstation
     {
         get;
         set;
     }

     public string date1
     {
         get;
         set;
     }

     public string prno
     {
         get;
         set;
     }

     public string loginid
     {
         get;
         set;
     }

     public int totalmember
     {
         get;
         set;
     }

     public int total_ticket
     {
         get;
         set;
     }

     public int ticket_amount_person
     {
         get;
         set;
     }

     /// <summary>
     /// Inserts d, not this instance. A new book_ticket_ll, and with it a new connection object, is
     /// created for each call.
     /// </summary>
     public void intdata(book_ticket_dl d)
     {
         book_ticket_ll tk1 = new book_ticket_ll();
         tk1.insert_data_prndetail(d);
     }
}
