/*
 * Books tickets through the library and reads them back through the ticket print and the PRN
 * enquiry. Each booking takes a fresh PRN from Database.NextPrn, so bookings made by different
 * tests never share one. Passengers are added without a PRN, and the tests expect them under the
 * newest booking, so BookWithTwo adds them straight after its booking.
 */
using System.Data;
using Xunit;

[Collection("db")]
public class BookingTests
{
    static int Book(string from)
    {
        // prno holds the counter's next value as a string, and Book parses it back so callers can
        // use it as an int or a string.
        book_ticket_dl d = new book_ticket_dl { trno = 17001, trainname = "Duronto", fromstation = from, endstation = "Agra",
            date1 = "2026-12-24", prno = Database.NextPrn().ToString(), loginid = "asha", totalmember = 2, ticket_amount_person = 450, total_ticket = 900 };
        d.intdata(d);
        return int.Parse(d.prno);
    }

    static int BookWithTwo()
    {
        int prno = Book("Pune");
        PassengerReservation p = new PassengerReservation { pass_name1 = "Asha", PassengerAge = "34", grender1 = "F", total_memeber = 2, total_amount = "900" };
        p.inserbank_Data(p);
        p.inserbank_Data(new PassengerReservation { pass_name1 = "Ravi", PassengerAge = "36", grender1 = "M", total_memeber = 2, total_amount = "900" });
        return prno;
    }

    [Fact]
    public void BookingFormShowsTrainAndBookingIsStored()
    {
        trainmaster_dl t = new trainmaster_dl { Train_no = 17001, train_name = "Duronto", train_type = "Express", SleeperSeats = 72 };
        t.Insertdata(t);
        DataRow train = new book_ticket_ll().BindControlvalues(17001).Tables[0].Rows[0];
        Assert.Equal("Duronto", train["Train_name"]);
        Assert.Equal(72, train["sl"]);

        int prno = Book("Pune");
        DataRow booking = new ticketprint().show_ticket(prno.ToString()).Tables[0].Rows[0];
        // The stored row is expected in this order: train number, name, both stations, date, PRN
        // and the total of 900 set in Book, with the PRN and the total as ints.
        Assert.Equal(new object[] { 17001, "Duronto", "Pune", "Agra", "2026-12-24", prno, 900 }, booking.ItemArray);
    }

    [Fact]
    public void PassengersGoUnderTheNewestBooking()
    {
        int older = Book("Delhi");
        int prno = BookWithTwo();
        DataSet passengers = new ticketprint().showpassdetail(prno.ToString());
        Assert.Equal(new[] { "Asha", "Ravi" }, Database.Column(passengers, "passengername"));
        Assert.Equal(new[] { "34", "36" }, Database.Column(passengers, "age"));
        Assert.Equal(new[] { "F", "M" }, Database.Column(passengers, "gender"));
        // The older booking came first, so neither passenger may appear under it.
        Assert.Empty(new ticketprint().showpassdetail(older.ToString()).Tables[0].Rows);
    }

    [Fact]
    public void PrnEnquiryGivesBookingWithEachPassenger()
    {
        int prno = BookWithTwo();
        DataSet enquiry = new PrnQuery().show(new PrnQuery { PrnNumber = prno });
        Assert.Equal(new[] { "Asha", "Ravi" }, Database.Column(enquiry, "passengername"));
        Assert.Equal(new[] { "Pune", "Pune" }, Database.Column(enquiry, "from_station"));
        // The enquiry gives one row per passenger, each row repeating the booking's stations and
        // the per-person fare.
        Assert.Equal(new[] { "450", "450" }, Database.Column(enquiry, "perperson_ticket"));
    }

    [Fact]
    public void TicketPrintGivesJourneyAndPassengers()
    {
        int prno = BookWithTwo();
        ticketprint print = new ticketprint();
        Assert.Equal(new[] { "2026-12-24" }, Database.Column(print.show_ticket(prno.ToString()), "travelling_Date"));
        Assert.Equal(new[] { "Asha", "Ravi" }, Database.Column(print.showpassdetail(prno.ToString()), "passengername"));
    }

    [Fact]
    public void UnbookedPrnGivesEmptyTables()
    {
        BookWithTwo();
        // 999 is below 1001, the first value NextPrn hands out, so no test ever books it.
        Assert.Empty(new PrnQuery().show(new PrnQuery { PrnNumber = 999 }).Tables[0].Rows);
        Assert.Empty(new ticketprint().show_ticket("999").Tables[0].Rows);
        Assert.Empty(new ticketprint().showpassdetail("999").Tables[0].Rows);
    }
}
