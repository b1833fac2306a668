/*
 * Handles postback events from lookup controls inside the rows of a voucher-detail grid, keeping
 * the grid's text boxes and the matching GL_VCHRDETAIL rows in step. Each handler reloads the
 * page's DataSet from view state. It then finds the grid row through the control's naming
 * container and reads the row number from that row's label. Next it filters the table's default
 * view on that number so that index 0 of the view is the edited row. Group entries are refused
 * with a browser alert. Other selections write their code and title into the row and the visible
 * description box. An account selection also copies that account's default cost centre and five
 * analysis codes into the same row and into their lookups.
 */
using Herp_Library;
using GLSetup;
using System;
using System.Web;
using Telerik.Web.UI;
using System.Web.UI;
using System.Web.UI.WebControls;
using GLDataLayer;
using alroRex.UserControls.CheckLists;
using System.Data.Common;
using System.Data;
using System.Data.Entity.Core.Objects;
using System.Web.UI.WebControls.WebParts;
using alroRex.UserControls.CustomDrivedControls;
namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
       /// <summary>
       /// The sender must be a CostOfCenterCheckList placed in a GridViewRow; the as-cast gives
       /// null for any other sender.
       /// </summary>
       protected void CC_CODE_TextChanged(object sender, EventArgs e)
       {
                       // Page fields do not survive a postback, so the working DataSet is fetched
                       // again from view state before any row is touched.
                       _dsData = (DataSet)ViewState["CurrentFormDataStore"];

                       var costCenterList = sender as CostOfCenterCheckList;
                       // A Group value of "1" is refused: an alert script is registered for the
                       // response and the description box is cleared, while the row's cost centre
                       // columns keep their earlier values.
                       if (costCenterList.Group == "1")
                       {
                           string message = "<script>alert('cant not select this account b/c this is group in type');</script>";
                           ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", message, false);
                           var gvr = (GridViewRow)costCenterList.NamingContainer;
                           var lblno = (Label)gvr.FindControl("lblno");
                           string slno = lblno.Text;
                           // Clearing the filter before setting the new one means the view holds
                           // only the row whose VD_TRANS_NO matches the label, e.g. label text "3"
                           // gives the filter VD_TRANS_NO = '3'. The filter stays in force after
                           // the handler ends.
                           _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                           _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + slno + "'";
                          
                           var txt_ccentredesc = (RadTextBox)gvr.FindControl("TXT_ccentredesc");
                           txt_ccentredesc.Text = "";

                       }
                       else {
                           string ccode = costCenterList.Coa_code;
                           string ctitle = costCenterList.Coa_title;

                           var gvr = (GridViewRow)costCenterList.NamingContainer;
                           var lblno = (Label)gvr.FindControl("lblno");
                           string slno = lblno.Text;
                           // The same filter step as the group branch narrows the view to this
                           // grid row, so that DefaultView[0] below addresses it.
                           _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                           _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + slno + "'";
                           // Writing through DefaultView[0] changes the underlying DataRow of the
                           // table; a null or whitespace code is stored as an empty string rather
                           // than as null.
                           _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_COSTCNTR_CODE"] = !string.IsNullOrWhiteSpace(ccode) ? ccode.ToString() : "";
                           _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["ccentredesc"] = !string.IsNullOrWhiteSpace(ctitle) ? ctitle.ToString() : "";

                           var txt_ccentredesc = (RadTextBox)gvr.FindControl("TXT_ccentredesc");
                           // The box is given the raw title, while the data row holds the emptied
                           // form when the title is blank.
                           txt_ccentredesc.Text = ctitle;
                       }
       }
       protected void VD_CODE_TextChanged(object sender, EventArgs e)
       {
           // Works like the cost centre handler, but for the account column, and it also fills the
           // row's cost centre and analysis fields from the chosen account.
           _dsData = (DataSet)ViewState["CurrentFormDataStore"];

            // uc is a page-level field, so the last sender stays assigned after this handler
            // returns.
            uc = sender as ChartOfAccountCheckList;
            // Group accounts are refused in the same way: an alert is shown, the title box is
            // cleared and the data row keeps its previous account.
            if (uc.Group == "1")
            {
                string message = "<script>alert('cant not select this account b/c this is group in type');</script>";
                ScriptManager.RegisterStartupScript(this, typeof(Page), "Alert", message, false);
                var gvr = (GridViewRow)uc.NamingContainer;
                var lblno = (Label)gvr.FindControl("lblno");
                string slno = lblno.Text;
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + slno + "'";
                var txt_acc_title = (RadTextBox)gvr.FindControl("TXT_acc_title");
                txt_acc_title.Text = "";

            }
            else
            {
                string ccode = uc.Coa_code;
                string ctitle = uc.Coa_title;

                var gvr = (GridViewRow)uc.NamingContainer;
                var lblno = (Label)gvr.FindControl("lblno");
                string slno = lblno.Text;
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + slno + "'";
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ACC_CODE"] = !string.IsNullOrWhiteSpace(ccode) ? ccode.ToString() : "";
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["acc_title"] = !string.IsNullOrWhiteSpace(ctitle) ? ctitle.ToString() : "";

                var txt_acc_title = (RadTextBox)gvr.FindControl("TXT_acc_title");
                txt_acc_title.Text = ctitle;

                // Putting the code back into the lookup's own text makes the control show the
                // code, while the title sits in the separate box.
                uc.Text = ccode;


                var TXT_ccentredesc = (RadTextBox)gvr.FindControl("TXT_ccentredesc");
                var TXT_analysis1_desc = (RadTextBox)gvr.FindControl("TXT_analysis1_desc");
                var TXT_analysis2_desc = (RadTextBox)gvr.FindControl("TXT_analysis2_desc");
                var TXT_analysis3_desc = (RadTextBox)gvr.FindControl("TXT_analysis3_desc");
                var TXT_analysis4_desc = (RadTextBox)gvr.FindControl("TXT_analysis4_desc");
                var TXT_analysis5_desc = (RadTextBox)gvr.FindControl("TXT_analysis5_desc");

                // The cost centre lookup and the five analysis lookups are taken from the same
                // grid row, so each default below lands in the row that triggered the event.
                var costOfCenterCheckList = (CostOfCenterCheckList)gvr.FindControl("CostOfCenterCheckList");
                var anayalistCheckList = (AnayalistCheckList)gvr.FindControl("AnayalistCheckList");
                var anayalist2CheckList = (Anayalist2CheckList)gvr.FindControl("Anayalist2CheckList");
                var anayalist3CheckList = (Anayalist3CheckList)gvr.FindControl("Anayalist3CheckList");
                var anayalist4CheckList = (Anayalist4CheckList)gvr.FindControl("Anayalist4CheckList");
                var anayalist5CheckList = (Anayalist5CheckList)gvr.FindControl("Anayalist5CheckList");



                // A title of "&nbsp;" means the account has no default cost centre. The row's
                // current cost centre is then left unchanged. The same rule applies to each
                // analysis code below.
                if (uc.CostCenter_Title != "&nbsp;")
                {
                    // Both the lookup and its description box change here, in step with the
                    // VD_COSTCNTR_CODE and ccentredesc columns below.
                    costOfCenterCheckList.Text = uc.coa_cstCntrCode;
                    TXT_ccentredesc.Text = uc.CostCenter_Title;

                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_COSTCNTR_CODE"] = !string.IsNullOrWhiteSpace(uc.coa_cstCntrCode) ? uc.coa_cstCntrCode.ToString() : "";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["ccentredesc"] = !string.IsNullOrWhiteSpace(uc.CostCenter_Title) ? uc.CostCenter_Title.ToString() : "";

                }


                // Each analysis slot from 1 to 5 repeats the cost centre step: it sets the lookup
                // text, the description box and the two matching columns.
                if (uc.Ana1_Title != "&nbsp;")
                {
                    anayalistCheckList.Text = uc.Ana1;
                    TXT_analysis1_desc.Text = uc.Ana1_Title;

                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS1"] = !string.IsNullOrWhiteSpace(uc.Ana1) ? uc.Ana1.ToString() : "";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis1_desc"] = !string.IsNullOrWhiteSpace(uc.Ana1_Title) ? uc.Ana1_Title.ToString() : "";

                }

                if (uc.Ana2_Title != "&nbsp;")
                {
                    anayalist2CheckList.Text = uc.Ana2;
                    TXT_analysis2_desc.Text = uc.Ana2_Title;

                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS2"] = !string.IsNullOrWhiteSpace(uc.Ana2) ? uc.Ana2.ToString() : "";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis2_desc"] = !string.IsNullOrWhiteSpace(uc.Ana2_Title) ? uc.Ana2_Title.ToString() : "";

                }

                if (uc.Ana3_Title != "&nbsp;")
                {
                    anayalist3CheckList.Text = uc.Ana3;
                    TXT_analysis3_desc.Text = uc.Ana3_Title;

                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS3"] = !string.IsNullOrWhiteSpace(uc.Ana3) ? uc.Ana3.ToString() : "";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis3_desc"] = !string.IsNullOrWhiteSpace(uc.Ana3_Title) ? uc.Ana3_Title.ToString() : "";

                }
                if (uc.Ana4_Title != "&nbsp;")
                {
                    anayalist4CheckList.Text = uc.Ana4;
                    TXT_analysis4_desc.Text = uc.Ana4_Title;

                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS4"] = !string.IsNullOrWhiteSpace(uc.Ana4) ? uc.Ana4.ToString() : "";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis4_desc"] = !string.IsNullOrWhiteSpace(uc.Ana4_Title) ? uc.Ana4_Title.ToString() : "";

                }
                if (uc.Ana5_Title != "&nbsp;")
                {
                    anayalist5CheckList.Text = uc.Ana5;
                    TXT_analysis5_desc.Text = uc.Ana5_Title;

                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["VD_ANALYSIS5"] = !string.IsNullOrWhiteSpace(uc.Ana5) ? uc.Ana5.ToString() : "";
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0]["analysis5_desc"] = !string.IsNullOrWhiteSpace(uc.Ana5_Title) ? uc.Ana5_Title.ToString() : "";

                }
                // AcceptChanges marks every row of the DataSet as unchanged, so the edits made
                // above no longer carry a Modified state; only this branch calls it.
                _dsData.AcceptChanges();
            }

        }
        protected void ChkActive_CheckedChanged(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// Restores the voucher header's description and type boxes from view state; each box is
        /// set only when its key is present, so a missing key leaves the box's current text as it
        /// is.
        /// </summary>
        private void setMasterValues() {
        if(ViewState["PTitle"] != null)
           Txt_VouchDesc.Text = ViewState["PTitle"].ToString();
        if (ViewState["PVchrType"] != null)
            Txt_VouchType.Text = ViewState["PVchrType"].ToString();
        }
    }
}
