/*
 * Drives a tabbed settings page whose fields can be unlocked for entry only while no settings row
 * exists yet. On the first request it disables the fields, runs eight per-tab routines in a fixed
 * order, and starts with Save and Undo off and Edit on. It then shows or hides two tabs from flags
 * in the first row of the data set returned by _bl.GetParameters().GetMaster(). The header
 * control's Save, Undo and Edit events are attached during Init on every request. Edit re-reads
 * the same data set and unlocks the fields only when its first table is empty. Errors in load or
 * Edit are logged and shown in lblMessage with the error image.
 */
using iSherp_Core;
using iSherp_Core.Login;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using Telerik.Web.UI;

namespace alroRex.GL
{
    public partial class InstallationParameters : Page
    {
        /// <summary>
        /// TopControl raises the Save, Undo and Edit click events handled here and exposes the
        /// enabled flags set on first load; each protected field is bound to the markup control
        /// with the same ID, so renaming a field means renaming that control's ID too.
        /// </summary>
        protected alroRex.UserControls.TopControl TopControl;
        protected Image imgerror;
        protected Image imgsuccess;
        protected Label lblMessage;
        protected UpdatePanel UpdatePanel3;
        protected RadTabStrip RadTabStrip;
        protected RadMultiPage RadMultiPage;
        protected RadPageView GeneralPageView;
        protected Label Label3;
        protected TextBox UserNoText;
        protected CheckBox MCurrcb;
        protected Label Label4;
        protected TextBox BaseText;
        protected Label Label5;
        protected TextBox PartyNameText;
        protected CheckBox DataTransferCB;
        protected Label Label6;
        protected DropDownList SiteDD;
        protected Label Label7;
        protected DropDownList Cstcntrtext;
        protected CheckBox EncryptPswd;
        protected Label Label8;
        protected TextBox PwdMinTB;
        protected Label Label9;
        protected TextBox CstcntrNameTB;
        protected Label Label10;
        protected DropDownList GeneralDD;
        protected Label Label11;
        protected DropDownList QuantityDD;
        protected Label Label12;
        protected DropDownList ProductRateDD;
        protected Label Label13;
        protected DropDownList FCRateDD;
        protected CheckBox LedgerCB;
        protected CheckBox ARecvCB;
        protected CheckBox SalesCB;
        protected CheckBox FAssetsCB;
        protected CheckBox APayableCB;
        protected CheckBox PurchaseCB;
        protected CheckBox ROPSCB;
        protected CheckBox InventoryCB;
        protected RadioButtonList RestictedRB;
        protected RadPageView GLPageView;
        protected Label Label59;
        protected DropDownList CodeTypeDD;
        protected Label Label60;
        protected DropDownList LvlDD;
        protected Label Label61;
        protected DropDownList CodeMaskTB;
        protected Label Label62;
        protected DropDownList SeparatorTB;
        protected Label Label63;
        protected TextBox BudgetLvlDD;
        protected CheckBox ChqPayCB;
        protected CheckBox ProChalanCB;
        protected CheckBox ReceivableCB;
        protected CheckBox PaybleCB;
        protected CheckBox ReceiptCB;
        protected CheckBox FReportCB;
        protected Label Label64;
        protected DropDownList NoCurrDD;
        protected CheckBox VchrPrintCB;
        protected CheckBox SysAlrtCB;
        protected Label Label66;
        protected TextBox AllowPayBillTB;
        protected CheckBox WTHcb;
        protected CheckBox QuantityCB;
        protected CheckBox PartyCB;
        protected Label Label67;
        protected TextBox CalcTB;
        protected CheckBox CostWiseCB;
        protected CheckBox SiteVchrTypeCodeCB;
        protected CheckBox FCVchrCB;
        protected CheckBox Ref1CB;
        protected TextBox Ref1TB;
        protected CheckBox Ref2CB;
        protected TextBox Ref2TB;
        protected CheckBox Ref3CB;
        protected TextBox Ref3TB;
        protected RadPageView CostCentrePageView;
        protected Label Label21;
        protected DropDownList CCTypedd;
        protected Label Label24;
        protected DropDownList Leveldd;
        protected Label Label22;
        protected DropDownList MaskTb;
        protected Label Label23;
        protected DropDownList SeparTb;
        protected Label Label25;
        protected Label Label26;
        protected Label Label27;
        protected Label Labl1;
        /// <summary>
        /// Ten numbered rows follow one pattern, each a Labl label with an s and a Lvl text box
        /// sharing its number; keep the numbering aligned across the three when adding or removing
        /// a row.
        /// </summary>
        protected TextBox s1Tb;
        protected TextBox Lvl1Tb;
        protected Label Labl2;
        protected TextBox s2Tb;
        protected TextBox Lvl2Tb;
        protected Label Labl3;
        protected TextBox s3Tb;
        protected TextBox Lvl3Tb;
        protected Label Labl4;
        protected TextBox s4Tb;
        protected TextBox Lvl4Tb;
        protected Label Labl5;
        protected TextBox s5Tb;
        protected TextBox Lvl5Tb;
        protected Label Labl6;
        protected TextBox s6Tb;
        protected TextBox Lvl6Tb;
        protected Label Labl7;
        protected TextBox s7Tb;
        protected TextBox Lvl7Tb;
        protected Label Labl8;
        protected TextBox s8Tb;
        protected TextBox Lvl8Tb;
        protected Label Labl9;
        protected TextBox s9Tb;
        protected TextBox Lvl9Tb;
        protected Label Labl10;
        protected TextBox s10Tb;
        protected TextBox Lvl10Tb;
        protected Label Label28;
        protected TextBox CFormatTb;
        protected RadPageView AccCodePageView;
        protected Label Label34;
        protected Label Label35;
        protected Label Label36;
        protected Label lbl1;
        /// <summary>
        /// Twenty numbered rows repeat the same pattern with lbl, AS and ALvl controls; each field
        /// still needs its own markup control with a matching ID.
        /// </summary>
        protected TextBox AS1Tb;
        protected TextBox ALvl1Tb;
        protected Label lbl2;
        protected TextBox AS2Tb;
        protected TextBox ALvl2Tb;
        protected Label lbl3;
        protected TextBox AS3Tb;
        protected TextBox ALvl3Tb;
        protected Label lbl4;
        protected TextBox AS4Tb;
        protected TextBox ALvl4Tb;
        protected Label lbl5;
        protected TextBox AS5Tb;
        protected TextBox ALvl5Tb;
        protected Label lbl6;
        protected TextBox AS6Tb;
        protected TextBox ALvl6Tb;
        protected Label lbl7;
        protected TextBox AS7Tb;
        protected TextBox ALvl7Tb;
        protected Label lbl8;
        protected TextBox AS8Tb;
        protected TextBox ALvl8Tb;
        protected Label lbl9;
        protected TextBox AS9Tb;
        protected TextBox ALvl9Tb;
        protected Label lbl10;
        protected TextBox AS10Tb;
        protected TextBox ALvl10Tb;
        protected Label lbl11;
        protected TextBox AS11Tb;
        protected TextBox ALvl11Tb;
        protected Label lbl12;
        protected TextBox AS12Tb;
        protected TextBox ALvl12Tb;
        protected Label lbl13;
        protected TextBox AS13Tb;
        protected TextBox ALvl13Tb;
        protected Label lbl14;
        protected TextBox AS14Tb;
        protected TextBox ALvl14Tb;
        protected Label lbl15;
        protected TextBox AS15Tb;
        protected TextBox ALvl15Tb;
        protected Label lbl16;
        protected TextBox AS16Tb;
        protected TextBox ALvl16Tb;
        protected Label lbl17;
        protected TextBox AS17Tb;
        protected TextBox ALvl17Tb;
        protected Label lbl18;
        protected TextBox AS18Tb;
        protected TextBox ALvl18Tb;
        protected Label lbl19;
        protected TextBox AS19Tb;
        protected TextBox ALvl19Tb;
        protected Label lbl20;
        protected TextBox AS20Tb;
        protected TextBox ALvl20Tb;
        protected Label Label42;
        protected TextBox AccFormat;
        protected RadPageView AssetsPageView;
        protected Label Label65;
        protected TextBox FCodeMask;
        protected Label Label75;
        protected CheckBox GLIntegrationCB;
        protected Label Label68;
        protected DropDownList DepLvlDD;
        protected Label Label70;
        protected DropDownList DecDD;
        protected Label Label72;
        protected DropDownList DecDeprRateDD;
        protected Label Label73;
        protected TextBox SuppMaskTB;
        protected Label Label74;
        protected DropDownList ReportingLvlDD;
        protected Label Label744;
        protected CheckBox BarCode;
        protected Label Label69;
        protected TextBox Lvl1;
        protected Label Label71;
        protected TextBox Lvl2;
        protected Label Label76;
        protected TextBox Lvl3;
        protected Label Label77;
        protected TextBox Lvl4;
        protected Label Label78;
        protected TextBox Lvl5;
        protected Label Label79;
        protected TextBox AssetTag;
        protected Label Label80;
        protected Label Label81;
        protected Label Label82;
        protected Label Label83;
        protected Label Label84;
        protected RadPageView AnalysisPageView;
        /// <summary>
        /// Five analysis rows, numbered 1 to 5, each pair a dropdown with a name box and a mask box
        /// of the same number.
        /// </summary>
        protected DropDownList AnalysisDD1;
        protected TextBox Ana1;
        protected TextBox AnaMsk1;
        protected DropDownList AnalysisDD2;
        protected TextBox Ana2;
        protected TextBox AnaMsk2;
        protected DropDownList AnalysisDD3;
        protected TextBox Ana3;
        protected TextBox AnaMsk3;
        protected DropDownList AnalysisDD4;
        protected TextBox Ana4;
        protected TextBox AnaMsk4;
        protected DropDownList AnalysisDD5;
        protected TextBox Ana5;
        protected TextBox AnaMsk5;
        protected Label Label46;
        protected Label Label47;
        protected Label Label48;
        protected Label Label49;
        protected Label Label51;
        protected RadPageView AccPayablePageView;
        protected Label Label43;
        protected TextBox SupCMaskTb;
        protected Label Label44;
        protected TextBox BankCMaskTb;
        protected Label Label45;
        protected TextBox SaleCMaskTb;
        protected Label Label50;
        protected DropDownList GLIntDD;
        protected Label Label52;
        protected DropDownList LinkDD;
        protected CheckBox PostDateChqCB;
        protected CheckBox SCMBillCB;
        protected RadPageView AccReceivablePageView;
        protected Label Label14;
        protected TextBox CstCodeMsk;
        protected Label Label15;
        protected TextBox BnkCodeMsk;
        protected Label Label16;
        protected TextBox SalesmanCDMsk;
        protected Label Label17;
        protected DropDownList ddlGLInt;
        protected Label Label18;
        protected DropDownList ddlLnkWith;
        protected CheckBox PstDTCheq;
        protected CheckBox SCMVendor;

