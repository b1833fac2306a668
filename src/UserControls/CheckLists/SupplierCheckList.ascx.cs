using System;
using System.Data;
using System.Web.UI;
using System.Web.UI.WebControls;
using iSherp_Core;
using Telerik.Web.UI;

namespace alroRex.UserControls.CheckLists
{
    /// <summary>
    /// Pick list of the suppliers (or, on a customer screen, the customers): a code box and a
    /// popup grid of AP_CUSTSUPPLIER; a double-click on a row puts its code in the box and raises
    /// setvalue, where the host reads the picked supplier from the properties below.
    /// </summary>
    public partial class SupplierCheckList : System.Web.UI.UserControl
    {
        #region MemberVariables

        private string cstsup_code;
        private string coa_title;
        private string cst_type;
        private string cr_days;
        private string cst_stsp_rate;
        private string cst_stax_stsp;
        private string cst_link_code;
        private string cst_tax_registration;
        private string cst_wht_type;
        private string cst_stsp_acc_code;
        private string cst_furtax_acc;

        #endregion

        #region PageViewState

        /// <summary>
        /// The list shown in the popup, kept per control in ViewState for the postbacks.
        /// </summary>
        public DataSet _allrecords
        {
            get { return (DataSet)ViewState[this.ID + "SupplierList_dt"]; }
            set { ViewState[this.ID + "SupplierList_dt"] = value; }
        }

        #endregion

        #region PageLoadMethod

        /// <summary>
        /// The list comes from the master page's cache of suppliers (customers when the master
        /// is set for customers), read once and filled from the business layer when empty; a
        /// list made on a postback (a new grid row) fills itself then.
        /// </summary>
        protected void Page_Load(object sender, EventArgs e)
        {
            if (!IsPostBack || _allrecords == null)
            {
                try
                {
                    var page = (AlroRex)this.Page.Master;
                    if (page.SUPPLIEREnv == null)
                    {
                        IEnvelope en = new Envelope();
                        en.ID = page.populateMasterPageIsCustomer ? "1" : "2";
                        iSherp_Core.AP.IBLSupplier_Setup _bl = new GLSetup.AP.SupplierSetup_BL();
                        page.SUPPLIEREnv = (DataSet)_bl.GetAll(en).GetMaster();
                    }
                    _allrecords = page.SUPPLIEREnv;
                    RadGrid1.DataSource = _allrecords.Tables[0];
                    RadGrid1.DataBind();
                }
                catch (Exception ex)
                {
                    RadGrid1.Visible = false;
                    ErrorLogger.AddError(ex);
                }
            }
        }

        #endregion

        #region GridEvents

        /// <summary>
        /// Filters the kept list by the code and title typed in the grid's filter boxes.
        /// </summary>
        protected void RadGrid1_NeedDataSource(object sender, GridNeedDataSourceEventArgs e)
        {
            try
            {
                if (_allrecords == null) return;
                string code = RadGrid1.MasterTableView.Columns.FindByUniqueName("CST_CODE").CurrentFilterValue;
                string title = RadGrid1.MasterTableView.Columns.FindByUniqueName("CST_TITLE").CurrentFilterValue;
                _allrecords.Tables[0].DefaultView.RowFilter = "CST_CODE LIKE '%" + code.Replace("'", "''") + "%' AND CST_TITLE LIKE '%" + title.Replace("'", "''") + "%'";
                RadGrid1.DataSource = _allrecords.Tables[0].DefaultView;
            }
            catch (Exception ex)
            {
                ErrorLogger.AddError(ex);
            }
        }

        /// <summary>
        /// A double-click on a row picks that supplier and reports it to the host page; any
        /// other command keeps the popup open.
        /// </summary>
        protected void RadGrid1_ItemCommand(object sender, GridCommandEventArgs e)
        {
            if (e.CommandName == "DoubleClick")
            {
                GridDataItem item = (GridDataItem)e.Item;
                DataRowView row = FindRow(item["CST_CODE"].Text);
                cstsup_code = item["CST_CODE"].Text;
                coa_title = item["CST_TITLE"].Text;
                if (row != null)
                {
                    cst_type = row["CST_TYPE"].ToString();
                    cr_days = row["CST_CLDAYS"].ToString();
                    cst_stsp_rate = row["CST_STSP_RATE"].ToString();
                    cst_stax_stsp = row["CST_STAX_STSP"].ToString();
                    cst_link_code = row["CST_LNKCODE"].ToString();
                    cst_tax_registration = row["CST_TAXREGISTRATION"].ToString();
                    cst_wht_type = row["CST_WHTTYPE"].ToString();
                    cst_stsp_acc_code = row["CST_STSP_ACCCODE"].ToString();
                    cst_furtax_acc = row["CST_FURTAX_ACC"].ToString();
                }
                TextBox1.Text = cstsup_code;
                if (setvalue != null)
                {
                    setvalue(this, e);
                }
            }
            else
            {
                ModalPopupExtenderAllocate.Show();
            }
        }

        /// <summary>
        /// The row of the kept list with the code, or null.
        /// </summary>
        private DataRowView FindRow(string code)
        {
            if (_allrecords == null) return null;
            DataView view = new DataView(_allrecords.Tables[0]);
            view.RowFilter = "CST_CODE = '" + code.Replace("'", "''") + "'";
            return view.Count > 0 ? view[0] : null;
        }

        #endregion

        #region getter_setter

        public event EventHandler setvalue;

        /// <summary>
        /// The code in the box: the picked supplier's code, or what the host put there.
        /// </summary>
        public string Text
        {
            get { return TextBox1.Text; }
            set { TextBox1.Text = value; }
        }

        public string Cstsup_code
        {
            get { return cstsup_code ?? TextBox1.Text; }
            set { cstsup_code = value; }
        }

        public string Coa_title
        {
            get { return coa_title; }
            set { coa_title = value; }
        }

        public string CST_TYPE
        {
            get { return cst_type; }
        }

        public string Cr_days
        {
            get { return cr_days; }
        }

        public string CST_STSP_RATE
        {
            get { return cst_stsp_rate; }
        }

        public string CST_STAX_STSP
        {
            get { return cst_stax_stsp; }
        }

        public string CST_LINK_CODE
        {
            get { return cst_link_code; }
        }

        public string CST_TAX_REGISTRATION
        {
            get { return cst_tax_registration; }
        }

        public string CST_WHT_TYPE
        {
            get { return cst_wht_type; }
        }

        public string CST_STSP_ACC_CODE
        {
            get { return cst_stsp_acc_code; }
        }

        public string CST_FURTAX_ACC
        {
            get { return cst_furtax_acc; }
        }

        /// <summary>
        /// Lets the user type in the code box, or not.
        /// </summary>
        public void modalEnabled(bool value)
        {
            TextBox1.Enabled = value;
        }

        #endregion
    }
}
