/*
 * Code-behind for a foreign-currency rate report filter with from/to currency and from/to year
 * drop-downs. On the first request it fills both year lists and selects the current year, then
 * loads the currency rows once, keeps them in view state and binds the same rows to both currency
 * lists. rdbPrint switches the year lists on only for value "1".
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
using iSherp_Core.GL.Reports.Main_Reports;
using GLSetup;
using GLSetup.Reports.Main_Reports;
using GLDataLayer.Reports.Main_Reports;
using iSherp_Core.GL.Reports;
using iSherp_Core.GL.Reports.Query_Statements;

namespace alroRex.UserControls.ReportControl
{
    public class ForeignCurrencyRate : System.Web.UI.UserControl
    {
        protected global::System.Web.UI.WebControls.RadioButtonList rdbPrint;
        protected global::System.Web.UI.WebControls.Label lblFrCur;
        protected global::System.Web.UI.WebControls.DropDownList ddlFrCr1;
        protected global::System.Web.UI.WebControls.Label lblToCur;
        protected global::System.Web.UI.WebControls.DropDownList ddlToCr1;
        protected global::System.Web.UI.WebControls.Label lblFrYr;
        protected global::System.Web.UI.WebControls.DropDownList ddlFrYr;
        protected global::System.Web.UI.WebControls.Label lblToYr;
        protected global::System.Web.UI.WebControls.DropDownList ddlToYr;

        /// <summary>
        /// Business object used in Page_Load to fetch the currency rows; the initializer creates
        /// one for each instance of the control.
        /// </summary>
        IBLForeignCurrencyType _blFC = new ForeginCurrencyType();
        #region Properties

        public string FromCurr
        {
            // Selects the item whose value is the given CR_CODE; the getter returns the selected
            // code, or an empty string when nothing is selected.
            set { ddlFrCr1.SelectedValue = Convert.ToString(value); }
            get { return ddlFrCr1.SelectedValue; }
        }
        public string ToCurr
        {
            set { ddlToCr1.SelectedValue = Convert.ToString(value); }
            get { return ddlToCr1.SelectedValue; }
        }
        #endregion

        /// <summary>
        /// Kept in view state, so the DataSet travels with the page and is readable on postbacks
        /// without another query; before the first load it reads null.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            set
            {
                this.ViewState["_dsReportingCurrency"] = value;
            }
            get
            {
                if (this.ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)this.ViewState["_dsReportingCurrency"];
                else
                    return null;
            }

        }

        protected void Page_Load(object sender, System.EventArgs e)
        {
            if (!IsPostBack)
            {
                BindYear();
                _dsReportingCurrency = (DataSet)_blFC.GetAllFcRateType().GetMaster();
                // Both lists are bound only when the first table has rows; with none they stay
                // empty and FromCurr and ToCurr read "".
                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    // A DataSet source with no DataMember binds its first table, the same one
                    // tested above.
                    ddlFrCr1.DataSource = _dsReportingCurrency;
                    ddlFrCr1.DataValueField = "CR_CODE";
                    ddlFrCr1.DataTextField = "CR_TITLE";
                    ddlFrCr1.DataBind();
                }
                if (_dsReportingCurrency.Tables[0] != null && _dsReportingCurrency.Tables[0].Rows.Count > 0)
                {
                    ddlToCr1.DataSource = _dsReportingCurrency;
                    ddlToCr1.DataValueField = "CR_CODE";
                    ddlToCr1.DataTextField = "CR_TITLE";
                    ddlToCr1.DataBind();
                }
            }
        }

        private void BindYear()
        {
            IBLCostCentreWise _blCostCentreWise = new RptCostCentreWise_BL();
            // With no DataValueField each item's value equals its CL_YEAR text, which is what lets
            // SelectedValue = Curr_Year pick the matching year in both lists.
            DataSet _dsYear = (DataSet)_blCostCentreWise.GetYear(UXUtilities.Curr_Year.ToString()).GetMaster();
            ddlFrYr.DataSource = _dsYear;
            ddlFrYr.DataTextField = "CL_YEAR";
            ddlFrYr.DataBind();
            ddlFrYr.SelectedValue = UXUtilities.Curr_Year;
            ddlToYr.DataSource = _dsYear;
            ddlToYr.DataTextField = "CL_YEAR";
            ddlToYr.DataBind();
            ddlToYr.SelectedValue = UXUtilities.Curr_Year;
        }

        protected void rdbPrint_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Only "1" enables the year range; any other choice disables both year lists.
            if (rdbPrint.SelectedValue == "1")
            {
                ddlFrYr.Enabled = true;
                ddlToYr.Enabled = true;            
            }
            else
            {
                ddlFrYr.Enabled = false;
                ddlToYr.Enabled = false;
            }           
        }
    }

}
