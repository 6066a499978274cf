/*
 * Adds two bank details and two feedback entries through the library, checks that the lists return
 * their fields, then deletes one of each and checks that only the other is left. Bank rows are
 * picked out by loginid, and feedback rows are compared in insert order.
 */
using System.Data;
using System.Linq;
using Xunit;

[Collection("db")]
public class BankFeedbackTests
{
    [Fact]
    public void BankDetailsAreAddedListedAndDeleted()
    {
        bank_detail_dl b = new bank_detail_dl { loginid = "asha", holdername = "Asha Rao", crnum = "4111", bal = "500", pay_mode = "card" };
        b.InsertBankDetail(b);
        b.InsertBankDetail(new bank_detail_dl { loginid = "ravi", holdername = "Ravi", crnum = "5222", bal = "90", pay_mode = "net" });

        DataTable all = b.showdata().Tables[0];
        DataRow asha = all.Select("loginid = 'asha'")[0];
        DataRow ravi = all.Select("loginid = 'ravi'")[0];
        Assert.Equal(new object[] { "Asha Rao", "4111", "500", "card" }, new[] { asha["holdername"], asha["crnum"], asha["bal"], asha["pay_mode"] });
        // Bank_id is expected to rise by one for each insert, so the second detail has the first
        // one's id plus one.
        Assert.Equal((int)asha["Bank_id"] + 1, (int)ravi["Bank_id"]);

        b.deletdata(new bank_detail_dl { BankId = (int)asha["Bank_id"] });
        all = b.showdata().Tables[0];
        Assert.Empty(all.Select("loginid = 'asha'"));
        Assert.Single(all.Select("loginid = 'ravi'"));
    }

    [Fact]
    public void FeedbackIsAddedListedAndDeleted()
    {
        feedback_dl f = new feedback_dl { uname = "asha", email_id = "asha@mail.test", comment = "clean coach", suggestion = "more trains" };
        f.insertdata(f);
        f.insertdata(new feedback_dl { uname = "ravi", email_id = "ravi@mail.test", comment = "late", suggestion = "none" });

        DataTable all = f.show().Tables[0];
        Assert.Equal(new[] { "asha", "ravi" }, all.Rows.Cast<DataRow>().Select(r => (string)r["uname"]));
        Assert.Equal("more trains", all.Rows[0]["suggestion"]);

        // Feedback is deleted by user name, while a bank detail is deleted by its Bank_id.
        f.deletedata("asha");
        Assert.Equal("ravi", f.show().Tables[0].Rows.Cast<DataRow>().Single()["uname"]);
    }
}
