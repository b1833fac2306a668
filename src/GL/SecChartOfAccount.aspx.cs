/*
 * Shows one secondary chart of accounts record so it can be created, edited or viewed, and can
 * open that record's detail rows. On the first request, Page_Load sets the toolbar by the "btn"
 * query value. If a Code is given, it loads the record into the text boxes and copies the code
 * into the AccCodeMaster hidden field. Save_Click later reads that hidden field to choose between
 * Insert and Edit. seccoa_dtl_Click swaps the master panel for a grid of detail rows, or for the
 * create panel when the code has none.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using iSherp_Core.GL;
using iSherp_Core;
using GLSetup;
using iSherp_Core.Schema_Classes;

namespace alroRex.GL
{
    public partial class SecChartOfAccount  : System.Web.UI.Page
    {
        /// <summary>
        /// Set by bindControls from the query string. The page object is built anew for each
        /// request, so the value lasts only for the request that set it.
        /// </summary>
        string Code;

        /// <summary>
        /// OnInitialized event
        /// </summary>
        /// <param name="e"></param>
        protected override void OnInit(EventArgs e)
        {
            // Wired here on every request, postbacks included, so the toolbar's click events find
            // their handlers when ASP.NET raises them after load.
            this.addEventHandlers();
        }

        /// <summary>
        /// Page_Load
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Page_Load(object sender, EventArgs e)
        {
            // Toolbar and field setup run only on the first request, not on the postbacks made by
            // toolbar clicks.
            if (!this.Page.IsPostBack)
            {
                IBLChartOfAccount BLObject = new GLSetup.ChartOfAccount();        

                this.TopControl.TopRefreshVisible = false;
                this.TopControl.TopSaveASVisible = false;
                this.TopControl.TopClearVisible = false;
                this.TopControl.TopViewVisible = false;
                this.TopControl.TopAddNewVisible = false;
                this.TopControl.TopNewVisible = false;
                this.TopControl.TopDeleteVisible = false;
                this.TopControl.TopEditVisible = false;
                this.TopControl.TopVerifyVisible = false;
                this.TopControl.TopUnverifyVisible = false;

                // SecChartOfAccountDtl sends btn=0 from Edit and btn=1 from View. Edit mode shows
                // Save and Undo, makes the title editable and disables the detail button.
                if (Request.QueryString["btn"] == "0")
                {
                    this.TopControl.TopSaveVisible = true;
                    this.TopControl.TopUndoVisible = true;
                    this.seccoa_dtl.Enabled = false;
                    this.SecAccTitle.ReadOnly = false;
                }

                else if (Request.QueryString["btn"] == "1")
                {
                    // View mode shows no Save or Undo and leaves the text boxes in their markup
                    // state.
                    this.TopControl.TopSaveVisible = false;
                    this.TopControl.TopUndoVisible = false;  
                }

                else
                {
                    // Any other value, including no btn at all as sent by the list page's New,
                    // behaves like edit mode but keeps the detail button as set below.
                    this.TopControl.TopSaveVisible = true;
                    this.TopControl.TopUndoVisible = true;
                    this.SecAccTitle.ReadOnly = false;
                }

                // With a code, the hidden field gets that code, so Save edits the record. Without
                // one, the code box opens for typing and the hidden field stays empty, so Save
                // inserts.
                if (Request.QueryString["Code"] != null && !string.IsNullOrEmpty(Request.QueryString["Code"]))
                {
                    this.bindControls();
                    this.AccCodeMaster.Value = Request.QueryString["Code"].ToString();                   
                }
                else
                {
                    this.SecAccCode.ReadOnly = false;
                    this.seccoa_dtl.Enabled = false;
                }

                // Also covers a code that matched no record, since bindControls then leaves the
                // code box empty.
                if (SecAccCode.Text == null || SecAccCode.Text == "")
                {
                    this.seccoa_dtl.Enabled = false;
                }

            }
        }

        /// <summary>
        /// binds controls
        /// </summary>
        private void bindControls()
        {
            // Only called from Page_Load after the query string Code was found non-empty.
            this.Code = Request.QueryString["Code"].ToString();

            if (!string.IsNullOrEmpty(this.Code))
            {
                IBLSecChartOfAccount BLObject = new GLSetup.SecChartOfAccount_BL();

                DataSet ds = (System.Data.DataSet)BLObject.GetByCode(this.Code).GetMaster();

                // Only the first row is read. With no rows the text boxes keep their current text.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    this.SecAccCode.Text = ds.Tables[0].Rows[0]["SM_SECCOA_CODE"].ToString();
                    this.SecAccTitle.Text = ds.Tables[0].Rows[0]["SM_TITLE"].ToString();                  
                }
            }
        }

        /// <summary>
        /// Register page event handlers
        /// </summary>
        private void addEventHandlers()
        {
            this.TopControl.TopSaveClicked += new EventHandler(this.Save_Click);
            this.TopControl.TopNewClicked += new EventHandler(this.TopNewClicked);
            this.TopControl.TopUndoClicked += new EventHandler(this.TopUndoClicked);
        }

        /// <summary>
        /// Top save clicked event for page saving
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Save_Click(object sender, EventArgs e)
        {
          IBLSecChartOfAccount BLObject = new GLSetup.SecChartOfAccount_BL();
            GL_SECMASTER objTranReq = new GL_SECMASTER();

            // The record is built from the two text boxes alone. In both insert and edit the code
            // box value is what is sent as the record's code.
            objTranReq.SM_SECCOA_CODE = this.SecAccCode.Text;
            objTranReq.SM_TITLE = this.SecAccTitle.Text;
           

            objTranReq.SM_CREATEDBY = "User";
            objTranReq.SM_MODIFIEDBY = "User";
            objTranReq.SM_RPTTITLE = "";
            
            // Both timestamps are set to now on insert and on edit alike.
            objTranReq.SM_CREATEDWHEN = System.DateTime.Now;
            objTranReq.SM_MODIFIEDWHEN = System.DateTime.Now;

            iSherp_Core.IEnvelope Objdata = new iSherp_Core.Envelope();

            // The hidden field decides the action. Example: arriving from the list with Code=A10
            // leaves "A10" here, so Edit runs. Arriving from New leaves it empty, so Insert runs.
            if (string.IsNullOrEmpty(AccCodeMaster.Value))
            {
                Objdata.SetMaster(objTranReq);
                int insertresult = BLObject.Insert(Objdata);
                // Only a result of 1 counts as success. Any other value shows no message and
                // leaves the page as it is.
                if (insertresult == 1)
                {
                    alert.Visible = true;
                    Message.Visible = true;
                    Message.Text = "Record Saved Successfully";
                    ClientScript.RegisterStartupScript(GetType(), "alert", "HideLabel();", true);
                    // The refresh header makes the browser load the list page after 2 seconds,
                    // while the message is still on screen.
                    Response.AddHeader("REFRESH", "2;URL=SecChartOfAccountDtl.aspx");
                }
            }
            else
            {
                IEnvelope env = new Envelope();

                env.SetMaster(objTranReq);
                int updateresult = BLObject.Edit(env);

                if (updateresult == 1)
                {
                    alert.Visible = true;
                    Message.Visible = true;
                    Message.Text = "Record Updated Successfully";
                    ClientScript.RegisterStartupScript(GetType(), "alert", "HideLabel();", true);
                    Response.AddHeader("REFRESH", "2;URL=SecChartOfAccountDtl.aspx");
                }
            }
        }
        
        /// <summary>
        /// Top new clicked event for page new
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopNewClicked(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Close the page
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TopUndoClicked(object sender, EventArgs e)
        {
            // Undo leaves without saving and returns to the list.
            Response.Redirect("SecChartOfAccountDtl.aspx");
        }
        protected void seccoa_dtl_Click(object sender, EventArgs e)
        {
            IBLSecChartOfAccount BLObject = new GLSetup.SecChartOfAccount_BL();

            // Reads the code from the query string rather than the Code field, which is empty on
            // this postback. The page posts back to its own URL, so the query string is still
            // present.
            DataSet ds = (System.Data.DataSet)BLObject.GetSecDtl(Request.QueryString["Code"].ToString()).GetMaster();

            if (ds.Tables[0].Rows.Count > 0)
            {
                // Detail rows exist, so the grid panel replaces the master panel.
                this.pnl_mst.Visible = false;
                this.pnl_dtl.Visible = true;

                this.scoa_dtl.DataSource = ds;
                scoa_dtl.DataBind();
            }
            else
            {
                // No detail rows, so the create panel shows instead, with its own toolbar's
                // refresh hidden.
                this.TC_new.TopRefreshVisible = false;
                this.pnl_mst.Visible = false;
                this.pnl_createsecacc.Visible = true;               
            }
        }
    }
}
