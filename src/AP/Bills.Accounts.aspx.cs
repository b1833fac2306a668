using System;
using System.Data;
using Telerik.Web.UI;
using iSherp_Core;
using alroRex.UserControls.CheckLists;

namespace alroRex.AP
{
    public partial class Bills : System.Web.UI.Page
    {
        #region Further tax and advance tax accounts

        /// <summary>
        /// Copies the further-tax account chosen in the picker into the line's BD_FUR_AC column.
        /// </summary>
        private void txtFrthrAccountCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ChartOfAccountCheckList account = sender as ChartOfAccountCheckList;
                SetLineAccount(((GridItem)account.BindingContainer).DataSetIndex, "BD_FUR_AC", account.Coa_code);
            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }
        }

        /// <summary>
        /// Copies the advance-tax account chosen in the picker into the line's BD_ADV_ACC column.
        /// </summary>
        private void txtAdvAccountCode_TextChanged(object sender, EventArgs e)
        {
            try
            {
                ChartOfAccountCheckList account = sender as ChartOfAccountCheckList;
                SetLineAccount(((GridItem)account.BindingContainer).DataSetIndex, "BD_ADV_ACC", account.Coa_code);
            }
            catch (Exception error)
            {
                ErrorLogger.AddError(error);
                lblError.Visible = true;
                lblError.ForeColor = System.Drawing.Color.Red;
                lblError.Text = error.Message;
            }
        }

        /// <summary>
        /// Writes the account into the column of the line (lblRowNumber is the grid row plus one)
        /// of the lines kept in ViewState "CurrentTable".
        /// </summary>
        private void SetLineAccount(int rowindex, string column, string code)
        {
            DataTable dt = (DataTable)ViewState["CurrentTable"];
            if (dt == null) return;
            foreach (DataRow row in dt.Select("lblRowNumber=" + (rowindex + 1)))
            {
                row[column] = code;
                dt.AcceptChanges();
                row.SetModified();
            }
            ViewState["CurrentTable"] = dt;
        }

        #endregion
    }
}
