/*
 * Backs an ASP.NET Web Forms page. It holds typed fields for the server controls declared in the
 * page markup, private DataSet and string fields, and a routine that resets a fixed set of
 * ViewState keys. Because the class is partial, it forms a single page class with its other
 * declarations. Each protected control field is bound to the markup control with the same ID. The
 * private fields live for one request only, because a new page instance is built per request. The
 * ViewState entries cleared by clearViewStates travel with the page across postbacks until they
 * are set to null.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using iSherp_Core;
using alroRex.UserControls.CustomDrivedControls;
using System.Drawing;
using CrystalDecisions.CrystalReports.Engine;
using Telerik.Web.UI;
using System.Net.Mail;
using GLSetup;
using GLDataLayer;
using System.Web.Services;

namespace alroRex.GL {
    public partial class IVoucherEntry : System.Web.UI.Page {
        /// <summary>
        /// Plain string fields start as null on every request and are not kept across postbacks, so
        /// any value that must survive a round trip has to be written to ViewState or another store
        /// instead.
        /// </summary>
        string autono;
        private string selecteddate;
        /// <summary>
        /// Every DataSet field below starts as null on each request. Code that reads one before
        /// filling it gets null, not the data loaded during an earlier postback.
        /// </summary>
        DataSet _dsData = null;
        DataSet _dsMaster = null;
        DataSet _dscurrperiodWise = null;
        DataSet _dsDetail = null;
        DataSet _dsDoc = null;
        DataSet _InitialisationValue = null;
        private DataSet _dsGetAllcc;
        private DataSet _dsGetAllcoa;
        private DataSet _Dsw;
        private DataSet _TrackMain;


        /// <summary>
        /// Typed by the iSherp_Core IEnvelope interface. Like the other instance fields, it starts
        /// empty at the beginning of each request.
        /// </summary>
        private iSherp_Core.IEnvelope _envelope;

        /// <summary>
        /// Control fields: each is tied to the markup control whose ID matches the field name.
        /// Renaming either side without the other breaks that link, and the page can no longer
        /// reach the control through the field.
        /// </summary>
        protected global::System.Web.UI.UpdateProgress UpdateProgress1;
        protected global::System.Web.UI.UpdateProgress UpdateProgress2;
        protected global::System.Web.UI.UpdateProgress UpdateProgress3;
        protected global::System.Web.UI.WebControls.HiddenField indexxx;
        protected global::System.Web.UI.UpdatePanel topControlUpdatePanel;
        protected global::alroRex.UserControls.TopControl TopControl;
        protected global::System.Web.UI.WebControls.Panel PnlTopsBtns;
        protected global::System.Web.UI.HtmlControls.HtmlTable tblTopBtns;
        protected global::System.Web.UI.WebControls.TextBox AccProtected2;
        protected global::System.Web.UI.WebControls.Button copy_row;
        protected global::System.Web.UI.WebControls.Button copy_vch;
        protected global::System.Web.UI.WebControls.Button btnBV;
        protected global::System.Web.UI.WebControls.Button btnSAD;
        protected global::System.Web.UI.WebControls.Button btnDV;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload1;
        protected global::System.Web.UI.WebControls.Button btnUpload;
        protected global::System.Web.UI.WebControls.Label msg;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HBrowserTag;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden Hhide;
        protected global::System.Web.UI.HtmlControls.HtmlInputHidden HScreenName;
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.HiddenField CodeValue;
        protected global::System.Web.UI.WebControls.HiddenField DescriptionValue;
        protected global::System.Web.UI.WebControls.HiddenField AnaCode_HiddenField;
        protected global::System.Web.UI.WebControls.HiddenField AnaTitle_HiddenField;
        protected global::System.Web.UI.WebControls.HiddenField AccProtected;
        protected global::System.Web.UI.WebControls.Button ana_titleTextBox;
        protected global::System.Web.UI.WebControls.Button ana_codeTextBox;
        protected global::System.Web.UI.UpdatePanel updatePanel;
        protected global::System.Web.UI.WebControls.Button btnSample;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip1;
        protected global::System.Web.UI.UpdatePanel masterUpdatePanle;
        protected global::System.Web.UI.WebControls.Panel upperpanel;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage1;
        protected global::Telerik.Web.UI.RadPageView RadPageView1;
        protected global::System.Web.UI.WebControls.Label LblCode;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_VouchType;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox Txt_VouchDesc;
        protected global::System.Web.UI.WebControls.Label Lblvchrno;
        protected global::Telerik.Web.UI.RadNumericTextBox txtVchrNo;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.TextBox txtNarration;
        protected global::System.Web.UI.WebControls.Label lblLastVchr;
        protected global::alroRex.UserControls.CustomDrivedControls.CustomAspTextbox txtLastVchrNo;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.CheckBox ChkActive;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::Telerik.Web.UI.RadDatePicker rdpAddDate;
        protected global::Telerik.Web.UI.RadAjaxPanel pnlList;
        protected global::Telerik.Web.UI.RadGrid RadGrid1;
        protected global::System.Web.UI.HtmlControls.HtmlGenericControl DetailSection;
        protected global::System.Web.UI.UpdatePanel updateserver;
        protected global::Telerik.Web.UI.RadTabStrip RadTabStrip2;
        protected global::Telerik.Web.UI.RadMultiPage RadMultiPage2;
        protected global::Telerik.Web.UI.RadPageView RadPageView2;
        protected global::System.Web.UI.WebControls.GridView glVchDetail;
        protected global::System.Web.UI.HtmlControls.HtmlTable footer;
        protected global::Telerik.Web.UI.RadNumericTextBox txtQtyDr;
        protected global::Telerik.Web.UI.RadNumericTextBox txtQtyCr;
        protected global::Telerik.Web.UI.RadNumericTextBox txtQtyDiff;
        protected global::System.Web.UI.WebControls.Panel attachmnet_pnl;
        protected global::System.Web.UI.WebControls.FileUpload FileUpload2;
        protected global::System.Web.UI.WebControls.Button Button1;
        protected global::System.Web.UI.WebControls.GridView GridView1;
        /// <summary>
        /// ModalPopupExtender fields come from AjaxControlToolkit. Each one shows a target panel as
        /// a modal popup in the browser, opened and closed by the controls it is set up with in the
        /// markup.
        /// </summary>
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderAuto;
        protected global::System.Web.UI.WebControls.Panel PanelAuto;
        protected global::System.Web.UI.WebControls.Panel Panel1;
        protected global::System.Web.UI.WebControls.Label sad;
        protected global::System.Web.UI.WebControls.RadioButton rdoGeneric;
        protected global::System.Web.UI.WebControls.RadioButton rdoCurVchrType;
        protected global::System.Web.UI.WebControls.TextBox txtDefVchrType;
        protected global::System.Web.UI.WebControls.Button btnOkayAuto;
        protected global::System.Web.UI.WebControls.Button btnCancelAuto;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtenderDefVchrs;
        protected global::System.Web.UI.WebControls.Panel PanelDefVchr;
        protected global::System.Web.UI.WebControls.Label Dv;
        protected global::System.Web.UI.WebControls.Label exit;
        protected global::System.Web.UI.WebControls.RadioButton rdodfGeneric;
        protected global::System.Web.UI.WebControls.RadioButton rdodefVchrs;
        protected global::System.Web.UI.WebControls.RadioButton All;
        protected global::System.Web.UI.WebControls.RadioButton rdoInsert;
        protected global::System.Web.UI.WebControls.RadioButton rdoReplace;
        protected global::Telerik.Web.UI.RadGrid RGDefVchr;
        protected global::AjaxControlToolkit.ModalPopupExtender ModalPopupExtender1;
        protected global::System.Web.UI.WebControls.Panel Panel2;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.CheckBox auto_genrated;
        protected global::System.Web.UI.WebControls.DropDownList company_drop;
        protected global::System.Web.UI.WebControls.DropDownList vchr_drop;
        protected global::System.Web.UI.WebControls.TextBox vchr_id_mul;
        protected global::System.Web.UI.WebControls.DropDownList period_drop;
        protected global::Telerik.Web.UI.RadNumericTextBox txtyearforcopy;
        protected global::System.Web.UI.WebControls.DropDownList verifiy_drop;
        protected global::System.Web.UI.WebControls.DropDownList post_drop;
        protected global::System.Web.UI.WebControls.Button btn_copy_vchr;
        protected global::System.Web.UI.WebControls.Button copy_vchr_cnl;

        //To clear individual Viewstate
        private void clearViewStates()
        {
            // Setting a key to null makes later reads of that key return null. A check such as
            // ViewState[key] == null then treats the key as never set, so the code that reads
            // these keys must handle the null case after this call.
            ViewState["newvoucherid"] = null;
            ViewState["Vchrno"] = null;
            ViewState["Action"] = null;
            ViewState["UpdateAction"] = null;
            // CurrentFormDataStore is cleared along with the action flags above it. After this
            // call, any object kept under that key across postbacks is no longer available on
            // later requests.
            ViewState["CurrentFormDataStore"] = null;
            ViewState["PTitle"] = null;
            ViewState["PVchrno"] = null;
            ViewState["PCase"] = null;
            ViewState["PVchrType"] = null;
            // The row pointers (rowNo and the selectd_row keys below) are reset together. A later
            // postback that reads any of them finds no stored row index and must handle null
            // rather than an old position.
            ViewState["rowNo"] = null;
            ViewState["clickTab"] = null;
            ViewState["baseRate"] = null;
            ViewState["lastVchrNo"] = null;
            ViewState["masking"] = null;
            ViewState["coa_selectd_row"] = null;
            ViewState["selectd_row"] = null;
            ViewState["Ana1_selectd_row"] = null;
            ViewState["Ana2_selectd_row"] = null;
            ViewState["Ana3_selectd_row"] = null;
            ViewState["Ana4_selectd_row"] = null;
            ViewState["Ana5_selectd_row"] = null;
            // LevelWidth and mydataset are cleared in the same pass. Since ViewState is serialized
            // into the page sent to the browser, dropping stored objects such as a dataset also
            // reduces the state carried on each round trip.
            ViewState["LevelWidth"] = null;
            ViewState["mydataset"] = null;
            // The cst_cntr_PL and Ana1_PL to Ana5_PL keys are reset in the same way as the Ana
            // selected-row keys above. After this call, neither the selection keys nor these keys
            // hold a value from before.
            ViewState["cst_cntr_PL"] = null;
            ViewState["Ana1_PL"] = null;
            ViewState["Ana2_PL"] = null;
            ViewState["Ana3_PL"] = null;
            ViewState["Ana4_PL"] = null;
            ViewState["Ana5_PL"] = null;

            ViewState["PTitle"] = null;
            ViewState["count"] = null;
            // Only the keys listed in this method are cleared. ViewState entries written elsewhere
            // under other names keep their values, so a new key that must reset with the rest has
            // to be added here.
            ViewState["naration"] = null;

        }
    }
}
