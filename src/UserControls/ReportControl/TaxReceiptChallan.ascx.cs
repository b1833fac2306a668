/*
 * Code-behind for a tax receipt challan detail form whose properties pass strings to and from its
 * text boxes. It also carries a flag for the calling context and raises closeModalPopup when
 * Button1 is clicked, so the host page can react.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace alroRex.UserControls.ReportControl
{
    public class TaxReceiptChallan : System.Web.UI.UserControl
    {
        protected global::System.Web.UI.WebControls.Image imgerror;
        protected global::System.Web.UI.WebControls.Image imgsuccess;
        protected global::System.Web.UI.WebControls.Label lblMessage;
        protected global::System.Web.UI.WebControls.Label Label1;
        protected global::System.Web.UI.WebControls.Label Label2;
        protected global::System.Web.UI.WebControls.Label Label3;
        protected global::System.Web.UI.WebControls.Label Label4;
        protected global::System.Web.UI.WebControls.Label Label5;
        protected global::System.Web.UI.WebControls.Label Label6;
        protected global::System.Web.UI.WebControls.Label Label7;
        protected global::System.Web.UI.WebControls.TextBox txtDueDate;
        protected global::System.Web.UI.WebControls.TextBox txtChallanNo;
        protected global::System.Web.UI.WebControls.TextBox txtBankName;
        protected global::System.Web.UI.WebControls.TextBox txtBranch;
        protected global::System.Web.UI.WebControls.TextBox txtCheque;
        protected global::System.Web.UI.WebControls.TextBox txtTaxDate;
        protected global::System.Web.UI.WebControls.TextBox txtTaxYear;
        protected global::System.Web.UI.WebControls.CheckBox CBDetail;

        #region Properties
        /// <summary>
        /// A plain field rather than view state, so it is back to false on each new request unless
        /// the host sets CalledFrmVchrExplr again.
        /// </summary>
        private bool CallFrmTaxReceipt = false;

        /// <summary>
        /// Each setter calls value.ToString(), so assigning null throws NullReferenceException; the
        /// getters return the box's current text.
        /// </summary>
        public string DueDate
        {
            get { return txtDueDate.Text; }
            set { txtDueDate.Text = value.ToString(); }

        }
        /// <summary>
        /// Same rule as DueDate: the value goes straight into the text box and null is not
        /// accepted.
        /// </summary>
        public string ChallanNo
        {
            get { return txtChallanNo.Text; }
            set
            {
                txtChallanNo.Text = value.ToString();
                txtChallanNo.Text = value.ToString(); ;
            }

        }
        public string BankName
        {
            get { return txtBankName.Text; }
            set
            {
                txtBankName.Text = value.ToString();
                txtBankName.Text = value.ToString(); ;
            }

        }
        public string Branch
        {
            get { return txtBranch.Text; }
            set
            {
                txtBranch.Text = value.ToString();
                txtBranch.Text = value.ToString(); ;
            }

        }
        public string Cheque
        {
            get { return txtCheque.Text; }
            set
            {
                txtCheque.Text = value.ToString();
                txtCheque.Text = value.ToString(); ;
            }

        }
        public string TaxDate
        {
            get { return txtTaxDate.Text; }
            set
            {
                txtTaxDate.Text = value.ToString();
                txtTaxDate.Text = value.ToString(); ;
            }

        }
        public string TaxYear
        {
            get { return txtTaxYear.Text; }
            set
            {
                txtTaxYear.Text = value.ToString();
                txtTaxYear.Text = value.ToString(); ;
            }

        }
        /// <summary>
        /// Exposes the CallFrmTaxReceipt field under a different name; that field is its only
        /// storage.
        /// </summary>
        public Boolean CalledFrmVchrExplr
        {
            get
            {
                return CallFrmTaxReceipt;
            }
            set
            {
                CallFrmTaxReceipt = value;
            }
        }
        #endregion
        /// <summary>
        /// Raised by Button1_Click; the host subscribes to it to learn that the user has finished
        /// with the form.
        /// </summary>
        public event EventHandler closeModalPopup;
        protected void Page_Load(object sender, System.EventArgs e)
        {

        }

        protected void Button1_Click(object sender, System.EventArgs e)
        {
            // The event is invoked without a null check, so a handler must be attached before the
            // button is clicked, or the click throws NullReferenceException.
            closeModalPopup(this, e);
        }
    }
}
