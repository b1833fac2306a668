/*
 * Code-behind for a user control whose load handler is empty, so loading runs no code.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace alroRex.UserControls
{
    public partial class BudgetAutoPopulate : System.Web.UI.UserControl
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
