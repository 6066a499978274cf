/*
 * Holds one passenger's reservation fields. inserbank_Data passes a given object to
 * ReservationDataAccess, which sends the fields to a stored procedure; the properties are plain
 * auto-properties with no checks.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class PassengerReservation
{
    public PassengerReservation()
	{
	}
    

  

    public string pass_name1
    {
        get;
        set;
    }

    public string PassengerAge
    {
        get;
        set;
    }

    public string grender1
    {
        get;
        set;
    }

    public int total_memeber
    {
        get;
        set;
    }

    public string total_amount
    {
        get;
        set;
    }

    /// <summary>
    /// Saves d rather than this instance, and creates a fresh data-access object for each call.
    /// </summary>
    public void inserbank_Data(PassengerReservation d)
    {
        ReservationDataAccess reservation = new ReservationDataAccess();
        reservation.inserreser_Data(d);
    }


}
