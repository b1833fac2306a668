/*
 * Code-behind for the supplier setup page. Its Page_Load handler is empty, so the page shows only
 * what its markup declares.
 */
using System;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web.Security;
using iSherp_Core.GL;
using iSherp_Core;
using Telerik.Web.UI;
using System.Web;
using AjaxControlToolkit;
using System.Data.SqlClient;
using System.Data.OleDb;
using System.Data.OracleClient;

namespace alroRex.AP
{
    public partial class ISupplier_Setup : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {

        }
    }
}
