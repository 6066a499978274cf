/*
 * Registers users through the library and checks them through the profile query, the user list,
 * delete, and the country, state and city lookups. Each test registers its own usernames, because
 * all tests share one database. Country, state and city rows go straight into their tables through
 * Database.Insert and are read back through the library.
 */
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using Xunit;

[Collection("db")]
public class UserTests
{
    static datalayer Register(string username, string firstname)
    {
        datalayer d = new datalayer { Username = username, password = "pw", SecurityQuestion = "pet?", SecurityAnswer = "cat",
            firstname = firstname, middlename = "K", last_name = "Rao", birth_date = "1990-01-02", gender = "F",
            mobileno = "9000000001", country = "India", state1 = "Goa", city = "Panaji", email_id = username + "@mail.test" };
        d.Insertdata(d);
        return d;
    }

    static DataTable Profile(string username)
    {
        // Only the Username of the object passed in is set for the profile lookup.
        return new datalayer().showprofile1(new datalayer { Username = username }).Tables[0];
    }

    [Fact]
    public void RegisteredUserShowsInProfile()
    {
        Register("asha", "Asha");
        DataRow row = Profile("asha").Rows[0];
        Assert.Equal("Asha", row["firstname"]);
        Assert.Equal("1990-01-02", row["birth_date"]);
        Assert.Equal("Panaji", row["city"]);
        Assert.Equal("asha@mail.test", row["email_id"]);
    }

    [Fact]
    public void UsernameIsTakenOnce()
    {
        Register("ravi", "Ravi");
        // Registering a taken username must throw SqlException and keep the first user's first
        // name.
        Assert.Throws<SqlException>(() => Register("ravi", "Other"));
        Assert.Equal("Ravi", Profile("ravi").Rows[0]["firstname"]);
    }

    [Fact]
    public void UpdatedProfileKeepsTheRest()
    {
        datalayer d = Register("meena", "Meena");
        d.firstname = "Meenakshi";
        d.birth_date = "1991-03-04";
        d.mobileno = "9111111111";
        d.email_id = "new@mail.test";
        // city is changed too, but the test expects it to stay Panaji after updatepro, while name,
        // birth date, mobile and email change.
        d.city = "Ignored";
        d.updatepro(d);
        DataRow row = Profile("meena").Rows[0];
        Assert.Equal("Meenakshi", row["firstname"]);
        Assert.Equal("1991-03-04", row["birth_date"]);
        Assert.Equal("9111111111", row["mobileno"]);
        Assert.Equal("new@mail.test", row["email_id"]);
        Assert.Equal("Panaji", row["city"]);
    }

    [Fact]
    public void ListsAndDeletesUsers()
    {
        Register("user1", "One");
        Register("user2", "Two");
        DataTable all = new datalayer().sh().Tables[0];
        Assert.Equal("Two", all.Select("Username = 'user2'")[0]["firstname"]);
        Assert.Equal("One", all.Select("Username = 'user1'")[0]["firstname"]);

        // Deleting by username must remove only that user.
        new datalayer().deletedata("user1");
        Assert.Empty(Profile("user1").Rows);
        Assert.Single(Profile("user2").Rows);
    }

    [Fact]
    public void StatesAndCitiesOfOnePlace()
    {
        Database.Insert("insert into country_tbl values(@p0, @p1)", 1, "India");
        Database.Insert("insert into country_tbl values(@p0, @p1)", 2, "Nepal");
        Database.Insert("insert into state_tbl values(@p0, @p1, @p2)", 10, "Goa", 1);
        Database.Insert("insert into state_tbl values(@p0, @p1, @p2)", 11, "Kerala", 1);
        Database.Insert("insert into state_tbl values(@p0, @p1, @p2)", 20, "Bagmati", 2);
        Database.Insert("insert into city_tbl values(@p0, @p1, @p2)", 100, "Panaji", 10);
        Database.Insert("insert into city_tbl values(@p0, @p1, @p2)", 101, "Margao", 10);
        Database.Insert("insert into city_tbl values(@p0, @p1, @p2)", 110, "Kochi", 11);

        // country_bind is given null and must still list both countries; states and cities are
        // expected only for the id given, in insert order: India's Goa and Kerala, then Goa's
        // Panaji and Margao.
        DataTable countries = new logiclayer().country_bind(null).Tables[0];
        Assert.Equal(new[] { "India", "Nepal" }, countries.Rows.Cast<DataRow>().Select(r => (string)r["country_name"]));
        DataTable states = new datalayer().state_bind(new datalayer { cnt_id = 1 }).Tables[0];
        Assert.Equal(new[] { "Goa", "Kerala" }, states.Rows.Cast<DataRow>().Select(r => (string)r["state_name"]));
        DataTable cities = new datalayer().city_bind(new datalayer { stateid = 10 }).Tables[0];
        Assert.Equal(new[] { "Panaji", "Margao" }, cities.Rows.Cast<DataRow>().Select(r => (string)r["city_name"]));
    }
}
