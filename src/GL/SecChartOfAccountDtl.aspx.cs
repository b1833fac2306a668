/*
 * Lists every secondary chart of accounts record in a paged grid and drives the SecChartOfAccount
 * form. Selecting a row puts that row's first-cell text into the seccoa_code hidden field. View,
 * Edit and Delete read that field on a later postback. View and Edit redirect to the form with
 * Code and btn=1 or btn=0, and Delete removes the record and rebinds the grid. New redirects with
 * no query string, so the form inserts.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using GLSetup;
using iSherp_Core.GL;


namespace alroRex.GL
{
    public partial class SecChartOfAccountDtl : System.Web.UI.Page
    {

        protected override void OnInit(EventArgs e)
        {
            // Registered on every request so toolbar clicks raised on postback reach these
            // handlers.
            this.addEventHandlers();
        }

        /// <summary>
        /// Page load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // On postbacks the grid is not rebound here. Paging and delete rebind it themselves.
            if (!this.Page.IsPostBack)
            {

                this.TopControl.TopRefreshVisible = false;
                this.TopControl.TopSaveASVisible = false;
                this.TopControl.TopClearVisible = false;
                this.TopControl.TopAddNewVisible = false;
                this.TopControl.TopVerifyVisible = false;
                this.TopControl.TopUnverifyVisible = false;
                this.TopControl.TopUndoVisible = false;
                this.TopControl.TopSaveVisible = false;

                IBLSecChartOfAccount BLObject = new GLSetup.SecChartOfAccount_BL();
                DataSet ds = (DataSet)BLObject.GetAll().GetMaster();
                Seccoa_dtl.DataSource = ds;
                Seccoa_dtl.DataBind();
            }                            
        }

        /// <summary>
        /// Runs the same GetAll query as Page_Load. Paging calls it so that a newly set PageIndex
        /// is applied to freshly bound data.
        /// </summary>
        private void fillgrid()
        {
            IBLSecChartOfAccount BLObject = new GLSetup.SecChartOfAccount_BL();
           
            DataSet ds = (DataSet)BLObject.GetAll().GetMaster();

            Seccoa_dtl.DataSource = ds;
            Seccoa_dtl.DataBind();
        }

        

        /// <summary>
        /// Register page event handlers
        /// </summary>
        private void addEventHandlers()
        {
            this.TopControl.TopNewClicked += new EventHandler(this.TopNewClicked);
            this.TopControl.TopViewClicked += new EventHandler(this.TopViewClicked);
          this.TopControl.TopEditClicked += new EventHandler(this.TopEditClicked); 
            this.TopControl.TopDeleteClicked += new EventHandler(this.TopDeleteClicked);
        }


        /// <summary>
        /// top view clicked event for page view
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void TopViewClicked(object sender, EventArgs e)
        {
            // The hidden field carries the selection across postbacks, so a row chosen on an
            // earlier request still counts. An empty field shows a prompt instead.
            if (!string.IsNullOrEmpty(seccoa_code.Value.ToString()))
                {
                    // btn=1 makes the form open in view mode without Save or Undo.
                    Response.Redirect("SecChartOfAccount.aspx?Code=" + seccoa_code.Value + "&btn=1");
            }
            else
            {
                alert.Visible = true;
                Message.Visible = true;
                Message.Text = "Select Row To View";
                ClientScript.RegisterStartupScript(GetType(), "alert", "HideLabel();", true);
            }
        }

        /// <summary>
        /// top delete clicked event for page delete
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>

        private void TopDeleteClicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(seccoa_code.Value.ToString()))
            {
                IBLSecChartOfAccount BLObject = new GLSetup.SecChartOfAccount_BL();

                string code = seccoa_code.Value.ToString();

                // Only a result of 1 counts as a delete. The grid is then rebound so the removed
                // row disappears before the 2-second reload of this page.
                int deleteresult = BLObject.DeleteByCode(code);

                if (deleteresult == 1)
                {
                    DataSet ds = (DataSet)BLObject.GetAll().GetMaster();
                    Seccoa_dtl.DataSource = ds;
                    Seccoa_dtl.DataBind();

                    alert.Visible = true;
                    Message.Visible = true;
                    Message.Text = "Record Deleted Successfully";
                    ClientScript.RegisterStartupScript(GetType(), "alert", "HideLabel();", true);
                    Response.AddHeader("REFRESH", "2;URL=SecChartOfAccountDtl.aspx");
                }
            }
            else
            {
                alert.Visible = true;
                Message.Visible = true;
                Message.Text = "Select Record to Delete";
                ClientScript.RegisterStartupScript(GetType(), "alert", "HideLabel();", true);                
            }
        }

        /// <summary>
        /// top edit clicked event for page edit
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void TopEditClicked(object sender, EventArgs e)
        {
            if (!string.IsNullOrEmpty(seccoa_code.Value.ToString()))
            {
                // btn=0 makes the form open in edit mode with the title editable.
                Response.Redirect("SecChartOfAccount.aspx?Code=" + seccoa_code.Value + "&btn=0");
            }
            else
            {
                alert.Visible = true;
                Message.Visible = true;
                Message.Text = "Select Row To Edit";
                ClientScript.RegisterStartupScript(GetType(), "alert", "HideLabel();", true);
            }
        }

        /// <summary>
        /// top new clicked event for page new
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>        
        private void TopNewClicked(object sender, EventArgs e)
        {
            // With no Code in the query string, the form's hidden field stays empty and its Save
            // inserts a new record.
            Response.Redirect("SecChartOfAccount.aspx");
        }

        protected void gen_next_Click(object sender, EventArgs e)
        {

        }
        /// <summary>
        /// selected row's code, also held in the seccoa_code hidden field.
        /// </summary>
        private string Code;

        /// <summary>
        /// rows event for each rows selection
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Seccoa_dtl_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (!this.Page.IsPostBack)
            {

            }
        }



        protected void Seccoa_dtl_SelectedIndexChanging(object sender, GridViewSelectEventArgs e)
        {
            // NewSelectedIndex indexes the rows of the current grid page. The first column's cell
            // text is taken as the record code.
            Code = Seccoa_dtl.Rows[e.NewSelectedIndex].Cells[0].Text;

            // Setting SelectedIndex marks the clicked row as selected in the grid.
            Seccoa_dtl.SelectedIndex = e.NewSelectedIndex;

            // Copied to the hidden field because the Code field is lost when this request ends.
            // The hidden field posts back with the form.
            this.seccoa_code.Value = Code;
            

        }

        protected void Button2_Click(object sender, EventArgs e)
        {
            string code = seccoa_code.Value;

        }


        protected void Seccoa_dtl_PageIndexChanging(object sender, GridViewPageEventArgs e)
        {
            // The new page index must be set before rebinding, or the grid would show the old page
            // again.
            Seccoa_dtl.PageIndex = e.NewPageIndex;
            fillgrid();
        }



    }
}
