/*
 * Handles three jobs for the voucher entry page: wiring the lookup controls in each detail-grid
 * row, deleting rows from the detail and reference-document grids, and checking the current
 * period. The delete handlers share the page's DataSet, which is kept between postbacks in
 * ViewState under "CurrentFormDataStore". Each delete filters a table's DefaultView down to the
 * clicked row's transaction number, deletes the match, commits with AcceptChanges, stores the
 * DataSet back in ViewState and rebinds the grid. A "tblDelete" table in the same DataSet, shaped
 * like the source table, holds copies of removed detail rows.
 */
using CrystalDecisions.Web;
using EntxEngine;
using Microsoft.Practices.EnterpriseLibrary.Data;
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using UA = alroRex.UserControls.CheckLists;
namespace alroRex.GL
{
    public partial class IVoucherEntry : System.Web.UI.Page
    {
        protected void glVchDetail_RowCreated(object sender, GridViewRowEventArgs e)
        {
            // RowCreated runs whenever a row is built, including when rows are rebuilt on
            // postback, so attaching the setvalue handlers here lets every data row's lookups
            // raise their page events; header and footer rows are skipped because they lack these
            // controls.
            if (e.Row.RowType == DataControlRowType.DataRow)
            {
                alroRex.UserControls.CheckLists.ChartOfAccountCheckList Accounts = (e.Row.FindControl("ChartOfAccountCheckList") as alroRex.UserControls.CheckLists.ChartOfAccountCheckList);
                Accounts.setvalue += new EventHandler(VD_CODE_TextChanged);
                alroRex.UserControls.CheckLists.CostOfCenterCheckList CostCenters = (e.Row.FindControl("CostOfCenterCheckList") as alroRex.UserControls.CheckLists.CostOfCenterCheckList);
                CostCenters.setvalue += new EventHandler(CC_CODE_TextChanged);
                alroRex.UserControls.CheckLists.AnayalistCheckList Anal = (e.Row.FindControl("AnayalistCheckList") as alroRex.UserControls.CheckLists.AnayalistCheckList);
                Anal.setvalue += new EventHandler(Anayalist_TextChanged);
                alroRex.UserControls.CheckLists.SubLedgerCheckList Sub = (e.Row.FindControl("SubLedgerCheckList") as alroRex.UserControls.CheckLists.SubLedgerCheckList);
                Sub.setvalue += new EventHandler(SubLegr_TextChanged);
                alroRex.UserControls.CheckLists.Anayalist2CheckList Anal2 = (e.Row.FindControl("Anayalist2CheckList") as alroRex.UserControls.CheckLists.Anayalist2CheckList);
                Anal2.setvalue += new EventHandler(Anayalist2_TextChanged);
                alroRex.UserControls.CheckLists.Anayalist3CheckList Anal3 = (e.Row.FindControl("Anayalist3CheckList") as alroRex.UserControls.CheckLists.Anayalist3CheckList);
                Anal3.setvalue += new EventHandler(Anayalist3_TextChanged);
                alroRex.UserControls.CheckLists.Anayalist4CheckList Anal4 = (e.Row.FindControl("Anayalist4CheckList") as alroRex.UserControls.CheckLists.Anayalist4CheckList);
                Anal4.setvalue += new EventHandler(Anayalist4_TextChanged);
                alroRex.UserControls.CheckLists.Anayalist5CheckList Anal5 = (e.Row.FindControl("Anayalist5CheckList") as alroRex.UserControls.CheckLists.Anayalist5CheckList);
                Anal5.setvalue += new EventHandler(Anayalist5_TextChanged);

            }
        }

