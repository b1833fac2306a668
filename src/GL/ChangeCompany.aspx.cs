/*
 * On every request it loads all companies through the change-company business layer and enables or
 * disables the company dropdown and selected-company textbox by how many companies exist.
 */
using System;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using iSherp_Core.GL;
using GLSetup;
using System.Data;
using GLDataLayer;

namespace alroRex.GL
{
    public class ChangeCompany : System.Web.UI.Page
    {
         protected System.Web.UI.WebControls.TextBox Selectedcompany;
         protected System.Web.UI.WebControls.DropDownList Company;

         protected void Page_Load(object sender, EventArgs e)
         {
             IBLChangeCompany _bl = new ChangeCompany_BL();
             var env = new Envelope();
             // The rows of the first table in the returned DataSet are what get counted. Because
             // this runs on postbacks too, the enabled state is recomputed each time.
             var dscompnay = (DataSet)_bl.GetAllData().GetMaster();
             // With more than one company the selector is enabled; with one or none it is
             // disabled.
             if (dscompnay.Tables[0].Rows.Count <= 1)
             {
                 Company.Enabled = false;
                 Selectedcompany.Enabled = false;
             }
             else
             {
                 Company.Enabled = true;
                 Selectedcompany.Enabled = true;
             }
        }
    }
}
