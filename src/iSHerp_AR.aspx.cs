/*
 * On load, this page marks a master-page menu entry with the "mainred" class and reveals the list
 * items whose menus the current user may view. It reads the menu DataSet cached in session under
 * "MenusItem". For each six-character menu code it asks the remote auth service for that
 * dialogue's actions. If a VIEW action with a DAC_ID comes back, it shows the matching
 * "_"-prefixed control in ContentPlaceHolder1. Any exception ends the loop silently, and items not
 * yet reached stay as they were.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace alroRex
{
    public partial class iSHerp_AR : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            showhidemenu();
        }

        public void showhidemenu()
        {
            DataSet UserMenuSetting = (DataSet)HttpContext.Current.Session["MenusItem"];
            HtmlGenericControl li = null;
            // This is set before the try, so the highlight is applied even when menu processing
            // later throws.
            var hre = this.Page.Master.FindControl("Li2") as HtmlControl;
            hre.Attributes["class"] = "mainred";
            try
            {
                foreach (DataRow DrAu in UserMenuSetting.Tables["Authorize"].Rows)
                {
                    // Rows are handled in order, so the Menu pass for earlier Authorize rows has
                    // already run before this stops the loop.
                    if (DrAu["HasMenu"].ToString() == "False")
                        break;
                    foreach (DataRow Dr in UserMenuSetting.Tables["Menu"].Rows)
                    {
                        string MenuCode = Dr["MNU_MENUCODE"].ToString();
                        // Codes of any other length are never sent to the service.
                        if (MenuCode.Length == 6)
                        {
                            string DlgId = Dr["dlg_id"].ToString();
                            AuthService.UserServiceSoapClient US = new AuthService.UserServiceSoapClient();
                            // One service call is made per qualifying menu row, passing the
                            // client's host address and a trailing 0.
                            DataSet DS = US.GetAuthorizeDialogueActions(DravoliaSecurity.ApplicationCode, DravoliaSecurity.CurrentUserTypeId, DlgId, Request.UserHostAddress, 0);

                            if (DS != null && DS.Tables.Count > 0 && DS.Tables["Table1"] != null && DS.Tables["Table1"].Rows.Count > 0)
                            {
                                foreach (System.Data.DataRow DR in DS.Tables["Table1"].Rows)
                                {
                                    string ActionName = DR["ACT_NAME"].ToString();
                                    object DAC_ID = DR["DAC_ID"];

                                    // A null or DBNull DAC_ID means the VIEW action is listed but
                                    // not granted, so the item stays hidden.
                                    if (ActionName.ToUpper() == "VIEW" && DAC_ID != null && DAC_ID != DBNull.Value)
                                    {
                                        // For menu code "AR0101" the lookup id is "_AR0101".
                                        li = (HtmlGenericControl)Master.FindControl("ContentPlaceHolder1").FindControl("_" + MenuCode);
                                        if (li == null) continue;
                                        // Both the inline display style and server-side Visible
                                        // are set, so the item renders and is not left hidden by
                                        // CSS.
                                        li.Style[HtmlTextWriterStyle.Display] = "block";
                                        li.Visible = true;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception)
            {
            }
        }
    }
}
