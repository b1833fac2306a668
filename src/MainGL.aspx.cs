/*
 * Page whose load handler does nothing.
 */
using System;

namespace alroRex
{
public partial class MainGL : System.Web.UI.Page
{
    #region~~~~~Events
    protected void Page_Load(object sender, EventArgs e)
    {
    }
    #endregion

}
}
