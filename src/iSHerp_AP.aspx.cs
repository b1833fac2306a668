/*
 * Makes visible the menu sections on this page that the current user may view. It takes the menu
 * data cached in session under "MenusItem". For each six-character menu code, it asks the
 * authorization web service which actions that code's dialogue allows. Where VIEW is allowed, it
 * shows the element named "_" plus the code inside the master's ContentPlaceHolder1.
 */
using iSherp_Core;
using iSherp_Core.GL;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace alroRex
{
    public partial class iSHerp_AP : System.Web.UI.Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            showhidemenu();
        }

        public void showhidemenu()
        {
            System.Data.DataSet dsRoleAccess = (System.Data.DataSet)HttpContext.Current.Session["MenusItem"];

        
            HtmlGenericControl divchild = null;


            // Any failure, such as missing session data or no Li1 control on the master, silently
            // ends the walk, and items not yet reached keep the visibility their markup gave them.
            try
            {
                HtmlControl control = this.Page.Master.FindControl("Li1") as HtmlControl;
                control.Attributes["class"] = "mainred";

                // The Menu table is walked once for each Authorize row. The walk stops at the
                // first row whose HasMenu text is "False", so if the first row says so, nothing is
                // shown.
                foreach (System.Data.DataRow drParent in dsRoleAccess.Tables["Authorize"].Rows)
                {
                    if (drParent["HasMenu"].ToString() == "False")
                    {
                        break;
                    }  

                    
                    foreach (System.Data.DataRow drChild in dsRoleAccess.Tables["Menu"].Rows)
                    {
                        string mnuCode = drChild["MNU_MENUCODE"].ToString();

                        // A code of five or seven characters is skipped without a service call;
                        // every six-character code costs one call.
                        if (mnuCode.Length == 6)
                        {
                            string dlgid = drChild["dlg_id"].ToString();

                            alroRex.AuthService.UserServiceSoapClient dlgUser = new alroRex.AuthService.UserServiceSoapClient();
                            DataSet dsAuthorizedActions = dlgUser.GetAuthorizeDialogueActions(DravoliaSecurity.ApplicationCode, DravoliaSecurity.CurrentUserTypeId, dlgid, HttpContext.Current.Request.UserHostAddress, 0);

                            if ((dsAuthorizedActions != null) && (dsAuthorizedActions.Tables.Count > 0) && (dsAuthorizedActions.Tables["Table1"] != null) && (dsAuthorizedActions.Tables["Table1"].Rows.Count > 0))
                            {
                                foreach (DataRow drAccess in dsAuthorizedActions.Tables["Table1"].Rows)
                                {                                 
                                    string actionName = drAccess["ACT_NAME"].ToString();
                                    string daccid = drAccess["DAC_ID"].ToString();

                                    // ToUpper makes the match ignore case, so "View" also counts;
                                    // a VIEW row with an empty DAC_ID grants nothing.
                                    if ((actionName.ToUpper() == "VIEW") && (daccid != ""))
                                    {
                                        divchild = (HtmlGenericControl)Master.FindControl("ContentPlaceHolder1").FindControl("_" + mnuCode);
                                        // A code with no matching element on this page is skipped
                                        // rather than stopping the loop.
                                        if (divchild == null)
                                            continue;
                                        divchild.Style[HtmlTextWriterStyle.Display] = "block";
                                        divchild.Visible = true;                                       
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
