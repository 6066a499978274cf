/*
 * Declares an empty class with only a parameterless constructor.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

public class train_master_select1
{
	public train_master_select1()
	{
		
	}
}
