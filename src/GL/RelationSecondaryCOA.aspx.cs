/*
 * Edits the links between one chart-of-accounts code, given in the query string, and secondary
 * account details. Session holds the working state across postbacks. "Relation" is the editable
 * table bound to the grid and "MainRelation" a copy of the rows as loaded. "AddRelation" and
 * "RemoveRelation" list the detail codes added and deleted since the last load. Page_Load fills
 * these on the first request, btnAdd_Click and GridRelation_ItemCommand change the table and the
 * lists, and btnSave_Click sends both lists with the table to RelationCOA.SaveOperation and then
 * reloads. btnAdd_Click depends on the tables that Page_Load put in session for an account code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using GLSetup;
using iSherp_Core.GL;
using iSherp_Core;

namespace alroRex.GL
{
    public partial class RelationSecondaryCOA : System.Web.UI.Page
    {
        /// <summary>
        /// The first load replaces this with the chart's level widths, which are also put in
        /// Session["LevelWidth"]. Postbacks leave the array as created here.
        /// </summary>
        int[] levelWidth = new int[31];
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack)
            {
                Utilities.SetMessage(this.lblMessage, "", MessageType.Info);

                this.imgerror.Visible = false;
                this.imgsuccess.Visible = false;

                // This clears state from any earlier visit, so edits made for another account do
                // not carry into this one.
                Session["Relation"] = null;
                Session["RemoveRelation"] = null;
                Session["AddRelation"] = null;
                Session["MainRelation"] = null;
                 
                String ChartOfAccCode = "";
                String ChartOfAccTitle="";

                // AccountTitle is read only when AccountCode is present. Without a code both boxes
                // stay empty and no lists or tables are loaded.
                if (!string.IsNullOrEmpty(Request.QueryString["AccountCode"]))
                {
                    ChartOfAccCode = Request.QueryString["AccountCode"].ToString();
                    ChartOfAccTitle = Request.QueryString["AccountTitle"].ToString();

                }

                IBLChartOfAccount ChartOfAccount = new GLSetup.ChartOfAccount();

                levelWidth = ChartOfAccount.GetCOALevelsWidth();
                Session["LevelWidth"] = levelWidth;
                // The input mask for txtAccCode is built from the level widths returned by
                // GetCOALevelsWidth.
                String Mask = ChartOfAccount.GetMaskedString(levelWidth);

                this.txtAccCode.Mask = Mask;

                this.txtAccCode.Text = ChartOfAccCode;
                this.txtTitle.Text = ChartOfAccTitle;


                if (ChartOfAccCode != "")
                {
                    IBLSecChartOfAccount SecChartOfAccount_BL = new SecChartOfAccount_BL();

                    // Envelope_Master carries the account code only to BL_Relation.GetAll below.
                    // The secondary master list is fetched without it.
                    IEnvelope Envelope_Master = new Envelope();

                    Envelope_Master.SetMaster(ChartOfAccCode);

                    DataSet dsMaster = (DataSet)SecChartOfAccount_BL.GetAll().GetMaster() ;

                 
                
                    this.ddlSecondaryMaster.DataSource = dsMaster;
                    this.ddlSecondaryMaster.DataTextField = "SM_TITLE";
                    this.ddlSecondaryMaster.DataValueField = "SM_SECCOA_CODE";
                   
                    this.ddlSecondaryMaster.DataBind();

                    // The "Please Select" item with value "0" is inserted after DataBind, which
                    // would otherwise replace the combo's items.
                    this.ddlSecondaryMaster.Items.Insert(0,new Telerik.Web.UI .RadComboBoxItem( "Please Select","0"));

                 
                    IBLRelationCOA BL_Relation = new RelationCOA();

                    DataSet dsRelation = (DataSet)BL_Relation.GetAll(Envelope_Master).GetMaster();

                    if (dsRelation.Tables[0].Rows.Count > 0)
                    {
                        DataTable dtTemp = dsRelation.Tables[0];
                        // These are two separate copies. Grid edits change Relation, while
                        // MainRelation keeps the loaded rows for btnAdd's duplicate check.
                        Session["Relation"] = dtTemp.Copy();
                        Session["MainRelation"] = dtTemp.Copy();

                        this.GridRelation.DataSource = dsRelation.Tables[0];
                        this.GridRelation.DataBind();
                    }
                    else
                    {
                        // With no saved relations, an empty table with the four columns used by
                        // the grid and btnAdd is built so that adding rows works.
                        DataTable dtTemp = new DataTable();
                        dtTemp.Columns.Add("COA_CODE");
                        dtTemp.Columns.Add("SEC_CODE");
                        dtTemp.Columns.Add("SEC_TITLE");
                        dtTemp.Columns.Add("SECDTL_CODE");

                        dtTemp.TableName = "GL_COARELATIONS";
                        Session["Relation"] = dtTemp;
                        Session["MainRelation"] = dtTemp.Copy();
                    }
                }
            }
        }

        protected void ddlSecondaryMaster_SelectedIndexChanged(object sender, Telerik.Web.UI.RadComboBoxSelectedIndexChangedEventArgs e)
        {
            Utilities.SetMessage(this.lblMessage, "", MessageType.Info);

            this.imgerror.Visible = false;
            this.imgsuccess.Visible = false;

            IBLSecChartOfAccount SecChartOfAccount_BL = new SecChartOfAccount_BL();

            IEnvelope Envelope_Master = new Envelope();

            DataSet dsDetail = (DataSet)SecChartOfAccount_BL.GetSecDtl(this.ddlSecondaryMaster.SelectedItem.Value).GetMaster();

            // This adds a display column. A detail with code "101" and title "Cash" shows as "(
            // 101 ) Cash", while the item value stays the bare code.
            dsDetail.Tables[0].Columns.Add("SecondDetail");

            foreach (DataRow dr in dsDetail.Tables[0].Rows)
            {
                dr["SecondDetail"] = "( " + dr["SD_SECACC_CODE"] + " ) " + dr["SD_TITLE"];
            }
            

            this.ddlSecondaryDetail.DataSource = dsDetail;
            this.ddlSecondaryDetail.DataTextField = "SecondDetail";
            this.ddlSecondaryDetail.DataValueField = "SD_SECACC_CODE";
            
            this.ddlSecondaryDetail.DataBind();

            // The "Please Select" item is inserted after binding for the same reason as in the
            // master list.
            this.ddlSecondaryDetail.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
        }

        protected void GridRelation_NeedDataSource(object sender, Telerik.Web.UI.GridNeedDataSourceEventArgs e)
        {
         
        }

        protected void btnAdd_Click(object sender, EventArgs e)
        {
            try
            {
                Utilities.SetMessage(this.lblMessage, "", MessageType.Error);

                this.lblMessage.Visible=false;
                this.lblMessage.Visible = false;
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = false;
                // A secondary detail code may appear only once. It is checked against both the
                // rows as loaded and the working rows, and a match throws so the catch shows the
                // message. A detail deleted from the grid but still in MainRelation is therefore
                // rejected until a save reloads it.
                DataTable dtNew = (Session["MainRelation"] as DataTable);
                DataTable dt = new DataTable();
                dt = Session["Relation"] as DataTable;
               
                 if(dtNew .Rows .Count >0)
                {
                     foreach (DataRow dr in dtNew.Rows)
                     {
                         if (dr["SECDTL_CODE"].ToString() == this.ddlSecondaryDetail.SelectedItem.Value)
                         {
                             throw new Exception("Secondary Account Code already exist");
                         }
                     }
                    
                }
                if (dt.Rows.Count > 0)
                {
                    foreach (DataRow dr in dt.Rows)
                    {
                        if (dr["SECDTL_CODE"].ToString() == this.ddlSecondaryDetail.SelectedItem.Value)
                        {
                            throw new Exception("Secondary Account Code already exist");
                        }
                    }
                }

                // COA_CODE comes from Utilities.GetRawCode on the masked account text. SEC_TITLE
                // is the master's title, not the detail's.
                DataRow drNew = dt.NewRow();

                drNew["COA_CODE"] = Utilities.GetRawCode(this.txtAccCode.Text);
                drNew["SEC_CODE"] = this.ddlSecondaryMaster.SelectedItem.Value;
                drNew["SECDTL_CODE"] = this.ddlSecondaryDetail.SelectedItem.Value;
                drNew["SEC_TITLE"] = this.ddlSecondaryMaster.SelectedItem.Text.Trim ();
                dt.Rows.Add(drNew);

                this.GridRelation.DataSource = dt;
                this.GridRelation.DataBind();
                // The table is stored back so later postbacks work on the table that includes the
                // new row.
                Session["Relation"] = dt;

                // The added detail code is also recorded for btnSave_Click, and the list is
                // created on the first add after a load.
                List<String> Add = Session["AddRelation"] as List<string>;


              if (Add != null)
                {
                    Add.Add(this.ddlSecondaryDetail.SelectedItem.Value .ToString ());
                    Session["AddRelation"] = Add;
                }
                else
                {
                    Add = new List<string>();
                    Add.Add(this.ddlSecondaryDetail.SelectedItem.Value.ToString());

                    Session["AddRelation"] = Add;
                }
                
                // Both combos are reset so the next add needs a fresh master and detail choice.
                // The detail list goes back to its single "Please Select" item.
                this.ddlSecondaryMaster.SelectedIndex = 0;
                this.ddlSecondaryDetail.Items.Clear();

                this.ddlSecondaryDetail.Items.Insert(0, new Telerik.Web.UI.RadComboBoxItem("Please Select", "0"));
                }
            catch (Exception ex)
            {
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);

                this.lblMessage.Visible = true;
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = true;
               
            }
        }

        protected void GridRelation_ItemCommand(object sender, Telerik.Web.UI.GridCommandEventArgs e)
        {
            Utilities.SetMessage(this.lblMessage, "", MessageType.Info);

            this.imgerror.Visible = false;
            this.imgsuccess.Visible = false;
            try
            {
                // Only the DeleteRelation command is handled, and other grid commands are ignored.
                if (e.CommandName.Equals("DeleteRelation"))
                {

                    Telerik.Web.UI.GridDataItem item = (Telerik.Web.UI.GridDataItem)e.Item;
                    // Key values come from the clicked row's cells by column unique name.
                    string COACode = item["COA_CODE"].Text;
                    string SecCode = item["SEC_CODE"].Text;
                    string SecDtl = item["SECDTL_CODE"].Text;
                    string Title = item["SEC_TITLE"].Text;

                    DataTable dtRel = Session["Relation"] as DataTable;

                    // The deleted detail code is queued for btnSave_Click, and the list is created
                    // on the first delete.
                    List<String> Add = Session["RemoveRelation"] as List<string>;


                    if (Add != null)
                    {
                        Add.Add(SecDtl);
                        Session["RemoveRelation"] = Add;
                    }
                    else
                    {
                        Add = new List<string>();
                        Add.Add(SecDtl);

                        Session["RemoveRelation"] = Add;
                    }
               
                    // The loop keeps the index of the last row whose SECDTL_CODE matches, and that
                    // row is removed from the working table.
                    int rows = dtRel.Rows.Count;
                    int CurrentRow = 0;
                    for (int i = 0; i < rows; i++)
                    {
                        if (dtRel.Rows[i]["SECDTL_CODE"].ToString() == SecDtl)
                        {
                            CurrentRow = i;
                        }
                    }
                    dtRel.Rows.RemoveAt(CurrentRow);

                  
                    Session["Relation"] = dtRel;
                    this.GridRelation.DataSource = dtRel;
                    this.GridRelation.DataBind();
                }
            }
            catch (Exception ex)
            {
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);

                this.lblMessage.Visible = true;
                this.imgerror.Visible = true;
                this.imgsuccess.Visible = false;
            }
        }

        protected void btnSave_Click(object sender, EventArgs e)
        {
            try 
            {
                Utilities.SetMessage(this.lblMessage, "", MessageType.Error);
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = false;
                IBLRelationCOA BL_Relation = new RelationCOA();
                DataTable dt = new DataTable();
                List<String> Remove = new List<string>();
                List<String> Add = new List<string>();

                Envelope envelopMain = new Envelope();

                // Without a working table, dt stays an empty table and both lists stay empty. With
                // one, either list is null when no add or delete has happened since the last load.
                if (Session["Relation"] != null)
                {
                    dt = Session["Relation"] as DataTable;
                    Remove = Session["RemoveRelation"] as List<string>;
                    Add = Session["AddRelation"] as List<string>;
                }

                 envelopMain.SetMaster(Add);
                 envelopMain.SetDetail(Remove);
                 // The account code from the query string identifies the record being saved.
                 envelopMain.ID = Request.QueryString["AccountCode"];
                int result = BL_Relation.SaveOperation(envelopMain, dt);

                // Only a result of 1 counts as success. It clears all session state and reloads
                // relations from the store, so the grid matches what was saved.
                if (result == 1)
                {
                   
                    String Accode = Request.QueryString["AccountCode"];
                    IEnvelope Envelope = new Envelope();
                    Envelope.SetMaster(Accode);

                    Session["Relation"] = null;
                    Session["RemoveRelation"] = null;
                    Session["AddRelation"] = null;
                    Session["MainRelation"] = null;
                  
                    IBLRelationCOA BL_Relation1 = new RelationCOA();

                    DataSet dsRelation = (DataSet)BL_Relation1.GetAll(Envelope).GetMaster();

                    // With no rows left the tables are empty but keep the grid's columns, so the
                    // grid is cleared and btnAdd can add rows to them.
                    if (dsRelation != null)
                    {
                        DataTable dtTemp = dsRelation.Tables[0];

                        Session["Relation"] = dtTemp.Copy();
                        Session["MainRelation"] = dtTemp.Copy();
                        this.GridRelation.DataSource = dsRelation.Tables[0];
                        this.GridRelation.DataBind();
                    }

                    Utilities.SetMessage(this.lblMessage, "Record Updated Successfully", MessageType.Success);

                    this.lblMessage.Visible = true;
                    this.imgsuccess.Visible = true;
                    this.imgerror.Visible = false;

                }
            }
                
            catch (Exception ex)
            {
                Utilities.SetMessage(this.lblMessage, ex.Message, MessageType.Error);

                this.lblMessage .Visible =true ;
                this.imgsuccess.Visible = false;
                this.imgerror.Visible = true;
            }
        
        }

        DataTable CopyofDatatable(DataTable table)
        { 
            DataTable newTable=table.Copy();

            return newTable;
        }
    }
}
