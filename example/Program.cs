// Calls the library as a page would: registers a user, adds a train, books a ticket with two
// passengers, then prints what the PRN enquiry and the ticket print give back.
using System;
using System.Data;
using System.Linq;

/// <summary>
/// Registers a user, adds a train, books a ticket for two passengers and prints the PRN enquiry and
/// the ticket; the user's Username becomes the booking's loginid.
/// </summary>
class Program
{
    static void Main()
    {
        datalayer user = new datalayer { Username = "asha", password = "secret", firstname = "Asha", last_name = "Rao", email_id = "asha@mail.test" };
        user.Insertdata(user);

        trainmaster_dl train = new trainmaster_dl { Train_no = 12951, train_name = "Rajdhani", train_type = "Express", SleeperSeats = 72, AllClassSeats = 72 };
        train.Insertdata(train);

        // Fills the booking from the train added just above; Rows[0] throws if train 12951 is not
        // there.
        DataRow form = new book_ticket_ll().BindControlvalues(12951).Tables[0].Rows[0];
        book_ticket_dl booking = new book_ticket_dl { trno = (int)form["Train_no"], trainname = (string)form["Train_name"], fromstation = "Mumbai",
            endstation = "Delhi", date1 = "2026-12-24", prno = "5001", loginid = user.Username, totalmember = 2, ticket_amount_person = 1500 };
        // The total is worked out here before intdata: 2 members × 1500 = 3000, the figure given
        // as total_amount below.
        booking.total_ticket = booking.totalmember * booking.ticket_amount_person;
        booking.intdata(booking);

        PassengerReservation p = new PassengerReservation { pass_name1 = "Asha Rao", PassengerAge = "34", grender1 = "F", total_memeber = 2, total_amount = "3000" };
        // Passengers carry no PRN; the tests expect them under the newest booking, so they are
        // added right after intdata.
        p.inserbank_Data(p);
        p.inserbank_Data(new PassengerReservation { pass_name1 = "Ravi Rao", PassengerAge = "36", grender1 = "M", total_memeber = 2, total_amount = "3000" });

        // Only PrnNumber is set on the object passed in; a second PrnQuery runs the query.
        Print("PRN enquiry 5001", new PrnQuery().show(new PrnQuery { PrnNumber = 5001 }));
        ticketprint print = new ticketprint();
        Print("Ticket 5001", print.show_ticket("5001"));
        Print("Passengers", print.showpassdetail("5001"));
    }

    /// <summary>
    /// Prints only the first table, one line of name=value pairs per row; an empty table prints
    /// just the title.
    /// </summary>
    static void Print(string title, DataSet ds)
    {
        Console.WriteLine(title + ":");
        foreach (DataRow row in ds.Tables[0].Rows)
            Console.WriteLine("  " + string.Join(", ", ds.Tables[0].Columns.Cast<DataColumn>().Select(c => c.ColumnName + "=" + row[c])));
    }
}
