using System;
using System.Web.UI;

namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        /// <summary>
        /// Deleting is done from the voucher list, so the toolbar's Delete goes back to it, as Undo
        /// does.
        /// </summary>
        private void TopDelete_Click(object sender, EventArgs e)
        {
            Response.Redirect("IVoucherList.aspx?MnuCode=" + Request.QueryString["MnuCode"] + "&istrue=" + 4 + "&vouchertype=" + ViewState["PVchrType"].ToString() + "");
        }
    }
}
