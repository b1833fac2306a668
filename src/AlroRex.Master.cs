/*
 * Acts as the shared master page: it checks the menu code on a first request, then loads lookup
 * data sets on demand for content pages to bind. A content page turns loading on by setting the
 * populate flags before this master's Load runs. ASP.NET raises the page's Load before the
 * master's, so setting them in the content page's Init or Load is early enough. On the first
 * request, each flagged list is fetched from its business-layer class and saved in ViewState
 * through the matching data-set property. Later postbacks read that data back from ViewState
 * without fetching it again.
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
    public partial class AlroRex : System.Web.UI.MasterPage
    {
        /// <summary>
        /// Chooses which party set the supplier lookup asks for; see the en.ID choice in Page_Load.
        /// Like the populate flags, it is a plain field, so it is false again on every new request
        /// unless a content page sets it.
        /// </summary>
        bool MasterPageIsCustomer = false;

        /// <summary>
        /// A read with no stored value writes true into ViewState and returns it, so the default is
        /// true and the value survives postbacks once read or set. The getter answers from
        /// ViewState, not from ve_pop.
        /// </summary>
        public bool VEPOPANA1
        {
            get
            {
                if (this.ViewState["VEPOPANA1"] == null)
                {
                    this.ViewState["VEPOPANA1"] = true;
                }
                return Convert.ToBoolean(this.ViewState["VEPOPANA1"]);
            }
            set
            {
                this.ve_pop = value;
                this.ViewState["VEPOPANA1"] = ve_pop;
            }
        }

        bool ve_pop = true;


        /// <summary>
        /// VEPOPANA2 to VEPOPANA5 repeat the VEPOPANA1 pattern, each under its own ViewState key.
        /// Getter and setter must use the same key string, or a set value is never read back.
        /// </summary>
        public bool VEPOPANA2
        {
            get
            {
                if (this.ViewState["VEPOPANA2"] == null)
                {
                    this.ViewState["VEPOPANA2"] = true;
                }
                return Convert.ToBoolean(this.ViewState["VEPOPANA2"]);
            }
            set
            {
                this.ve_pop2 = value;
                this.ViewState["VEPOPANA2"] = ve_pop2;
            }
        }
        bool ve_pop2 = true;

        public bool VEPOPANA3
        {
            get
            {
                if (this.ViewState["VEPOPANA3"] == null)
                {
                    this.ViewState["VEPOPANA3"] = true;
                }
                return Convert.ToBoolean(this.ViewState["VEPOPANA3"]);
            }
            set
            {
                this.ve_pop3 = value;
                this.ViewState["VEPOPANA3"] = ve_pop3;
            }
        }
        bool ve_pop3 = true;

        public bool VEPOPANA4
        {
            get
            {
                if (this.ViewState["VEPOPANA4"] == null)
                {
                    this.ViewState["VEPOPANA4"] = true;
                }
                return Convert.ToBoolean(this.ViewState["VEPOPANA4"]);
            }
            set
            {
                this.ve_pop4 = value;
                this.ViewState["VEPOPANA4"] = ve_pop4;
            }
        }
        bool ve_pop4 = true;

        public bool VEPOPANA5
        {
            get
            {
                if (this.ViewState["VEPOPANA5"] == null)
                {
                    this.ViewState["VEPOPANA5"] = true;
                }
                return Convert.ToBoolean(this.ViewState["VEPOPANA5"]);
            }
            set
            {
                this.ve_pop5 = value;
                this.ViewState["VEPOPANA5"] = ve_pop5;
            }
        }
        bool ve_pop5 = true;

        bool MasterPage_COAEnv = false;
        /// <summary>
        /// Only Page_Load reads this switch, and only on a non-postback request, so setting it
        /// during a postback loads nothing.
        /// </summary>
        public bool populateCOAList
        {
            set
            {
                MasterPage_COAEnv = value;
            }
            get { return MasterPage_COAEnv; }
        }

        DataSet _MasterPage_COAEnv;
        /// <summary>
        /// When ViewState has no entry, the getter stores the backing field there and returns it.
        /// That field is null unless the setter ran earlier in this same request, so a page that
        /// never asked for the list gets null. Once set, the DataSet is kept in ViewState and comes
        /// back on postbacks.
        /// </summary>
        public DataSet COAEnv
        {
            get
            {
                if (this.ViewState["MasterPage_COAEnv"] == null)
                {
                    this.ViewState["MasterPage_COAEnv"] = _MasterPage_COAEnv;
                }
                return (DataSet)this.ViewState["MasterPage_COAEnv"];
            }
            set
            {
                _MasterPage_COAEnv = value;
                this.ViewState["MasterPage_COAEnv"] = _MasterPage_COAEnv;
            }
        }


        bool MasterPage_SUPPLIEREnv = false;
        public bool populateSUPPLIERList
        {
            set
            {
                MasterPage_SUPPLIEREnv = value;
            }
            get { return MasterPage_SUPPLIEREnv; }
        }

        DataSet _MasterPage_SUPPLIEREnv;
        /// <summary>
        /// Same ViewState fallback as COAEnv; the CC, ANA1 to ANA5 and SUB data-set properties
        /// below use it too, each under its own key.
        /// </summary>
        public DataSet SUPPLIEREnv
        {
            get
            {
                if (this.ViewState["MasterPage_SUPPLIEREnv"] == null)
                {
                    this.ViewState["MasterPage_SUPPLIEREnv"] = _MasterPage_SUPPLIEREnv;
                }
                return (DataSet)this.ViewState["MasterPage_SUPPLIEREnv"];
            }
            set
            {
                _MasterPage_SUPPLIEREnv = value;
                this.ViewState["MasterPage_SUPPLIEREnv"] = _MasterPage_SUPPLIEREnv;
            }
        }

        /// <summary>
        /// Must be set in the same request as populateSUPPLIERList, because it only matters while
        /// the supplier list is being loaded.
        /// </summary>
        public bool populateMasterPageIsCustomer
        {
            set
            {
                MasterPageIsCustomer = value;
            }
            get
            {
                return MasterPageIsCustomer;
            }
        }

        bool MasterPage_CCEnv = false;
        public bool populateCCList
        {
            set
            {
                MasterPage_CCEnv = value;
            }
            get { return MasterPage_CCEnv; }
        }

        DataSet _MasterPage_CCEnv;
        public DataSet CCEnv
        {
            get
            {
                if (this.ViewState["MasterPage_CCEnv"] == null)
                {
                    this.ViewState["MasterPage_CCEnv"] = _MasterPage_CCEnv;
                }
                return (DataSet)this.ViewState["MasterPage_CCEnv"];
            }
            set
            {
                _MasterPage_CCEnv = value;
                this.ViewState["MasterPage_CCEnv"] = _MasterPage_CCEnv;
            }
        }

        bool MasterPage_ANA1Env = false;
        public bool populateANA1List
        {
            set
            {
                MasterPage_ANA1Env = value;
            }
            get { return MasterPage_ANA1Env; }
        }

        DataSet _MasterPage_ANA1Env;
        public DataSet ANA1Env
        {
            get
            {
                if (this.ViewState["MasterPage_ANA1Env"] == null)
                {
                    this.ViewState["MasterPage_ANA1Env"] = _MasterPage_ANA1Env;
                }
                return (DataSet)this.ViewState["MasterPage_ANA1Env"];
            }
            set
            {
                _MasterPage_ANA1Env = value;
                this.ViewState["MasterPage_ANA1Env"] = _MasterPage_ANA1Env;
            }
        }
        bool MasterPage_ANA2Env = false;
        public bool populateANA2List
        {
            set
            {
                MasterPage_ANA2Env = value;
            }
            get { return MasterPage_ANA2Env; }
        }

        DataSet _MasterPage_ANA2Env;
        public DataSet ANA2Env
        {
            get
            {
                if (this.ViewState["MasterPage_ANA2Env"] == null)
                {
                    this.ViewState["MasterPage_ANA2Env"] = _MasterPage_ANA2Env;
                }
                return (DataSet)this.ViewState["MasterPage_ANA2Env"];
            }
            set
            {
                _MasterPage_ANA2Env = value;
                this.ViewState["MasterPage_ANA2Env"] = _MasterPage_ANA2Env;
            }
        }
        bool MasterPage_ANA3Env = false;
        public bool populateANA3List
        {
            set
            {
                MasterPage_ANA3Env = value;
            }
            get { return MasterPage_ANA3Env; }
        }

        DataSet _MasterPage_ANA3Env;
        public DataSet ANA3Env
        {
            get
            {
                if (this.ViewState["MasterPage_ANA3Env"] == null)
                {
                    this.ViewState["MasterPage_ANA3Env"] = _MasterPage_ANA3Env;
                }
                return (DataSet)this.ViewState["MasterPage_ANA3Env"];
            }
            set
            {
                _MasterPage_ANA3Env = value;
                this.ViewState["MasterPage_ANA3Env"] = _MasterPage_ANA3Env;
            }
        }

        bool MasterPage_ANA4Env = false;
        public bool populateANA4List
        {
            set
            {
                MasterPage_ANA4Env = value;
            }
            get { return MasterPage_ANA4Env; }
        }

        DataSet _MasterPage_ANA4Env;
        public DataSet ANA4Env
        {
            get
            {
                if (this.ViewState["MasterPage_ANA4Env"] == null)
                {
                    this.ViewState["MasterPage_ANA4Env"] = _MasterPage_ANA4Env;
                }
                return (DataSet)this.ViewState["MasterPage_ANA4Env"];
            }
            set
            {
                _MasterPage_ANA4Env = value;
                this.ViewState["MasterPage_ANA4Env"] = _MasterPage_ANA4Env;
            }
        }

        bool MasterPage_ANA5Env = false;
        public bool populateANA5List
        {
            set
            {
                MasterPage_ANA5Env = value;
            }
            get { return MasterPage_ANA5Env; }
        }

        DataSet _MasterPage_ANA5Env;
        public DataSet ANA5Env
        {
            get
            {
                if (this.ViewState["MasterPage_ANA5Env"] == null)
                {
                    this.ViewState["MasterPage_ANA5Env"] = _MasterPage_ANA5Env;
                }
                return (DataSet)this.ViewState["MasterPage_ANA5Env"];
            }
            set
            {
                _MasterPage_ANA5Env = value;
                this.ViewState["MasterPage_ANA5Env"] = _MasterPage_ANA5Env;
            }
        }

        bool MasterPage_SUBEnv = false;
        public bool populateSUBList
        {
            set
            {
                MasterPage_SUBEnv = value;
            }
            get { return MasterPage_SUBEnv; }
        }

        DataSet _MasterPage_SUBEnv;
        public DataSet SUBEnv
        {
            get
            {
                if (this.ViewState["MasterPage_SUBEnv"] == null)
                {
                    this.ViewState["MasterPage_SUBEnv"] = _MasterPage_SUBEnv;
                }
                return (DataSet)this.ViewState["MasterPage_SUBEnv"];
            }
            set
            {
                _MasterPage_SUBEnv = value;
                this.ViewState["MasterPage_SUBEnv"] = _MasterPage_SUBEnv;
            }
        }

        /// <summary>
        /// Both the access check and the list loading run only on the first request; postbacks skip
        /// both and rely on what ViewState kept.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!Page.IsPostBack)
            {
                int Code = 0;
                // The check runs only when the URL carries a query string; a request with no query
                // string is let through without a menu code. For example, ?MnuCode=abc fails
                // TryParse and is redirected. ?id=5 with no MnuCode reads null, fails TryParse and
                // is redirected too. ?MnuCode=12 passes "12" to DravoliaSecurity.ValidateView,
                // which decides.
                if (Request.QueryString.Count > 0)
                {
                    if (!int.TryParse(Request.QueryString["MnuCode"], out Code) || !DravoliaSecurity.ValidateView(Code.ToString(), Page))
                    {
                        // Passing true ends the response, so nothing below runs for a denied
                        // request. The redirect sits outside the try block, so the catch below
                        // never sees the end of the response.
                        Response.Redirect("~/Error/accessdenied.aspx", true);
                    }
                }
            }
            // An exception from any loader is logged and swallowed, and the page still renders.
            // The failing list and every list after it in this order stay unloaded for this
            // request.
            try
            {
                if (!Page.IsPostBack)
                {
                    if (populateCOAList == true)
                    {
                        // Each loader builds its business object, calls that object's fetch method
                        // and unwraps the result with GetMaster. The property setter then saves
                        // the DataSet into ViewState.
                        IBLChartOfAccount COAList = new GLSetup.ChartOfAccount();
                        this.COAEnv = new DataSet();
                        this.COAEnv = (DataSet)COAList.GetallRecords_Expression("", "").GetMaster();
                    }
                    if (populateSUPPLIERList == true)
                    {
                        iSherp_Core.IEnvelope en = new iSherp_Core.Envelope();
                        iSherp_Core.AP.IBLSupplier_Setup _BLSupplier_Setup = new GLSetup.AP.SupplierSetup_BL();
                        this.SUPPLIEREnv = new DataSet();
                        // The supplier lookup is called with ID "1" when the customer flag is true
                        // and "2" otherwise. A page that leaves the flag unset therefore gets the
                        // "2" set.
                        if (populateMasterPageIsCustomer == true) en.ID = "1"; else en.ID = "2";
                        this.SUPPLIEREnv = (DataSet)_BLSupplier_Setup.GetAll(en).GetMaster();
                    }
                    if (populateCCList == true)
                    {
                        // The cost-center call gets an envelope with no ID set, unlike the
                        // supplier call above.
                        iSherp_Core.IEnvelope en = new iSherp_Core.Envelope();
                        iSherp_Core.GL.IBLCostOfCenters CCList = new GLSetup.CostCenters();
                        this.CCEnv = new DataSet();
                        this.CCEnv = (DataSet)CCList.GetAll(en).GetMaster();
                    }
                    if (populateANA1List == true)
                    {
                        iSherp_Core.GL.IBLAnalysis1 ANA1List = new GLSetup.Analysis1_BL();
                        this.ANA1Env = new DataSet();
                        this.ANA1Env = (DataSet)ANA1List.GetallAnalysis1().GetMaster();
                    }
                    if (populateANA2List == true)
                    {
                        iSherp_Core.GL.IBLAnalysis2 ANA2List = new GLSetup.Analysis2_BL();
                        this.ANA2Env = new DataSet();
                        this.ANA2Env = (DataSet)ANA2List.GetallAnalysis2().GetMaster();
                    }
                    if (populateANA3List == true)
                    {
                        iSherp_Core.GL.IBLAnalysis3 ANA3List = new GLSetup.Analysis3_BL();
                        this.ANA3Env = new DataSet();
                        this.ANA3Env = (DataSet)ANA3List.GetallAnalysis3().GetMaster();
                    }
                    if (populateANA4List == true)
                    {
                        iSherp_Core.GL.IBLAnalysis4 ANA4List = new GLSetup.Analysis4_BL();
                        this.ANA4Env = new DataSet();
                        this.ANA4Env = (DataSet)ANA4List.GetallAnalysis4().GetMaster();
                    }
                    if (populateANA5List == true)
                    {
                        iSherp_Core.GL.IBLAnalysis5 ANA5List = new GLSetup.Analysis5_BL();
                        this.ANA5Env = new DataSet();
                        this.ANA5Env = (DataSet)ANA5List.GetallAnalysis5().GetMaster();
                    }
                    // The SUB list comes from the parties pick list, fetched through getpicklist
                    // rather than a GetAll call.
                    if (populateSUBList == true)
                    {
                        iSherp_Core.GL.IBLParties SUBList = new GLSetup.Parties();
                        this.SUBEnv = new DataSet();
                        this.SUBEnv = (DataSet)SUBList.getpicklist().GetMaster();
                    }
                }
            }
            catch (Exception Ex)
            {
                // Logging is the only handling, so no error reaches the user, and properties for
                // lists that did not load return null on this request.
                iSherp_Core.ErrorLogger.AddError(Ex);

            }
        }
    }
}