        protected void DeleteRow_Command(object sender, CommandEventArgs e)
        {
            _dsData = (DataSet)ViewState["CurrentFormDataStore"];
            int index = Convert.ToInt32(e.CommandArgument);//Get the RowIndex

            DataTable Dt = new DataTable();

            // The first delete creates tblDelete as an empty copy of GL_VCHRDETAIL's schema; later
            // deletes reuse it, so it keeps growing across postbacks for as long as the DataSet
            // stays in ViewState.
            if (!(_dsData.Tables.Contains("tblDelete")))
            {               
                Dt = _dsData.Tables["GL_VCHRDETAIL"].Copy();
                Dt.Clear();
                Dt.TableName = "tblDelete";
                _dsData.Tables.Add(Dt);
            }
            else
            {
                Dt = _dsData.Tables["tblDelete"];
            }

            if (e.CommandName == "Delete")
            {
                // With only one row left in the grid nothing is removed, but the DataSet is still
                // saved and the grid rebound.
                if (glVchDetail.Rows.Count > 1)
                {
                    GridViewRow r = glVchDetail.Rows[index];
                    // Cells 41 and 42 are fixed column positions, and Controls[1] is the Label
                    // inside the template, so reordering the grid's columns would change what is
                    // read here.
                    string lblVD_CODE = (((Label)r.Cells[41].Controls[1]).Text);
                    string lblCC_CODE = (((Label)r.Cells[42].Controls[1]).Text);

                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                    // Single quotes are doubled for the filter syntax, so a code O'B becomes the
                    // filter VD_TRANS_NO = 'O''B'; clearing the filter first drops any earlier
                    // filter on the shared view.
                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "VD_TRANS_NO = '" + (lblVD_CODE ?? "").Replace("'", "''") + "'";

                    for (int i = 0; i < _dsData.Tables["GL_VCHRDETAIL"].DefaultView.Count; i++)
                    {
                        // Every matching row is copied into tblDelete before anything is deleted,
                        // whereas the next step deletes only the first row the view shows.
                        Dt.ImportRow(_dsData.Tables["GL_VCHRDETAIL"].DefaultView[i].Row);
                    }



                    _dsData.Tables["GL_VCHRDETAIL"].DefaultView[0].Delete();
                }
                // AcceptChanges physically removes the deleted row, so the copy saved to ViewState
                // no longer carries it, and the rows imported into tblDelete are marked Unchanged.
                _dsData.AcceptChanges();
                ViewState["CurrentFormDataStore"] = _dsData;

                // The filter is cleared so the grid binds every detail row, not just the deleted
                // transaction.
                _dsData.Tables["GL_VCHRDETAIL"].DefaultView.RowFilter = "";
                glVchDetail.DataSource = _dsData.Tables["GL_VCHRDETAIL"];
                grid_row_count = 0;
                glVchDetail.DataBind();
            }
            else
            {
                ScriptManager.RegisterStartupScript(Page, typeof(Page), "Alert", "<script>alert('you can not delete this row');</script>", false);
            }
        }

        protected void DeleteRow_Command_Doc(object sender, CommandEventArgs e)
        {


            // Unlike DeleteRow_Command, this works on whatever _dsData already holds rather than
            // reloading it from ViewState.
            int index = Convert.ToInt32(e.CommandArgument);//Get the RowIndex

            DataTable Dt = new DataTable();

            if (!(_dsData.Tables.Contains("tblDelete")))
            {
                Dt = _dsData.Tables["GL_VCHRREFDOC"].Copy();
                Dt.Clear();
                Dt.TableName = "tblDelete";
                _dsData.Tables.Add(Dt);
            }

            if (e.CommandName == "Delete")
            {
                if (GridView1.Rows.Count > 1)
                {
                    GridViewRow r = GridView1.Rows[index];
                    string lblVRD_CODE = (((Label)r.Cells[1].Controls[1]).Text);

                    _dsData.Tables["GL_VCHRREFDOC"].DefaultView.RowFilter = "";
                    // Same escaping as the detail delete, on the VRD_TRANS_NO column read from
                    // cell 1 of GridView1.
                    _dsData.Tables["GL_VCHRREFDOC"].DefaultView.RowFilter = "VRD_TRANS_NO = '" + (lblVRD_CODE ?? "").Replace("'", "''") + "'";
                    // Deletes only when the filter matched, so a code absent from GL_VCHRREFDOC
                    // just leads to a save and rebind.
                    if (_dsData.Tables["GL_VCHRREFDOC"].DefaultView.Count > 0)
                    {
                        _dsData.Tables["GL_VCHRREFDOC"].DefaultView[0].Delete();
                    }
                    _dsData.AcceptChanges();
                    ViewState["CurrentFormDataStore"] = _dsData;

                    _dsData.Tables["GL_VCHRREFDOC"].DefaultView.RowFilter = "";
                    GridView1.DataSource = _dsData.Tables["GL_VCHRREFDOC"];
                    grid_row_count = 0;
                    GridView1.DataBind();
                }
                else
                {
                    ScriptManager.RegisterStartupScript(Page, typeof(Page), "Alert", "<script>alert('you can not delete this row');</script>", false);
                }

            }
        }

        protected bool checkVoucherDateCuurentPeriod(DateTime p_VoucherDate)
        {
            DateTime now;
            now = new DateTime();
            now = DateTime.Now;
            int month = now.Month;
            // Compares the server clock's current month with UXUtilities.Curr_Per; for example, in
            // March this returns true only when Curr_Per is 3.
            if (month == UXUtilities.Curr_Per)
                return true;
            return false;
        }       
    }
}
