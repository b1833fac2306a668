/*
 * Shows, on each page load, only the general-ledger menu entries the signed-in user may view. It
 * reads the menu and authorization tables cached in session under "MenusItem". For each
 * six-character menu code it asks the user web service for that dialog's actions, and reveals the
 * matching "_"+code control when a VIEW action has a non-empty DAC_ID. Entries 010116 to 010120
 * also depend on the Parameters analysis flags, and their link text comes from the analysis names.
 * Any exception ends the pass silently, leaving only the entries revealed so far.
 */
using System;
using System.Web.UI.HtmlControls;
using System.Data.SqlClient;
using System.Data;
using alroRex.AuthService;
using System.Web;
using System.Web.UI.WebControls;
using System.Web.UI;
using Microsoft.Practices.EnterpriseLibrary.Data;
using iSherp_Core;
using System.Data.Entity.Core;
using iSherp_Core.Schema_Classes;


namespace alroRex
{
    public partial class iSHerp_GL : System.Web.UI.Page
    {
        /// <summary>
        /// Has no IsPostBack check, so the menu visibility is rebuilt on every request, postbacks
        /// included.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            showhidemenu();
        }

      public void showhidemenu()
        {
            // Runs before the loop below reads any Parameters field.
            UXUtilities.GLParameters();
            GL_PARAMETERS GL_PARAMETERS = new GL_PARAMETERS();
             // If the session has no "MenusItem" entry, authorization is null, and the throw at
             // the first loop is swallowed by the empty catch, so no entry is revealed.
             DataSet authorization = (DataSet)Session["MenusItem"]; 
            HtmlGenericControl child1;
            HtmlGenericControl parent;
            try
            {
                // The workflow tab on the master page is marked "mainred" before the authorization
                // loop, so it keeps that class even if the loop later fails.
                System.Web.UI.HtmlControls.HtmlControl mnu_worklow = (System.Web.UI.HtmlControls.HtmlControl)this.Page.Master.FindControl("mnuWorkFlow");
                mnu_worklow.Attributes["class"] = "mainred";


                // Every Authorize row that passes the check repeats the whole Menu pass. The first
                // row whose HasMenu text is exactly "False" stops all further processing through
                // the break.
                foreach (DataRow drow in authorization.Tables["Authorize"].Rows)
                {
                    if (drow["HasMenu"].ToString() == "False")
                    {
                        break;
                    }
                    else
                    {
                        foreach (DataRow menu in authorization.Tables["Menu"].Rows)
                        {
                            string menuname = menu["MNU_MENUCODE"].ToString();
                            // Only six-character codes such as "010116" are considered; shorter or
                            // longer codes are skipped.
                            if (menuname.Length == 6)
                            {
                                string dialogid = menu["dlg_id"].ToString();
                                // A new service client and a remote call are made for each
                                // qualifying menu row on every Authorize pass.
                                UserServiceSoapClient child2 = new UserServiceSoapClient();
                                DataSet parrent = child2.GetAuthorizeDialogueActions(
                                    DravoliaSecurity.ApplicationCode,
                                    DravoliaSecurity.CurrentUserTypeId, dialogid,
                                    HttpContext.Current.Request.UserHostAddress, 0);
                                // Guards against a null result, an empty DataSet or a missing or
                                // empty "Table1" before rows are read.
                                if (parrent != null && parrent.Tables.Count > 0 && parrent.Tables["Table1"] != null &&
                                    parrent.Tables["Table1"].Rows.Count > 0)
                                {
                                    foreach (DataRow dr in parrent.Tables["Table1"].Rows)
                                    {
                                        string AccessPerm = dr["ACT_NAME"].ToString();
                                        string DAC_ID = dr["DAC_ID"].ToString();
                                        // The match ignores case, so "view" or "View" also
                                        // qualifies, but a row with an empty DAC_ID never does.
                                        if (AccessPerm.ToUpper() == "VIEW" && DAC_ID != "")
                                        {
                                            // The target is looked up in the content placeholder
                                            // by ID, for example "_010116" for code 010116, and a
                                            // missing control is simply skipped.
                                            parent = (System.Web.UI.HtmlControls.HtmlGenericControl)(this.Master)
                                                .FindControl("ContentPlaceHolder1").FindControl("_" + menuname);


                                            if (parent != null)
                                            {

                                                // This continue moves on to the next action row, not
                                                // the next menu. When PAR_ISANALYSIS1 converts to 0,
                                                // "_010116" is left in its markup state for every
                                                // action row.
                                                if (Convert.ToInt32(Parameters.PAR_ISANALYSIS1) == 0 && menuname == "010116")
                                                {
                                                    continue;
                                                }
                                                
                                                else if (Convert.ToInt32(Parameters.PAR_ISANALYSIS2) == 0 && menuname == "010117")
                                                {
                                                    continue;
                                                }
                                                else if (Convert.ToInt32(Parameters.PAR_ISANALYSIS3) == 0 && menuname == "010118")
                                                {
                                                    continue;
                                                }
                                                else if (Convert.ToInt32(Parameters.PAR_ISANALYSIS4) == 0 && menuname == "010119")
                                                {
                                                    continue;
                                                }
                                                else if (Convert.ToInt32(Parameters.PAR_ISANALYSIS5) == 0 && menuname == "010120")
                                                {
                                                    continue;
                                                }

                                                // Both the inline display style and server Visible
                                                // are set, so the entry renders and is shown even if
                                                // its markup hides it.
                                                parent.Style[System.Web.UI.HtmlTextWriterStyle.Display] = "block";
                                                parent.Visible = true;
                                               // Codes 010116 to 010120 map to the child anchors
                                               // A19 to A23. A blank analysis name keeps the
                                               // existing text. If the anchor is missing, the cast
                                               // result is null and the throw ends the pass.
                                               if (!string.IsNullOrWhiteSpace(Parameters.PAR_ANALYSIS1) && menuname == "010116")
                                                    ((System.Web.UI.HtmlControls.HtmlContainerControl)(
                                                            parent.FindControl("A19")))
                                                        .InnerHtml = Parameters.PAR_ANALYSIS1;
                                                else if (!string.IsNullOrWhiteSpace(Parameters.PAR_ANALYSIS2) && menuname == "010117")
                                                        ((System.Web.UI.HtmlControls.HtmlContainerControl)(
                                                                parent.FindControl("A20")))
                                                            .InnerHtml = Parameters.PAR_ANALYSIS2;
                                                else if (!string.IsNullOrWhiteSpace(Parameters.PAR_ANALYSIS3) && menuname == "010118")
                                                            ((System.Web.UI.HtmlControls.HtmlContainerControl)(
                                                                    parent.FindControl("A21")))
                                                                .InnerHtml = Parameters.PAR_ANALYSIS3;
                                                else if (!string.IsNullOrWhiteSpace(Parameters.PAR_ANALYSIS4) && menuname == "010119")
                                                                ((System.Web.UI.HtmlControls.HtmlContainerControl)(
                                                                        parent.FindControl("A22")))
                                                                    .InnerHtml = Parameters.PAR_ANALYSIS4;
                                                else if (!string.IsNullOrWhiteSpace(Parameters.PAR_ANALYSIS5) && menuname == "010120")
                                                                    ((System.Web.UI.HtmlControls.HtmlContainerControl)(
                                                                            parent.FindControl("A23")))
                                                                        .InnerHtml = Parameters.PAR_ANALYSIS5;
                                            }
                                        }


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

        /// <summary>
        /// Stores the given menu code in session under "mcode", overwriting any earlier value.
        /// </summary>
        void Verti(string mcode)
        {
            Session["mcode"] = mcode;
        }
    }
}
