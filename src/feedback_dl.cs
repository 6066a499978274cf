/*
 * Holds one feedback entry and forwards insert, list and delete requests to a new feedback_ll on
 * each call.
 */
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class feedback_dl
{
    public feedback_dl()
    {
    }

    public string uname
    {
        get;
        set;
    }

    public string email_id
    {
        get;
        set;
    }

    public string comment
    {
        get;
        set;
    }

    public string suggestion
    {
        get;
        set;
    }

    public void insertdata(feedback_dl fd)
    {

        feedback_ll f1 = new feedback_ll();

        f1.insertdata(fd);

    }

    public DataSet show()
    {
        feedback_ll f1 = new feedback_ll();
        return f1.show();
    }

    public void deletedata(string unn)
    {
         feedback_ll f1 = new feedback_ll();

         f1.deletedata(unn);
    }
}
