/*
 * Page whose first, non-postback load builds a local DataTable with one column added under an
 * empty name.
 */
using System;
using System.Data;
using System.Web.UI;

namespace alroRex.GL
{
    public partial class Index : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("");
            }
        }
    }
}
