using System;
using System.Data;
using iSherp_Core;

namespace alroRex.GL
{
    public partial class BudgetOriginal : System.Web.UI.Page
    {
        #region Properties

        /// <summary>
        /// The currency whose rate the grid rows carry; set by each fill before the rate lookup.
        /// </summary>
        string currencycode = string.Empty;

        /// <summary>
        /// The reporting currencies, whose titles name the tabs. Null until stored.
        /// </summary>
        public DataSet _dsReportingCurrency
        {
            get
            {
                if (this.ViewState["_dsReportingCurrency"] != null)
                    return (DataSet)this.ViewState["_dsReportingCurrency"];
                else return null;
            }
            set { this.ViewState["_dsReportingCurrency"] = value; }
        }

        /// <summary>
        /// The period-wise rates of the selected currency read by the last fill.
        /// </summary>
        public DataSet _dsCurrency
        {
            get
            {
                if (this.ViewState["_dsCurrency"] != null)
                    return (DataSet)this.ViewState["_dsCurrency"];
                else return null;
            }
            set { this.ViewState["_dsCurrency"] = value; }
        }

        /// <summary>
        /// The rows the last fill added, each with the button that added them (ButtonType).
        /// </summary>
        public DataTable _dtSave
        {
            get
            {
                if (this.ViewState["_dtSave"] != null)
                    return (DataTable)this.ViewState["_dtSave"];
                else return null;
            }
            set { this.ViewState["_dtSave"] = value; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Starts the grid when ViewState holds no rows yet. The screen that opens the original
        /// budget and lays out its grid is not written; GL.CopyBudget maintains the budget.
        /// </summary>
        public void FillGridLastBudRetAccWiseInitial(DataSet _ds, int radtabindex, string btnType)
        {
            throw new NotImplementedException();
        }

        /// <summary>
        /// Shows the grid's code and description columns of each analysis the GL parameters
        /// switch on. Failures are shown in lblError.
        /// </summary>
        public void AnalysisParameters()
        {
            try
            {
                UXUtilities.GLParameters();
                if (Parameters.PAR_ISANALYSIS1 == "1")
                {
                    gv_BO.MasterTableView.GetColumn("BGT_ANALYSIS1").Visible = true;
                    gv_BO.MasterTableView.GetColumn("AN1_DESC").Visible = true;
                }
                if (Parameters.PAR_ISANALYSIS2 == "1")
                {
                    gv_BO.MasterTableView.GetColumn("BGT_ANALYSIS2").Visible = true;
                    gv_BO.MasterTableView.GetColumn("AN2_DESC").Visible = true;
                }
                if (Parameters.PAR_ISANALYSIS3 == "1")
                {
                    gv_BO.MasterTableView.GetColumn("BGT_ANALYSIS3").Visible = true;
                    gv_BO.MasterTableView.GetColumn("AN3_DESC").Visible = true;
                }
                if (Parameters.PAR_ISANALYSIS4 == "1")
                {
                    gv_BO.MasterTableView.GetColumn("BGT_ANALYSIS4").Visible = true;
                    gv_BO.MasterTableView.GetColumn("AN4_DESC").Visible = true;
                }
                if (Parameters.PAR_ISANALYSIS5 == "1")
                {
                    gv_BO.MasterTableView.GetColumn("BGT_ANALYSIS5").Visible = true;
                    gv_BO.MasterTableView.GetColumn("AN5_DESC").Visible = true;
                }
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = ex.Message;
            }
        }

        #endregion
    }
}