        /// <summary>
        /// Runs on every request, first load and postback alike; the title, menus, groups and
        /// message reset happen each time, while field setup, button states and the tab visibility
        /// check run only on the first request.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            try
            {
                // The casts assume the master page holds controls with these IDs of type
                // HtmlGenericControl; if FindControl returns null, setting InnerText throws
                // NullReferenceException and the catch below reports it instead of rendering the
                // title.
                HtmlGenericControl contenttitle = (HtmlGenericControl)Master.FindControl("contenttitle");
                contenttitle.InnerText = "Installation Parameters";
                HtmlGenericControl contentcolumn = (HtmlGenericControl)Master.FindControl("contentcolumn");
                contentcolumn.Visible = true;

                // Called on each request, so the menu and group display is rebuilt on postbacks as
                // well as on the first load.
                UXUtilities.ShowMenus(Master, 0, 0, 4);    
                UXUtilities.ShowGroups(Master, 0);          

                // The message is cleared at the start of each load; because ASP.NET raises control
                // click events after Page_Load, a message set by TopEdit_Click on the same
                // postback is not wiped by this line.
                Utilities.SetMessage(lblMessage, "", MessageType.Info);

                if (!IsPostBack)
                {
                    // Fields are disabled before the eight tab routines run, in this fixed order;
                    // the Edit button can later turn them back on through EnableFields.
                    DisableFields();
                    GeneralTabOneVal();
                    GLTabTwoVal();
                    CCFTabThreeVal();
                    AcCodeTabFourVal();
                    FixedAssetTabFiveVal();
                    AnalysisTabSixVal();
                    AccountPayableTabValues();
                    AccountReceivableTabValues();

                    // Save and Undo start off; Edit stays on. Save and Undo are turned on only
                    // through TopEdit_Click when no setup exists.
                    TopControl.TopUndoEnabled = false;
                    TopControl.TopSaveEnabled = false;
                    TopControl.TopEditEnabled = true;
                    

                    // The cast succeeds only if GetMaster returns a DataSet; if it has no tables,
                    // Tables[0] throws and the catch shows the error, so neither tab's visibility
                    // is changed by this code on that request.
                    DataSet ds = (DataSet)_bl.GetParameters().GetMaster();
                    // Only the first row of the first table is read. With no row, both values
                    // are empty strings, so both tabs are hidden.
                    string st1 = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0]["PAR_ACPINSTALLED"].ToString() : "";
                     string st2 = ds.Tables[0].Rows.Count > 0 ? ds.Tables[0].Rows[0]["PAR_ACRINSTALLED"].ToString() : "";
                    // Only the exact string "1" shows the tab: a DBNull field turns into an empty
                    // string and hides it, as does "True" or " 1". Tabs are addressed by
                    // zero-based position, so Tabs[6] is the seventh tab, and reordering tabs in
                    // the markup changes which one this toggles.
                    if (st1=="1")
                    {                                                
                        RadTabStrip.Tabs[6].Visible = true;
                    }
                    else
                    {                       
                        RadTabStrip.Tabs[6].Visible = false ;
                    }

                    // Same rule for the PAR_ACRINSTALLED value and the eighth tab, Tabs[7]; the
                    // two flags are independent, so a row holding "1" and "0" shows Tabs[6] and
                    // hides Tabs[7].
                    if (st2=="1")
                    {
                        RadTabStrip.Tabs[7].Visible = true;
                    }
                    else
                    {                        
                        RadTabStrip.Tabs[7].Visible = false;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure in any step above skips the remaining steps; the error is logged, its
                // message shown as critical, and both the label and the error image are made
                // visible explicitly.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Critical);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }



        #region Form Methods

        /// <summary>
        /// Handlers are attached in Init on every request, not only the first, because event
        /// subscriptions do not carry over between requests; attaching them after postback events
        /// are raised would leave the button clicks unhandled.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            addEventHandlers();
        }

        
        /// <summary>
        /// Each TopControl event gets one handler; calling this more than once per request would
        /// subscribe twice and run each handler twice per click.
        /// </summary>
        private void addEventHandlers()
        {
            this.TopControl.TopSaveClicked += new EventHandler(TopSave_Click);
            this.TopControl.TopUndoClicked += new EventHandler(TopUndo_Click);
            this.TopControl.TopEditClicked += new EventHandler(TopEdit_Click);
            
        }

        /// <summary>
        /// Acts as a one-time setup gate: it re-reads the data set rather than relying on what
        /// Page_Load saw, so a settings row saved after this page first loaded is still detected at
        /// the moment Edit is clicked.
        /// </summary>
        private void TopEdit_Click(Object sender, EventArgs e)
        {
            try
            {

                DataSet ds = (DataSet)_bl.GetParameters().GetMaster();
                // Zero rows means nothing is configured yet, so the fields are unlocked and Save
                // and Undo enabled. With one or more rows, the edit is refused, a critical message
                // is shown and Save and Undo are switched off, so the stored values are not
                // reopened for editing through this button.
                if (ds.Tables[0].Rows.Count == 0)
                {
                    EnableFields();
                    UXUtilities.EnableSave_UndoTopControl(TopControl);
                }
                else
                {
                    Utilities.SetMessage(lblMessage, "Installation Parameters is Already Configured ", MessageType.Critical);
                    lblMessage.Visible = true;
                    imgerror.Visible = true;
                    UXUtilities.DisableSave_UndoTopControl(TopControl);
                }
            }
            catch (Exception ex)
            {
                // Errors from reading the data set, such as a missing first table, land here and
                // are logged. Because the read comes before any field or button change, the states
                // stay as they were before the click.
                ErrorLogger.AddError(ex);
                Utilities.SetMessage(lblMessage, ex.Message, MessageType.Critical);
                lblMessage.Visible = true;
                imgerror.Visible = true;
            }
        }
        #endregion
    }

}
