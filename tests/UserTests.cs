using System.Data;
using Xunit;

public class UserTests
{
    public UserTests()
    {
        Database.NextPrn();
    }

    static datalayer Register(string username, string firstname)
    {
        datalayer d = new datalayer { Username = username, password = "pw", SecurityQuestion = "pet?", SecurityAnswer = "cat",
            firstname = firstname, middlename = "K", last_name = "Rao", birth_date = "1990-01-02", gender = "F",
            mobileno = "9000000001", country = "India", state1 = "Goa", city = "Panaji", email_id = username + "@mail.test" };
        d.Insertdata(d);
        return d;
    }

    [Fact]
    public void RegisteredUserShowsInProfile()
    {
        Register("asha", "Asha");
        DataRow row = new datalayer().showprofile1(new datalayer { Username = "asha" }).Tables[0].Rows[0];
        Assert.Equal("Asha", row["firstname"]);
        Assert.Equal("1990-01-02", row["birth_date"]);
        Assert.Equal("Panaji", row["city"]);
        Assert.Equal("asha@mail.test", row["email_id"]);
    }
}
