/*
 * Code-behind for the voucher entry page. It fills the detail grid's per-row currency lists,
 * relabels grid headers from configured parameters, and carries voucher master values from page
 * controls, session-wide settings and the page's ViewState-held DataSet into the GL_VCHRMASTER
 * member of GLDataLayer.iSherpDbContext. The grid handler and AddVchrMaster share the _dsData
 * field. setAddFields restores header inputs from ViewState keys that must already be set.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using iSherp_Core;
using GLDataLayer;
using Microsoft.Practices.EnterpriseLibrary.Data;
using Telerik.Web.UI;

namespace alroRex.GL {
    public partial class IVoucherEntry : System.Web.UI.Page {
        /// <summary>
        /// Fires once per grid row, header included. When the grid already has rows, it binds the
        /// currency list of the row at grid_row_count, so that counter must match the row's
        /// position in both glVchDetail.Rows and the GL_VCHRDETAIL DefaultView.
        /// </summary>
        protected void glVchDetail_RowDataBound(object sender, GridViewRowEventArgs e) {
            // On the first event Rows is empty, so no list is bound. After that, each event binds
            // the row at grid_row_count and moves the counter on by one.
            if (glVchDetail.Rows.Count > 0) {
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[24].Controls[1]).DataSource = _dsData.Tables["GL_CURRRATE"];
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[24].Controls[1]).DataTextField = "CR_TITLE";
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[24].Controls[1]).DataValueField = "CR_CODE";
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[24].Controls[1]).DataBind();
                ((DropDownList)glVchDetail.Rows[grid_row_count].Cells[24].Controls[1]).SelectedValue = _dsData.Tables["GL_VCHRDETAIL"].DefaultView[grid_row_count]["VD_CURR_CODE"].ToString();
                grid_row_count++;
                // Runs after each row's currency is chosen, so that ENABLE_DISABLE_CR_DR sees the
                // updated counter.
                ENABLE_DISABLE_CR_DR();
            }
            // Header cells take their captions from Parameters, so the cost centre, analysis 1 to
            // 5 and party columns show the configured names. The fixed cell indexes must match the
            // grid's column layout.
            if (e.Row.RowType == DataControlRowType.Header) {
                    e.Row.Cells[4].Text = Parameters.PAR_COSTCNTNAME;
                    e.Row.Cells[25].Text = Parameters.PAR_ANALYSIS1;
                    e.Row.Cells[27].Text = Parameters.PAR_ANALYSIS2;
                    e.Row.Cells[29].Text = Parameters.PAR_ANALYSIS3;
                    e.Row.Cells[31].Text = Parameters.PAR_ANALYSIS4;
                    e.Row.Cells[33].Text = Parameters.PAR_ANALYSIS5;
                    e.Row.Cells[36].Text = Parameters.PAR_PARTYNAME;
                }
        }
        private void disabledGridRows(Int16 iGridNo) {
        }
        /// <summary>
        /// Builds the master values only while the master table in the ViewState DataSet is empty.
        /// It reloads _dsData from ViewState first, so earlier changes to the field are replaced.
        /// </summary>
        private void AddVchrMaster() {
            _dsData = ((DataSet)this.ViewState["CurrentFormDataStore"]);
            // If a master row already exists, nothing is copied.
            if (_dsData.Tables["GL_VCHRMASTER"].Rows.Count > 0)
                return;
            // The new row gets only the company code and is not added to the table.
            DataRow _VCHRMASTER_TemplateRow = _dsData.Tables["GL_VCHRMASTER"].NewRow();
            _VCHRMASTER_TemplateRow["VM_CO_CODE"] = UXUtilities.CompanyCode.ToString();
            // Company, year and period come from UXUtilities. Type, number and narration come from
            // the page inputs.
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CO_CODE = UXUtilities.CompanyCode.ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VCHR_TYPE = ((Telerik.Web.UI.RadInputControl)Txt_VouchType).Text;
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_YEAR = UXUtilities.Curr_Year.ToString();
            // Curr_Per is turned into a string and then parsed, so it must format as a plain
            // number.
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PER = Convert.ToDecimal(UXUtilities.Curr_Per.ToString());
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_NO = ((Telerik.Web.UI.RadInputControl)txtVchrNo).Text;
            // From here on, most fields are read from the table's first row. ToString turns a
            // DBNull text column into an empty string.
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DT_HIJ = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DT_HIJ"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DESC = txtNarration.Text;
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DESC_ARB = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DESC_ARB"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_ACCRU_TAG = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_ACCRU_TAG"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PST_TAG = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_PST_TAG"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DELETED = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DELETED"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREATEDBY = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_CREATEDBY"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDBY = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_MODIFIEDBY"].ToString();
            // Convert.ToDateTime and Convert.ToDecimal throw on DBNull, so these columns need real
            // values.
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREATEDWHEN = Convert.ToDateTime(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_CREATEDWHEN"]);
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_MODIFIEDWHEN = Convert.ToDateTime(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_MODIFIEDWHEN"]);
            // The voucher date comes from the picker and throws if no date is selected.
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DT = rdpAddDate.SelectedDate.Value;
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VERIFIED = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_VERIFIED"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_DUALCURR_TAG = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_DUALCURR_TAG"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_TRANSFERTAG = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_TRANSFERTAG"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_SITE_CODE = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_SITE_CODE"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PACKET_RECVD = Convert.ToDecimal(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_PACKET_RECVD"]);
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PACKET_SENT = Convert.ToDecimal(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_PACKET_SENT"]);
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VERLVL_HIST = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_VERLVL_HIST"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_VERUSR_HIST = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_VERUSR_HIST"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_CREDIT_PER = Convert.ToDecimal(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_CREDIT_PER"]);
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_POSTDCHQ"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PAYEE = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_PAYEE"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTDCHQ_DATE = Convert.ToDateTime(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_POSTDCHQ_DATE"]);
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_FIN_EFFECT = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_FIN_EFFECT"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_PERMNT_CREATD = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_PERMNT_CREATD"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDBY = _dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_POSTEDBY"].ToString();
            GLDataLayer.iSherpDbContext.GL_VCHRMASTER.VM_POSTEDWHEN = Convert.ToDateTime(_dsData.Tables["GL_VCHRMASTER"].Rows[0]["VM_POSTEDWHEN"]);
        }
        /// <summary>
        /// ViewState must hold PVchrType and PTitle, or calling ToString on the missing entry
        /// throws. The voucher number is filled only when PVchrno exists.
        /// </summary>
        public void setAddFields() {
            ((Telerik.Web.UI.RadInputControl)Txt_VouchType).Text = this.ViewState["PVchrType"].ToString();
            ((Telerik.Web.UI.RadInputControl)Txt_VouchDesc).Text = this.ViewState["PTitle"].ToString();
            // With no stored number, txtVchrNo keeps whatever text it already had.
            if (this.ViewState["PVchrno"] != null)
                ((Telerik.Web.UI.RadInputControl)txtVchrNo).Text = this.ViewState["PVchrno"].ToString();
        }
    }
}
