/*
 * Carries PrnNumber, and show passes the given query to prndetail.show_prndetail, returning its
 * DataSet.
 */
using System.Data;
using System.Data.SqlClient;

public class PrnQuery
{
    public int PrnNumber
    {
        get;
        set;
    }
    public PrnQuery()
    {
    }

    public DataSet show(PrnQuery f)
    {
        prndetail fd = new prndetail();
        return fd.show_prndetail(f);
    
    
    }




}
